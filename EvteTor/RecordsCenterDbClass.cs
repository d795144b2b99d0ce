/*
 * Creates and locates a file-based store of XML tables plus a plain-text error log, all under one
 * fixed folder. DefaultDatabase is the entry point: it makes sure the folder exists and then, for
 * each table file that is missing, writes a new XML document holding a single seed tblRow and
 * announces it in a message box. Files that already exist are left untouched. The seed rows are
 * linked by ID 1: member-level tables point at MemberID 1, account-level tables at AccountID 1,
 * and education documents at EducationID 1. The public get methods give callers the fixed paths
 * through DatabaseFile, and ReportError appends formatted entries to the log whose path comes from
 * getErrorReports.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;

namespace EvteTor
{
    /// <summary>
    /// Holds no state besides the path and title fields set at construction, so any number of
    /// instances see the same files; nothing is cached between calls.
    /// </summary>
    public class RecordsCenterDbClass
    {
        /// <summary>
        /// Caption shared by every dialog this class shows, so all of its messages carry the same
        /// title.
        /// </summary>
        private string MsgBoxHead = "Records Center";
        /// <summary>
        /// Every table path is absolute and sits inside the folder that CheckDefaultDbFolder_RC
        /// creates. If the folder here and the one created there disagree, the seed files are
        /// written outside the created folder.
        /// </summary>
        private string Members = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\Members.xml";
        private string MemDocuments = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\MemDocuments.xml";
        private string Educations = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\Educations.xml";
        private string EduDocuments = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\EduDocuments.xml";
        private string Contacts = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\Contacts.xml";
        private string Users = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\Users.xml";
        private string UserRole = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\UserRole.xml";
        private string Accounts = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\Accounts.xml";
        private string AccDocuments = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\AccDocuments.xml";
        private string AccPayments = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\AccPayments.xml";
        private string AccTransactions = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\AccTransactions.xml";
        private string Memos = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\Memos.xml";
        /// <summary>
        /// The error log is plain text, not XML. It is created with a banner by
        /// CheckDefaultErrorReports and grown by ReportError appending to it.
        /// </summary>
        private string ErrorReports = @"C:\PROJECTS\Infocenter\Database\RecordsCenter\ErrorReports.txt";

        /// <summary>
        /// Runs first in DefaultDatabase so that the table files have a folder to be written into.
        /// An IOException is turned into a warning dialog and the method returns normally, so
        /// DefaultDatabase still goes on to the table checks.
        /// </summary>
        private void CheckDefaultDbFolder_RC()
        {
            // This literal must stay in step with the folder part of every path field above.
            DirectoryInfo diDefaultDbFolder_RC = new DirectoryInfo(@"C:\PROJECTS\Infocenter\Database\RecordsCenter");
            try
            {
                // DirectoryInfo.Create also builds any missing parent folders, so one call is
                // enough for the whole nested path.
                if (!diDefaultDbFolder_RC.Exists)
                {
                    diDefaultDbFolder_RC.Create();
                }
            }
            catch (IOException e)
            {
                MessageBox.Show("Database directory could not be created: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        
        /// <summary>
        /// Seeds the members table only when its file is missing. The single placeholder member
        /// gets MemberID 1, which the document, education, contact, account, memo and user seed
        /// rows all reference.
        /// </summary>
        private void CheckDefaultMembers()
        {
            // Declared outside the try so that the finally block can reach it.
            XmlTextWriter membersTextWriter = null;
            if (!File.Exists(Members))
            {
                try
                {
                    // The writer is only built after File.Exists returned false, so it creates a
                    // new UTF-8 file rather than replacing existing member data.
                    membersTextWriter = new XmlTextWriter(Members, Encoding.UTF8);
                    // Indented output keeps one element per line, so the file stays readable and
                    // editable by hand.
                    membersTextWriter.Formatting = Formatting.Indented;
                    // Emits the XML declaration, which carries the UTF-8 encoding chosen above.
                    membersTextWriter.WriteStartDocument();
                    // The root element names the table. Each record beneath it is a tblRow element
                    // whose child element names act as column names.
                    membersTextWriter.WriteStartElement("MembersTable");
                    membersTextWriter.WriteStartElement("tblRow");
                    membersTextWriter.WriteElementString("MemberID", "1");
                    membersTextWriter.WriteElementString("FirstName", "Admin");
                    membersTextWriter.WriteElementString("MiddleName", "");
                    membersTextWriter.WriteElementString("LastName", "Admin");
                    membersTextWriter.WriteElementString("Gender", "Male");
                    // Date columns are seeded with the literal format hint text, not a real date.
                    // Code that parses these columns has to accept such non-date text.
                    membersTextWriter.WriteElementString("DOB", "mm/dd/yyyy");
                    membersTextWriter.WriteElementString("POB", "");
                    membersTextWriter.WriteElementString("SSN", "000-00-0000");
                    membersTextWriter.WriteElementString("PassportNum", "0000000");
                    membersTextWriter.WriteElementString("PExpires", "mm/dd/yyyy");
                    membersTextWriter.WriteElementString("CurrentAddress", "");
                    membersTextWriter.WriteElementString("EmailAddress", "Admin@email.com");
                    membersTextWriter.WriteElementString("MobilePhone", "(000)000-0000");
                    membersTextWriter.WriteElementString("PictureLink", "");
                    membersTextWriter.WriteElementString("FathersName", "");
                    membersTextWriter.WriteElementString("FathersDOB", "mm/dd/yyyy");
                    membersTextWriter.WriteElementString("MothersName", "");
                    membersTextWriter.WriteElementString("MothersDOB", "mm/dd/yyyy");
                    membersTextWriter.WriteElementString("Remarks", "This is a default table...");
                    // Stamped with the creation time in EntryDate's long text form, not in the
                    // mm/dd/yyyy shape used by the placeholder dates above.
                    membersTextWriter.WriteElementString("LastUpdate", EntryDate());
                    // WriteEndDocument closes the still-open tblRow and table elements, which is
                    // why no WriteEndElement calls appear.
                    membersTextWriter.WriteEndDocument();

                    // One confirmation dialog is shown per created file, so a first run with an
                    // empty folder shows a dialog for every table.
                    MessageBox.Show(Members + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    // Only XmlException is handled here; its message is shown as a warning and
                    // creation is not retried.
                    MessageBox.Show("Unable to create members file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    // Close flushes the buffered XML to disk and releases the file handle. Without
                    // it the document could stay incomplete and locked.
                    membersTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the member-documents table with one row, DocumentID 1, attached to MemberID 1.
        /// DocLink is empty because no document file goes with the seed.
        /// </summary>
        private void CheckDefaultMemDocuments()
        {
            XmlTextWriter memdocumentsTextWriter = null;
            if (!File.Exists(MemDocuments))
            {
                try
                {
                    // Uses the same write pattern as the members table: a UTF-8 file, indented
                    // output, and one tblRow under the table root.
                    memdocumentsTextWriter = new XmlTextWriter(MemDocuments, Encoding.UTF8);
                    memdocumentsTextWriter.Formatting = Formatting.Indented;
                    memdocumentsTextWriter.WriteStartDocument();
                    memdocumentsTextWriter.WriteStartElement("MemDocumentsTable");
                    memdocumentsTextWriter.WriteStartElement("tblRow");
                    memdocumentsTextWriter.WriteElementString("DocumentID", "1");
                    memdocumentsTextWriter.WriteElementString("MemberID", "1");
                    memdocumentsTextWriter.WriteElementString("Title", "Title");
                    memdocumentsTextWriter.WriteElementString("DocLink", "");
                    memdocumentsTextWriter.WriteElementString("Remarks", "Remarks");
                    memdocumentsTextWriter.WriteEndDocument();

                    MessageBox.Show(MemDocuments + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Member Documents file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    memdocumentsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the educations table with one row for MemberID 1. Apart from the IDs, every column
        /// holds its own name as placeholder text.
        /// </summary>
        private void CheckDefaultEducations()
        {
            XmlTextWriter educationsTextWriter = null;
            if (!File.Exists(Educations))
            {
                try
                {
                    educationsTextWriter = new XmlTextWriter(Educations, Encoding.UTF8);
                    educationsTextWriter.Formatting = Formatting.Indented;
                    educationsTextWriter.WriteStartDocument();
                    educationsTextWriter.WriteStartElement("EducationsTable");
                    educationsTextWriter.WriteStartElement("tblRow");
                    // EducationID 1 is the key that the education-documents seed row refers back
                    // to.
                    educationsTextWriter.WriteElementString("EducationID", "1");
                    educationsTextWriter.WriteElementString("MemberID", "1");
                    educationsTextWriter.WriteElementString("Name", "Name");
                    educationsTextWriter.WriteElementString("Address", "Address");
                    educationsTextWriter.WriteElementString("Telephone", "Telephone");
                    educationsTextWriter.WriteElementString("Website", "Website");
                    educationsTextWriter.WriteElementString("Level", "Level");
                    educationsTextWriter.WriteElementString("From", "From");
                    educationsTextWriter.WriteElementString("To", "To");
                    educationsTextWriter.WriteElementString("Major", "Major");
                    educationsTextWriter.WriteElementString("Certificate", "Certificate");
                    educationsTextWriter.WriteElementString("Remarks", "Remarks");
                    educationsTextWriter.WriteEndDocument();

                    MessageBox.Show(Educations + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Educations file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    educationsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Education documents link to an EducationID, not a MemberID. Reaching the owning member
        /// therefore goes through the Educations row.
        /// </summary>
        private void CheckDefaultEduDocuments()
        {
            XmlTextWriter edudocumentsTextWriter = null;
            if (!File.Exists(EduDocuments))
            {
                try
                {
                    edudocumentsTextWriter = new XmlTextWriter(EduDocuments, Encoding.UTF8);
                    edudocumentsTextWriter.Formatting = Formatting.Indented;
                    edudocumentsTextWriter.WriteStartDocument();
                    edudocumentsTextWriter.WriteStartElement("EduDocumentsTable");
                    edudocumentsTextWriter.WriteStartElement("tblRow");
                    edudocumentsTextWriter.WriteElementString("DocumentID", "1");
                    // Must match the EducationID written by CheckDefaultEducations for the seed
                    // rows to join up.
                    edudocumentsTextWriter.WriteElementString("EducationID", "1");
                    edudocumentsTextWriter.WriteElementString("Title", "Title");
                    edudocumentsTextWriter.WriteElementString("DocLink", "");
                    edudocumentsTextWriter.WriteElementString("Remarks", "Remarks");
                    edudocumentsTextWriter.WriteEndDocument();

                    MessageBox.Show(EduDocuments + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Member Education Documents file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    edudocumentsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the contacts table with one sample contact owned by MemberID 1, so a member can
        /// hold many contacts, each keyed by ContactID.
        /// </summary>
        private void CheckDefaultContacts()
        {
            XmlTextWriter contactsTextWriter = null;
            if (!File.Exists(Contacts))
            {
                try
                {
                    contactsTextWriter = new XmlTextWriter(Contacts, Encoding.UTF8);
                    contactsTextWriter.Formatting = Formatting.Indented;
                    contactsTextWriter.WriteStartDocument();
                    contactsTextWriter.WriteStartElement("ContactsTable");
                    contactsTextWriter.WriteStartElement("tblRow");
                    contactsTextWriter.WriteElementString("ContactID", "1");
                    contactsTextWriter.WriteElementString("MemberID", "1");
                    contactsTextWriter.WriteElementString("FirstName", "John");
                    contactsTextWriter.WriteElementString("MiddleName", "Quincy");
                    contactsTextWriter.WriteElementString("LastName", "Sample");
                    contactsTextWriter.WriteElementString("Gender", "Male");
                    contactsTextWriter.WriteElementString("HomePhone", "555-010-0001");
                    contactsTextWriter.WriteElementString("MobilePhone", "555-010-0002");
                    contactsTextWriter.WriteElementString("HomeAddress", "100 Sample Street, Springfield, ST 00000. USA.");
                    contactsTextWriter.WriteElementString("PrimaryEmail", "john.sample@mail.example");
                    contactsTextWriter.WriteElementString("SecondaryEmail", "john_sample@mail.example");
                    contactsTextWriter.WriteElementString("BusinessPhone", "555-010-0003");
                    contactsTextWriter.WriteElementString("Fax", "555-010-0004");
                    contactsTextWriter.WriteElementString("BusinessName", "Sample Company");
                    contactsTextWriter.WriteElementString("Occupation", "Software Developer");
                    contactsTextWriter.WriteElementString("BusinessAddress", "200 Main Street Suite 100, Springfield, ST 00000");
                    contactsTextWriter.WriteElementString("BusinessWebsite", "http://www.company.example");
                    contactsTextWriter.WriteElementString("PictureLink", "");
                    contactsTextWriter.WriteElementString("Remarks", "This is a default table...");
                    // The only automatic value in this row; every other column is fixed sample
                    // text.
                    contactsTextWriter.WriteElementString("LastUpdate", EntryDate());
                    contactsTextWriter.WriteEndDocument();

                    MessageBox.Show(Contacts + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Contacts file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    contactsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the accounts table with one row, AccountID 1, owned by MemberID 1. The payments,
        /// transactions and account-documents seeds hang off this account.
        /// </summary>
        private void CheckDefaultAccounts()
        {
            XmlTextWriter accountsTextWriter = null;
            if (!File.Exists(Accounts))
            {
                try
                {
                    accountsTextWriter = new XmlTextWriter(Accounts, Encoding.UTF8);
                    accountsTextWriter.Formatting = Formatting.Indented;
                    accountsTextWriter.WriteStartDocument();
                    accountsTextWriter.WriteStartElement("AccountsTable");
                    accountsTextWriter.WriteStartElement("tblRow");
                    accountsTextWriter.WriteElementString("AccountID", "1");
                    accountsTextWriter.WriteElementString("MemberID", "1");
                    // Login columns are written here as plain placeholder text. Unlike the Users
                    // password, they are not passed through HashPwd.
                    accountsTextWriter.WriteElementString("LoginName", "Login Name");
                    accountsTextWriter.WriteElementString("LoginPassword", "Login Password");
                    accountsTextWriter.WriteElementString("AccountName", "Account Name");
                    accountsTextWriter.WriteElementString("AccountNumber", "Account Number");
                    accountsTextWriter.WriteElementString("NameOnAccount", "Name On Account");
                    accountsTextWriter.WriteElementString("Website", "http://www.accountwebsite.com");
                    accountsTextWriter.WriteElementString("Phone", "Account Phone");
                    accountsTextWriter.WriteElementString("AccountType", "Account Type");
                    accountsTextWriter.WriteElementString("RoutingNumber", "Routing Number");
                    accountsTextWriter.WriteElementString("CardNumber", "Card Number");
                    accountsTextWriter.WriteElementString("CardKey", "Card Key");
                    // DueDate is seeded as the bare number text "1" rather than as a date string.
                    accountsTextWriter.WriteElementString("DueDate", "1");
                    accountsTextWriter.WriteElementString("DateOpened", "01/01/2008");
                    accountsTextWriter.WriteElementString("DateExpires", "12/12/2030");
                    accountsTextWriter.WriteElementString("Status", "Status");
                    accountsTextWriter.WriteElementString("Remarks", "Remarks");
                    // This table spells the column lastUpdate with a lowercase first letter,
                    // unlike the LastUpdate used elsewhere. Lookups by element name are
                    // case-sensitive, so code reading this table must use this spelling.
                    accountsTextWriter.WriteElementString("lastUpdate", EntryDate());
                    accountsTextWriter.WriteEndDocument();

                    MessageBox.Show(Accounts + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Accounts file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    accountsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds account documents with DocumentID 1 tied to AccountID 1. DocumentID values restart
        /// per document table, so the same number can appear in the member, education and account
        /// document tables.
        /// </summary>
        private void CheckDefaultAccDocuments()
        {
            XmlTextWriter accdocumentsTextWriter = null;
            if (!File.Exists(AccDocuments))
            {
                try
                {
                    accdocumentsTextWriter = new XmlTextWriter(AccDocuments, Encoding.UTF8);
                    accdocumentsTextWriter.Formatting = Formatting.Indented;
                    accdocumentsTextWriter.WriteStartDocument();
                    accdocumentsTextWriter.WriteStartElement("AccDocumentsTable");
                    accdocumentsTextWriter.WriteStartElement("tblRow");
                    accdocumentsTextWriter.WriteElementString("DocumentID", "1");
                    accdocumentsTextWriter.WriteElementString("AccountID", "1");
                    accdocumentsTextWriter.WriteElementString("Title", "Title");
                    accdocumentsTextWriter.WriteElementString("DocLink", "");
                    accdocumentsTextWriter.WriteElementString("Remarks", "Remarks");
                    accdocumentsTextWriter.WriteEndDocument();

                    MessageBox.Show(AccDocuments + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Account Documents file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    accdocumentsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the payments table with one row for AccountID 1. Its Date is the creation
        /// timestamp, and the amount columns hold label text instead of numbers.
        /// </summary>
        private void CheckDefaultAccPayments()
        {
            XmlTextWriter accpaymentsTextWriter = null;
            if (!File.Exists(AccPayments))
            {
                try
                {
                    accpaymentsTextWriter = new XmlTextWriter(AccPayments, Encoding.UTF8);
                    accpaymentsTextWriter.Formatting = Formatting.Indented;
                    accpaymentsTextWriter.WriteStartDocument();
                    accpaymentsTextWriter.WriteStartElement("AccPaymentsTable");
                    accpaymentsTextWriter.WriteStartElement("tblRow");
                    accpaymentsTextWriter.WriteElementString("PaymentID", "1");
                    accpaymentsTextWriter.WriteElementString("AccountID", "1");
                    accpaymentsTextWriter.WriteElementString("Date", EntryDate());
                    accpaymentsTextWriter.WriteElementString("Reference", "Reference");
                    // Amount columns are text in the XML. Any arithmetic on them depends on the
                    // reader converting the text, and these seed labels are not numeric.
                    accpaymentsTextWriter.WriteElementString("MinReqd", "Minimum Reqd");
                    accpaymentsTextWriter.WriteElementString("AmountPaid", "Amount Paid");
                    accpaymentsTextWriter.WriteElementString("AccountUsed", "Account Used");
                    accpaymentsTextWriter.WriteElementString("CheckNum", "Check Num");
                    accpaymentsTextWriter.WriteElementString("PaidVia", "Paid Via");
                    accpaymentsTextWriter.WriteElementString("Remarks", "Remarks");
                    accpaymentsTextWriter.WriteEndDocument();

                    MessageBox.Show(AccPayments + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Account Payments file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    accpaymentsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the transactions table with one row for AccountID 1, stamped with the creation
        /// time as its Date.
        /// </summary>
        private void CheckDefaultAccTransactions()
        {
            XmlTextWriter acctransactionsTextWriter = null;
            if (!File.Exists(AccTransactions))
            {
                try
                {
                    acctransactionsTextWriter = new XmlTextWriter(AccTransactions, Encoding.UTF8);
                    acctransactionsTextWriter.Formatting = Formatting.Indented;
                    acctransactionsTextWriter.WriteStartDocument();
                    acctransactionsTextWriter.WriteStartElement("AccTransactionsTable");
                    acctransactionsTextWriter.WriteStartElement("tblRow");
                    acctransactionsTextWriter.WriteElementString("TransactionID", "1");
                    acctransactionsTextWriter.WriteElementString("AccountID", "1");
                    acctransactionsTextWriter.WriteElementString("Date", EntryDate());
                    acctransactionsTextWriter.WriteElementString("Reference", "Reference");
                    acctransactionsTextWriter.WriteElementString("Purpose", "Purpose");
                    acctransactionsTextWriter.WriteElementString("Remarks", "Remarks");
                    acctransactionsTextWriter.WriteEndDocument();

                    MessageBox.Show(AccTransactions + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create Account Transactions file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    acctransactionsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the users table with the first login account, UserID 1, tied to MemberID 1. Its
        /// UserRole value "Admin" matches the single role seeded by CheckDefaultUserRole.
        /// </summary>
        private void CheckDefaultUsers()
        {
            XmlTextWriter usersTextWriter = null;
            if (!File.Exists(Users))
            {
                try
                {
                    usersTextWriter = new XmlTextWriter(Users, Encoding.UTF8);
                    usersTextWriter.Formatting = Formatting.Indented;
                    usersTextWriter.WriteStartDocument();
                    usersTextWriter.WriteStartElement("UsersTable");
                    usersTextWriter.WriteStartElement("tblRow");
                    usersTextWriter.WriteElementString("UserID", "1");
                    usersTextWriter.WriteElementString("MemberID", "1");
                    usersTextWriter.WriteElementString("UserName", "Admin");
                    // The stored password is the string form of RSHash applied to the text, not
                    // the text itself. A login check against this column has to transform the
                    // entered password the same way before comparing.
                    usersTextWriter.WriteElementString("Password", HashPwd("Admin"));
                    usersTextWriter.WriteElementString("UserRole", "Admin");
                    usersTextWriter.WriteElementString("FirstName", "Admin");
                    usersTextWriter.WriteElementString("MiddleName", "");
                    usersTextWriter.WriteElementString("LastName", "Admin");
                    usersTextWriter.WriteElementString("Address", "");
                    usersTextWriter.WriteElementString("Email", "Admin@email.com");
                    usersTextWriter.WriteElementString("PictureLink", "");
                    // The security question and answer are stored as given, without any
                    // transformation.
                    usersTextWriter.WriteElementString("Question", "Ques");
                    usersTextWriter.WriteElementString("Answer", "Ans");
                    // LastLogin starts out as the creation time because no login has happened yet.
                    usersTextWriter.WriteElementString("LastLogin", EntryDate());
                    usersTextWriter.WriteElementString("LastUpdate", EntryDate());
                    usersTextWriter.WriteEndDocument();

                    // Because the file holds only the transformed password, this dialog is the one
                    // place where the starting credentials appear in readable form.
                    MessageBox.Show(Users + " has been created \n\nVery Important! \nWrite this information down, \nyou will need it to access Records Center! \nChange your login information immediately \n\nFirst Name: Admin. \nLast Name: Admin \nUser Name: Admin. \nPassword: Admin \nEmail: Admin@email.com \nQuestion: Ques. \nAnswer: Ans \n", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create users file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    usersTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the roles table with one row, UserRoleID 1 with role Admin, which the Users seed
        /// row refers to by its name.
        /// </summary>
        private void CheckDefaultUserRole()
        {
            XmlTextWriter userRoleTextWriter = null;
            if (!File.Exists(UserRole))
            {
                try
                {
                    userRoleTextWriter = new XmlTextWriter(UserRole, Encoding.UTF8);
                    userRoleTextWriter.Formatting = Formatting.Indented;
                    userRoleTextWriter.WriteStartDocument();
                    userRoleTextWriter.WriteStartElement("UserRoleTable");
                    userRoleTextWriter.WriteStartElement("tblRow");
                    userRoleTextWriter.WriteElementString("UserRoleID", "1");
                    userRoleTextWriter.WriteElementString("Role", "Admin");
                    userRoleTextWriter.WriteEndDocument();

                    MessageBox.Show(UserRole + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create User Role file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    userRoleTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Seeds the memos table with one memo for MemberID 1. Date and LastUpdate both take the
        /// creation time, from two separate EntryDate calls.
        /// </summary>
        private void CheckDefaultMemos()
        {
            XmlTextWriter memosTextWriter = null;
            if (!File.Exists(Memos))
            {
                try
                {
                    memosTextWriter = new XmlTextWriter(Memos, Encoding.UTF8);
                    memosTextWriter.Formatting = Formatting.Indented;
                    memosTextWriter.WriteStartDocument();
                    memosTextWriter.WriteStartElement("MemosTable");
                    memosTextWriter.WriteStartElement("tblRow");
                    memosTextWriter.WriteElementString("MemoID", "1");
                    memosTextWriter.WriteElementString("MemberID", "1");
                    memosTextWriter.WriteElementString("Date", EntryDate());
                    memosTextWriter.WriteElementString("LastUpdate", EntryDate());
                    memosTextWriter.WriteElementString("Title", "Title");
                    memosTextWriter.WriteElementString("Memo", "Memo");
                    memosTextWriter.WriteEndDocument();

                    MessageBox.Show(Memos + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create memos file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    memosTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Creates the plain-text error log with a three-line banner when it is missing. Later
        /// entries are added below the banner by ReportError.
        /// </summary>
        private void CheckDefaultErrorReports()
        {
            StreamWriter errorreportsTextWriter = null;
            if (!File.Exists(ErrorReports))
            {
                try
                {
                    // File.CreateText opens a new UTF-8 text file for writing. The Close in the
                    // finally block flushes the banner lines to disk.
                    errorreportsTextWriter = File.CreateText(ErrorReports);
                    // The banner is decoration only; ReportError does not read or check it.
                    errorreportsTextWriter.WriteLine("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
                    errorreportsTextWriter.WriteLine("  Infocenter - Error Reporting");
                    errorreportsTextWriter.WriteLine("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");

                    MessageBox.Show(ErrorReports + " has been created ", MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (XmlException e)
                {
                    MessageBox.Show("Unable to create error reports file: " + e.Message, MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {
                    errorreportsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Appends one error entry to the log: a blank line, then Date, Message, Source, StackTr
        /// and Other lines, then a dashed separator. Any exception from opening or writing is shown
        /// in a dialog and not rethrown to the caller.
        /// </summary>
        public void ReportError(string message, string source, string stacktrace, string other)
        {
            StreamWriter errorreportsTextWriter = null;
            // The path is taken through the getter rather than the field, so it follows the same
            // DatabaseFile route as every other caller.
            string errorReportsFile = getErrorReports();
            try
            {
                // File.AppendText creates the file when it is absent, so entries can be written
                // even before CheckDefaultErrorReports has run, as long as the folder exists.
                errorreportsTextWriter = File.AppendText(errorReportsFile);
                errorreportsTextWriter.WriteLine();
                // The timestamp uses EntryDate's long date and time text, the same form the table
                // seeds use.
                errorreportsTextWriter.WriteLine(" Date:    " + EntryDate());
                errorreportsTextWriter.WriteLine(" Message: " + message);
                errorreportsTextWriter.WriteLine(" Source:  " + source);
                errorreportsTextWriter.WriteLine(" StackTr: " + stacktrace);
                errorreportsTextWriter.WriteLine(" Other:   " + other);
                // The separator marks where one entry ends, so a reader can tell consecutive
                // entries apart.
                errorreportsTextWriter.WriteLine("--------------------------------------------------------------------------");
            }
            catch (Exception fileappenderror)
            {
                MessageBox.Show("Unable to append file " + errorReportsFile + " - message: " + fileappenderror.Message,
                MsgBoxHead, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The writer stays null when AppendText itself fails. Checking it here keeps the
                // finally block from raising a second exception on top of the one already
                // reported.
                if (errorreportsTextWriter != null)
                {
                    errorreportsTextWriter.Close();
                }
            }
        }

        /// <summary>
        /// Returns filepath exactly as passed in. Msg, the caller's bracketed tag, is used only to
        /// label the dialog if the catch runs, in which case the result is string.Empty.
        /// </summary>
        private string DatabaseFile(string filepath,string Msg)
        {
            string dbfilepath = string.Empty;
            try
            {
                dbfilepath = filepath;
            }
            catch (Exception e)
            {
                MessageBox.Show("Exception caught " + Msg + " Message: " + e.Message, MsgBoxHead,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return dbfilepath;
        }

        /// <summary>
        /// Every get method follows this pattern: read one path field, pair it with a bracketed tag
        /// naming the getter, and return DatabaseFile's result. None of them checks that the file
        /// exists, so callers that need the file should run DefaultDatabase first.
        /// </summary>
        public string getMembers()
        {
            string filepath = Members;
            string Msg = " [getMembers] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the member-documents path, tagged [getMemDocuments] for any dialog.
        /// </summary>
        public string getMemDocuments()
        {
            string filepath = MemDocuments;
            string Msg = " [getMemDocuments] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the educations path, tagged [getEducations] for any dialog.
        /// </summary>
        public string getEducations()
        {
            string filepath = Educations;
            string Msg = " [getEducations] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the education-documents path, tagged [getEduDocuments] for any dialog.
        /// </summary>
        public string getEduDocuments()
        {
            string filepath = EduDocuments;
            string Msg = " [getEduDocuments] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the contacts path, tagged [getContacts] for any dialog.
        /// </summary>
        public string getContacts()
        {
            string filepath = Contacts;
            string Msg = " [getContacts] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the accounts path, whose update column is spelled lastUpdate.
        /// </summary>
        public string getAccounts()
        {
            string filepath = Accounts;
            string Msg = " [getAccounts] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the account-documents path, tagged [getAccDocuments] for any dialog.
        /// </summary>
        public string getAccDocuments()
        {
            string filepath = AccDocuments;
            string Msg = " [getAccDocuments] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the account-payments path, tagged [getAccPayments] for any dialog.
        /// </summary>
        public string getAccPayments()
        {
            string filepath = AccPayments;
            string Msg = " [getAccPayments] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the account-transactions path, tagged [getAccTransactions] for any dialog.
        /// </summary>
        public string getAccTransactions()
        {
            string filepath = AccTransactions;
            string Msg = " [getAccTransactions] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// The tag here reads getUsersFile rather than the method's own name, so a dialog raised
        /// through this getter shows that text.
        /// </summary>
        public string getUsers()
        {
            string filepath = Users;
            string Msg = " [getUsersFile] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the roles path. Like getUsers, its tag ends in File and does not match the
        /// method name.
        /// </summary>
        public string getUserRole()
        {
            string filepath = UserRole;
            string Msg = " [getUserRoleFile] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Returns the memos path, tagged [getMemos] for any dialog.
        /// </summary>
        public string getMemos()
        {
            string filepath = Memos;
            string Msg = " [getMemos] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Used by ReportError itself, so the log path and the path the create step checks always
        /// come from the same field.
        /// </summary>
        public string getErrorReports()
        {
            string filepath = ErrorReports;
            string Msg = " [getErrorReports] ";
            return DatabaseFile(filepath, Msg);
        }

        /// <summary>
        /// Folder creation has to come first because every later step writes into that folder. Each
        /// table check is independent and skips its file if it already exists, so calling this on
        /// every start-up creates only the missing files.
        /// </summary>
        public void DefaultDatabase()
        {
            CheckDefaultDbFolder_RC();
            CheckDefaultMembers();
            CheckDefaultMemDocuments();
            CheckDefaultEducations();
            CheckDefaultEduDocuments();
            CheckDefaultContacts();
            CheckDefaultAccounts();
            CheckDefaultAccDocuments();
            CheckDefaultAccPayments();
            CheckDefaultAccTransactions();
            CheckDefaultMemos();
            CheckDefaultErrorReports();
            // The roles table is written before the users table, so by the time Users is seeded
            // the Admin role it names is already defined.
            CheckDefaultUserRole();
            // Runs last, so its credentials dialog appears after all the other creation dialogs on
            // a first run.
            CheckDefaultUsers();
        }

        /// <summary>
        /// Builds a timestamp as the long date text, a period and space, then the long time text.
        /// Both parts follow the current culture's formats, so the stored text differs between
        /// machines with different regional settings.
        /// </summary>
        public string EntryDate()
        {
            // DateTime.Now is read twice, once for each part, so the two halves come from separate
            // clock readings.
            return System.DateTime.Now.ToLongDateString() + ". " + System.DateTime.Now.ToLongTimeString();
        }
        
        /// <summary>
        /// Creates a GenFuntionClass instance, passes the password to its RSHash method, and
        /// returns the result as text via Convert.ToString. That text is what the Users table
        /// stores in its Password column.
        /// </summary>
        private String HashPwd(String pwd)
        {
            GenFuntionClass genfunlib = new GenFuntionClass();
            return Convert.ToString(genfunlib.RSHash(pwd));
        }
    }
}
