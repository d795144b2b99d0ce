using System;
using System.IO;
using System.Windows.Forms;
using Records.Codes;
using Records.Forms.DataManager;

namespace Records
{
    static class Program
    {
        /// <summary>
        /// Makes the Data folder and any missing table file, then opens the Restore window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Directory.CreateDirectory(new Utilities().DataFolder);
            dbTables.CreateDefaultTables();
            Application.Run(new Restore());
        }
    }
}
