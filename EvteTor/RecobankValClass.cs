/*
 * Checks form input for many kinds of records (documents, users, members, accounts, schools,
 * contacts, memos, clients, businesses, domains, hosting, account registrations and profiles,
 * resources, payments and transactions) before they are saved. Each public insert or update check
 * first runs a private field check for required values and formats, and only if that passes does
 * it load existing rows through RecobankDbOpClass and scan them for a case-insensitive clash.
 * SelectOne is used for rows that belong to one parent id and SelectAll for a whole
 * stored-procedure result. Update checks skip the row whose id equals the record being edited.
 * Every failure shows a warning dialog captioned with MsgHead and returns false, and the two query
 * fields ds and db are overwritten by each database check.
 */
namespace EvteTor
{

	using System;
	using System.Data;
	using System.Data.SqlClient;
	using EvteTor;
	using System.Windows.Forms;
	using AllPurpose_Lib;

	/// <summary>
	/// Holds one dialog caption and two query fields shared by all methods. Checks run in a fixed
	/// order and stop at the first failing rule, so the user only sees the message for the earliest
	/// bad field, and the caller gets false. No check throws on purpose, but several read Length or
	/// parse values directly, so null strings or unparseable dates reaching the wrong method raise
	/// exceptions instead of returning false.
	/// </summary>
	public class RecobankValClass
	{


		/// <summary>
		/// Gives true when the string has at least one character, so "" is false while " " (a
		/// single space) is true. The argument is dereferenced directly, so callers must pass a
		/// non-null string or Length throws NullReferenceException.
		/// </summary>
		public Boolean isAstring(String s)
		{
			if (s.Length<1)
			{
				return false;
			}
			else
			return true;
		}

		/// <summary>
		/// Uses the C# string != operator, which compares by value, ordinally and with case kept,
		/// so "Pass" and "pass" are different and two nulls count as equal. Used where a value and
		/// its retyped confirmation must match exactly.
		/// </summary>
		public Boolean StrCmp(String x, String y)
		{
			if (x != y)
			{
				return false;
			}
				return true;
		}

		/// <summary>
		/// Lowercases first so the suffix test ignores case: "Photo.JPG" becomes "photo.jpg" and
		/// passes. Only the end of the string is tested against eight suffixes, so "photo.jpg.txt"
		/// fails and no other part of the path is inspected. A null argument throws at ToLower.
		/// </summary>
		public Boolean isImage(String str)
		{
			String s = str.ToLower();
			if (s.EndsWith(".jpeg") || s.EndsWith(".jpg") || s.EndsWith(".bmp") || s.EndsWith(".gif") || s.EndsWith(".png") || s.EndsWith(".ico") || s.EndsWith(".swf") || s.EndsWith(".psd"))
			{
				return true;
			}
				return false;
		}

		/// <summary>
		/// Caption for every dialog shown by this class. As a field initializer it reads
		/// UtilitiesClass.MsgHead once, when the instance is constructed.
		/// </summary>
		String MsgHead = UtilitiesClass.MsgHead;

		/// <summary>
		/// is valid date
		/// </summary>
		/// <param name="opsDate"></param>
		/// <returns></returns>
		public Boolean isDate(String opsDate)
		{
			// Parses with DateTime.Parse, which uses the current culture, and throws the result
			// away; only whether parsing succeeds matters. Only FormatException is caught, so a
			// null argument raises ArgumentNullException from Parse instead of returning false.
			// Because this method shows its own dialog, callers simply return false. Callers run
			// it before any range check, since those range checks call Convert.ToDateTime and
			// would throw on text this method rejects.
			try
			{
				DateTime.Parse(opsDate);
				return true;
			}
			catch (FormatException)
			{
				MessageBox.Show(opsDate + " is not a valid date format!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		/// <summary>
		/// is date opened in range
		/// </summary>
		/// <param name="opsDate"></param>
		/// <returns></returns>
		public Boolean isOpenDateRange(String opsDate)
		{
			// Today's date is turned into a short date string and parsed back, which yields
			// midnight of today; the entered value is cut to its date part with .Date. So any time
			// on today's date passes, and any value on tomorrow's date or later fails. Both the
			// formatting and the parsing use the current culture, and the input must already be
			// parseable.
			String todayDate = DateTime.Now.ToShortDateString();

			if (Convert.ToDateTime(opsDate).Date.Ticks > Convert.ToDateTime(todayDate).Ticks)
			{
				MessageBox.Show("Date opened can not be after today's date", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// is date expire in range
		/// </summary>
		/// <param name="openDate"></param>
		/// <param name="expireDate"></param>
		/// <returns></returns>
		public Boolean isExpireDateRange(String openDate, String expireDate)
		{
			// Compares full tick counts, time of day included, so an expiry equal to the open
			// value passes and one even a minute earlier fails. Both strings must be parseable;
			// ValAccountEmpty validates the open date with isDate earlier and the expiry with
			// isDate just before calling this.
			if (Convert.ToDateTime(openDate).Ticks > Convert.ToDateTime(expireDate).Ticks)
			{
				MessageBox.Show("Expire date can not be before open date", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// date of birth in range
		/// </summary>
		/// <param name="dob"></param>
		/// <returns></returns>
		public Boolean isDoBRange(String dob)
		{
			// Same rule as isOpenDateRange: the date part of the value must not be later than
			// today. ValMemberEmpty applies it to the member's dob, fdob and mdob values after
			// isDate has accepted each one.
			String todayDate = DateTime.Now.ToShortDateString();

			if (Convert.ToDateTime(dob).Date.Ticks > Convert.ToDateTime(todayDate).Ticks)
			{
				MessageBox.Show("Date of birth should be before or on today's date", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// is email
		/// </summary>
		/// <param name="email"></param>
		/// <returns></returns>
		public Boolean isEmail(String email)
		{
			// Checks presence and shape and shows its own dialog in both cases, so ValUserEmpty,
			// ValForgotPasswordUser and ValMemberEmpty return false without adding a message of
			// their own. A null argument throws inside isAstring.
			if (!isAstring(email))
			{
				MessageBox.Show("Email is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				// The message is shown when the "@" or the last "." is missing or sits in the first
				// two characters. For example, "ab@c" fails because it has no ".".
				if (email.IndexOf("@") < 2 || email.LastIndexOf(".") < 2)
				{
					MessageBox.Show(email + " is not valid email address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// only checks for at least one at sign and one dot
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public Boolean isValidEmail(String str)
		{
			if (str.LastIndexOf(".") > 2 && (str.IndexOf("@") > 0))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// is website
		/// </summary>
		/// <param name="site"></param>
		/// <returns></returns>
		public Boolean isWebsite(String site)
		{
			String pattern = @"^http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?";
			System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(pattern);
			// Unlike most checks in this class, a failed match shows no dialog, so each caller
			// shows its own message.
			if (reg1.IsMatch(site))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// is empty document
		/// </summary>
		/// <param name="StoredProcedure"></param>
		/// <param name="Itemid"></param>
		/// <param name="idColn"></param>
		/// <param name="Title"></param>
		/// <param name="DocLink"></param>
		/// <returns></returns>
		Boolean isEmptyDocument(String StoredProcedure, int Itemid, String idColn, String Title, String DocLink)
		{
			// Tests the inputs in a fixed order: procedure name, item id, id column name, title,
			// document link, and finally the link's image suffix through isImage. The first
			// failure shows its message and ends the check, so a missing title is never reported
			// while the id column is still empty.
			if (!isAstring(StoredProcedure))
			{
				MessageBox.Show("Stored procedure name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				// Zero and negative ids are both treated as missing; for example an id of 0 is
				// rejected here before any database call.
				if (Itemid < 1)
				{
					MessageBox.Show("Item id is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(idColn))
					{
						MessageBox.Show("Id column name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(Title))
						{
							MessageBox.Show("Title is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						else
						{
							if (!isAstring(DocLink))
							{
								MessageBox.Show("Document link is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
							else
							{
								if (DocLink.Length > 0)
								{
									if (!isImage(DocLink))
									{
										MessageBox.Show("Document link must have image extension!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return false;
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate document insert
		/// </summary>
		/// <param name="StoredProcedure"></param>
		/// <param name="Itemid"></param>
		/// <param name="idColn"></param>
		/// <param name="Title"></param>
		/// <param name="DocLink"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValDocInsert(String StoredProcedure, int Itemid, String idColn, String Title, String DocLink, String conn)
		{
			// Field checks come first so that incomplete input never reaches the database;
			// isEmptyDocument has already shown the message on failure.
			if (!isEmptyDocument(StoredProcedure, Itemid, idColn, Title, DocLink))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Loads rows through SelectOne with the caller's procedure name, item id and id
				// column, so only rows returned for that item are compared. Each returned row must
				// carry Title and DocLink columns, and the first table of the result set is the
				// one scanned.
				ds = db.SelectOne(StoredProcedure, Itemid, idColn, conn);

				// For each row the title is compared before the link, both lowercased, so "Report"
				// clashes with "report". The first clash ends the scan with its own message; if no
				// rows come back the insert is allowed.
				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//document title
					String dbDocTitle = drow["Title"].ToString();
					if (dbDocTitle.ToLower() == Title.ToLower())
					{
						MessageBox.Show("Title already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}

					//document link
					String dbDocLink = drow["DocLink"].ToString();
					if (dbDocLink.ToLower() == DocLink.ToLower())
					{
						MessageBox.Show("Document already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate document update
		/// </summary>
		/// <param name="StoredProcedure"></param>
		/// <param name="Itemid"></param>
		/// <param name="idColn"></param>
		/// <param name="DocumentID"></param>
		/// <param name="Title"></param>
		/// <param name="DocLink"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValDocUpdate(String StoredProcedure, int Itemid, String idColn, int DocumentID, String Title, String DocLink, String conn)
		{
			if (!isEmptyDocument(StoredProcedure, Itemid, idColn, Title, DocLink))
			{
				return false;
			}
			else
			{
				// The document id is checked after the shared field checks but before the database
				// is read, so a missing id never costs a query. Zero or a negative value counts as
				// missing.
				if (DocumentID < 1)
				{
					MessageBox.Show("Document id is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					ds = new DataSet();
					db = new RecobankDbOpClass();
					// Reads the same rows as ValDocInsert; each row must also carry a DocumentID
					// column that Convert.ToInt32 can parse from its text, since an empty or
					// non-numeric value throws FormatException.
					ds = db.SelectOne(StoredProcedure, Itemid, idColn, conn);

					foreach (DataRow drow in ds.Tables[0].Rows)
					{
						//document id
						int dbDocumentID = Convert.ToInt32(drow["DocumentID"].ToString());

						//document title
						String dbDocTitle = drow["Title"].ToString();
						// The row being edited is excluded by id, so keeping an unchanged title
						// passes. Example: editing document 7 titled "Plan", row 7 titled "Plan"
						// has the same id and is skipped, while row 9 titled "plan" clashes and
						// stops the update.
						if (dbDocTitle.ToLower() == Title.ToLower() && dbDocumentID != DocumentID)
						{
							MessageBox.Show("Title already exist! \n" + "Choose a different title.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}

						//document link
						String dbDocLink = drow["DocLink"].ToString();
						// Same exclusion for the link: another row with the same link in any case
						// stops the update, but the edited document's own row never does.
						if (dbDocLink.ToLower() == DocLink.ToLower() && dbDocumentID != DocumentID)
						{
							MessageBox.Show("Document already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate user login
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public Boolean ValUserLogin(String username, String password)
		{
			// Only checks that both values are present, user name first; it does not look at the
			// database, so a correct pair is not confirmed here.
			if (!isAstring(username))
			{
				MessageBox.Show("User name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(password))
				{
					MessageBox.Show("Password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate user text fields
		/// </summary>
		/// <param name="username"></param>
		/// <param name="email"></param>
		/// <param name="confirmemail"></param>
		/// <param name="question"></param>
		/// <param name="answer"></param>
		/// <returns></returns>
		Boolean ValUserEmpty(String username, String email, String confirmemail, String question, String answer)
		{
			if (!isAstring(username))
			{
				MessageBox.Show("User name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(email))
				{
					MessageBox.Show("Email is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(confirmemail))
					{
						MessageBox.Show("Confirm email is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!StrCmp(email, confirmemail))
						{
							MessageBox.Show("Email address and Confirm email must be the same!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						else
						{
							// isEmail shows its own dialog, so only false is returned here.
							if (!isEmail(email))
							{
								return false;
							}
							else
							{
								if (!isAstring(question))
								{
									MessageBox.Show("Question is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return false;
								}
								else
								{
									if (!isAstring(answer))
									{
										MessageBox.Show("Answer is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return false;
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate user text passwords
		/// </summary>
		/// <param name="password"></param>
		/// <param name="reenterpassword"></param>
		/// <returns></returns>
		Boolean ValPasswordEmpty(String password, String reenterpassword)
		{
			// Presence of both entries is tested before their exact, case-kept comparison through
			// StrCmp.
			if (!isAstring(password))
			{
				MessageBox.Show("Password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(reenterpassword))
				{
					MessageBox.Show("Re-enter password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!StrCmp(password, reenterpassword))
					{
						MessageBox.Show("Password and Re-enter password must be the same!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate user insert
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="reenterpassword"></param>
		/// <param name="email"></param>
		/// <param name="confirmemail"></param>
		/// <param name="question"></param>
		/// <param name="answer"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValUserInsert(int memid, String username, String password, String reenterpassword, String email, String confirmemail, String question, String answer, String conn)
		{
			// Three stages run in order and each stops the check on failure: user fields, password
			// pair, then the database duplicate scan. The database is read only when both field
			// stages pass.
			if (!ValUserEmpty(username, email, confirmemail, question, answer))
			{
				return false;
			}
			else
			{
				if (!ValPasswordEmpty(password, reenterpassword))
				{
					return false;
				}
				else
				{
					if (!isDupUserInsert(memid, username, email, conn))
					{
						return false;
					}
				}
			}
			return true;
		}


		/// <summary>
		/// is duplicate user
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="username"></param>
		/// <param name="email"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean isDupUserInsert(int memid, String username, String email, String conn)
		{
			// Reads the whole user list from sp_SelectUsers; each row must carry MemberID,
			// UserName and UserEmail, and MemberID must be numeric text or Convert.ToInt32 throws.
			ds = new DataSet();
			db = new RecobankDbOpClass();
			ds = db.SelectAll("sp_SelectUsers", conn);

			// Within each row the member id is tested first, then user name, then email, all name
			// and email comparisons lowercased. A row with the same member id rejects the insert
			// even when its name and email differ from the new ones.
			foreach (DataRow drow in ds.Tables[0].Rows)
			{
				//user id
				int dbMemberId = Convert.ToInt32(drow["MemberID"].ToString());
				//username
				String dbUsername = drow["UserName"].ToString();
				//email
				String dbEmail = drow["UserEmail"].ToString();

				//check if member aready registered as user then prevent from issuing more password
				if (memid == dbMemberId)
				{
					// Shown when the member id already appears in a user row; the scan ends here
					// without looking at further rows.
					MessageBox.Show(" Member already a registered user! \n You can not register more once\n See your administrator for assistance", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				//username
				if (dbUsername.ToLower() == username.ToLower())
				{
					MessageBox.Show("Username already exist! \n" + "Choose a different username.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				//email
				if (dbEmail.ToLower() == email.ToLower())
				{
					MessageBox.Show("Email address already exist! \n" + "Choose a different email address.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate user update
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="username"></param>
		/// <param name="email"></param>
		/// <param name="confirmemail"></param>
		/// <param name="question"></param>
		/// <param name="answer"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValUserUpdate(int userid, String username, String email, String confirmemail, String question, String answer, String conn)
		{
			// Unlike ValUserInsert, passwords are not part of this check and the duplicate scan
			// keys on the user id rather than the member id.
			if (!ValUserEmpty(username, email, confirmemail, question, answer))
			{
				return false;
			}
			else
			{
				if (!isDupUserUpdate(userid, username, email, conn))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// is duplicate user update
		/// </summary>
		/// <param name="userid"></param>
		/// <param name="username"></param>
		/// <param name="email"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean isDupUserUpdate(int userid, String username, String email, String conn)
		{
			// Reads the same full user list, but each row must carry a numeric UserID, which is
			// used to skip the user being edited.
			ds = new DataSet();
			db = new RecobankDbOpClass();
			ds = db.SelectAll("sp_SelectUsers", conn);

			foreach (DataRow drow in ds.Tables[0].Rows)
			{
				//user id
				int dbUserId = Convert.ToInt32(drow["UserID"].ToString());

				//username
				String dbUsername = drow["UserName"].ToString();
				// Example: user 4 keeps the name "sam"; row 4 has the same id and is skipped,
				// while a row 6 named "Sam" clashes because the comparison is lowercased.
				if (dbUsername.ToLower() == username.ToLower() && dbUserId != userid)
				{
					MessageBox.Show("Username already exist! \n" + "Choose a different username.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				//email
				String dbEmail = drow["UserEmail"].ToString();
				// Same exclusion for email; another user's address in any letter case stops the
				// update.
				if (dbEmail.ToLower() == email.ToLower() && dbUserId != userid)
				{
					MessageBox.Show("Email address already exist! \n" + "Choose a different email address.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate change password
		/// </summary>
		/// <param name="currentpassword"></param>
		/// <param name="newpassword"></param>
		/// <param name="reenterpassword"></param>
		/// <returns></returns>
		public Boolean ValChangePassword(String currentpassword, String newpassword, String reenterpassword)
		{
			// Only presence of all three entries and an exact match of the new password and its
			// retyped copy are checked; the current password is not compared with anything here,
			// and there is no database lookup.
			if (!isAstring(currentpassword))
			{
				MessageBox.Show("Current password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(newpassword))
				{
					MessageBox.Show("New password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(reenterpassword))
					{
						MessageBox.Show("Re-enter password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!StrCmp(newpassword, reenterpassword))
						{
							MessageBox.Show("New password and Re-enter password must be the same!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Needs a user name and an email that passes isEmail; isEmail reports its own failures, so
		/// nothing more is shown here.
		/// </summary>
		public bool ValForgotPasswordUser(string username, string email)
		{
			if (!isAstring(username))
			{
				MessageBox.Show("User name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isEmail(email))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate member insert
		/// </summary>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="gender"></param>
		/// <param name="dob"></param>
		/// <param name="email"></param>
		/// <param name="piclink"></param>
		/// <param name="fdob"></param>
		/// <param name="mdob"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValMemberInsert(String firstname, String lastname, String gender, String dob, String email, String piclink, String fdob, String mdob, String conn)
		{
			// Runs the shared member field checks and only then the name duplicate scan, so
			// invalid fields never reach the database.
			if (!ValMemberEmpty(firstname, lastname, gender, dob, email, piclink, fdob, mdob, conn))
			{
				return false;
			}
			else
			{
				if (!isDupMemberInsert(firstname, lastname, conn))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate member update
		/// </summary>
		/// <param name="memberid"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="gender"></param>
		/// <param name="dob"></param>
		/// <param name="email"></param>
		/// <param name="piclink"></param>
		/// <param name="fdob"></param>
		/// <param name="mdob"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValMemberUpdate(int memberid, String firstname, String lastname, String gender, String dob, String email, String piclink, String fdob, String mdob, String conn)
		{
			// Same two stages as ValMemberInsert, with the member id passed on so the edited
			// member's own row is skipped.
			if (!ValMemberEmpty(firstname, lastname, gender, dob, email, piclink, fdob, mdob, conn))
			{
				return false;
			}
			else
			{
				if (!isDupMemberUpdate(memberid, firstname, lastname, conn))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate member text fields
		/// </summary>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="gender"></param>
		/// <param name="dob"></param>
		/// <param name="email"></param>
		/// <param name="piclink"></param>
		/// <param name="fdob"></param>
		/// <param name="mdob"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean ValMemberEmpty(String firstname, String lastname, String gender, String dob, String email, String piclink, String fdob, String mdob, String conn)
		{
			// First name, last name, gender and date of birth are required in that order; email,
			// picture link and the two further dates are optional and only checked when non-empty.
			// The optional strings must not be null, since their Length is read directly.
			if (!isAstring(firstname))
			{
				MessageBox.Show("First name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(lastname))
				{
					MessageBox.Show("Last name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(gender))
					{
						MessageBox.Show("Gender is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(dob))
						{
							MessageBox.Show("Date of birth is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						else
						{
							if (dob.Length > 0)
							{
								// isDate runs before isDoBRange because the range check converts
								// with Convert.ToDateTime and would throw on text that isDate
								// rejects.
								if (!isDate(dob))
								{
									return false;
								}

								if (!isDoBRange(dob))
									return false;
							}

							// An empty email is accepted; a non-empty one must pass isEmail, which
							// shows its own message.
							if (email.Length > 0)
							{
								if (!isEmail(email))
								{
									return false;
								}
							}

							// An empty picture link is accepted; a non-empty one must end in one
							// of the suffixes isImage accepts.
							if (piclink.Length > 0)
							{
								if (!isImage(piclink))
								{
									MessageBox.Show("Picture link must end with image extension!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return false;
								}
							}

							// Optional date: empty passes, otherwise it must parse and must not be
							// later than today, just like the date of birth.
							if (fdob.Length > 0)
							{
								if (!isDate(fdob))
								{
									return false;
								}
								if (!isDoBRange(fdob))
									return false;
							}

							// Same optional rule as the previous date.
							if (mdob.Length > 0)
							{
								if (!isDate(mdob))
								{
									return false;
								}
								if (!isDoBRange(mdob))
									return false;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// is duplicate member
		/// </summary>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean isDupMemberInsert(String firstname, String lastname, String conn)
		{
			// Reads every member from sp_SelectMembers; each row must carry FirstName and LastName
			// columns.
			ds = new DataSet();
			db = new RecobankDbOpClass();
			ds = db.SelectAll("sp_SelectMembers", conn);

			foreach (DataRow drow in ds.Tables[0].Rows)
			{
				//first name
				String dbFirstname = drow["FirstName"].ToString();
				//last name
				String dbLastname = drow["LastName"].ToString();

				// A clash needs both names to match after lowercasing: "Ann Lee" clashes with "ann
				// LEE", but "Ann Lee" does not clash with "Ann Li".
				if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower())
				{
					MessageBox.Show("Member already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// is duplicate member update
		/// </summary>
		/// <param name="mid"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean isDupMemberUpdate(int mid, String firstname, String lastname, String conn)
		{
			// Same full member list, but each row must also carry a numeric MemberID so the member
			// being edited can be skipped.
			ds = new DataSet();
			db = new RecobankDbOpClass();
			ds = db.SelectAll("sp_SelectMembers", conn);

			foreach (DataRow drow in ds.Tables[0].Rows)
			{
				//member id
				int dbMemberId = Convert.ToInt32(drow["MemberID"].ToString());
				//first name
				String dbFirstname = drow["FirstName"].ToString();
				//last name
				String dbLastname = drow["LastName"].ToString();

				// The edited member's own row is excluded by id, so saving a member with an
				// unchanged name passes.
				if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower() && dbMemberId != mid)
				{
					MessageBox.Show("Member already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate account insert
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="accname"></param>
		/// <param name="accnumber"></param>
		/// <param name="nameonacc"></param>
		/// <param name="status"></param>
		/// <param name="cardnumber"></param>
		/// <param name="website"></param>
		/// <param name="dateopened"></param>
		/// <param name="datexpires"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValAccountInsert(int memid, String accname, String accnumber, String nameonacc, String status, String cardnumber, String website, String dateopened, String datexpires, String conn)
		{
			// Field checks run first; only then are the member's existing accounts loaded and
			// compared.
			if (!ValAccountEmpty(accname, accnumber, nameonacc, status, cardnumber, website, dateopened, datexpires, conn))
			{
				return false;
			}
			else
			{
				if (!isDupAccountInsert(memid, accname, accnumber, nameonacc, cardnumber, conn))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate account update
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="accid"></param>
		/// <param name="accname"></param>
		/// <param name="accnumber"></param>
		/// <param name="nameonacc"></param>
		/// <param name="status"></param>
		/// <param name="cardnumber"></param>
		/// <param name="website"></param>
		/// <param name="dateopened"></param>
		/// <param name="datexpires"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValAccountUpdate(int memid, int accid, String accname, String accnumber, String nameonacc, String status, String cardnumber, String website, String dateopened, String datexpires, String conn)
		{
			// Same two stages as ValAccountInsert, passing the account id so the edited account is
			// skipped in the duplicate scan.
			if (!ValAccountEmpty(accname, accnumber, nameonacc, status, cardnumber, website, dateopened, datexpires, conn))
			{
				return false;
			}
			else
			{
				if (!isDupAccountUpdate(memid, accid, accname, accnumber, nameonacc, cardnumber, conn))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// validate search account by account name
		/// </summary>
		/// <param name="accountname"></param>
		/// <returns></returns>
		public Boolean ValSearchAccountsByAccName(String accountname)
		{
			// Presence only; a single letter is enough to pass.
			if (!isAstring(accountname))
			{
				MessageBox.Show("Account name or first letter is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// validate account text fields
		/// </summary>
		/// <param name="accname"></param>
		/// <param name="accnumber"></param>
		/// <param name="nameonacc"></param>
		/// <param name="status"></param>
		/// <param name="cardnumber"></param>
		/// <param name="website"></param>
		/// <param name="dateopened"></param>
		/// <param name="datexpires"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean ValAccountEmpty(String accname, String accnumber, String nameonacc, String status, String cardnumber, String website, String dateopened, String datexpires, String conn)
		{
			// Required in order: account name, account number, name on account, status, date
			// opened. The card number is passed in but not tested here; the expiry date and
			// website are optional. Each optional string must be non-null because its Length is
			// read.
			if (!isAstring(accname))
			{
				MessageBox.Show("Account name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(accnumber))
				{
					MessageBox.Show("Account number is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(nameonacc))
					{
						MessageBox.Show("Name on account is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(status))
						{
							MessageBox.Show("Account status is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						else
						{
							//date opened
							if (!isAstring(dateopened))
							{
								MessageBox.Show("Date opened is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
							else
							{
								if (dateopened.Length > 0)
								{
									// The open date must parse before isOpenDateRange converts it,
									// or Convert.ToDateTime would throw instead of showing a
									// message.
									if (!isDate(dateopened))
									{
										return false;
									}

									if (isDate(dateopened))
									{
										// Rejects an open date later than today; the message comes
										// from isOpenDateRange.
										if (!isOpenDateRange(dateopened))
										{
											return false;
										}
									}
								}

								//date expires
								if (datexpires.Length > 0)
								{
									// The expiry date is optional; when given it must parse, and
									// the open date it is compared with has already been validated
									// above.
									if (!isDate(datexpires))
									{
										return false;
									}

									if (isDate(datexpires))
									{
										// Example: an expiry one day before the open date fails;
										// an expiry equal to the open value, time included,
										// passes.
										if (!isExpireDateRange(dateopened, datexpires))
										{
											return false;
										}
									}
								}

								//website
								if (website.Length > 0)
								{
									// isWebsite shows nothing itself, so the message for a bad
									// address is shown here.
									if (!isWebsite(website))
									{
										MessageBox.Show(website + " is not a valid web address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return false;
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// is duplicate account insert
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="accname"></param>
		/// <param name="accnumber"></param>
		/// <param name="nameonacc"></param>
		/// <param name="cardnumber"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean isDupAccountInsert(int memid, String accname, String accnumber, String nameonacc, String cardnumber, String conn)
		{
			String sp = "sp_SelectMemAccounts";
			String idColn = "MemberID";

			ds = new DataSet();
			db = new RecobankDbOpClass();
			// Loads only this member's accounts from sp_SelectMemAccounts, keyed on MemberID, so
			// the same account details under another member do not clash.
			ds = db.SelectOne(sp, memid, idColn, conn);

			foreach (DataRow drow in ds.Tables[0].Rows)
			{
				//name
				String dbAccName = drow["AccountName"].ToString();
				//number
				String dbAccNumber = drow["AccountNumber"].ToString();
				//name on account
				String dbNameOnAcc = drow["NameOnAccount"].ToString();
				//card number
				String dbCardNumber = drow["CardNumber"].ToString();
				// A clash needs all four fields to match after lowercasing. Example: the same
				// account name and number with a different card number is a separate account and
				// passes.
				if (dbAccName.ToLower() == accname.ToLower() && dbAccNumber.ToLower() == accnumber.ToLower() && dbNameOnAcc.ToLower() == nameonacc.ToLower() && dbCardNumber.ToLower() == cardnumber.ToLower())
				{
					MessageBox.Show("Account already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// is duplicate account update
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="accid"></param>
		/// <param name="accname"></param>
		/// <param name="accnumber"></param>
		/// <param name="nameonacc"></param>
		/// <param name="cardnumber"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		Boolean isDupAccountUpdate(int memid, int accid, String accname, String accnumber, String nameonacc, String cardnumber, String conn)
		{
			String sp = "sp_SelectMemAccounts";
			String idColn = "MemberID";

			ds = new DataSet();
			db = new RecobankDbOpClass();
			// Reads the same member accounts; each row must also carry a numeric AccountID, used
			// to skip the account being edited.
			ds = db.SelectOne(sp, memid, idColn, conn);

			foreach (DataRow drow in ds.Tables[0].Rows)
			{
				//id
				int dbAccId = Convert.ToInt32(drow["AccountID"].ToString());
				//name
				String dbAccName = drow["AccountName"].ToString();
				//number
				String dbAccNumber = drow["AccountNumber"].ToString();
				//name on account
				String dbNameOnAcc = drow["NameOnAccount"].ToString();
				//card number
				String dbCardNumber = drow["CardNumber"].ToString();
				// Name, number and name on account are compared lowercased, the card number as is,
				// and the edited account's own row is excluded by id.
				if (dbAccName.ToLower() == accname.ToLower() && dbAccNumber.ToLower() == accnumber.ToLower() && dbNameOnAcc.ToLower() == nameonacc.ToLower() && dbCardNumber == cardnumber && dbAccId != accid)
				{
					MessageBox.Show("Account already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Unlike the nested checks, this one is a flat sequence of early returns; the order still
		/// decides which message appears first. The date must parse, but the two amounts are only
		/// checked for being non-empty, so text such as "abc" passes here.
		/// </summary>
		public bool ValAccPayment(String Date, String MinReqd, String AmtPaid, String AccUsed, String PaidVia)
		{
			if (!isAstring(Date))
			{
				MessageBox.Show("Date is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (Date.Length > 0)
				{
					// isDate reports its own failure, so nothing more is shown.
					if (!isDate(Date))
					{
						return false;
					}
				}
			}

			if (!isAstring(MinReqd))
			{
				MessageBox.Show("Minimum required can not be empty!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (!isAstring(AmtPaid))
			{
				MessageBox.Show("Amount paid is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (!isAstring(AccUsed))
			{
				MessageBox.Show("Account used is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (!isAstring(PaidVia))
			{
				MessageBox.Show("Paid via is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Date must be present and parseable; purpose and remarks only need to be non-empty. No
		/// database access.
		/// </summary>
		public bool ValAccTransaction(String Date, String Purpose, String Remarks)
		{
			if (!isAstring(Date))
			{
				MessageBox.Show("Date is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (Date.Length > 0)
				{
					if (!isDate(Date))
					{
						return false;
					}
				}
			}

			if (!isAstring(Purpose))
			{
				MessageBox.Show("Purpose is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (!isAstring(Remarks))
			{
				MessageBox.Show("Remarks is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}



		/// <summary>
		/// validate education text fields
		/// </summary>
		/// <param name="name"></param>
		/// <param name="address"></param>
		/// <param name="level"></param>
		/// <param name="major"></param>
		/// <returns></returns>
		Boolean isEduEmpty(String name, String address, String level, String major)
		{
			// Four required values tested in order: school name, location, level, major.
			if (!isAstring(name))
			{
				MessageBox.Show("School name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(address))
				{
					MessageBox.Show("School location is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(level))
					{
						MessageBox.Show("School level is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(major))
						{
							MessageBox.Show("Your major is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate education insert
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="name"></param>
		/// <param name="address"></param>
		/// <param name="level"></param>
		/// <param name="major"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValEduInsert(int memid, String name, String address, String level, String major, String conn)
		{
			if (!isEduEmpty(name, address, level, major))
			{
				return false;
			}
			else
			{
				String sp = "sp_SelectMemEducations";
				String idColn = "MemberID";

				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Loads only this member's schools from sp_SelectMemEducations, keyed on MemberID;
				// rows must carry Name and Address columns.
				ds = db.SelectOne(sp, memid, idColn, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//name
					String dbEduName = drow["Name"].ToString();

					//location
					String dbEduLocation = drow["Address"].ToString();

					// Name and address must both match after lowercasing; the same school name at
					// a different address passes.
					if (dbEduName.ToLower() == name.ToLower() && dbEduLocation.ToLower() == address.ToLower())
					{
						MessageBox.Show("School already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate education update
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="educationid"></param>
		/// <param name="name"></param>
		/// <param name="address"></param>
		/// <param name="level"></param>
		/// <param name="major"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValEduUpdate(int memid, int educationid, String name, String address, String level, String major, String conn)
		{
			if (!isEduEmpty(name, address, level, major))
			{
				return false;
			}
			else
			{
				String sp = "sp_SelectMemEducations";
				String idColn = "MemberID";

				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Same member rows, each needing a numeric EducationID to skip the entry being
				// edited.
				ds = db.SelectOne(sp, memid, idColn, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//edu id
					int dbEduId = Convert.ToInt32(drow["EducationID"].ToString());

					//name
					String dbEduName = drow["Name"].ToString();

					//location
					String dbEduLocation = drow["Address"].ToString();

					// The edited school's own row is excluded by id, so saving it unchanged
					// passes.
					if (dbEduName.ToLower() == name.ToLower() && dbEduLocation.ToLower() == address.ToLower() && dbEduId != educationid)
					{
						MessageBox.Show("School already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		//************ Contact
		/// <summary>
		/// validate search contact by name
		/// </summary>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <returns></returns>
		public Boolean ValSearchContact(String firstname, String lastname)
		{
			// Both names are required for this search, first name checked first.
			if (!isAstring(firstname))
			{
				MessageBox.Show("First name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(lastname))
				{
					MessageBox.Show("Last name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// only validate for first name
		/// </summary>
		/// <param name="firstname"></param>
		/// <returns></returns>
		public Boolean ValSearchContactByFirstName(String firstname)
		{
			// Presence only; a single letter is enough.
			if (!isAstring(firstname))
			{
				MessageBox.Show("First name or first letter is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// validate contact text fields
		/// </summary>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="piclink"></param>
		/// <returns></returns>
		Boolean isContactEmpty(String firstname, String lastname, String piclink)
		{
			// Both names are required; the picture link is optional, and a non-empty one must end
			// in an image suffix. The link must be non-null because its Length is read.
			if (!isAstring(firstname))
			{
				MessageBox.Show("Contact first name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(lastname))
				{
					MessageBox.Show("Contact last name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (piclink.Length > 0)
					{
						if (!isImage(piclink))
						{
							MessageBox.Show("Picture link must end with image extension!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate contact insert
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="piclink"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValContactInsert(int memid, String firstname, String lastname, String piclink, String conn)
		{
			if (!isContactEmpty(firstname, lastname, piclink))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Only this member's contacts are compared, loaded through sp_SelectMemContacts
				// and keyed on MemberID.
				ds = db.SelectOne("sp_SelectMemContacts", memid, "MemberID", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//first name
					String dbFirstname = drow["FirstName"].ToString();
					//last name
					String dbLastname = drow["LastName"].ToString();

					// Both names must match after lowercasing for a clash.
					if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower())
					{
						MessageBox.Show("Contact already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate contact update
		/// </summary>
		/// <param name="memid"></param>
		/// <param name="contactid"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		/// <param name="piclink"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean ValContactUpdate(int memid, int contactid, String firstname, String lastname, String piclink, String conn)
		{
			if (!isContactEmpty(firstname, lastname, piclink))
			{
				return false;
			}
			else
			{
				String sp = "sp_SelectMemContacts";
				String idColn = "MemberID";

				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Each returned row must carry a numeric ContactID, used below to skip the contact
				// being edited.
				ds = db.SelectOne(sp, memid, idColn, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//id
					int dbContactId = Convert.ToInt32(drow["ContactID"].ToString());

					//first name
					String dbFirstname = drow["FirstName"].ToString();
					//last name
					String dbLastname = drow["LastName"].ToString();

					// Excludes the edited contact's own row by id, so unchanged names pass.
					if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower() && dbContactId != contactid)
					{
						MessageBox.Show("Contact already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// is valid memo
		/// </summary>
		/// <param name="date"></param>
		/// <param name="title"></param>
		/// <param name="memo"></param>
		/// <returns></returns>
		public Boolean ValMemoEmpty(String date, String title, String memo)
		{
			// Date must be present and parseable, then title and memo must be non-empty; each
			// failure returns at once.
			if (!isAstring(date))
			{
				MessageBox.Show("Date is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (date.Length > 0)
				{
					if (!isDate(date))
					{
						return false;
					}
				}
			}

			if (!isAstring(title))
			{
				MessageBox.Show("Title is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			if (!isAstring(memo))
			{
				MessageBox.Show("Memo is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		#region RALDENEX MARKET
		/// <summary>
		/// Both names are required; an optional email goes through isEmail, which shows its own
		/// dialog when the address is rejected.
		/// </summary>
		Boolean isClientEmpty(String firstname, String lastname, String email)
		{
			if (!isAstring(firstname))
			{
				MessageBox.Show("Client first name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(lastname))
				{
					MessageBox.Show("Client last name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (email.Length > 0)
					{
						if (!isEmail(email))
						{
							MessageBox.Show(email + " is not a valid email address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The procedure name comes from the caller, and every row it returns is scanned; the rows
		/// must carry FirstName and LastName.
		/// </summary>
		public Boolean ValClientInsert(String sp, String firstname, String lastname, String email, String conn)
		{
			if (!isClientEmpty(firstname, lastname, email))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				ds = db.SelectAll(sp, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//first name
					String dbFirstname = drow["FirstName"].ToString();
					//last name
					String dbLastname = drow["LastName"].ToString();

					// A clash needs both names to match after lowercasing.
					if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower())
					{
						MessageBox.Show("Client already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same scan as ValClientInsert, but each row also needs a numeric ClientID so the client
		/// being edited is skipped.
		/// </summary>
		public Boolean ValClientUpdate(int clientid, String sp, String firstname, String lastname, String email, String conn)
		{
			if (!isClientEmpty(firstname, lastname, email))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				ds = db.SelectAll(sp, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//id
					int dbClientId = Convert.ToInt32(drow["ClientID"].ToString());

					//first name
					String dbFirstname = drow["FirstName"].ToString();
					//last name
					String dbLastname = drow["LastName"].ToString();

					if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower() && dbClientId != clientid)
					{
						MessageBox.Show("Client already exist!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		//---------------- RaldenexMarket
		String spRaldenexClients = "spSelectRaldenexClients";

		/// <summary>
		/// Uses the silent isValidEmail, so a bad address gets only this message; every message
		/// names the Client tab so the user knows where to look.
		/// </summary>
		Boolean isRaldenexClientEmpty(String firstname, String lastname, String email)
		{
			if (!isAstring(firstname))
			{
				MessageBox.Show("Client first name is required! \n\n Check: Client Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(lastname))
				{
					MessageBox.Show("Client last name is required! \n\n Check: Client Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (email.Length > 0)
					{
						if (!isValidEmail(email))
						{
							MessageBox.Show(email + " is not a valid email address! \n\n Check: Client Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		public Boolean valRaldenexClientInsert(String firstname, String lastname, String email, String conn)
		{
			if (!isRaldenexClientEmpty(firstname, lastname, email))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Scans every row from the procedure named in spRaldenexClients.
				ds = db.SelectAll(spRaldenexClients, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//first name
					String dbFirstname = drow["FirstName"].ToString();
					//last name
					String dbLastname = drow["LastName"].ToString();

					if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower())
					{
						// The message repeats the stored names as found in the row, not as typed,
						// so the user sees which existing client clashed.
						MessageBox.Show("Client's name: " + dbFirstname + " " + dbLastname + "\n" + "already exist! Enter a different name. \n\n Check: Client Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		public Boolean valRaldenexClientUpdate(int clientid, String firstname, String lastname, String email, String conn)
		{
			if (!isRaldenexClientEmpty(firstname, lastname, email))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Same full client list; each row's numeric ClientID is used to skip the client
				// being edited.
				ds = db.SelectAll(spRaldenexClients, conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//id
					int dbClientId = Convert.ToInt32(drow["ClientID"].ToString());

					//first name
					String dbFirstname = drow["FirstName"].ToString();
					//last name
					String dbLastname = drow["LastName"].ToString();

					if (dbFirstname.ToLower() == firstname.ToLower() && dbLastname.ToLower() == lastname.ToLower() && dbClientId != clientid)
					{
						MessageBox.Show("Client's name: " + dbFirstname + " " + dbLastname + "\n" + "already exist! Enter a different name. \n\n Check: Client Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Business name is required; email and website are optional and checked with the silent
		/// isValidEmail and isWebsite, so the messages here are the only ones shown.
		/// </summary>
		Boolean isBusinessEmpty(String businessname, String email, String website)
		{
			if (!isAstring(businessname))
			{
				MessageBox.Show("Business name is required! \n\n Check: Client Business Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (email.Length > 0)
				{
					if (!isValidEmail(email))
					{
						MessageBox.Show("Business email: " + email + "\n" + " is not a valid email address! \n\n Check: Client Business Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}

				if (website.Length > 0)
				{
					if (!isWebsite(website))
					{
						MessageBox.Show("Business website: " + website + "\n" + " is not a valid web address! \n\n Check: Client Business Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		public Boolean valBusinessInsert(int cid, String businessname, String email, String website, String conn)
		{
			if (!isBusinessEmpty(businessname, email, website))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Only businesses returned for this client id through spSelectBusinessByClientid
				// are compared, so two clients may each have a business with the same name.
				ds = db.SelectOne("spSelectBusinessByClientid", cid, "ClientID", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{

					//name
					String dbName = drow["BusinessName"].ToString();

					// Names are compared after lowercasing.
					if (dbName.ToLower() == businessname.ToLower())
					{
						MessageBox.Show("Business name: " + dbName + " \n" + "already exist! Enter a different name. \n\n Check: Client Business Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		public Boolean valBusinessUpdate(int cid, int bid, String businessname, String email, String website, String conn)
		{
			if (!isBusinessEmpty(businessname, email, website))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Same per-client rows; each needs a numeric BusinessID, used to skip the business
				// being edited.
				ds = db.SelectOne("spSelectBusinessByClientid", cid, "ClientID", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					int dbId = Convert.ToInt32(drow["BusinessID"].ToString());

					//name
					String dbName = drow["BusinessName"].ToString();

					// The edited business's own row is excluded by id.
					if (dbName.ToLower() == businessname.ToLower() && dbId != bid)
					{
						MessageBox.Show("Business name: " + dbName + " \n" + "already exist! Enter a different name. \n\n Check: Client Business Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Seven required fields in order (domain name, registrar, owner, user name, password, fee,
		/// payment type), then an optional email and website checked with the silent helpers.
		/// Nothing is parsed, so the fee only needs to be non-empty.
		/// </summary>
		Boolean isDomainEmpty(String domainname, String domregistrar, String owner, String username, String password, String domfee, String pmtype, String email, String website)
		{
			if (!isAstring(domainname))
			{
				MessageBox.Show("Domain name is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(domregistrar))
				{
					MessageBox.Show("Domain registrar is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(owner))
					{
						MessageBox.Show("Domain owner is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(username))
						{
							MessageBox.Show("Domain user name is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						else
						{
							if (!isAstring(password))
							{
								MessageBox.Show("Domain password is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
							else
							{
								if (!isAstring(domfee))
								{
									MessageBox.Show("Domain fee is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return false;
								}
								else
								{
									if (!isAstring(pmtype))
									{
										MessageBox.Show("Domain payment type password is required! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return false;
									}
									else
									{
										//email
										if (email.Length > 0)
										{
											if (!isValidEmail(email))
											{
												MessageBox.Show("Email address: " + email + "\n" + "is not a valid! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
												return false;
											}
										}

										//website
										if (website.Length > 0)
										{
											if (!isWebsite(website))
											{
												MessageBox.Show("Website address: " + website + "\n" + "is not a valid! \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
												return false;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		public Boolean valDomainInsert(int busid, String domainname, String domregistrar, String owner, String username, String password, String domfee, String pmtype, String email, String website, String conn)
		{
			if (!isDomainEmpty(domainname, domregistrar, owner, username, password, domfee, pmtype, email, website))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Reads every domain from spSelectDomains, so a domain name must be unique across
				// all returned rows, not just within one business.
				ds = db.SelectAll("spSelectDomains", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//name
					String dbName = drow["Domain"].ToString();

					// The stored name column is Domain; comparison is lowercased.
					if (dbName.ToLower() == domainname.ToLower())
					{
						MessageBox.Show("Domain name: " + dbName + " \n" + "already exist! Enter a different name. \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		public Boolean valDomainUpdate(int busid, int domainid, String domainname, String domregistrar, String owner, String username, String password, String domfee, String pmtype, String email, String website, String conn)
		{
			if (!isDomainEmpty(domainname, domregistrar, owner, username, password, domfee, pmtype, email, website))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				ds = db.SelectAll("spSelectDomains", conn);

				// Each row needs a numeric DomainID to skip the domain being edited.
				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					int dbId = Convert.ToInt32(drow["DomainID"].ToString());

					//name
					String dbName = drow["Domain"].ToString();

					if (dbName.ToLower() == domainname.ToLower() && dbId != domainid)
					{
						MessageBox.Show("Domain name: " + dbName + " \n" + "already exist! Enter a different name. \n\n Check: Domain Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Four required fields with no format or database checks; the account id arrives as a
		/// string and is only tested for being non-empty.
		/// </summary>
		public Boolean isBillingEmpty(String accid, String domfee, String pmtype, String cardowner)
		{
			if (!isAstring(accid))
			{
				MessageBox.Show("Account id / name is required! \n\n Check: Domain Billing Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(domfee))
				{
					MessageBox.Show("Domain fee is required! \n\n Check: Domain Billing Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(pmtype))
					{
						MessageBox.Show("Domain payment type is required! \n\n Check: Domain Billing Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(cardowner))
						{
							MessageBox.Show("Domain payment card owner is required! \n\n Check: Domain Billing Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Seven required fields in order (company, two name servers, user name, password, fee,
		/// payment type), then optional email and website through the silent helpers. No database
		/// lookup.
		/// </summary>
		public Boolean isHostingEmpty(String hostcompany, String svrname1, String svrname2, String UserName, String Password, String hostfee, String pmtype, String email, String website)
		{
			if (!isAstring(hostcompany))
			{
				MessageBox.Show("Hosting company is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(svrname1))
				{
					MessageBox.Show("Hosting Name Server 1 is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(svrname2))
					{
						MessageBox.Show("Hosting Name Server 2 is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (!isAstring(UserName))
						{
							MessageBox.Show("Hosting User Name is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return false;
						}
						else
						{
							if (!isAstring(Password))
							{
								MessageBox.Show("Hosting Password is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
							else
							{
								if (!isAstring(hostfee))
								{
									MessageBox.Show("Hosting fee is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									return false;
								}
								else
								{
									if (!isAstring(pmtype))
									{
										MessageBox.Show("Hosting payment type is required! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return false;
									}
									else
									{
										//email
										if (email.Length > 0)
										{
											if (!isValidEmail(email))
											{
												MessageBox.Show("Email address: " + email + "\n" + "is not a valid! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
												return false;
											}
										}

										//website
										if (website.Length > 0)
										{
											if (!isWebsite(website))
											{
												MessageBox.Show("Website address: " + website + "\n" + "is not a valid! \n\n Check: Hosting Tab", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
												return false;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// is account registration empty
		/// </summary>
		/// <param name="accountname"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="website"></param>
		/// <param name="email"></param>
		/// <returns></returns>
		Boolean isAccRegEmpty(String accountname, String username, String password, String website, String email)
		{
			// Account name, user name and password are required; the optional website is checked
			// before the optional email, so a bad website is reported even when the email is also
			// bad.
			if (!isAstring(accountname))
			{
				MessageBox.Show("Account name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(username))
				{
					MessageBox.Show("User name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(password))
					{
						MessageBox.Show("Password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (website.Length > 0)
						{
							if (!isWebsite(website))
							{
								MessageBox.Show(website + " is not a valid web address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
						}

						//email
						if (email.Length > 0)
						{
							if (!isValidEmail(email))
							{
								MessageBox.Show(email + " is not a valid email address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate account reg insert
		/// </summary>
		/// <param name="accountname"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="website"></param>
		/// <param name="email"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean valAccRegInsert(String accountname, String username, String password, String website, String email, String conn)
		{
			if (!isAccRegEmpty(accountname, username, password, website, email))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Reads all registrations from spSelectAccRegs; the account name must be unique
				// across every returned row, compared lowercased against the AccName column.
				ds = db.SelectAll("spSelectAccRegs", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//account name
					String dbAccountName = drow["AccName"].ToString();

					if (dbAccountName.ToLower() == accountname.ToLower())
					{
						MessageBox.Show("Account name: " + dbAccountName + "\n" + "already exist! Enter a different name.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate account reg update
		/// </summary>
		/// <param name="accregid"></param>
		/// <param name="accountname"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="website"></param>
		/// <param name="email"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean valAccRegUpdate(int accregid, String accountname, String username, String password, String website, String email, String conn)
		{
			if (!isAccRegEmpty(accountname, username, password, website, email))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Same full list; each row's numeric AccRegID is used to skip the registration
				// being edited.
				ds = db.SelectAll("spSelectAccRegs", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//account reg id
					int dbAccRegID = Convert.ToInt32(drow["AccRegID"].ToString());
					String dbAccountName = drow["AccName"].ToString();

					// A clash needs the same lowercased name on a row with a different id.
					if (dbAccountName.ToLower() == accountname.ToLower() && dbAccRegID != accregid)
					{
						MessageBox.Show("Account name: " + dbAccountName+ "\n" + "already exist! Enter a different name.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}
		#endregion


		/// <summary>
		/// is account profile empty
		/// </summary>
		/// <param name="AccName"></param>
		/// <param name="AccStatus"></param>
		/// <param name="AccOwner"></param>
		/// <param name="EmailUsed"></param>
		/// <param name="WebAddress"></param>
		/// <returns></returns>
		Boolean isAccProfileEmpty(String AccName, String AccStatus, String AccOwner, String EmailUsed, String WebAddress)
		{
			// Account name, status and owner are required; the optional email is checked before
			// the optional web address, both with the silent helpers.
			if (!isAstring(AccName))
			{
				MessageBox.Show("Account name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(AccStatus))
				{
					MessageBox.Show("Account status is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(AccOwner))
					{
						MessageBox.Show("Account owner is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
					else
					{
						if (EmailUsed.Length > 0)
						{
							if (!isValidEmail(EmailUsed))
							{
								MessageBox.Show(EmailUsed + " is not a valid email address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
						}

						if (WebAddress.Length > 0)
						{
							if (!isWebsite(WebAddress))
							{
								MessageBox.Show(WebAddress + " is not a valid web address!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate account profile insert
		/// </summary>
		/// <param name="AccName"></param>
		/// <param name="AccStatus"></param>
		/// <param name="AccOwner"></param>
		/// <param name="EmailUsed"></param>
		/// <param name="WebAddress"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean valAccProfileInsert(String AccName, String AccStatus, String AccOwner, String EmailUsed, String WebAddress, String conn)
		{
			if (!isAccProfileEmpty(AccName, AccStatus, AccOwner, EmailUsed, WebAddress))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Reads all profiles from spSelectAccProfiles and compares the AccName column
				// lowercased.
				ds = db.SelectAll("spSelectAccProfiles", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//account name
					String dbAccountName = drow["AccName"].ToString();

					if (dbAccountName.ToLower() == AccName.ToLower())
					{
						MessageBox.Show("Account name: " + dbAccountName + "\n" + "already exist! Enter a different name.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate account profile update
		/// </summary>
		/// <param name="AccID"></param>
		/// <param name="AccName"></param>
		/// <param name="AccStatus"></param>
		/// <param name="AccOwner"></param>
		/// <param name="EmailUsed"></param>
		/// <param name="WebAddress"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean valAccProfileUpdate(int AccID, String AccName, String AccStatus, String AccOwner, String EmailUsed, String WebAddress, String conn)
		{
			if (!isAccProfileEmpty(AccName, AccStatus, AccOwner, EmailUsed, WebAddress))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Each row needs a numeric AccID to skip the profile being edited.
				ds = db.SelectAll("spSelectAccProfiles", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//acc id
					int dbAccID = Convert.ToInt32(drow["AccID"].ToString());
					String dbAccountName = drow["AccName"].ToString();

					// The edited profile's own row is excluded by id.
					if (dbAccountName.ToLower() == AccName.ToLower() && dbAccID != AccID)
					{
						MessageBox.Show("Account name: " + dbAccountName + "\n" + "already exist! Enter a different name.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// is resource empty
		/// </summary>
		/// <param name="ItemName"></param>
		/// <param name="Description"></param>
		/// <param name="Status"></param>
		/// <returns></returns>
		Boolean isResourceEmpty(String ItemName, String Description, String Status)
		{
			// Name, description or location, and status are required, tested in that order.
			if (!isAstring(ItemName))
			{
				MessageBox.Show("Item name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(Description))
				{
					MessageBox.Show("Item Description/Location is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(Status))
					{
						MessageBox.Show("Item status is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate resource insert
		/// </summary>
		/// <param name="ItemName"></param>
		/// <param name="Description"></param>
		/// <param name="Status"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean valResourceInsert(String ItemName, String Description, String Status, String conn)
		{
			if (!isResourceEmpty(ItemName, Description, Status))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Reads every resource from spSelectResources; the item name must be unique across
				// all rows, compared lowercased.
				ds = db.SelectAll("spSelectResources", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//item name
					String dbItemName = drow["ItemName"].ToString();

					if (dbItemName.ToLower() == ItemName.ToLower())
					{
						MessageBox.Show("Item name: " + dbItemName + "\n" + "already exist! Enter a different name.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// validate resource update
		/// </summary>
		/// <param name="ItemID"></param>
		/// <param name="ItemName"></param>
		/// <param name="Description"></param>
		/// <param name="Status"></param>
		/// <param name="conn"></param>
		/// <returns></returns>
		public Boolean valResourceUpdate(int ItemID, String ItemName, String Description, String Status, String conn)
		{
			if (!isResourceEmpty(ItemName, Description, Status))
			{
				return false;
			}
			else
			{
				ds = new DataSet();
				db = new RecobankDbOpClass();
				// Each row needs a numeric ItemID, used to skip the resource being edited.
				ds = db.SelectAll("spSelectResources", conn);

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					//resource id
					int dbResrId = Convert.ToInt32(drow["ItemID"].ToString());

					//item name
					String dbItemName = drow["ItemName"].ToString();

					// A clash needs the same lowercased name on a row with a different id.
					if (dbItemName.ToLower() == ItemName.ToLower() && dbResrId != ItemID)
					{
						MessageBox.Show("Item name: " + dbItemName + "\n" + "already exist! Enter a different name.", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Three required values with no format or database checks, tested in order: product name,
		/// user name, password.
		/// </summary>
		public Boolean isMilaroProdEmpty(String prodname, String username, String password)
		{
			if (!isAstring(prodname))
			{
				MessageBox.Show("Milaro product name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(username))
				{
					MessageBox.Show("Milaro product user name is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (!isAstring(password))
					{
						MessageBox.Show("Milaro product password is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Title and memo must be non-empty, and the type id must be at least 1; for example a type
		/// id of 0 is rejected with the category message.
		/// </summary>
		public Boolean isCatMemoEmpty(String title, String memo, int typeid)
		{
			if (!isAstring(title))
			{
				MessageBox.Show("Memo title is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			else
			{
				if (!isAstring(memo))
				{
					MessageBox.Show("Memo is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				else
				{
					if (typeid < 1)
					{
						MessageBox.Show("Memo type/category is required!", MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Query fields shared by every duplicate check: each check replaces both before reading,
		/// so an instance keeps only the last result set, and two checks running at once on one
		/// instance would overwrite each other's values.
		/// </summary>
		DataSet ds = null;
		RecobankDbOpClass db = null;

	}

}
