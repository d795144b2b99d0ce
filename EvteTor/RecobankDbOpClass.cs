/*
 * Maps the application's record types onto named stored procedures. These include members, logins,
 * accounts, payments, contacts, memos, clients, businesses, domains and related rows. Each method
 * that reaches the database builds a new SqlDbObjectClass, sets StoredProcName and adds mostly
 * "@Name,value" text items. It then hands that object and the caller's connection string to
 * SqlDbOpClass: doSelect returns a DataSet, InsertUpdate returns success for writes and deletes,
 * and InUpGetValue returns a new row's id as text. Free-text values pass through ReplaceCharInput
 * so commas become '~' inside an item, and ReplaceCharOutput reverses that for display. Login
 * passwords are stored as RSHash text, and the two recovery paths make a random temporary
 * password, store it through PasswordChange and then show or mail it.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;

namespace EvteTor
{
    /// <summary>
    /// Data-access facade over stored procedures. Each call builds a fresh
    /// SqlDbObjectClass/SqlDbOpClass pair into the shared fields ob, op, gf, vc and ds. One
    /// instance should therefore run one call at a time, since a second call replaces the objects
    /// the first is still using.
    /// </summary>
    public class RecobankDbOpClass
    {
        #region member variables
        /// <summary>
        /// Holds the procedure name and parameter items of the call in progress. Every database
        /// method assigns a new instance before adding items, so items from an earlier call never
        /// carry over into the next request.
        /// </summary>
        SqlDbObjectClass ob = null;
        /// <summary>
        /// Executes whatever ob describes against the connection string passed into each method.
        /// Like ob, it is recreated at the start of every database method rather than reused.
        /// </summary>
        SqlDbOpClass op = null;
        /// <summary>
        /// Created only by UserLogin, InsertUser and PasswordChange, where gf.RSHash turns a plain
        /// password into the text that is stored and later matched at login.
        /// </summary>
        GenFuntionClass gf = null;
        /// <summary>
        /// Created by both recovery methods. Only getTempPassword calls into it, through isAstring
        /// on the security answer.
        /// </summary>
        RecobankValClass vc = null;
        /// <summary>
        /// Holds the lookup result that ChangePassword, getTempPassword and sendTempPassword read
        /// UserID, Answer and UserName from. It keeps the last result after those methods return.
        /// </summary>
        DataSet ds = null;
        /// <summary>
        /// Caption for every message box the recovery and mail methods show. It is read from
        /// UtilitiesClass.MsgHead once, when the instance is built, and not read again afterwards.
        /// </summary>
        private string MsgHead = UtilitiesClass.MsgHead;
        /// <summary>
        /// Backing value for the tempPwd property: the plain temporary password of the most recent
        /// recovery attempt. It stays on the instance after the method returns.
        /// </summary>
        private string m_tempPwd;
        /// <summary>
        /// Backing value for userid: the UserID taken from the last login or recovery lookup, which
        /// is then handed to PasswordChange.
        /// </summary>
        private int m_userid;
        /// <summary>
        /// Backing value for fname: sendTempPassword fills it from the UserName column and
        /// SendPwdRecovery uses it in the mail greeting.
        /// </summary>
        private string m_fname;
        #endregion

        #region member properties
        /// <summary>
        /// Private wrapper over m_tempPwd. The recovery methods set it once and read it for both
        /// the store and the displayed or mailed text. The user is therefore given exactly the
        /// value whose hash was written.
        /// </summary>
        private string tempPwd
        {
            get { return m_tempPwd; }
            set { m_tempPwd = value; }
        }

        /// <summary>
        /// Private wrapper over m_userid. It carries the key from the lookup step to the
        /// PasswordChange step inside ChangePassword and the recovery methods.
        /// </summary>
        private int userid
        {
            get { return m_userid; }
            set { m_userid = value; }
        }

        /// <summary>
        /// Private wrapper over m_fname, set only by sendTempPassword before the mail is built.
        /// </summary>
        private string fname
        {
            get { return m_fname; }
            set { m_fname = value; }
        }
        #endregion

        #region generic database operation class

        /// <summary>
        /// Runs a parameterless select procedure and returns whatever DataSet SqlDbOpClass.doSelect
        /// produces.
        /// </summary>
        public DataSet SelectAll(string StoredProcedure, string conn)
        {
            // Only StoredProcName is set and no item is added, so the procedure runs with whatever
            // defaults it declares for its parameters.
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = StoredProcedure;
            // The connection string is passed through unchanged. This class never opens or holds a
            // connection itself; SqlDbOpClass does that for each call.
            return op.doSelect(ob, conn);
        }

        public DataSet SelectOne(string StoredProcedure, int ID, string IDcoln, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = StoredProcedure;
            ob.Items.Add("@" + IDcoln + "," + ID);
            return op.doSelect(ob, conn);
        }

        public DataSet SelectOneByName(string StoredProcedure, string ColnValue, string ColnName, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = StoredProcedure;
            ob.Items.Add("@" + ColnName + "," + ColnValue);
            return op.doSelect(ob, conn);
        }

        /// <summary>
        /// The second value is wrapped in % wildcards so the procedure can use it in a LIKE match.
        /// For example, colnItem "bank" is sent as "%bank%".
        /// </summary>
        public DataSet SelectOneLike(string StoredProcedure, int ID, string IDcoln,
            string colnName, string colnItem, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // An empty colnItem becomes "%%", which a LIKE treats as matching any text.
            string likePattern = "%" + colnItem + "%";

            ob.StoredProcName = StoredProcedure;
            ob.Items.Add("@" + IDcoln + "," + ID);
            // For example, colnName "AccountName" and colnItem "visa" give "@AccountName,%visa%".
            // A null colnItem also gives "%%", since C# string concatenation treats null as empty.
            // Any % or _ already inside colnItem is passed on unchanged.
            ob.Items.Add("@" + colnName + "," + likePattern);

            return op.doSelect(ob, conn);
        }

        /// <summary>
        /// Runs a delete procedure keyed on one id column. The result is whatever InsertUpdate
        /// reports for the call.
        /// </summary>
        public bool DeleteOne(string StoredProcedure, int ID, string IDcoln, string conn)
        {
            // Deletes go through the same InsertUpdate path as inserts and updates; SqlDbOpClass
            // has no separate delete call used here.
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = StoredProcedure;
            ob.Items.Add("@" + IDcoln + "," + ID);

            // The if/else below returns exactly bResult. The same shape is repeated by every write
            // method in this class, so the return value always means "what InsertUpdate reported".
            bool bResult = op.InsertUpdate(ob, conn);

            if (bResult)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes through the generic spDeleteParentRow procedure. The table name and a
        /// "column=value" criterion are sent as text. For example, idColname "ProdID" and prodid 12
        /// give cCriteria "ProdID=12".
        /// </summary>
        public bool DeleteParentRow(string tblname, int prodid, string idColname, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            // The criterion is a plain "column=value" string with no quoting. For example,
            // idColname "DomainID" and prodid 5 give "DomainID=5", sent as the value of the
            // @cCriteria item.
            string cCriteria = idColname + "=" + prodid;
            // The catch only rethrows. Any exception from building the items or from InsertUpdate
            // therefore reaches the caller instead of becoming a false result.
            try
            {
                ob.StoredProcName = "spDeleteParentRow";
                ob.Items.Add("@cTableName," + tblname);
                ob.Items.Add("@cCriteria," + cCriteria);
                // @iRowsAffected is sent with a starting value of 0.
                ob.Items.Add("@iRowsAffected," + 0);
                // The rows-affected value is not read back after the call. The method reports only
                // whether InsertUpdate succeeded, not how many rows were removed.
                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each item joins its name and value with a comma, so a comma inside the value would add
        /// another one to the item text. This method swaps each comma for '~'. For example, "12
        /// Main St, Apt 4" becomes "12 Main St~ Apt 4". Null and empty input come back as given, so
        /// a null field still yields an item that ends right after the comma.
        /// </summary>
        public string ReplaceCharInput(string str)
        {
            // Checked first because calling Replace on a null string would throw
            // NullReferenceException.
            if (str == null) { return str; }
            else
            {
                // The empty-string branch returns what Replace would have produced anyway; it only
                // skips the call.
                if (str == "") { return str; }
                else
                {
                    //replace , in inserting/updating with ~
                    str = str.Replace(",", "~"); return str;
                }
            }
        }

        /// <summary>
        /// Reverse of ReplaceCharInput, for data read back. Any '~' comes back as ',', including
        /// one the user typed. For example, "a~b" is shown as "a,b".
        /// </summary>
        public string ReplaceCharOutput(string str)
        {
            // Same null and empty handling as ReplaceCharInput: both are returned unchanged. Only
            // a non-empty value has its '~' characters turned into commas.
            if (str == null) { return str; }
            else
            {
                if (str == "") { return str; }
                else
                {
                    //replace ~ in selecting with ,
                    str = str.Replace("~", ","); return str;
                }
            }
        }
        #endregion

        #region user_management stored procedures
        /// <summary>
        /// The plain password is never sent. It is turned into its RSHash text first, and the
        /// procedure matches that against the stored value. Login succeeds only if the same hash
        /// was used when the password was stored, so InsertUser, PasswordChange and this method
        /// must keep using the same hash.
        /// </summary>
        public DataSet UserLogin(string username, string password, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            // gf is needed only for the hash. The lookup itself goes through op like any other
            // select.
            gf = new GenFuntionClass();
            // The catch rethrows, so a failing hash or select reaches the caller instead of being
            // turned into an empty DataSet.
            try
            {
                //Convert the User's Password to equivalent RS Hash(TO Be used for db Checks)
                string RSHashPwd = Convert.ToString(gf.RSHash(password));


                // The user name is sent as typed, without ReplaceCharInput, while the password
                // item holds only the hash text and never the plain password.
                ob.StoredProcName = "sp_SelectUserLogin";
                ob.Items.Add("@UserName," + username);
                ob.Items.Add("@Password," + RSHashPwd);
                // The caller judges success by whether Tables[0] has rows. ChangePassword treats
                // one or more rows as a valid login and takes UserID from the first row.
                return op.doSelect(ob, conn);

            }
            catch (Exception e)
            { throw e; }

        }

        /// <summary>
        /// Creates a login for a member. Only the RSHash of Password is stored.
        /// </summary>
        public bool InsertUser(int MemberID, string UserName, string Password, string Role, string Email, string Question, string Answer, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            // gf is created here only to hash Password. Every other field goes into its item as
            // given.
            gf = new GenFuntionClass();

            // "GetDate()" is passed as the literal text of the parameter value, not as a .NET
            // DateTime. How it becomes a date is up to SqlDbOpClass and the procedure. The same
            // pattern is used for every LastUpdate below.
            string LastLogin = "GetDate()";
            // A new login's LastLogin item carries the same "GetDate()" text as LastUpdate, so the
            // login starts with a value there rather than an empty item.
            string LastUpdate = "GetDate()";

            try
            {
                //Convert the User's Password to equivalent RS Hash(TO Be Stored in DB)
                string RSHashPwd = Convert.ToString(gf.RSHash(Password));

                ob.StoredProcName = "sp_InsertUser";
                ob.Items.Add("@MemberID," + MemberID);
                ob.Items.Add("@UserName," + UserName);
                // Only the hash text goes into the item. This is the value UserLogin later
                // compares, so both must come from the same RSHash.
                ob.Items.Add("@Password," + RSHashPwd);
                ob.Items.Add("@Role," + Role);
                ob.Items.Add("@UserEmail," + Email);
                // Question and Answer are sent without hashing or ReplaceCharInput.
                // getTempPassword later compares the stored Answer with the user's input character
                // for character.
                ob.Items.Add("@Question," + Question);
                ob.Items.Add("@Answer," + Answer);
                ob.Items.Add("@LastLogin," + LastLogin);
                ob.Items.Add("@LastUpdate," + LastUpdate);
                // The outcome is InsertUpdate's result. A duplicate user name or an unknown
                // MemberID is reported only as whatever SqlDbOpClass does with the procedure's
                // error.
                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Updates profile fields only. The password and role are not touched here; use
        /// PasswordChange and ChangeRole for those.
        /// </summary>
        public bool UpdateUser(int UserID, string UserName, string Email, string Question, string Answer, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // LastLogin is sent as "GetDate()" on every profile update too, not only at login
            // time.
            string LastLogin = "GetDate()";
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "sp_UpdateUser";
                // Keyed by UserID, the key of the login row that ChangePassword reads from the
                // login result. InsertUser instead takes a MemberID.
                ob.Items.Add("@UserID," + UserID);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@UserEmail," + Email);
                ob.Items.Add("@Question," + Question);
                ob.Items.Add("@Answer," + Answer);
                // LastLogin and LastUpdate both carry the same text value, so after an update the
                // two are set from the same expression.
                ob.Items.Add("@LastLogin," + LastLogin);
                ob.Items.Add("@LastUpdate," + LastUpdate);
                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Sets the role text for one user id and reports the InsertUpdate result.
        /// </summary>
        public bool ChangeRole(int uid, string role, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // The role text is sent as given. This method does not check it against any list of
            // roles.
            ob.StoredProcName = "sp_ChangeUserRole";
            ob.Items.Add("@UserID," + uid);
            ob.Items.Add("@Role," + role);
            // A UserID that matches no row is reported only through InsertUpdate's result.
            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            { return true; }
            else
            { return false; }
        }

        #region Change Password or PasswordRecovery
        /// <summary>
        /// The current password is verified by running the normal login lookup with it. Only when
        /// that returns a row is the new password stored under the UserID from that row. If no row
        /// matches, the method returns false and nothing is written.
        /// </summary>
        public bool ChangePassword(string username, string currentpassword,
        string newpassword, string reenterpassword, string conn)
        {
            ds = new DataSet();
            // This assumes doSelect always returns a DataSet with at least one table. Tables[0] is
            // read without a check.
            ds = UserLogin(username, currentpassword, conn);

            // One row is enough to accept the current password. If more rows came back, only the
            // first row's UserID is used.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The UserID column from the login result is the key used for the update.
                userid = Convert.ToInt32(ds.Tables[0].Rows[0]["UserID"].ToString());
                // Runs only after the login check because it needs that check's UserID.
                // PasswordChange creates its own ob, op and gf, replacing the ones UserLogin just
                // used.
                if (PasswordChange(userid, newpassword, conn) == false) return false;
            }
            

            else
            { return false; }
            // Reached only when the login matched and the store succeeded. Every other path has
            // already returned false or thrown.
            return true;
        }

        /// <summary>
        /// Stores the RSHash of the new password for the given user id. Both ChangePassword and the
        /// two recovery paths go through here, so they all produce the same hash that UserLogin
        /// checks.
        /// </summary>
        private bool PasswordChange(int userid, string newpassword, string conn)
        {

            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            // A new gf per call, so this method does not depend on gf having been set by an
            // earlier call.
            gf = new GenFuntionClass();

            //Convert the User's Password to equivalent RS Hash(To Be Stored in DB)
            string RSHashPwd = Convert.ToString(gf.RSHash(newpassword));

            // Only the id and the new hash are sent. Checking the old password, or the security
            // answer, happens in the callers before this step.
            ob.StoredProcName = "sp_ChangePassword";
            ob.Items.Add("@UserID," + userid);
            ob.Items.Add("@Password," + RSHashPwd);
            // Returns InsertUpdate's result unchanged. The recovery callers use it to decide
            // whether to reveal the temporary password.
            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Looks up a user by both user name and e-mail. Both must match for a row to come back.
        /// </summary>
        public DataSet getForgotPasswordUser(string username, string email, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // InsertUser and UpdateUser also send UserName and UserEmail without ReplaceCharInput,
            // so the lookup values and the stored values are prepared the same way.
            ob.StoredProcName = "sp_SelectForgotPassword";
            ob.Items.Add("@UserName," + username);
            ob.Items.Add("@UserEmail," + email);
            // The DataSet is returned as produced. The recovery methods read UserID, Answer and
            // UserName from Tables[0].Rows[0] when a row exists.
            return op.doSelect(ob, conn);
        }

        /// <summary>
        /// Recovery by security question. The answer is checked for presence before the lookup
        /// result is examined. The lookup itself always runs first.
        /// </summary>
        public void getTempPassword(string username, string email, string answer, string conn)
        {
            // A new RecobankValClass per call, used once for the answer check below.
            vc = new RecobankValClass();

            ds = new DataSet();
            // Because the lookup runs before the answer check, a database error here is thrown to
            // the caller even when the answer is blank, and no message box is shown.
            ds = getForgotPasswordUser(username, email, conn);

            
            // A missing or blank answer (per RecobankValClass.isAstring) stops here with a
            // message, before any record checks.
            if (!vc.isAstring(answer))
            {
                System.Windows.Forms.MessageBox.Show("Answer is required!",
                        MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else if (ds.Tables[0].Rows.Count == 0)
            {
                // Reached when the name and e-mail pair matched no row. sendTempPassword shows the
                // same text for the same case.
                System.Windows.Forms.MessageBox.Show("We are having problem locating your record!\n\n Please try again later.",
                        MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            else
            {
                // Reached only after the row-count check, so Rows[0] exists. Parse errors here are
                // not caught in this method and propagate to the caller.
                userid = Convert.ToInt32(ds.Tables[0].Rows[0]["UserID"].ToString());
                // A DBNull Answer reads as the empty string through ToString.
                string DBanswer = ds.Tables[0].Rows[0]["Answer"].ToString();
                // This is an exact, case-sensitive string comparison against the stored answer.
                // For example, "Paris" and "paris" do not match.
                if (DBanswer == answer)
                {
                    // A 6-character temporary password is generated and then stored through
                    // PasswordChange. It is shown on screen only if the store succeeded.
                    tempPwd = TempPassword(6);
                    // PasswordChange stores the hash of tempPwd. The plain text is shown once in
                    // the message below and stays in the tempPwd property.
                    if (PasswordChange(userid, tempPwd, conn))
                    {
                        System.Windows.Forms.MessageBox.Show("This is your new temporary password: " + tempPwd +
                            "\n You must change it immediately the next time you login.",
                        MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);

                    }
                    
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("We are having problem setting up your temporary password!\n Please try again later.",
                        MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // A wrong answer writes nothing to the database, and no temporary password is
                    // generated for it.
                    System.Windows.Forms.MessageBox.Show("Incorrect answer!",
                    MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Recovery by e-mail. The temporary password is mailed first and stored second.
        /// </summary>
        public void sendTempPassword(string username, string email, string conn)
        {
            vc = new RecobankValClass();
            ds = new DataSet();
            // Same lookup as getTempPassword. This path asks for no security answer, so a matching
            // name and e-mail pair is the only check before a password is mailed.
            ds = getForgotPasswordUser(username, email, conn);

            // Rows[0] is read only inside this branch, after the count shows a row exists.
            if (ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    // Parse errors here fall into the catch below and are shown as a message. In
                    // getTempPassword the same errors propagate instead.
                    userid = Convert.ToInt32(ds.Tables[0].Rows[0]["UserID"].ToString());
                    // fname takes the UserName column, so the mail greets the user by login name.
                    fname = ds.Tables[0].Rows[0]["UserName"].ToString();
                    // The same 6-character rule as getTempPassword.
                    tempPwd = TempPassword(6);

                    // SendPwdRecovery catches its own exceptions and shows its own message. The
                    // password is stored only once the mail went out, and a failed store is told.
                    if (SendPwdRecovery(email, tempPwd, fname) && !PasswordChange(userid, tempPwd, conn))
                    {
                        // Only a successful send followed by a failed store leads here. A failed
                        // send has already shown its own message, and the && stops PasswordChange
                        // from running at all.
                        System.Windows.Forms.MessageBox.Show("We are having problem setting up your temporary password!\n Please try again later.",
                        MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
                catch (Exception e)
                {
                    // Catches exceptions from the UserID parse and from PasswordChange and shows
                    // their Message text to the user. SendPwdRecovery handles its own exceptions
                    // before they reach here.
                    System.Windows.Forms.MessageBox.Show("We are having problem setting up your temporary password! \n" + e.Message + "\n\n Please try again later.",
                    MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                }

            }
            else
            {
                // Same wording as getTempPassword uses when no record matches.
                System.Windows.Forms.MessageBox.Show("We are having problem locating your record!\n\n Please try again later.",
                    MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Builds and sends the recovery mail over SMTP port 587 with SSL turned on. Every failure
        /// is reported in a message box and is not rethrown to the caller, which is told by false.
        /// </summary>
        private bool SendPwdRecovery(string useremail, string tempwd, string fname)
        {
            // Everything from building the message to the success notice is inside this try. A
            // malformed useremail, which makes To.Add throw FormatException, is therefore reported
            // the same way as a failed send.
            try
            {
                // A new MailMessage per call, so recipients from an earlier recovery are never
                // included.
                System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
                //Add to
                message.To.Add(useremail);
                //Add From
                System.Net.Mail.MailAddress fromAddress = new System.Net.Mail.MailAddress("support@mail.example");
                // From must be set before Send. The body text is built from fname and tempwd just
                // after this.
                message.From = fromAddress;
                //Add Subject
                message.Subject = "Your Temporary Password - Recobank Account";
                //Add Body
                message.Body = "Hi " + fname + ", \n\n This is your new (Temporary) password: " + tempwd +
                    ". \n\n Please change it immediately you login. \n\n Thank you.\n\n\n Sincerely, \n Taldetra Solutions.";
                // Now Send Email
                System.Net.Mail.SmtpClient mailClient = new System.Net.Mail.SmtpClient("smtp.live.com", 587); //Outlook MSN Port
                // Port 587 expects the connection to be upgraded to TLS. Without EnableSsl the
                // send is expected to fail on this server.
                mailClient.EnableSsl = true;
                // NetworkCredential pairs the account name with its password. Assigning it to
                // Credentials makes Send authenticate as that account on the TLS connection that
                // EnableSsl asks for.
                System.Net.NetworkCredential authentication = new System.Net.NetworkCredential("support@mail.example", "<SMTP_PASSWORD>");
                mailClient.Credentials = authentication;
                // Send blocks until the server accepts or rejects the message. An SmtpException
                // goes to the catch below, and the method returns false.
                mailClient.Send(message);
                // The success notice is shown here, inside the send step. That is why
                // sendTempPassword shows nothing more when the store also succeeds.
                System.Windows.Forms.MessageBox.Show("Your new temporary password has been sent to: \n  " + 
                                                    useremail + "\n You must change it immediately the next time you login.",
                                                    MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Information);
                // true lets sendTempPassword go on to store the password through PasswordChange.
                return true;
            }
            catch (Exception ex)
            {
                // ex.Message is shown to the user as is, after the fixed opening text.
                System.Windows.Forms.MessageBox.Show("We are having problem setting up your temporary password! \n" + ex.Message + "\n\n Please try again later.",
                                                    MsgHead, System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                // false makes the && in sendTempPassword skip PasswordChange, so the stored
                // password is not changed by this attempt.
                return false;
            }

        }

        /// <summary>
        /// Builds a random password from a 31-character set. The set leaves out o, i, l, 0 and 1,
        /// so the password can be read back without confusing look-alike characters.
        /// </summary>
        public string TempPassword(int PasswordLength)
        {
            string _allowedChars = "abcdefghjkmnpqrstuvwxyz23456789"; // removed output significant letters, numbers ie. Oo, Ii, Ll, 1

            // This local tempPwd hides the class property of the same name. The callers set the
            // property from the return value.
            string tempPwd = string.Empty;
            // The generator is disposed when the using block ends, after all characters have been
            // drawn.
            using (System.Security.Cryptography.RNGCryptoServiceProvider randNum = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                // Four random bytes are read per character and treated as an unsigned 32-bit
                // number.
                byte[] buffer = new byte[4];
                // A PasswordLength of 0 or less returns an empty string.
                for (int i = 0; i < PasswordLength; i++)
                {
                    // GetBytes overwrites all four bytes on every pass, so the same buffer is
                    // reused for each character.
                    randNum.GetBytes(buffer);
                    // The number is reduced modulo the set size to pick a character. For example,
                    // 100 % 31 = 7, which picks 'h'. With 6 characters there are 31^6 =
                    // 887,503,681 possible passwords.
                    int j = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)_allowedChars.Length);
                    // The remainder of division by 31 is always 0 to 30, so j never indexes past
                    // the last character of the set.
                    tempPwd += _allowedChars[j];
                }
            }
            // The result is plain text. It is hashed only when PasswordChange stores it, and that
            // happens in the callers.
            return tempPwd;
        }
        #endregion

        #endregion

        #region Members tblMember
        /// <summary>
        /// Adds a member row. POB, Address and Remarks are the free-text fields that go through
        /// ReplaceCharInput, so read them back with ReplaceCharOutput.
        /// </summary>
        public bool InsertMember( string FirstName, 
                                 string MiddleName,
                                 string LastName,
                                 string Gender,
                                 string DOB,
                                 string POB,
                                 string SSN,
                                 string Pnumber,
                                 string Pcountry,
                                 string Pexpires,
                                 string Address,
                                 string Email,
                                 string MobilePhone,
                                 string PicLink,
                                 string FathersName,
                                 string FathersDOB,
                                 string MothersName,
                                 string MothersDOB,
                                 string Remarks,
                                 string conn)
        {
            // Only success is returned, not the new MemberID. InsertUser, which needs a MemberID,
            // has to get it from a select.
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // LastUpdate is the only value this method supplies itself; every other item comes
            // from an argument.
            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_InsertMember";

                ob.Items.Add("@FirstName," + FirstName);
                ob.Items.Add("@MiddleName," + MiddleName);
                ob.Items.Add("@LastName," + LastName);
                ob.Items.Add("@Gender," + Gender);
                // DOB, FathersDOB, MothersDOB and Pexpires are passed as text in whatever format
                // the caller gives; no date parsing happens here.
                ob.Items.Add("@DOB," + DOB);
                ob.Items.Add("@POB," + ReplaceCharInput(POB));
                ob.Items.Add("@SSN," + SSN);
                ob.Items.Add("@Pnumber," + Pnumber);
                ob.Items.Add("@Pcountry," + Pcountry);
                ob.Items.Add("@Pexpires," + Pexpires);
                ob.Items.Add("@Address," + ReplaceCharInput(Address));
                ob.Items.Add("@Email," + Email);
                ob.Items.Add("@MobilePhone," + MobilePhone);
                // PicLink is sent as link text, not image bytes. Only the test-table methods send
                // binary data.
                ob.Items.Add("@PicLink," + PicLink);
                ob.Items.Add("@FathersName," + FathersName);
                ob.Items.Add("@FathersDOB," + FathersDOB);
                ob.Items.Add("@MothersName," + MothersName);
                ob.Items.Add("@MothersDOB," + MothersDOB);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);
             
                // Success comes straight from InsertUpdate. The surrounding try only rethrows.
                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same fields and comma handling as InsertMember, keyed by MemberID.
        /// </summary>
        public bool UpdateMember(int MemberID, string FirstName,
                                 string MiddleName,
                                 string LastName,
                                 string Gender,
                                 string DOB,
                                 string POB,
                                 string SSN,
                                 string Pnumber,
                                 string Pcountry,
                                 string Pexpires,
                                 string Address,
                                 string Email,
                                 string MobilePhone,
                                 string PicLink,
                                 string FathersName,
                                 string FathersDOB,
                                 string MothersName,
                                 string MothersDOB,
                                 string Remarks,
                                 string conn)
        {
            // Every field is sent again on update. A null argument still adds an item with nothing
            // after the comma; the method cannot leave a field out.
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_UpdateMember";
                // MemberID selects the row to update and is the only key sent.
                ob.Items.Add("@MemberID," + MemberID);
                ob.Items.Add("@FirstName," + FirstName);
                ob.Items.Add("@MiddleName," + MiddleName);
                ob.Items.Add("@LastName," + LastName);
                ob.Items.Add("@Gender," + Gender);
                ob.Items.Add("@DOB," + DOB);
                ob.Items.Add("@POB," + ReplaceCharInput(POB));
                ob.Items.Add("@SSN," + SSN);
                ob.Items.Add("@Pnumber," + Pnumber);
                ob.Items.Add("@Pcountry," + Pcountry);
                ob.Items.Add("@Pexpires," + Pexpires);
                ob.Items.Add("@Address," + ReplaceCharInput(Address));
                ob.Items.Add("@Email," + Email);                
                ob.Items.Add("@MobilePhone," + MobilePhone);
                ob.Items.Add("@PicLink," + PicLink);
                ob.Items.Add("@FathersName," + FathersName);
                ob.Items.Add("@FathersDOB," + FathersDOB);
                ob.Items.Add("@MothersName," + MothersName);
                ob.Items.Add("@MothersDOB," + MothersDOB);
                // Remarks, POB and Address are converted exactly as on insert, so
                // ReplaceCharOutput gives back what was typed.
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region MemberDocument tblMemDocument
        /// <summary>
        /// Attaches a document reference (title plus link text) to a member. Only Remarks gets the
        /// comma substitution.
        /// </summary>
        public bool InsertMemDocument(int MemberID, string Title, string DocLink, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // A new document row per call. Calling it twice with the same values sends two
            // separate inserts.
            ob.StoredProcName = "sp_InsertMemDocument";
            ob.Items.Add("@MemberID," + MemberID);
            ob.Items.Add("@Title," + Title);
            // DocLink is kept as given, so a comma in a path or address stays in the item text.
            ob.Items.Add("@DocLink," + DocLink);
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Updates a member document by its own DocumentID, not by MemberID.
        /// </summary>
        public bool UpdateMemDocument(int DocumentID, string Title, string DocLink, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_UpdateMemDocument";
            ob.Items.Add("@DocumentID," + DocumentID);
            ob.Items.Add("@Title," + Title);
            ob.Items.Add("@DocLink," + DocLink);
            // Remarks is the only converted field, as on insert, so Title and DocLink come back
            // without any '~' substitution.
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        #endregion

        #region UserAccount tblAccount
        /// <summary>
        /// Adds a financial account for a member. DueDate is the only numeric value. All other
        /// fields, including dates, are passed as text and converted by the procedure.
        /// </summary>
        public bool InsertAccount( int MemberID, string LoginName,
                                    string LoginPassword,
                                    string AccountName,
                                    string AccountNumber,
                                    string NameOnAccount,
                                    string Website,
                                    string Telephone,
                                    string AccountType,
                                    string RoutingNumber,
                                    string CardNumber,
                                    string CardKey,
                                    int DueDate,
                                    string DateOpened,
                                    string DateExpires,
                                    string Status,                                    
                                    string PaymentType,
                                    string Remarks,
                                    string conn)
            {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // LastUpdate is supplied here, while DateOpened and DateExpires come from the caller
            // as text.
            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_InsertAccount";
                
                ob.Items.Add("@MemberID," + MemberID);
	            ob.Items.Add("@LoginName," + LoginName);
	            // LoginPassword is sent as given, without ReplaceCharInput, so any comma in it
	            // stays in the item text.
	            ob.Items.Add("@LoginPassword," + LoginPassword);
	            ob.Items.Add("@AccountName," + AccountName);
	            ob.Items.Add("@AccountNumber," + AccountNumber);
	            ob.Items.Add("@NameOnAccount," + NameOnAccount);
	            ob.Items.Add("@Website," + Website);
	            ob.Items.Add("@Telephone," + Telephone);
	            ob.Items.Add("@AccountType," + AccountType);
	            ob.Items.Add("@RoutingNumber," + RoutingNumber);
	            ob.Items.Add("@CardNumber," + CardNumber);
	            ob.Items.Add("@CardKey," + CardKey);
	            // DueDate is an int, so its item is its decimal text. For example, 15 gives
	            // "@DueDate,15".
	            ob.Items.Add("@DueDate," + DueDate);    //not string
	            ob.Items.Add("@DateOpened," + DateOpened);
	            ob.Items.Add("@DateExpires," + DateExpires);
	            ob.Items.Add("@Status," + Status);                
	            ob.Items.Add("@PaymentType," + PaymentType);
	            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));	            
	            ob.Items.Add("@LastUpdate," + LastUpdate);
      

            // Although indented at the level of the try, this call is inside it, so its exceptions
            // are rethrown like the others.
            bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The same insert without PaymentType. It returns the new row's AccountID as text, read
        /// through InUpGetValue using the column name in idColn.
        /// </summary>
        public string InsertAccountGetID(int MemberID, string LoginName,
                                    string LoginPassword,
                                    string AccountName,
                                    string AccountNumber,
                                    string NameOnAccount,
                                    string Website,
                                    string Telephone,
                                    string AccountType,
                                    string RoutingNumber,
                                    string CardNumber,
                                    string CardKey,
                                    int DueDate,
                                    string DateOpened,
                                    string DateExpires,
                                    string Status,
                                    string Remarks,
                                    string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            // This must match the name of the id column the procedure returns, or InUpGetValue
            // cannot find it.
            string idColn = "AccountID";

            try
            {
                // A separate procedure from sp_InsertAccount, because this one must return the new
                // row's id.
                ob.StoredProcName = "sp_InsertAccountGetID";

                ob.Items.Add("@MemberID," + MemberID);
                ob.Items.Add("@LoginName," + LoginName);
                ob.Items.Add("@LoginPassword," + LoginPassword);
                ob.Items.Add("@AccountName," + AccountName);
                ob.Items.Add("@AccountNumber," + AccountNumber);
                ob.Items.Add("@NameOnAccount," + NameOnAccount);
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@AccountType," + AccountType);
                ob.Items.Add("@RoutingNumber," + RoutingNumber);
                ob.Items.Add("@CardNumber," + CardNumber);
                ob.Items.Add("@CardKey," + CardKey);
                ob.Items.Add("@DueDate," + DueDate);    //not string
                ob.Items.Add("@DateOpened," + DateOpened);
                ob.Items.Add("@DateExpires," + DateExpires);
                ob.Items.Add("@Status," + Status);
                
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);


                // The id comes back as text. InsertAccPayment, InsertAccTransaction and
                // InsertAccDocument take AccountID as an int, so the text has to be converted
                // before it is passed to them.
                return op.InUpGetValue(ob, conn, idColn);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MemberID is accepted here, but only AccountID is sent as the key.
        /// </summary>
        public bool UpdateAccount(int MemberID, int AccountID, string LoginName, string LoginPassword,
                                    string AccountName,
                                    string AccountNumber,
                                    string NameOnAccount,
                                    string Website,
                                    string Telephone,
                                    string AccountType,
                                    string RoutingNumber,
                                    string CardNumber,
                                    string CardKey,
                                    int DueDate,
                                    string DateOpened,
                                    string DateExpires,
                                    string Status,
                                    string PaymentType,
                                    string Remarks,
                                    string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_UpdateAccount";
                // AccountID selects the row; the MemberID argument does not reach the procedure.
                ob.Items.Add("@AccountID," + AccountID);
                ob.Items.Add("@LoginName," + LoginName);
                ob.Items.Add("@LoginPassword," + LoginPassword);
                ob.Items.Add("@AccountName," + AccountName);
                ob.Items.Add("@AccountNumber," + AccountNumber);
                ob.Items.Add("@NameOnAccount," + NameOnAccount);
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@AccountType," + AccountType);
                ob.Items.Add("@RoutingNumber," + RoutingNumber);
                ob.Items.Add("@CardNumber," + CardNumber);
                ob.Items.Add("@CardKey," + CardKey);
                ob.Items.Add("@DueDate," + DueDate);    //not string
                ob.Items.Add("@DateOpened," + DateOpened);
                ob.Items.Add("@DateExpires," + DateExpires);
                ob.Items.Add("@Status," + Status);
                // PaymentType is sent here as in InsertAccount.
                ob.Items.Add("@PaymentType," + PaymentType);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region spSelectAccountsByAccName
        /// <summary>
        /// Looks up a member's accounts by account name. The name is passed exactly as given, with
        /// no wildcards added.
        /// </summary>
        public DataSet SelectAccountsByAccName(int MemberID, string AccountName, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = "sp_SelectMemAccountsByAccName";
            ob.Items.Add("@MemberID," + MemberID);
            // For a partial match, SelectOneLike is the method that wraps a value in '%'.
            ob.Items.Add("@AccountName," + AccountName);

            return op.doSelect(ob, conn);
        }
        #endregion

        #region UserAccount tblAccPayment

        /// <summary>
        /// Amount fields go through ReplaceCharInput as well as Remarks, so a value typed as
        /// "1,250.00" is sent as "1~250.00".
        /// </summary>
        public bool InsertAccPayment(int AccountID, string Date, 
            string Reference,
            string MinReqd,
            string AmountPaid,
            string AccountUsed,
            string CheckNum,
            string PaidVia,
            string FinanceCharge,
            string Balance,
            string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_InsertAccPayment";
            ob.Items.Add("@AccountID," + AccountID);
            // Date is text in the caller's format.
            ob.Items.Add("@Date," + Date);
            ob.Items.Add("@Reference," + Reference);
            ob.Items.Add("@MinReqd," + ReplaceCharInput(MinReqd));
            ob.Items.Add("@AmountPaid," + ReplaceCharInput(AmountPaid));
            // AccountUsed, CheckNum and PaidVia are sent as given, without ReplaceCharInput.
            ob.Items.Add("@AccountUsed," + AccountUsed);
            ob.Items.Add("@CheckNum," + CheckNum);
            ob.Items.Add("@PaidVia," + PaidVia);
            ob.Items.Add("@FinanceCharge," + ReplaceCharInput(FinanceCharge));
            ob.Items.Add("@Balance," + ReplaceCharInput(Balance));
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            // Amounts read back need ReplaceCharOutput before they are parsed as numbers, since
            // text such as "1~250.00" does not parse.
            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// The same field handling as InsertAccPayment, keyed by PaymentID.
        /// </summary>
        public bool UpdateAccPayment(int PaymentID, 
            string Date, 
            string Reference,
            string MinReqd,
            string AmountPaid,
            string AccountUsed,
            string CheckNum,
            string PaidVia,
            string FinanceCharge,
            string Balance,
            string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = "sp_UpdateAccPayment";
            // PaymentID selects the row. No AccountID item is sent, so the account of an existing
            // payment is not part of this update.
            ob.Items.Add("@PaymentID," + PaymentID);
            ob.Items.Add("@Date," + Date);
            ob.Items.Add("@Reference," + Reference);
            ob.Items.Add("@MinReqd," + ReplaceCharInput(MinReqd));
            ob.Items.Add("@AmountPaid," + ReplaceCharInput(AmountPaid));
            ob.Items.Add("@AccountUsed," + AccountUsed);
            ob.Items.Add("@CheckNum," + CheckNum);
            ob.Items.Add("@PaidVia," + PaidVia);
            ob.Items.Add("@FinanceCharge," + ReplaceCharInput(FinanceCharge));
            ob.Items.Add("@Balance," + ReplaceCharInput(Balance));
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }
        #endregion

        #region UserAccount tblAccTransaction

        /// <summary>
        /// Purpose and Remarks are free text and both get the comma substitution.
        /// </summary>
        public bool InsertAccTransaction(int AccountID, string Date,
            string Reference,
            string Purpose,
            string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_InsertAccTransaction";
            ob.Items.Add("@AccountID," + AccountID);
            ob.Items.Add("@Date," + Date);
            // Reference is sent without ReplaceCharInput, unlike Purpose and Remarks.
            ob.Items.Add("@Reference," + Reference);
            ob.Items.Add("@Purpose," + ReplaceCharInput(Purpose));
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
           
            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Counterpart of InsertAccTransaction, keyed by TransactionID; no AccountID item is sent.
        /// </summary>
        public bool UpdateAccTransaction(int TransactionID,
            string Date,
            string Reference,
            string Purpose,
            string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = "sp_UpdateAccTransaction";
            ob.Items.Add("@TransactionID," + TransactionID);
            ob.Items.Add("@Date," + Date);
            ob.Items.Add("@Reference," + Reference);
            ob.Items.Add("@Purpose," + ReplaceCharInput(Purpose));
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
           
            // Returns InsertUpdate's result, as every write method here does.
            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }
        #endregion

        #region AccountDocument tblAccDocument
        /// <summary>
        /// Document reference for an account. The same pattern as the member documents.
        /// </summary>
        public bool InsertAccDocument(int AccountID, string Title, string DocLink, string Remarks, 
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_InsertAccDocument";
            // AccountID is the int key of the account. An id returned as text by
            // InsertAccountGetID has to be converted before it is passed here.
            ob.Items.Add("@AccountID," + AccountID);
            ob.Items.Add("@Title," + Title);
            ob.Items.Add("@DocLink," + DocLink);
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Updates an account document by its DocumentID, with the same items as UpdateMemDocument
        /// but through sp_UpdateAccDocument.
        /// </summary>
        public bool UpdateAccDocument(int DocumentID, string Title, string DocLink, string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_UpdateAccDocument";
            ob.Items.Add("@DocumentID," + DocumentID);
            ob.Items.Add("@Title," + Title);
            ob.Items.Add("@DocLink," + DocLink);
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }
        #endregion

        #region MemberEducationalInfo tblEducation
        /// <summary>
        /// Only Address and Remarks get the comma substitution. From and To are passed as text.
        /// </summary>
        public bool InsertEducation(int MemberID,
            string Name,
            string Address,
            string Telephone,
            string Website,
            string Level,
            string From,
            string To,
            string Major,
            string Certificate,
            string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                // Only this method and the other education methods use the Name, Level, Major and
                // Certificate items.
                ob.StoredProcName = "sp_InsertEducation";
               
                    ob.Items.Add("@MemberID," + MemberID);
                    ob.Items.Add("@Name," + Name);
                    ob.Items.Add("@Address," + ReplaceCharInput(Address));
                    ob.Items.Add("@Telephone," + Telephone);
                    ob.Items.Add("@Website," + Website);
                    ob.Items.Add("@Level," + Level);
                    // From and To become the items "@From" and "@To". Their values are text, for
                    // example years or dates, in the caller's format.
                    ob.Items.Add("@From," + From);
                    ob.Items.Add("@To," + To);
                    ob.Items.Add("@Major," + Major);
                    ob.Items.Add("@Certificate," + Certificate);
                    ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same fields and conversions as InsertEducation, keyed by EducationID instead of
        /// MemberID.
        /// </summary>
        public bool UpdateEducation(int EducationID,
            string Name,
            string Address,
            string Telephone,
            string Website,
            string Level,
            string From,
            string To,
            string Major,
            string Certificate,
            string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "sp_UpdateEducation";

                ob.Items.Add("@EducationID," + EducationID);
                ob.Items.Add("@Name," + Name);
                ob.Items.Add("@Address," + ReplaceCharInput(Address));
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Level," + Level);
                ob.Items.Add("@From," + From);
                ob.Items.Add("@To," + To);
                ob.Items.Add("@Major," + Major);
                ob.Items.Add("@Certificate," + Certificate);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

          
                // The blank lines above do not change what is sent; the items end with Remarks.
                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region MemberEdunDocument tblEdunDocument
        /// <summary>
        /// Education documents are keyed by MemberID, not by an education row.
        /// </summary>
        public bool InsertEduDocument(int MemberID, string Title, string DocLink, string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // A separate procedure from the member and account document inserts, though the items
            // are the same apart from the key.
            ob.StoredProcName = "sp_InsertEduDocument";
            // MemberID identifies the owner; no education row id is sent, so an education document
            // is not tied to one school entry here.
            ob.Items.Add("@MemberID," + MemberID);
            ob.Items.Add("@Title," + Title);
            ob.Items.Add("@DocLink," + DocLink);
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// Updates an education document by DocumentID through sp_UpdateEduDocument.
        /// </summary>
        public bool UpdateEduDocument(int DocumentID, string Title, string DocLink, string Remarks,
            string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_UpdateEduDocument";
            ob.Items.Add("@DocumentID," + DocumentID);
            ob.Items.Add("@Title," + Title);
            ob.Items.Add("@DocLink," + DocLink);
            ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }
        #endregion

        #region tblContact
        /// <summary>
        /// HomeAddress, BusinessAddress and Remarks get the comma substitution. Read them back with
        /// ReplaceCharOutput.
        /// </summary>
        public bool InsertContact(int MemberID,        
                                 string FirstName,
                                 string MiddleName,
                                 string LastName,
                                 string HomeAddress,
                                 string HomePhone,
                                 string MobilePhone,
                                 string PrimaryEmail,
                                 string SecondaryEmail,
                                 string BusinessPhone,
                                 string Fax,
                                 string BusinessName,
                                 string Occupation,
                                 string BusinessAddress,
                                 string BusinessWebsite,
                                 string PicLink,
                                 string Remarks,
                                 string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            // LastUpdate is supplied here; every other value comes from the arguments.
            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_InsertContact";

                // MemberID links the new contact to the member who owns it.
                ob.Items.Add("@MemberID," + MemberID);
                ob.Items.Add("@FirstName," + FirstName);
                ob.Items.Add("@MiddleName," + MiddleName);
                ob.Items.Add("@LastName," + LastName);
                ob.Items.Add("@HomeAddress," + ReplaceCharInput(HomeAddress));
                ob.Items.Add("@HomePhone," + HomePhone);
                ob.Items.Add("@MobilePhone," + MobilePhone);
                ob.Items.Add("@PrimaryEmail," + PrimaryEmail);
                ob.Items.Add("@SecondaryEmail," + SecondaryEmail);
                ob.Items.Add("@BusinessPhone," + BusinessPhone);
                ob.Items.Add("@Fax," + Fax);
                ob.Items.Add("@BusinessName," + BusinessName);
                ob.Items.Add("@Occupation," + Occupation);
                ob.Items.Add("@BusinessAddress," + ReplaceCharInput(BusinessAddress));
                ob.Items.Add("@BusinessWebsite," + BusinessWebsite);
                // PicLink is link text, sent as given like the phone and e-mail fields.
                ob.Items.Add("@PicLink," + PicLink);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only ContactID is sent as the key.
        /// </summary>
        public bool UpdateContact(int MemberID,
                                int ContactID,
                                 string FirstName,
                                 string MiddleName,
                                 string LastName,
                                 string HomeAddress,
                                 string HomePhone,
                                 string MobilePhone,
                                 string PrimaryEmail,
                                 string SecondaryEmail,
                                 string BusinessPhone,
                                 string Fax,
                                 string BusinessName,
                                 string Occupation,
                                 string BusinessAddress,
                                 string BusinessWebsite,
                                 string PicLink,
                                 string Remarks,
                                 string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_UpdateContact";
                // ContactID selects the row; the MemberID argument does not reach the procedure.
                ob.Items.Add("@ContactID," + ContactID);
                ob.Items.Add("@FirstName," + FirstName);
                ob.Items.Add("@MiddleName," + MiddleName);
                ob.Items.Add("@LastName," + LastName);
                ob.Items.Add("@HomeAddress," + ReplaceCharInput(HomeAddress));
                ob.Items.Add("@HomePhone," + HomePhone);
                ob.Items.Add("@MobilePhone," + MobilePhone);
                ob.Items.Add("@PrimaryEmail," + PrimaryEmail);
                ob.Items.Add("@SecondaryEmail," + SecondaryEmail);
                ob.Items.Add("@BusinessPhone," + BusinessPhone);
                ob.Items.Add("@Fax," + Fax);
                ob.Items.Add("@BusinessName," + BusinessName);
                ob.Items.Add("@Occupation," + Occupation);
                ob.Items.Add("@BusinessAddress," + ReplaceCharInput(BusinessAddress));
                ob.Items.Add("@BusinessWebsite," + BusinessWebsite);
                ob.Items.Add("@PicLink," + PicLink);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                // LastUpdate is sent again on every update, as on insert.
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //Contact public procedures
        public DataSet SelectContactByName(string firstname, string lastname, string conn)
        {
            // No MemberID item is sent here, unlike SelectContactsByFirstName. Both names go in as
            // given with no wildcards.
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = "sp_SelectContactByName";
            ob.Items.Add("@FirstName," + firstname);
            ob.Items.Add("@LastName," + lastname);

            return op.doSelect(ob, conn);

        }

        /// <summary>
        /// Selects a member's contacts by first name, passed exactly as given.
        /// </summary>
        public DataSet SelectContactsByFirstName(int MemberID, string FirstName, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            ob.StoredProcName = "sp_SelectContactsByFirstName";
            // MemberID narrows the search to one member's contacts. FirstName must match as the
            // procedure compares it.
            ob.Items.Add("@MemberID," + MemberID);
            ob.Items.Add("@FirstName," + FirstName);

            return op.doSelect(ob, conn);

        }
        #endregion

        #region tblMemo
        /// <summary>
        /// Memo text gets the comma substitution on insert.
        /// </summary>
        public bool InsertMemo(int MemberID, string Date, string Title, string Memo, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_InsertMemo";

                ob.Items.Add("@MemberID," + MemberID);
                // Date is the memo's own date as text. LastUpdate carries "GetDate()" separately.
                ob.Items.Add("@Date," + Date);
                ob.Items.Add("@LastUpdate," + LastUpdate);
                ob.Items.Add("@Title," + Title);
                // Only Memo is converted; Title is sent as given. InsertCatMemo converts both.
                ob.Items.Add("@Memo," + ReplaceCharInput(Memo));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Memo text gets the same comma substitution as on insert.
        /// </summary>
        public bool UpdateMemo(int MemoID, string Date, string Title, string Memo, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_UpdateMemo";
                // MemoID selects the row. MemberID is not sent, so the owner of an existing memo
                // is not part of the update.
                ob.Items.Add("@MemoID," + MemoID);
                ob.Items.Add("@Date," + Date);
                ob.Items.Add("@LastUpdate," + LastUpdate);
                ob.Items.Add("@Title," + Title);
                ob.Items.Add("@Memo," + ReplaceCharInput(Memo));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblClient
        /// <summary>
        /// Address and the two description fields get the comma substitution.
        /// </summary>
        public bool InsertClient(string firstname, string middlename, string lastname,
            string address, string homephone, string mobile, string fax, string email,
            string jobdescription, string contractdescription, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_InsertClient";

                ob.Items.Add("@FirstName," + firstname);
                ob.Items.Add("@MiddleName," + middlename);
                ob.Items.Add("@LastName," + lastname);
                // address, jobdescription and contractdescription are the converted fields; names,
                // phones and e-mail go in as given.
                ob.Items.Add("@Address," + ReplaceCharInput(address));
                ob.Items.Add("@HomePhone," + homephone);
                ob.Items.Add("@Mobile," + mobile);
                ob.Items.Add("@Fax," + fax);
                ob.Items.Add("@Email," + email);
                ob.Items.Add("@JobDescription," + ReplaceCharInput(jobdescription));
                ob.Items.Add("@ContractDescription," + ReplaceCharInput(contractdescription));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same items as InsertClient, with ClientID first as the key of the row to update.
        /// </summary>
        public bool UpdateClient(int clientid, string firstname, string middlename, string lastname,
            string address, string homephone, string mobile, string fax, string email,
            string jobdescription, string contractdescription, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "sp_UpdateClient";
                ob.Items.Add("@ClientID," + clientid);
                ob.Items.Add("@FirstName," + firstname);
                ob.Items.Add("@MiddleName," + middlename);
                ob.Items.Add("@LastName," + lastname);
                ob.Items.Add("@Address," + ReplaceCharInput(address));
                ob.Items.Add("@HomePhone," + homephone);
                ob.Items.Add("@Mobile," + mobile);
                ob.Items.Add("@Fax," + fax);
                ob.Items.Add("@Email," + email);
                ob.Items.Add("@JobDescription," + ReplaceCharInput(jobdescription));
                ob.Items.Add("@ContractDescription," + ReplaceCharInput(contractdescription));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblRaldenexClient
        /// <summary>
        /// Inserts and returns the new ClientID as text, for use as the cid of InsertBusiness.
        /// </summary>
        public string InsertRaldenexClient(string fn, string ln, string mn, string email,
            string jobtitle, string hphone, string mphone, string address, string rm, int userid, string conn)
        {
            // There is no try here, so exceptions from InUpGetValue reach the caller directly, the
            // same outcome the rethrowing methods give.
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            ob.StoredProcName = "spInsertRaldenexClient";

            ob.Items.Add("@FirstName," + fn);
            ob.Items.Add("@LastName," + ln);
            ob.Items.Add("@MiddleName," + mn);
            ob.Items.Add("@Email," + email);
            ob.Items.Add("@JobTitle," + ReplaceCharInput(jobtitle));
            ob.Items.Add("@HomePhone," + hphone);
            ob.Items.Add("@MobilePhone," + mphone);
            ob.Items.Add("@Address," + ReplaceCharInput(address));
            ob.Items.Add("@Remarks," + ReplaceCharInput(rm));
            ob.Items.Add("@LastUpdate," + LastUpdate);
            // userid here is the method parameter, which hides the private userid property of this
            // class.
            ob.Items.Add("@UserID," + userid);

            string idColn = "ClientID";

            // The ClientID text is returned as is. InsertBusiness takes cid as an int, so it has
            // to be converted first.
            return op.InUpGetValue(ob, conn, idColn);
        }

        public bool UpdateRaldenexClient(int clientid, string fn, string ln, string mn, string email,
            string jobtitle, string hphone, string mphone, string address, string rm, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                ob.StoredProcName = "spUpdateRaldenexClient";
                ob.Items.Add("@ClientID," + clientid);
                ob.Items.Add("@FirstName," + fn);
                ob.Items.Add("@LastName," + ln);
                ob.Items.Add("@MiddleName," + mn);
                ob.Items.Add("@Email," + email);
                ob.Items.Add("@JobTitle," + ReplaceCharInput(jobtitle));
                ob.Items.Add("@HomePhone," + hphone);
                ob.Items.Add("@MobilePhone," + mphone);
                ob.Items.Add("@Address," + ReplaceCharInput(address));
                ob.Items.Add("@Remarks," + ReplaceCharInput(rm));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblBusiness
        /// <summary>
        /// Inserts a business under client cid and returns its BusinessID as text, for use as the
        /// bid of InsertDomain.
        /// </summary>
        public string InsertBusiness(string company, string address, string phone,
                    string fax, string email, string website, string remarks,
                    int cid, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string idColn = "BusinessID";

            ob.StoredProcName = "spInsertBusiness";

            ob.Items.Add("@BusinessName," + company);
            ob.Items.Add("@BusinessAddress," + ReplaceCharInput(address));
            ob.Items.Add("@BusinessPhone," + phone);
            ob.Items.Add("@BusinessFax," + fax);
            ob.Items.Add("@BusinessEmail," + email);
            ob.Items.Add("@BusinessWebsite," + website);
            // cid links the business to its client row.
            ob.Items.Add("@ClientID," + cid);
            ob.Items.Add("@Remarks," + ReplaceCharInput(remarks));

            // Returns the BusinessID text. InsertDomain takes bid as an int, so the text has to be
            // converted first.
            return op.InUpGetValue(ob, conn, idColn);
        }

        /// <summary>
        /// The same insert through spAddBusiness, returning only success instead of the new id.
        /// </summary>
        public bool AddBusiness(string company, string address, string phone,
                    string fax, string email, string website, string remarks,
                     int cid, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
           
            try
            {
                // A separate procedure from spInsertBusiness. The same items are sent, with
                // ClientID last, and no id is read back.
                ob.StoredProcName = "spAddBusiness";

                ob.Items.Add("@BusinessName," + company);
                ob.Items.Add("@BusinessAddress," + ReplaceCharInput(address));
                ob.Items.Add("@BusinessPhone," + phone);
                ob.Items.Add("@BusinessFax," + fax);
                ob.Items.Add("@BusinessEmail," + email);
                ob.Items.Add("@BusinessWebsite," + website);
                ob.Items.Add("@Remarks," + ReplaceCharInput(remarks));
                ob.Items.Add("@ClientID," + cid);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool UpdateBusiness(int busid, string company, string address, string phone,
                    string fax, string email, string website, string remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            try
            {
                ob.StoredProcName = "spUpdateBusiness";

                ob.Items.Add("@BusinessID," + busid);
                ob.Items.Add("@BusinessName," + company);
                ob.Items.Add("@BusinessAddress," + ReplaceCharInput(address));
                ob.Items.Add("@BusinessPhone," + phone);
                ob.Items.Add("@BusinessFax," + fax);
                ob.Items.Add("@BusinessEmail," + email);
                ob.Items.Add("@BusinessWebsite," + website);
                ob.Items.Add("@Remarks," + ReplaceCharInput(remarks));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblDomain
        /// <summary>
        /// Inserts a domain under business bid and returns its DomainID as text. That id is the
        /// DomainID for billing, hosting, e-mail and user rows.
        /// </summary>
        public string InsertDomain(string domain, string owner, string registrar,string Website,
                        string username, string password, string opendate, string renewdate,
                        string remarks, string DomainFee, string Telephone, string PaymentType, string EmailUsed, 
                        int bid, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string idColn = "DomainID";

            ob.StoredProcName = "spInsertDomain";

            ob.Items.Add("@Domain," + domain);
            ob.Items.Add("@Owner," + owner);
            ob.Items.Add("@Registrar," + registrar);
            ob.Items.Add("@Website," + Website);
            ob.Items.Add("@UserName," + username);
            // Password values go through the comma substitution like free text. Read them back
            // with ReplaceCharOutput to get the exact characters.
            ob.Items.Add("@Password," + ReplaceCharInput(password));
            ob.Items.Add("@OpenDate," + opendate);
            ob.Items.Add("@RenewalDate," + renewdate);
            ob.Items.Add("@Remarks," + ReplaceCharInput(remarks));
            // DomainFee is text and is not passed through ReplaceCharInput, unlike the amount
            // fields in InsertAccPayment. A fee typed as "1,200" keeps its comma in the item.
            ob.Items.Add("@DomainFee," + DomainFee);
            ob.Items.Add("@Telephone," + Telephone);
            ob.Items.Add("@PaymentType," + PaymentType);
            ob.Items.Add("@EmailUsed," + EmailUsed);
            // bid is the BusinessID this domain belongs to, sent last.
            ob.Items.Add("@BusinessID," + bid);

            return op.InUpGetValue(ob, conn, idColn);
        }

        public bool AddDomain(string domain, string owner, string registrar, string initdomain,
                        string username, string password, string opendate, string renewdate,
                        int bid, string remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            try
            {
                ob.StoredProcName = "spAddDomain";

                ob.Items.Add("@Domain," + domain);
                ob.Items.Add("@Owner," + owner);
                ob.Items.Add("@Registrar," + registrar);
                ob.Items.Add("@Website," + initdomain);
                ob.Items.Add("@UserName," + username);
                ob.Items.Add("@Password," + ReplaceCharInput(password));
                ob.Items.Add("@OpenDate," + opendate);
                ob.Items.Add("@RenewalDate," + renewdate);
                ob.Items.Add("@BusinessID," + bid);
                ob.Items.Add("@Remarks," + ReplaceCharInput(remarks));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keyed by DomainID; no BusinessID item is sent. Password and Remarks are converted as on
        /// insert, so reading them back needs ReplaceCharOutput.
        /// </summary>
        public bool UpdateDomain(int domid, string domain, string owner, string registrar, string Website, 
                                string username, string password, string opendate,
                                string renewdate, string remarks, string DomainFee, string Telephone,
                                string PaymentType, string EmailUsed, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            try
            {
                ob.StoredProcName = "spUpdateDomain";

                ob.Items.Add("@DomainID," + domid);
                ob.Items.Add("@Domain," + domain);
                ob.Items.Add("@Owner," + owner);
                ob.Items.Add("@Registrar," + registrar);
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@UserName," + username);
                ob.Items.Add("@Password," + ReplaceCharInput(password));
                ob.Items.Add("@OpenDate," + opendate);
                ob.Items.Add("@RenewalDate," + renewdate);
                ob.Items.Add("@Remarks," + ReplaceCharInput(remarks));
                ob.Items.Add("@DomainFee," + DomainFee);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@PaymentType," + PaymentType);
                ob.Items.Add("@EmailUsed," + EmailUsed);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblrProdBilling
        /// <summary>
        /// Billing row for a domain. AccountId is passed as text.
        /// </summary>
        public bool InsertBilling(string AccountId, string DomainFee, string ServiceName,
          string Status, string PaymentType, string CardOwner, string Remarks,
         int DomainID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spInsertDomainBilling";

                // AccountId is passed as text without conversion.
                ob.Items.Add("@AccountId," + AccountId);
                ob.Items.Add("@DomainFee," + DomainFee);
                ob.Items.Add("@ServiceName," + ServiceName);
                ob.Items.Add("@Status," + Status);
                ob.Items.Add("@PaymentType," + PaymentType);
                ob.Items.Add("@CardOwner," + CardOwner);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                // DomainID comes last and ties the billing row to a domain.
                ob.Items.Add("@DomainID," + DomainID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// bid here is the BillingID of the row to update, not a business id as in InsertDomain. No
        /// DomainID item is sent.
        /// </summary>
        public bool UpdateBilling(int bid, string AccountId, string DomainFee, string ServiceName,
            string Status, string PaymentType, string CardOwner, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spUpdateDomainBilling";

                ob.Items.Add("@BillingID," + bid);
                ob.Items.Add("@AccountId," + AccountId);
                ob.Items.Add("@DomainFee," + DomainFee);
                ob.Items.Add("@ServiceName," + ServiceName);
                ob.Items.Add("@Status," + Status);
                ob.Items.Add("@PaymentType," + PaymentType);
                ob.Items.Add("@CardOwner," + CardOwner);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblDomHosting
        /// <summary>
        /// Hosting row for a domain. Password and Remarks get the comma substitution.
        /// </summary>
        public bool InsertHosting(string HostCompany, string OpenDate,
          string RenewalDate, string HostFee, string NameServer1, string NameServer2,
          string UserName, string Password, string Remarks, string Website, 
          string Telephone, string PaymentType, string EmailUsed, int DomainID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spInsertDomainHosting";

                ob.Items.Add("@HostCompany," + HostCompany);
                ob.Items.Add("@OpenDate," + OpenDate);
                ob.Items.Add("@RenewalDate," + RenewalDate);
                // HostFee is text without conversion, like DomainFee.
                ob.Items.Add("@HostFee," + HostFee);
                ob.Items.Add("@NameServer1," + NameServer1);
                ob.Items.Add("@NameServer2," + NameServer2);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@PaymentType," + PaymentType);
                ob.Items.Add("@EmailUsed," + EmailUsed);
                // DomainID ties the hosting row to its domain.
                ob.Items.Add("@DomainID," + DomainID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keyed by HostID; no DomainID item is sent.
        /// </summary>
        public bool UpdateHosting(int hostid, string HostCompany, string OpenDate,
          string RenewalDate, string HostFee, string NameServer1, string NameServer2,
          string UserName, string Password, string Remarks, string Website,
          string Telephone, string PaymentType, string EmailUsed, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spUpdateDomainHosting";

                ob.Items.Add("@HostID," + hostid);
                ob.Items.Add("@HostCompany," + HostCompany);
                ob.Items.Add("@OpenDate," + OpenDate);
                ob.Items.Add("@RenewalDate," + RenewalDate);
                ob.Items.Add("@HostFee," + HostFee);
                ob.Items.Add("@NameServer1," + NameServer1);
                ob.Items.Add("@NameServer2," + NameServer2);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@PaymentType," + PaymentType);
                ob.Items.Add("@EmailUsed," + EmailUsed);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblDomainEmail
        /// <summary>
        /// Adds one e-mail entry for a domain. EmailType is passed as given.
        /// </summary>
        public bool InsertDomainEmail(string Email,
          string EmailType, int DomainID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spInsertDomainEmail";

                // None of the e-mail values go through ReplaceCharInput.
                ob.Items.Add("@Email," + Email);
                ob.Items.Add("@EmailType," + EmailType);
                ob.Items.Add("@DomainID," + DomainID);


                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keyed by the EmailID of the row; no DomainID item is sent.
        /// </summary>
        public bool UpdateDomainEmail(int emaid, string Email,
           string EmailType, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spUpdateDomainEmail";

                ob.Items.Add("@EmailID," + emaid);
                ob.Items.Add("@Email," + Email);
                ob.Items.Add("@EmailType," + EmailType);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblDomainUser
        /// <summary>
        /// Adds a user entry to a domain. None of the three text values go through
        /// ReplaceCharInput.
        /// </summary>
        public bool InsertDomainUser(string DomainUser, string UserEmail, string UserRole,
         int DomainID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spInsertDomainUser";

                ob.Items.Add("@DomainUser," + DomainUser);
                ob.Items.Add("@UserEmail," + UserEmail);
                ob.Items.Add("@UserRole," + UserRole);
                ob.Items.Add("@DomainID," + DomainID);


                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool UpdateDomainUser(int domuid, string DomainUser, string UserEmail,
           string UserRole, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            try
            {
                ob.StoredProcName = "spUpdateDomainUser";

                // domuid is sent as the @UserID item and selects the domain-user row to update.
                ob.Items.Add("@UserID," + domuid);
                ob.Items.Add("@DomainUser," + DomainUser);
                ob.Items.Add("@UserEmail," + UserEmail);
                ob.Items.Add("@UserRole," + UserRole);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblAccReg
        /// <summary>
        /// Registered account row owned by the login UserID.
        /// </summary>
        public bool InsertAccReg(string AccName, string AccNumber, string AccType,
         string UserName, string Password, string OpenDate,
         string RenewDate, string EmailUsed, string Website, string Remarks, int UserID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spInsertAccReg";

                ob.Items.Add("@AccName," + AccName);
                ob.Items.Add("@AccNumber," + AccNumber);
                ob.Items.Add("@AccType," + AccType);
                ob.Items.Add("@UserName," + UserName);
                // Password is stored as text with commas replaced, so ReplaceCharOutput returns
                // the exact value. RSHash is applied only to application login passwords.
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@OpenDate," + OpenDate);
                ob.Items.Add("@RenewDate," + RenewDate);
                ob.Items.Add("@EmailUsed," + EmailUsed);
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);
                // UserID records which login owns the row. UpdateAccReg does not send it.
                ob.Items.Add("@UserID," + UserID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same items as InsertAccReg, keyed by AccRegID and without UserID.
        /// </summary>
        public bool UpdateAccReg(int AccRegID, string AccName, string AccNumber, string AccType,
         string UserName, string Password, string OpenDate,
         string RenewDate, string EmailUsed, string Website, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spUpdateAccReg";

                ob.Items.Add("@AccRegID," + AccRegID);
                ob.Items.Add("@AccName," + AccName);
                ob.Items.Add("@AccNumber," + AccNumber);
                ob.Items.Add("@AccType," + AccType);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@OpenDate," + OpenDate);
                ob.Items.Add("@RenewDate," + RenewDate);
                ob.Items.Add("@EmailUsed," + EmailUsed);
                ob.Items.Add("@Website," + Website);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblAccProfile
        /// <summary>
        /// Account profile row owned by the login UserID. Password and Remarks get the comma
        /// substitution.
        /// </summary>
        public bool InsertAccProfile(string AccName, string AccNumber, string AccType, string AccStatus,
           string AccOwner, string UserName, string Password, string EmailUsed, string OpenDate,
           string RenewDate, string Telephone, string WebAddress, string Remarks, int UserID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                // This row is owned by the login UserID, sent last.
                ob.StoredProcName = "spInsertAccProfile";

                ob.Items.Add("@AccName," + AccName);
                ob.Items.Add("@AccNumber," + AccNumber);
                ob.Items.Add("@AccType," + AccType);
                ob.Items.Add("@AccStatus," + AccStatus);
                ob.Items.Add("@AccOwner," + AccOwner);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@EmailUsed," + EmailUsed);
                ob.Items.Add("@OpenDate," + OpenDate);
                ob.Items.Add("@RenewDate," + RenewDate);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@WebAddress," + WebAddress);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);
                ob.Items.Add("@UserID," + UserID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keyed by AccID; no UserID item is sent.
        /// </summary>
        public bool UpdateAccProfile(int AccID, string AccName, string AccNumber, string AccType, string AccStatus,
           string AccOwner, string UserName, string Password, string EmailUsed, string OpenDate,
           string RenewDate, string Telephone, string WebAddress, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spUpdateAccProfile";

                ob.Items.Add("@AccID," + AccID);
                ob.Items.Add("@AccName," + AccName);
                ob.Items.Add("@AccNumber," + AccNumber);
                ob.Items.Add("@AccType," + AccType);
                ob.Items.Add("@AccStatus," + AccStatus);
                ob.Items.Add("@AccOwner," + AccOwner);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@EmailUsed," + EmailUsed);
                ob.Items.Add("@OpenDate," + OpenDate);
                ob.Items.Add("@RenewDate," + RenewDate);
                ob.Items.Add("@Telephone," + Telephone);
                ob.Items.Add("@WebAddress," + WebAddress);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblResource
        /// <summary>
        /// IT resource row owned by the login UserID. Description and Remarks get the comma
        /// substitution.
        /// </summary>
        public bool InsertResource(string ItemName, string Description, string IPAddress,
         string Status, string DateInstalled, string Remarks, int UserID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spInsertResource";

                ob.Items.Add("@ItemName," + ItemName);
                ob.Items.Add("@Description," + ReplaceCharInput(Description));
                // IPAddress is sent as text; its format is not checked here.
                ob.Items.Add("@IPAddress," + IPAddress);
                ob.Items.Add("@Status," + Status);
                ob.Items.Add("@DateInstalled," + DateInstalled);
                ob.Items.Add("@LastUpdate," + LastUpdate);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                // UserID records the owning login, as in the other rows keyed by UserID.
                ob.Items.Add("@UserID," + UserID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same items as InsertResource, keyed by ItemID and without UserID.
        /// </summary>
        public bool UpdateResource(int ItemID, string ItemName, string Description, string IPAddress,
         string Status, string DateInstalled, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spUpdateResource";

                ob.Items.Add("@ItemID," + ItemID);
                ob.Items.Add("@ItemName," + ItemName);
                ob.Items.Add("@Description," + ReplaceCharInput(Description));
                ob.Items.Add("@IPAddress," + IPAddress);
                ob.Items.Add("@Status," + Status);
                ob.Items.Add("@DateInstalled," + DateInstalled);
                ob.Items.Add("@LastUpdate," + LastUpdate);
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblMilaroProd
        /// <summary>
        /// Both the current and previous password values get the comma substitution.
        /// </summary>
        public bool InsertMilaroProd(string ProductName, string UserName,
          string Password, string PrevPassword, string Remarks, int UserID, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spInsertMilaroProd";

                ob.Items.Add("@ProductName," + ProductName);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@PrevPassword," + ReplaceCharInput(PrevPassword));
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);
                // UserID records the owning login.
                ob.Items.Add("@UserID," + UserID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same items as InsertMilaroProd, keyed by ProductID and without UserID.
        /// </summary>
        public bool UpdateMilaroProd(int ProductID, string ProductName, string UserName,
          string Password, string PrevPassword, string Remarks, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();
            string LastUpdate = "GetDate()";
            try
            {
                ob.StoredProcName = "spUpdateMilaroProd";

                ob.Items.Add("@ProductID," + ProductID);
                ob.Items.Add("@ProductName," + ProductName);
                ob.Items.Add("@UserName," + UserName);
                ob.Items.Add("@Password," + ReplaceCharInput(Password));
                ob.Items.Add("@PrevPassword," + ReplaceCharInput(PrevPassword));
                ob.Items.Add("@Remarks," + ReplaceCharInput(Remarks));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblCatMemo

        /// <summary>
        /// Categorised memo, keyed by MemoTypeID and the login UserID. The title and memo text get
        /// the comma substitution.
        /// </summary>
        public bool InsertCatMemo(string MemoDate, string MemoTitle, string Memo,
            int MemoTypeID, int UserID,string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                // This procedure is spInsertMemo, distinct from sp_InsertMemo used by InsertMemo.
                // It also sends MemoTypeID and UserID instead of MemberID.
                ob.StoredProcName = "spInsertMemo";

                ob.Items.Add("@MemoDate," + MemoDate);
                ob.Items.Add("@MemoTitle," + ReplaceCharInput(MemoTitle));
                ob.Items.Add("@Memo," +  ReplaceCharInput(Memo));
                ob.Items.Add("@LastUpdate," + LastUpdate);
                // MemoTypeID places the memo in a category.
                ob.Items.Add("@MemoTypeID," + MemoTypeID);
                ob.Items.Add("@UserID," + UserID);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The title and text get the same comma substitution as on insert.
        /// </summary>
        public bool UpdateCatMemo(int MemoID, string MemoDate, string MemoTitle, string Memo, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            string LastUpdate = "GetDate()";

            try
            {
                // spUpdateMemo, distinct from UpdateMemo's sp_UpdateMemo. MemoTypeID and UserID
                // are not sent.
                ob.StoredProcName = "spUpdateMemo";
                ob.Items.Add("@MemoID," + MemoID);
                ob.Items.Add("@MemoDate," + MemoDate);
                ob.Items.Add("@MemoTitle," + ReplaceCharInput(MemoTitle));
                ob.Items.Add("@Memo," + ReplaceCharInput(Memo));
                ob.Items.Add("@LastUpdate," + LastUpdate);

                bool bResult = op.InsertUpdate(ob, conn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region tblFile
        /// <summary>
        /// Returns the new TestTableID as text through InUpGetValue.
        /// </summary>
        public string InsertTestGetID(string fn, string ln, string rm, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_InsertTestGetID";

            ob.Items.Add("@FirstName," + fn);
            ob.Items.Add("@LastName," + ln);
            // Remarks is sent without ReplaceCharInput here, unlike the Remarks fields elsewhere
            // in this class.
            ob.Items.Add("@Remarks," + rm);          

            string idColn = "TestTableID";

            // Returns the TestTableID text read by InUpGetValue.
            return op.InUpGetValue(ob, conn, idColn);
        }

        public bool InsertTest(string fn, string ln, string rm, byte[] att, string conn)
        {
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_InsertTest";

            ob.Items.Add("@FirstName," + fn);
            ob.Items.Add("@LastName," + ln);
            ob.Items.Add("@Remarks," + rm);
            // The bytes go in as a SqlParameter object rather than a text item. Concatenating att
            // into a string would give the text "System.Byte[]" instead of the data. The
            // two-argument constructor infers a binary type from the byte array.
            ob.Items.Add(new System.Data.SqlClient.SqlParameter("@Attachment", att));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        public bool UpdateTest(int id, string fn, string ln, string rm, byte[] att, string conn)
        {       
            ob = new SqlDbObjectClass();
            op = new SqlDbOpClass();

            ob.StoredProcName = "sp_UpdateTest";
	        ob.Items.Add("@TestID," + id);
	        ob.Items.Add("@FirstName," + fn);
	        ob.Items.Add("@LastName," + ln);
	        ob.Items.Add("@Remarks," + rm);
	        // The attachment uses the same SqlParameter form as InsertTest, alongside the text
	        // items.
	        ob.Items.Add(new System.Data.SqlClient.SqlParameter("@Attachment", att));

            bool bResult = op.InsertUpdate(ob, conn);
            if (bResult)
            {
                return true;
            }
            else
            {
                return false;

            }
        }
        #endregion
    }
}
