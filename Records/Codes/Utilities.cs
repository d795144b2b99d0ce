using System;
using System.IO;
using AllPurpose_Lib;
using EvteTor;

namespace Records.Codes
{
    /// <summary>
    /// Shares the message box title of UtilitiesClass; each instance names the Data folder beside
    /// the program and the XML table files in it.
    /// </summary>
    public class Utilities : UtilitiesClass
    {
        public string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        public string tbUsers { get { return Path.Combine(DataFolder, "users.xml"); } }
        public string tbAccounts { get { return Path.Combine(DataFolder, "accounts.xml"); } }
        public string tbAccTrans { get { return Path.Combine(DataFolder, "acctrans.xml"); } }
        public string tbContacts { get { return Path.Combine(DataFolder, "contacts.xml"); } }
        public string tbMemos { get { return Path.Combine(DataFolder, "memos.xml"); } }
        public string tbDocuments { get { return Path.Combine(DataFolder, "documents.xml"); } }

        /// <summary>
        /// Long date, ". ", then long time, as the library's general functions stamp their rows.
        /// </summary>
        public static string EntryDate()
        {
            return new GeneralFunctions().EntryDate();
        }
    }
}
