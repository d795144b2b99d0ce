/*
 * Adds, edits and deletes records in a set of XML files. Members, accounts with their documents,
 * payments and transactions, schools, contacts, memos and users each have their own file, and a
 * RecordsCenterDbClass instance supplies every path. Each record operation runs the same cycle:
 * load the whole file into a fresh DataSet, change or append a row in its first table, then write
 * the whole file back to the same path. Inserts take the next ID from the last row in file order
 * plus one. Updates and deletes address a row by its zero-based position in that table, not by its
 * ID column. Each record method catches any exception and shows it in a message box, so callers
 * get neither a return value nor an exception.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace EvteTor
{
   /// <summary>
   /// Holds no records itself. ds and path are replaced at the start of each operation, so only
   /// m_NewRowID carries a value from one insert to the next on the same instance.
   /// </summary>
   class RecordsCenterDbOpClass
   {
      /// <summary>
      /// Source of every file path (getAccounts, getMembers and the rest) and of the EntryDate
      /// value written to LastUpdate columns. The returned paths go straight to DataSet.ReadXml and
      /// WriteXml.
      /// </summary>
      RecordsCenterDbClass db = new RecordsCenterDbClass();

      /// <summary>
      /// m_NewRowID holds the ID chosen by the last lookup of an insert. Because it is a field it
      /// keeps its value between calls, which decides the ID written when a table has no rows.
      /// </summary>
      private int m_TotalRows, m_NewRowID;
      /// <summary>
      /// Caption for every success and error message box raised by this class; it is public, so
      /// callers can change it.
      /// </summary>
      public string MsgBoxHead = "Records Center";
      /// <summary>
      /// Shared scratch DataSet. Each method assigns a new instance before reading, so no rows from
      /// an earlier operation reach the next one.
      /// </summary>
      DataSet ds = null;
      /// <summary>
      /// Path of the file read by the current operation, reused for the write so the data goes back
      /// to the file it came from.
      /// </summary>
      string path = string.Empty;
      /// <summary>
      /// Local date and time joined by ". " in the current culture's short formats. Only the memo
      /// methods use it for LastUpdate; the other tables get db.EntryDate().
      /// </summary>
      string ShortDate { get { return DateTime.Now.ToShortDateString()+". "+DateTime.Now.ToShortTimeString(); } }

      /// <summary>
      /// Only forwards to db.DefaultDatabase(); this class keeps no state of its own about the data
      /// files.
      /// </summary>
      public void RecordsCenterDataFiles()
      {
         db.DefaultDatabase();
      }

      /// <summary>
      /// Row count of the table being inserted into, set just before the ID lookup loop.
      /// InsertContact declares a local variable of the same name instead.
      /// </summary>
      int TotalRows
      {
         get { return m_TotalRows; }
         set { m_TotalRows = value; }
      }
      /// <summary>
      /// ID given to the row being inserted. InsertAccount overwrites it with the new document ID
      /// during its second step.
      /// </summary>
      int NewRowID
      {
         get { return m_NewRowID; }
         set { m_NewRowID = value; }
      }

      /// <summary>
      /// Appends an account row, then a first document row for it, in two separate read-write
      /// cycles on two files; the Init* parameters fill that document. The writes are independent:
      /// if the document step fails, its own catch reports it, the saved account row stays, and the
      /// account success message still follows.
      /// </summary>
      public void InsertAccount(int MemberID, string LoginName, string LoginPassword, string AccountName, string AccountNumber,
      string NameOnAccount, string Website, string Phone, string AccountType, string RoutingNumber,
      string CardNumber, string CardKey, string DueDate, string DateOpened, string DateExpires,
      string Status, string Remarks, string InitDocTitle, string InitDocLink, string InitDocDescription)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccounts();
            ds.ReadXml(path);
            // NewRow gives a detached row with the table's columns. It joins the table only at
            // Rows.Add, so a failure before that leaves the file as it was.
            DataRow row = ds.Tables[0].NewRow();

            // On a freshly read table DefaultView.Count equals the number of rows, so the loop
            // below stops on the last row in file order.
            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            // Finds the last row by counting positions and takes its AccountID plus one. Example:
            // AccountIDs 1, 2 and 7 give TotalRows 3; the third row holds 7, so the new ID is 8.
            // The result follows the last row, not the largest ID. On an empty table the loop
            // never matches, and NewRowID keeps what the previous insert on this instance left, or
            // 0 on the first call.
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {   
                  // Convert.ToInt32 on the text form throws if the column is empty or not numeric.
                  // That lands in the outer catch before anything is written.
                  int NewID = Convert.ToInt32(currentRow["AccountID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            // Each column name must exist in the table read from the file. An unknown name throws,
            // and the file stays unchanged because WriteXml has not yet run.
            row["AccountID"]=NewRowID;
            row["MemberID"] = MemberID;
            row["LoginName"] = LoginName;
            row["LoginPassword"] = LoginPassword;
            row["AccountName"] = AccountName;
            row["AccountNumber"] = AccountNumber;
            row["NameOnAccount"] = NameOnAccount;
            row["Website"] = Website;
            row["Phone"] = Phone;
            row["AccountType"] = AccountType;
            row["RoutingNumber"]=RoutingNumber;
            row["CardNumber"] = CardNumber;
            row["CardKey"] = CardKey;
            row["DueDate"] = DueDate;
            row["DateOpened"] = DateOpened;
            row["DateExpires"] = DateExpires;
            row["Status"] = Status;
            row["Remarks"] = Remarks;
            row["LastUpdate"] = db.EntryDate();
            ds.Tables[0].Rows.Add(row);
            // Rewrites the whole accounts file with the new row appended at the end, which the
            // re-read below relies on.
            ds.WriteXml(path);

            // Re-reads the accounts file to recover the ID just written. After the append, the
            // last row in file order is the new account, so its AccountID becomes the document's
            // foreign key.
            ds = new DataSet();
            string filePath = db.getAccounts();
            ds.ReadXml(filePath);
            int totalrows = ds.Tables[0].DefaultView.Count;
            int tRows = 1;
            foreach (DataRow find in ds.Tables[0].Rows)
            {
               if (totalrows == tRows)
               {
                  int ColID = Convert.ToInt32(find["AccountID"].ToString());
                  try
                  {
                     // Replaces ds with the documents file, so from here the method no longer
                     // holds the accounts data. m_NewRowID is reused for the document ID.
                     ds = new DataSet();
                     string docPath = db.getAccDocuments();
                     ds.ReadXml(docPath);
                     DataRow docRow = ds.Tables[0].NewRow();

                     int docRows = ds.Tables[0].DefaultView.Count;
                     int docRowID = 1;
                     // Same last-row lookup as above, this time on DocumentID.
                     foreach (DataRow lastDoc in ds.Tables[0].Rows)
                     {
                        if (docRows == docRowID)
                        {
                           int docID = Convert.ToInt32(lastDoc["DocumentID"].ToString());
                           m_NewRowID = docID + 1;
                           break;
                        }
                        docRowID++;
                     }
                     docRow["DocumentID"] = NewRowID;
                     // Links the document to the account just created through ColID.
                     docRow["AccountID"] = ColID;
                     docRow["Title"] = InitDocTitle;
                     docRow["DocLink"] = InitDocLink;
                     docRow["Remarks"] = InitDocDescription;
                     ds.Tables[0].Rows.Add(docRow);
                     ds.WriteXml(docPath);
                  }
                  catch (Exception docError)
                  {
                     // Reports only the document step; the account row already written is not
                     // removed.
                     MessageBox.Show("Account document insert Error: " + docError.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  }
                  // Leaves the outer loop after its last row, so the document step runs at most
                  // once.
                  break;
               }
               tRows++;
            }
            // Shown whenever the account write succeeded, even if the document step showed its own
            // error just before.
            MessageBox.Show("New account '" + AccountName + "' has been added successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch(Exception e)
         {
            // Catches any failure up to and including the account write; nothing goes back to the
            // caller.
            MessageBox.Show("Account profile insert Error: "+ e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends one document row for an account; AccountID is stored as given.
      /// </summary>
      public void InsertAccDocument(int AccountID, string Title, string DocLink, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccDocuments();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            // Same last-row-plus-one lookup as InsertAccount, on DocumentID.
            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["DocumentID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["DocumentID"] = NewRowID;
            row["AccountID"] = AccountID;
            row["Title"] = Title;
            row["DocLink"] = DocLink;
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);

            MessageBox.Show("Account document '" + Title + "' has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account document insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a payment row for AccountID. Amounts such as MinReqd and AmountPaid arrive as
      /// strings and are assigned unchanged.
      /// </summary>
      public void InsertAccPayment(int AccountID, string Date, string Reference, string MinReqd, string AmountPaid,
      string AccountUsed, string CheckNum, string PaidVia, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccPayments();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            // Lookup on PaymentID. Example: a single row with PaymentID 4 gives TotalRows 1, which
            // matches at FindRowID 1, so the new payment gets 5.
            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["PaymentID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["PaymentID"] = NewRowID;
            row["AccountID"] = AccountID;
            row["Date"] = Date;
            row["Reference"] = Reference;
            row["MinReqd"] = MinReqd;
            row["AmountPaid"] = AmountPaid;
            row["AccountUsed"] = AccountUsed;
            row["CheckNum"] = CheckNum;
            row["PaidVia"] = PaidVia;
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);

            MessageBox.Show("Account payment has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account payment insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a transaction row for AccountID. This table gets no LastUpdate stamp.
      /// </summary>
      public void InsertAccTransaction(int AccountID, string Date, string Reference, string Purpose, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccTransactions();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["TransactionID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            // TransactionID comes from the last row's TransactionID plus one, found by the loop
            // above.
            row["TransactionID"] = NewRowID;
            row["AccountID"] = AccountID;
            row["Date"] = Date;
            row["Reference"] = Reference;
            row["Purpose"] = Purpose;
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);

            MessageBox.Show("Account Transaction has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account transaction insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a member profile row. MemberID is generated here, not passed in, and other tables
      /// refer to it through their MemberID column.
      /// </summary>
      public void InsertMember(
         string FirstName, string MiddleName, string LastName, string Gender,
         string DOB, string POB, string SSN, string PassportNum, string PExpires,
         string CurrentAddress, string EmailAddress, string MobilePhone,string PictureLink,
         string FathersName,string FathersDOB,string MothersName,string MothersDOB, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getMembers();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            // Lookup on MemberID, by the same last-row rule as the other inserts.
            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["MemberID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["MemberID"]=NewRowID;
            row["FirstName"]=FirstName;
            row["MiddleName"] = MiddleName;
            row["LastName"]=LastName;
            row["Gender"] = Gender;
            row["DOB"]=DOB;
            row["POB"] = POB;
            row["SSN"] = SSN;
            row["PassportNum"]=PassportNum;
            row["PExpires"] = PExpires;
            row["CurrentAddress"] = CurrentAddress;
            row["EmailAddress"] = EmailAddress;
            row["MobilePhone"] = MobilePhone;
            row["PictureLink"] = PictureLink;
            row["FathersName"] = FathersName;
            row["FathersDOB"] = FathersDOB;
            row["MothersName"] = MothersName;
            row["MothersDOB"] = MothersDOB;
            // Only LastUpdate is stamped here. DOB, PExpires and the parents' dates are stored as
            // the caller's strings.
            row["LastUpdate"] = db.EntryDate();
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
            MessageBox.Show("New member '" + LastName + ", " + FirstName + "' has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Member profile insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }
      /// <summary>
      /// Appends a personal document row tied to MemberID, using the same read, last-row ID, append
      /// and write cycle.
      /// </summary>
      public void InsertMemDocument(int MemberID, string Title, string DocLink, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getMemDocuments();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["DocumentID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["DocumentID"]=NewRowID;
            row["MemberID"] = MemberID;
            row["Title"] = Title;
            row["DocLink"] = DocLink;
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
            MessageBox.Show("Member personal document '" + Title + "' has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Member personal document insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a school row for MemberID. Its EducationID is the parent key that
      /// InsertEduDocument stores.
      /// </summary>
      public void InsertEducation(
         int MemberID, string Name, string Address, string Telephone, string Website, string Level,
         string From, string To, string Major, string Certificate, string Remarks )
      {
         try
         {
            ds = new DataSet();
            path = db.getEducations();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {

               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["EducationID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["EducationID"] = NewRowID;
            row["MemberID"] = MemberID;
            row["Name"] = Name;
            row["Address"] = Address;
            row["Telephone"] = Telephone;
            row["Website"] = Website;
            row["Level"] = Level;
            // From and To are column names here; the caller's strings go in without parsing.
            row["From"] = From;
            row["To"] = To;
            row["Major"] = Major;
            row["Certificate"] = Certificate;
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
            MessageBox.Show("Member school '" + Name + "' has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Member school insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a document row under EducationID, which is stored as given.
      /// </summary>
      public void InsertEduDocument(int EducationID, string Title, string DocLink, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getEduDocuments();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["DocumentID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["DocumentID"] = NewRowID;
            row["EducationID"] = EducationID;
            row["Title"] = Title;
            row["DocLink"] = DocLink;
            row["Remarks"] = Remarks;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
            MessageBox.Show("Member school document '" + Title + "' has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Member school document insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a contact row for MemberID. The parameter order differs from the column order
      /// (Hphone comes before Haddress), and Website is written to BusinessWebsite. Only errors
      /// produce a message box; success is silent.
      /// </summary>
      public void InsertContact(int MemberID, string Fname, string Lname, string Hphone, string Mphone,
      string Haddress, string Pemail, string Semail, string Bname, string Occupation, 
      string Baddress, string Bphone, string Fax, string Website, string PicLink, string  Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getContacts();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            // This local TotalRows hides the property, so the property keeps its value from an
            // earlier call; the lookup result is the same.
            int TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["ContactID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["ContactID"]=NewRowID;
            row["MemberID"]=MemberID;
            row["FirstName"] = Fname;
            row["LastName"] = Lname;
            row["HomeAddress"] = Haddress;
            row["HomePhone"] = Hphone;
            row["MobilePhone"] = Mphone;
            row["PrimaryEmail"] = Pemail;
            row["SecondaryEmail"] = Semail;
            row["BusinessName"] = Bname;
            row["Occupation"] = Occupation;
            row["BusinessAddress"] = Baddress;
            row["BusinessPhone"] = Bphone;
            row["Fax"] = Fax;
            row["BusinessWebsite"]=Website;
            row["PictureLink"] = PicLink;
            row["Remarks"] = Remarks;
            row["LastUpdate"] = db.EntryDate();
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
         }
         catch (Exception e)
         {
            MessageBox.Show("New Contact insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Appends a memo. Date is the caller's value, while LastUpdate comes from ShortDate at the
      /// moment of the call. As in InsertContact, success shows no message.
      /// </summary>
      public void InsertMemo(int MemberID, string Date, string Title, string Memo)
      {
         try
         {
            ds = new DataSet();
            path = db.getMemos();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {
               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["MemoID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }
            row["MemoID"] = NewRowID;
            row["MemberID"] = MemberID;
            row["Date"] = Date;
            row["LastUpdate"] = ShortDate;
            row["Title"] = Title;
            row["Memo"] = Memo;
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
         }
         catch (Exception e)
         {
            MessageBox.Show("Memo insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Builds a password of PasswordLength characters from 26 lower-case letters and 10 digits,
      /// with one cryptographic random draw per character. Zero or a negative length returns an
      /// empty string. The result is only returned; when a caller passes it to InsertUser or
      /// ChangePassword it is hashed there.
      /// </summary>
      public string GenerateTemporaryPassword(int PasswordLength)
      {
         string validChars = "abcdefghijklmnopqrstuvwxyz1234567890";
         RandomNumberGenerator random = RandomNumberGenerator.Create();
         // Four bytes per draw give a full 32-bit unsigned value to reduce.
         byte[] randomBytes = new byte[4];
         string sRandomPassword = string.Empty;
         for (int i = 0; i < PasswordLength; i++)
         {
            random.GetBytes(randomBytes);
            // Maps the value onto the 36 characters by remainder. Example: a draw of 40 gives 40 %
            // 36 = 4, which picks 'e'.
            int charIndex = (int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)validChars.Length);
            sRandomPassword += validChars[charIndex];
         }
         return sRandomPassword;
      }

      /// <summary>
      /// Folds a string into a non-negative int. Each character is added to the running hash times
      /// a multiplier, and the multiplier is multiplied by a fixed factor after every character.
      /// Example: "a" gives 0 * 63689 + 97 = 97. An empty string returns 0. A null string throws at
      /// cr.Length, which InsertUser and ChangePassword catch.
      /// </summary>
      public int RSHash(String cr)
      {
         int b = 378551;
         int a = 63689;
         int hash = 0;

         for (int i = 0; i < cr.Length; i++)
         {
            // After the first character, a already exceeds the Int32 range and wraps, so later
            // products wrap too. The result relies on unchecked arithmetic, the C# default; a
            // checked context would throw OverflowException.
            hash = hash * a + cr[i];
            a = a * b;
         }
         // Clearing the sign bit keeps the result in 0 to 2147483647, so its decimal string never
         // carries a minus sign.
         return (hash & Int32.MaxValue);
      } 

      /// <summary>
      /// Appends a user row linked to MemberID. The password is stored as the decimal text of
      /// RSHash(Password), and LastLogin and LastUpdate both start at db.EntryDate().
      /// </summary>
      public void InsertUser(
      int MemberID, string UserName, string Password, string FirstName, string LastName, 
      string Address, string Email, string UserRole, string PictureLink, string Question, 
      string Answer)
      {
         try
         {
            ds = new DataSet();
            path = db.getUsers();
            ds.ReadXml(path);
            DataRow row = ds.Tables[0].NewRow();

            TotalRows = ds.Tables[0].DefaultView.Count;
            int FindRowID = 1;
            foreach (DataRow currentRow in ds.Tables[0].Rows)
            {

               if (TotalRows == FindRowID)
               {
                  int NewID = Convert.ToInt32(currentRow["UserID"].ToString());
                  m_NewRowID = NewID + 1;
                  break;
               }
               FindRowID++;
            }

            // Hashing runs after the ID lookup and before any column is set, so the plain password
            // never reaches the row. Answer is stored as given.
            Password = Convert.ToString(RSHash(Password));
            row["UserID"]=NewRowID;
            row["MemberID"]=MemberID;
            row["UserName"]=UserName;
            row["Password"]=Password;
            row["FirstName"]=FirstName;
            row["LastName"]=LastName;
            row["Address"]=Address;
            row["Email"]=Email;
            row["PictureLink"]=PictureLink;
            row["Question"]=Question;
            row["Answer"] = Answer;
            row["UserRole"] = UserRole;
            row["LastLogin"] = db.EntryDate();
            row["LastUpdate"] = db.EntryDate();
            ds.Tables[0].Rows.Add(row);
            ds.WriteXml(path);
            MessageBox.Show("New user '" + UserName + "' has been added successfully"
               , MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("New user insert Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Overwrites the editable account columns of the row at position RowID, keeping AccountID
      /// and MemberID. RowID is a zero-based index in file order, so it must match the order the
      /// caller listed. A RowID past the end throws IndexOutOfRangeException, which is caught and
      /// shown, and the file is not rewritten.
      /// </summary>
      public void UpdateAccount(int RowID, string LoginName, string LoginPassword, string AccountName, 
      string AccountNumber, string NameOnAccount, string Website, string Phone, string AccountType,
      string RoutingNumber, string CardNumber, string CardKey, string DueDate, string DateOpened,
      string DateExpires, string Status, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccounts();
            ds.ReadXml(path);
            ds.Tables[0].Rows[RowID]["LoginName"] = LoginName;
            ds.Tables[0].Rows[RowID]["LoginPassword"] = LoginPassword;
            ds.Tables[0].Rows[RowID]["AccountName"] = AccountName;
            ds.Tables[0].Rows[RowID]["AccountNumber"] = AccountNumber;
            ds.Tables[0].Rows[RowID]["NameOnAccount"]=NameOnAccount;
            ds.Tables[0].Rows[RowID]["Website"] = Website;
            ds.Tables[0].Rows[RowID]["Phone"] = Phone;
            ds.Tables[0].Rows[RowID]["AccountType"] = AccountType;
            ds.Tables[0].Rows[RowID]["RoutingNumber"]=RoutingNumber;
            ds.Tables[0].Rows[RowID]["CardNumber"] = CardNumber;
            ds.Tables[0].Rows[RowID]["CardKey"] = CardKey;
            ds.Tables[0].Rows[RowID]["DueDate"] = DueDate;
            ds.Tables[0].Rows[RowID]["DateOpened"] = DateOpened;
            ds.Tables[0].Rows[RowID]["DateExpires"] = DateExpires;
            ds.Tables[0].Rows[RowID]["Status"] = Status;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            // LastUpdate is refreshed on every successful account update.
            ds.Tables[0].Rows[RowID]["LastUpdate"] = db.EntryDate();
            ds.WriteXml(path);
            MessageBox.Show(AccountName + "'s profile has been UPDATED successfully",
                MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account profile update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Changes Title, DocLink and Remarks of the document at position RowID; DocumentID and
      /// AccountID stay as they are.
      /// </summary>
      public void UpdateAccDocument(int RowID, string Title, string DocLink, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccDocuments();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["Title"] = Title;
            ds.Tables[0].Rows[RowID]["DocLink"] = DocLink;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.WriteXml(path);
            MessageBox.Show(Title + " has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account document update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Overwrites every payment field except PaymentID and AccountID at position RowID. No
      /// LastUpdate column is touched.
      /// </summary>
      public void UpdateAccPayment(int RowID, string Date, string Reference, string MinReqd, string AmountPaid,
      string AccountUsed, string CheckNum, string PaidVia, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccPayments();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["Date"] = Date;
            ds.Tables[0].Rows[RowID]["Reference"] = Reference;
            ds.Tables[0].Rows[RowID]["MinReqd"] = MinReqd;
            ds.Tables[0].Rows[RowID]["AmountPaid"]=AmountPaid;
            ds.Tables[0].Rows[RowID]["AccountUsed"]=AccountUsed;
            ds.Tables[0].Rows[RowID]["CheckNum"]=CheckNum;
            ds.Tables[0].Rows[RowID]["PaidVia"]=PaidVia;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.WriteXml(path);
            MessageBox.Show("Account payment has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account payment update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Rewrites Date, Reference, Purpose and Remarks of the transaction at position RowID,
      /// keeping its IDs.
      /// </summary>
      public void UpdateAccTransaction(int RowID, string Date, string Reference, string Purpose, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getAccTransactions();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["Date"] = Date;
            ds.Tables[0].Rows[RowID]["Reference"] = Reference;
            ds.Tables[0].Rows[RowID]["Purpose"] = Purpose;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.WriteXml(path);
            MessageBox.Show("Account transaction has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Account transaction update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Overwrites the member profile at position RowID. MemberID is kept, so rows in other tables
      /// still point to this member.
      /// </summary>
      public void UpdateMember(int RowID, string FirstName, string MiddleName, string LastName, string Gender, 
         string DOB, string POB, string SSN, string PassportNum, string PExpires, 
         string CurrentAddress, string EmailAddress, string MobilePhone,string PictureLink,
         string FathersName,string FathersDOB,string MothersName, string MothersDOB, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getMembers();
            ds.ReadXml(path);
            ds.Tables[0].Rows[RowID]["FirstName"]=FirstName;
            ds.Tables[0].Rows[RowID]["MiddleName"] = MiddleName;
            ds.Tables[0].Rows[RowID]["LastName"]=LastName;
            ds.Tables[0].Rows[RowID]["Gender"] = Gender;
            ds.Tables[0].Rows[RowID]["DOB"]=DOB;
            ds.Tables[0].Rows[RowID]["POB"] = POB;
            ds.Tables[0].Rows[RowID]["SSN"] = SSN;
            ds.Tables[0].Rows[RowID]["PassportNum"]=PassportNum;
            ds.Tables[0].Rows[RowID]["PExpires"] = PExpires;
            ds.Tables[0].Rows[RowID]["CurrentAddress"] = CurrentAddress;
            ds.Tables[0].Rows[RowID]["EmailAddress"] = EmailAddress;
            ds.Tables[0].Rows[RowID]["MobilePhone"] = MobilePhone;
            ds.Tables[0].Rows[RowID]["PictureLink"] = PictureLink;
            ds.Tables[0].Rows[RowID]["FathersName"] = FathersName;
            ds.Tables[0].Rows[RowID]["FathersDOB"] = FathersDOB;
            ds.Tables[0].Rows[RowID]["MothersName"] = MothersName;
            ds.Tables[0].Rows[RowID]["MothersDOB"] = MothersDOB;

            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.Tables[0].Rows[RowID]["LastUpdate"] = db.EntryDate();
            ds.WriteXml(path);
            MessageBox.Show(LastName + ", " + FirstName + "'s profile has been UPDATED successfully",
                MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Member profile update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Changes Title, DocLink and Remarks of the personal document at position RowID.
      /// </summary>
      public void UpdateMemDocument(int RowID, string Title, string DocLink, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getMemDocuments();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["Title"] = Title;
            ds.Tables[0].Rows[RowID]["DocLink"] = DocLink;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.WriteXml(path);
            MessageBox.Show(Title + " has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Member document update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Updates the school row at position RowID. EducationID and MemberID are kept, so documents
      /// added through InsertEduDocument stay linked.
      /// </summary>
      public void UpdateEducation(int RowID, string Name, string Address, string Telephone, string Website, string Level,
         string From, string To, string Major, string Certificate, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getEducations();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["Name"] = Name;
            ds.Tables[0].Rows[RowID]["Address"] = Address;
            ds.Tables[0].Rows[RowID]["Telephone"] = Telephone;
            ds.Tables[0].Rows[RowID]["Website"] = Website;
            ds.Tables[0].Rows[RowID]["Level"] = Level;
            ds.Tables[0].Rows[RowID]["From"] = From;
            ds.Tables[0].Rows[RowID]["To"] = To;
            ds.Tables[0].Rows[RowID]["Major"]=Major;
            ds.Tables[0].Rows[RowID]["Certificate"]=Certificate;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.WriteXml(path);
            MessageBox.Show(Name + "'s profile has been UPDATED successfully",
                MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("School update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Changes Title, DocLink and Remarks of the school document at position RowID.
      /// </summary>
      public void UpdateEduDocument(int RowID, string Title, string DocLink, string Remarks)
      {
         try
         {
            ds = new DataSet();
            path = db.getEduDocuments();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["Title"] = Title;
            ds.Tables[0].Rows[RowID]["DocLink"] = DocLink;
            ds.Tables[0].Rows[RowID]["Remarks"] = Remarks;
            ds.WriteXml(path);
            MessageBox.Show(Title + " has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("School document update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Positional update for contacts: rowid is a row index, and the parameters map to columns by
      /// name as in InsertContact, with Website going to BusinessWebsite.
      /// </summary>
      public void UpdateContact(int rowid, string Fname, string Lname, string Hphone, string Mphone,
         string Haddress, string Pemail, string Semail, string Bname, string Occupation,
         string Baddress, string Bphone, string Fax, string Website, string PicLink, string Remarks )
      {
         try
         {
            ds = new DataSet();
            path = db.getContacts();
            ds.ReadXml(path);
            ds.Tables[0].Rows[rowid]["FirstName"]=Fname;
            ds.Tables[0].Rows[rowid]["LastName"] = Lname;
            ds.Tables[0].Rows[rowid]["HomePhone"] = Hphone;
            ds.Tables[0].Rows[rowid]["MobilePhone"] = Mphone;
            ds.Tables[0].Rows[rowid]["HomeAddress"] = Haddress;
            ds.Tables[0].Rows[rowid]["PrimaryEmail"] = Pemail;
            ds.Tables[0].Rows[rowid]["SecondaryEmail"] = Semail;
            ds.Tables[0].Rows[rowid]["BusinessName"] = Bname;
            ds.Tables[0].Rows[rowid]["Occupation"] = Occupation;
            ds.Tables[0].Rows[rowid]["BusinessAddress"] = Baddress;
            ds.Tables[0].Rows[rowid]["BusinessPhone"] = Bphone;
            ds.Tables[0].Rows[rowid]["Fax"] = Fax;
            ds.Tables[0].Rows[rowid]["BusinessWebsite"]=Website;
            ds.Tables[0].Rows[rowid]["PictureLink"] = PicLink;
            ds.Tables[0].Rows[rowid]["Remarks"] = Remarks;
            ds.Tables[0].Rows[rowid]["LastUpdate"] = db.EntryDate();
            ds.WriteXml(path);
            MessageBox.Show(Fname + "'s profile has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Contact update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Rewrites a memo at position RowID and restamps LastUpdate from ShortDate; MemoID and
      /// MemberID are kept.
      /// </summary>
      public void UpdateMemo(int RowID, string Date, string Title, string Memo)
      {
         try
         {
            ds = new DataSet();
            path = db.getMemos();
            ds.ReadXml(path);
            
            ds.Tables[0].Rows[RowID]["Date"] = Date;
            ds.Tables[0].Rows[RowID]["LastUpdate"] = ShortDate;
            ds.Tables[0].Rows[RowID]["Title"] = Title;
            ds.Tables[0].Rows[RowID]["Memo"] = Memo;
            ds.WriteXml(path);
            MessageBox.Show(Title + " has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Memo update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Updates the profile fields of the user at position RowID. Password and UserRole are left
      /// alone; in this class they change through ChangePassword and ChangeRole.
      /// </summary>
      public void UpdateUser(int RowID, string UserName, string FirstName, string LastName, string Address, string Email, 
      string PictureLink, string Question, string Answer)
      {
         try
         {
            ds = new DataSet();
            path = db.getUsers();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["UserName"]=UserName;
            ds.Tables[0].Rows[RowID]["FirstName"]=FirstName;
            ds.Tables[0].Rows[RowID]["LastName"] = LastName;
            ds.Tables[0].Rows[RowID]["Address"] = Address;
            ds.Tables[0].Rows[RowID]["Email"] = Email;
            ds.Tables[0].Rows[RowID]["PictureLink"] = PictureLink;
            ds.Tables[0].Rows[RowID]["Question"] = Question;
            ds.Tables[0].Rows[RowID]["Answer"] = Answer;
            // LastLogin is set along with LastUpdate on each profile edit, as ChangePassword and
            // ChangeRole also do.
            ds.Tables[0].Rows[RowID]["LastLogin"] = db.EntryDate();
            ds.Tables[0].Rows[RowID]["LastUpdate"] = db.EntryDate();
            ds.WriteXml(path);
            MessageBox.Show(UserName + "'s profile has been UPDATED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("User update Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Hashes the new password with RSHash and stores its decimal text at position RowID.
      /// UserName only feeds the success message and is not used to find the row.
      /// </summary>
      public void ChangePassword(int RowID, string Password, string UserName)
      {
         try
         {
            ds = new DataSet();
            path = db.getUsers();
            ds.ReadXml(path);

            Password = Convert.ToString(RSHash(Password));
            ds.Tables[0].Rows[RowID]["Password"] = Password;
            ds.Tables[0].Rows[RowID]["LastLogin"] = db.EntryDate();
            ds.Tables[0].Rows[RowID]["LastUpdate"] = db.EntryDate();
            ds.WriteXml(path);
            MessageBox.Show(UserName + "'s password has been CHANGED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Change password Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Writes Role into UserRole at position RowID as given. As in ChangePassword, UserName only
      /// feeds the message.
      /// </summary>
      public void ChangeRole(int RowID, string Role, string UserName)
      {
         try
         {
            ds = new DataSet();
            path = db.getUsers();
            ds.ReadXml(path);

            ds.Tables[0].Rows[RowID]["UserRole"] = Role;
            ds.Tables[0].Rows[RowID]["LastLogin"] = db.EntryDate();
            ds.Tables[0].Rows[RowID]["LastUpdate"] = db.EntryDate();
            ds.WriteXml(path);
            MessageBox.Show(UserName + "'s role has been CHANGED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Change role Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

      /// <summary>
      /// Deletes the row at position RowID from whichever XML file filepath names, so one method
      /// serves every table.
      /// </summary>
      public void DeleteRecord(int RowID, string filepath)
      {
         try
         {
            // This local ds hides the field, which a delete leaves untouched.
            DataSet ds = new DataSet();
            ds.ReadXml(filepath);
            // Delete marks the row as deleted, and WriteXml leaves deleted rows out, so the file
            // loses that row. Every later row moves up one position, so RowID values a caller
            // holds for them no longer match. Deleting the last row lets the next insert reuse its
            // ID: with IDs 1, 2, 3, removing the third makes the next insert read 2 and assign 3.
            ds.Tables[0].Rows[RowID].Delete();
            ds.WriteXml(filepath);
            MessageBox.Show("The record has been DELETED successfully", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
         }
         catch (Exception e)
         {
            MessageBox.Show("Record delete Error: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
      }

   }
}
