/*
 * Seeds a set of XML table files, one per record kind, each holding a root Table element with a
 * single placeholder Row whose attributes name the columns. CreateDefaultTables is the only public
 * entry point and calls six private builders in a fixed order. Each builder takes its target path
 * from a new Utilities instance and writes only when no file exists at that path, so repeated
 * calls leave existing files untouched. All six follow one pattern: open an XmlTextWriter, write
 * the declaration, Table and Row, close the writer in finally, and let exceptions reach the
 * caller. Seed rows link to each other through the ID value 1.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;

namespace Records.Codes
{
    /// <summary>
    /// Holds no state; every member is static and works only through file paths read from
    /// Utilities.
    /// </summary>
    public class dbTables
    {
        /// <summary>
        /// Can be called repeatedly, because each builder checks for its own file and only missing
        /// tables are written. The builders run one after another with no catch here, so an
        /// exception from one stops every builder after it.
        /// </summary>
        public static void CreateDefaultTables()
        {
            // Users comes first; the later seed rows carry UserID 1, matching this table's seed
            // row, and AccTrans carries AccountID 1, matching the Accounts seed row.
            CreateUsersTable();
            CreateAccountsTable();
            CreateAccTransTable();
            CreateContactsTable();
            CreateMemosTable();
            CreateDocumentsTable();
        }
        /// <summary>
        /// Writes the users file with one Row whose UserID is 1 and whose LastUpdate comes from
        /// Utilities.EntryDate, and does nothing if the file already exists.
        /// </summary>
        static void CreateUsersTable()
        {
            // Declared null outside try so finally can tell whether the constructor produced a
            // writer; if construction throws, there is nothing to close.
            XmlTextWriter xmlTextWriter = null;
            // The tbUsers path is an instance member, so an instance is created just to read it.
            Utilities util = new Utilities();

            // Existence is the only check: an existing file is never read, validated or
            // overwritten, whatever its content.
            if (!File.Exists(util.tbUsers))
            {
                try
                {
                    // This constructor creates the file at the given path, or truncates it if one
                    // is present.
                    xmlTextWriter = new XmlTextWriter(util.tbUsers, Encoding.UTF8);
                    // Indented output puts Row on its own line under Table, while all attributes
                    // stay on the Row line.
                    xmlTextWriter.Formatting = Formatting.Indented;

                    // Writes the XML declaration, which names utf-8 as the encoding because of the
                    // Encoding.UTF8 argument.
                    xmlTextWriter.WriteStartDocument();

                    xmlTextWriter.WriteStartElement("Table");
                    // Row gets attributes but no content, so the WriteEndElement below writes it
                    // as a self-closing element.
                    xmlTextWriter.WriteStartElement("Row");
                    xmlTextWriter.WriteAttributeString("UserID", "1");
                    xmlTextWriter.WriteAttributeString("FirstName", "First");
                    xmlTextWriter.WriteAttributeString("LastName", "Last");
                    xmlTextWriter.WriteAttributeString("UserName", "Admin");
                    xmlTextWriter.WriteAttributeString("Password", "Admin");
                    xmlTextWriter.WriteAttributeString("Role", "Admin");
                    xmlTextWriter.WriteAttributeString("Email", "Admin@email.com");
                    xmlTextWriter.WriteAttributeString("Question", "Question");
                    xmlTextWriter.WriteAttributeString("Answer", "Answer");
                    // EntryDate is called once per table, so each file gets the value current at
                    // the moment it is written.
                    xmlTextWriter.WriteAttributeString("LastUpdate", Utilities.EntryDate());
                    // Closes only Row; Table is still open at this point.
                    xmlTextWriter.WriteEndElement();

                    // WriteEndDocument closes every element still open, which is what ends Table,
                    // and then completes the document.
                    xmlTextWriter.WriteEndDocument();
                }
                catch (XmlException xmlEx)
                {
                    // Passes the exception on to the caller, and the finally block still closes
                    // the writer as it leaves; other exception types skip this block and propagate
                    // the same way.
                    throw xmlEx;
                }
                finally
                {
                    // Close flushes buffered output to the file and releases it; without it the
                    // Row might not reach disk and the file could stay open.
                    if (xmlTextWriter != null)
                        xmlTextWriter.Close();
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as the users file, using the accounts path. The seed row's
        /// UserID 1 ties it to the seed user, and most other attributes hold their column name as
        /// text.
        /// </summary>
        static void CreateAccountsTable()
        {
            XmlTextWriter xmlTextWriter = null;
            Utilities util = new Utilities();

            // The whole write is skipped when the accounts file exists.
            if (!File.Exists(util.tbAccounts))
            {
                try
                {
                    xmlTextWriter = new XmlTextWriter(util.tbAccounts, Encoding.UTF8);
                    xmlTextWriter.Formatting = Formatting.Indented;

                    xmlTextWriter.WriteStartDocument();

                    xmlTextWriter.WriteStartElement("Table");
                    xmlTextWriter.WriteStartElement("Row");
                    // AccountID 1 is the value that the transactions seed row refers to through
                    // its own AccountID.
                    xmlTextWriter.WriteAttributeString("AccountID", "1");
                    xmlTextWriter.WriteAttributeString("AccName", "Acc Name");
                    xmlTextWriter.WriteAttributeString("AccNumber", "Acc Number");
                    xmlTextWriter.WriteAttributeString("AccType", "Acc Type");
                    xmlTextWriter.WriteAttributeString("AccStatus", "Acc Status");
                    xmlTextWriter.WriteAttributeString("AccOwner", "Acc Owner");
                    xmlTextWriter.WriteAttributeString("UserName", "User Name");
                    xmlTextWriter.WriteAttributeString("Password", "Password");
                    xmlTextWriter.WriteAttributeString("EmailUsed", "Email Used");
                    // OpenDate and RenewDate hold placeholder text, not dates; only LastUpdate is
                    // computed.
                    xmlTextWriter.WriteAttributeString("OpenDate", "Open Date");
                    xmlTextWriter.WriteAttributeString("RenewDate", "Renew Date");
                    xmlTextWriter.WriteAttributeString("Telephone", "Telephone");
                    xmlTextWriter.WriteAttributeString("WebAddress", "Web Address");
                    xmlTextWriter.WriteAttributeString("Remarks", "Remarks");
                    xmlTextWriter.WriteAttributeString("UserID", "1");
                    xmlTextWriter.WriteAttributeString("LastUpdate", Utilities.EntryDate());
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteEndDocument();
                }
                catch (XmlException xmlEx)
                {
                    throw xmlEx;
                }
                finally
                {
                    if (xmlTextWriter != null)
                        xmlTextWriter.Close();
                }
            }
        }
        /// <summary>
        /// Seeds the transactions file. Unlike the other tables, its row carries AccountID rather
        /// than UserID, which links it to the account seed row.
        /// </summary>
        static void CreateAccTransTable()
        {
            XmlTextWriter xmlTextWriter = null;
            Utilities util = new Utilities();

            if (!File.Exists(util.tbAccTrans))
            {
                try
                {
                    xmlTextWriter = new XmlTextWriter(util.tbAccTrans, Encoding.UTF8);
                    xmlTextWriter.Formatting = Formatting.Indented;

                    xmlTextWriter.WriteStartDocument();

                    xmlTextWriter.WriteStartElement("Table");
                    xmlTextWriter.WriteStartElement("Row");
                    xmlTextWriter.WriteAttributeString("AccTransID", "1");
                    xmlTextWriter.WriteAttributeString("TransDate", "Trans Date");
                    xmlTextWriter.WriteAttributeString("Reference", "Reference");
                    xmlTextWriter.WriteAttributeString("Purpose", "Purpose");
                    xmlTextWriter.WriteAttributeString("Remarks", "Remarks");
                    xmlTextWriter.WriteAttributeString("AccountID", "1");
                    xmlTextWriter.WriteAttributeString("LastUpdate", Utilities.EntryDate());
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteEndDocument();
                }
                catch (XmlException xmlEx)
                {
                    throw xmlEx;
                }
                finally
                {
                    if (xmlTextWriter != null)
                        xmlTextWriter.Close();
                }
            }
        }
        /// <summary>
        /// Seeds the contacts file in the same pattern, with UserID 1 on its row.
        /// </summary>
        static void CreateContactsTable()
        {
            XmlTextWriter xmlTextWriter = null;
            Utilities util = new Utilities();

            if (!File.Exists(util.tbContacts))
            {
                try
                {
                    xmlTextWriter = new XmlTextWriter(util.tbContacts, Encoding.UTF8);
                    xmlTextWriter.Formatting = Formatting.Indented;

                    xmlTextWriter.WriteStartDocument();

                    xmlTextWriter.WriteStartElement("Table");
                    xmlTextWriter.WriteStartElement("Row");
                    xmlTextWriter.WriteAttributeString("ContactID", "1");
                    xmlTextWriter.WriteAttributeString("FirstName", "First Name");
                    xmlTextWriter.WriteAttributeString("LastName", "Last Name");
                    xmlTextWriter.WriteAttributeString("Address", "Address");
                    xmlTextWriter.WriteAttributeString("HomePhone", "Home Phone");
                    xmlTextWriter.WriteAttributeString("MobilePhone", "Mobile Phone");
                    xmlTextWriter.WriteAttributeString("Email", "Email");
                    xmlTextWriter.WriteAttributeString("Remarks", "Remarks");
                    xmlTextWriter.WriteAttributeString("UserID", "1");
                    xmlTextWriter.WriteAttributeString("LastUpdate", Utilities.EntryDate());
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteEndDocument();
                }
                catch (XmlException xmlEx)
                {
                    throw xmlEx;
                }
                finally
                {
                    if (xmlTextWriter != null)
                        xmlTextWriter.Close();
                }
            }
        }
        /// <summary>
        /// Seeds the memos file; MemoDate is placeholder text, and only LastUpdate comes from
        /// EntryDate.
        /// </summary>
        static void CreateMemosTable()
        {
            XmlTextWriter xmlTextWriter = null;
            Utilities util = new Utilities();

            if (!File.Exists(util.tbMemos))
            {
                try
                {
                    xmlTextWriter = new XmlTextWriter(util.tbMemos, Encoding.UTF8);
                    xmlTextWriter.Formatting = Formatting.Indented;

                    xmlTextWriter.WriteStartDocument();

                    xmlTextWriter.WriteStartElement("Table");
                    xmlTextWriter.WriteStartElement("Row");
                    xmlTextWriter.WriteAttributeString("MemoID", "1");
                    xmlTextWriter.WriteAttributeString("MemoDate", "Memo Date");
                    xmlTextWriter.WriteAttributeString("MemoTitle", "Memo Title");
                    xmlTextWriter.WriteAttributeString("Remarks", "Remarks");
                    xmlTextWriter.WriteAttributeString("UserID", "1");
                    xmlTextWriter.WriteAttributeString("LastUpdate", Utilities.EntryDate());
                    xmlTextWriter.WriteEndElement();

                    xmlTextWriter.WriteEndDocument();
                }
                catch (XmlException xmlEx)
                {
                    throw xmlEx;
                }
                finally
                {
                    if (xmlTextWriter != null)
                        xmlTextWriter.Close();
                }
            }
        }
        /// <summary>
        /// Seeds the documents file. Doc and DocLen hold placeholder text here, so this seed row's
        /// DocLen is not numeric.
        /// </summary>
        static void CreateDocumentsTable()
        {
            XmlTextWriter xmlTextWriter = null;
            Utilities util = new Utilities();

            if (!File.Exists(util.tbDocuments))
            {
                try
                {
                    xmlTextWriter = new XmlTextWriter(util.tbDocuments, Encoding.UTF8);
                    xmlTextWriter.Formatting = Formatting.Indented;

                    xmlTextWriter.WriteStartDocument();

                    xmlTextWriter.WriteStartElement("Table");
                    xmlTextWriter.WriteStartElement("Row");
                    xmlTextWriter.WriteAttributeString("DocID", "1");
                    xmlTextWriter.WriteAttributeString("DocName", "Doc Name");
                    xmlTextWriter.WriteAttributeString("Doc", "Doc");
                    xmlTextWriter.WriteAttributeString("DocType", "Doc Type");
                    xmlTextWriter.WriteAttributeString("DocLen", "Doc Len");
                    xmlTextWriter.WriteAttributeString("UserID", "1");
                    xmlTextWriter.WriteAttributeString("LastUpdate", Utilities.EntryDate());
                    xmlTextWriter.WriteEndElement();

                    // Closes Table through WriteEndDocument, as in the other builders.
                    xmlTextWriter.WriteEndDocument();
                }
                catch (XmlException xmlEx)
                {
                    throw xmlEx;
                }
                finally
                {
                    if (xmlTextWriter != null)
                        xmlTextWriter.Close();
                }
            }
        }
    }
}
