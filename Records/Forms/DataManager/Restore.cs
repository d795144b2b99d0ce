/*
 * Restores data by extracting a zip archive into the folder given by Utilities.DataFolder. The
 * user picks an archive with Browse, which is the only place that enables Unzip. The Unzip handler
 * then disables the buttons, shows a wait label and calls UnZipFiles on the UI thread. UnZipFiles
 * writes each entry under the data folder, skips names containing ".ini", and deletes the archive
 * afterwards if asked. Any failure ends in a Retry/Cancel message box: Retry re-enables the
 * controls and Cancel closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Records.Codes;
using Records.Properties;

namespace Records.Forms.DataManager
{
    public class Restore : Form
    {
        private Panel panel3;
        private Label label8;
        private Label lblHeading;
        private Button btnCancel;
        private GroupBox groupBox3;
        private Label label9;
        private TextBox txtZipFile;
        private Button btnUnzip;
        private CheckBox ckbxDeleteZip;
        private Label label13;
        private TextBox txtZipPassword;
        private Button btnBrowseZip;
        private OpenFileDialog openFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label lblUpdate;
        private IContainer components = null;

        public Restore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Extracts each entry into outputFolder and keeps the entry's relative path; entries with
        /// no file name (directory entries) write nothing. Files written before an error stay on
        /// disk.
        /// </summary>
        private void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            // The archive and each entry's file are closed when extraction fails as well, so a
            // retry can open them again.
            using (ZipInputStream zipInput = new ZipInputStream(File.OpenRead(zipPathAndFile)))
            try
            {
                // An empty password box leaves Password unset rather than setting it to an empty
                // string.
                if ((password != null) && (password != string.Empty))
                    zipInput.Password = password;

                ZipEntry theEntry;
                while ((theEntry = zipInput.GetNextEntry()) != null)
                {
                    string directoryName = outputFolder;
                    string fileName = Path.GetFileName(theEntry.Name);
                    //create directory 
                    if (directoryName != "")
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    if (fileName != string.Empty)
                    {
                        //So I don't have to worry about an ini file that 
                        // has the same name as a database folder (ie. Database/Data... .ini)
                        if (theEntry.Name.IndexOf(".ini") < 0)
                        {
                            string fullPath = directoryName + "\\" + theEntry.Name;
                            // Drops a space that directly follows a separator; for example, folder
                            // C:\Data with entry " a.db" gives C:\Data\ a.db, which becomes
                            // C:\Data\a.db.
                            fullPath = fullPath.Replace("\\ ", "\\");
                            // The base path is normalised and ends in a separator, so C:\Data does
                            // not also match C:\Data2\x. For example, entry ..\x.txt resolves to
                            // C:\x.txt, fails the prefix test, and throws before any file is
                            // created for it.
                            string basePath = Path.GetFullPath(directoryName + "\\");
                            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                basePath += Path.DirectorySeparatorChar;
                            fullPath = Path.GetFullPath(fullPath);
                            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                                throw new InvalidDataException("The archive entry '" + theEntry.Name + "' lies outside the data folder.");
                            string fullDirPath = Path.GetDirectoryName(fullPath);
                            // Creates the subfolders named in the entry path; for example,
                            // Db\Tables\a.dat needs C:\Data\Db\Tables.
                            if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);
                            int size = 2048;
                            byte[] data = new byte[size];
                            using (FileStream streamWriter = File.Create(fullPath))
                            while (true)
                            {
                                // Read returns bytes of the current entry only and 0 at its end. A
                                // 5000-byte entry reads 2048, 2048, 904, then 0, and only the
                                // counted bytes are written, so the last chunk is not padded.
                                size = zipInput.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                zipInput.Close();
                // This is reached only after every entry has been extracted, so a restore that
                // throws keeps the archive.
                if (deleteZipFile) File.Delete(zipPathAndFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnBrowseZip_Click(object sender, EventArgs e)
        {
            // FileName is reset each time so the previous choice does not show in the dialog.
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openFileDialog1.Title = "Get Zip File";
            openFileDialog1.Filter = "All Files (*.*)|*.*";
            openFileDialog1.FileName = "";
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtZipFile.Text = openFileDialog1.FileName;
                // This is the only place that enables Unzip; typing a path into the box by hand
                // does not.
                if(txtZipFile.Text.Length > 0)
                    btnUnzip.Enabled = true;
            }
        }

        private void btnUnzip_Click(object sender, EventArgs e)
        {
            Utilities u = new Utilities();
            try
            {
                lblUpdate.Visible = true;
                // Refresh paints the label now, because extraction blocks the UI thread and no
                // repaint happens until it returns.
                lblUpdate.Refresh();
                btnUnzip.Enabled = false;
                btnBrowseZip.Enabled = false;
                UnZipFiles(txtZipFile.Text, u.DataFolder, txtZipPassword.Text, ckbxDeleteZip.Checked);
                // After a success, Unzip stays disabled until a new archive is chosen with Browse.
                lblUpdate.Visible = false;
                txtZipFile.Text = string.Empty;
                txtZipPassword.Text = string.Empty;
                ckbxDeleteZip.Checked = false;
                MessageBox.Show("Your databse has been restored SUCCESSFULLY \n Path: " + u.DataFolder, Utilities.MsgHead);
                btnBrowseZip.Enabled = true;
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(
                    "Error: " + ex.Message + "\n if this problem persists, close the form and open a fresh form to continue",
                    Utilities.MsgHead, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                // Retry keeps the chosen path but clears the password and focuses it for re-entry.
                if (result == DialogResult.Retry)
                {
                    lblUpdate.Visible = false;
                    btnBrowseZip.Enabled = true;
                    btnUnzip.Enabled = true;
                    txtZipPassword.Text = string.Empty;
                    txtZipPassword.Focus();
                }
                // Cancel, which the box also returns when closed, shuts the form.
                if(result == DialogResult.Cancel)
                    this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ckbxDeleteZip_CheckedChanged(object sender, EventArgs e)
        {
            // The warning shows only when the box is checked, not when it is unchecked.
            if (ckbxDeleteZip.Checked)
            {
                MessageBox.Show("Checking this box will DELETE \n the original zip file after extraction.", Utilities.MsgHead, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the four event handlers; Unzip starts
        /// disabled, the wait label starts hidden and the password is masked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Restore));
            this.panel3 = new Panel();
            this.label8 = new Label();
            this.lblHeading = new Label();
            this.btnCancel = new Button();
            this.groupBox3 = new GroupBox();
            this.label9 = new Label();
            this.txtZipFile = new TextBox();
            this.btnUnzip = new Button();
            this.ckbxDeleteZip = new CheckBox();
            this.label13 = new Label();
            this.txtZipPassword = new TextBox();
            this.btnBrowseZip = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.lblUpdate = new Label();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.BurlyWood;
            this.panel3.Controls.Add(this.label8);
            this.panel3.Location = new Point(-2, 29);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(467, 26);
            this.panel3.TabIndex = 113;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.White;
            this.label8.Location = new Point(50, 6);
            this.label8.Name = "label8";
            this.label8.Size = new Size(243, 13);
            this.label8.TabIndex = 107;
            this.label8.Text = "This will extract all files into the database";
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.BackColor = Color.Transparent;
            this.lblHeading.Font = new Font("Lucida Calligraphy", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.ForeColor = Color.Gold;
            this.lblHeading.Location = new Point(82, 4);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new Size(167, 19);
            this.lblHeading.TabIndex = 112;
            this.lblHeading.Text = "Restore Your Data";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(374, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 111;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.Transparent;
            this.groupBox3.Controls.Add(this.lblUpdate);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtZipFile);
            this.groupBox3.Controls.Add(this.btnUnzip);
            this.groupBox3.Controls.Add(this.ckbxDeleteZip);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.txtZipPassword);
            this.groupBox3.Controls.Add(this.btnBrowseZip);
            this.groupBox3.Location = new Point(12, 70);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(437, 153);
            this.groupBox3.TabIndex = 116;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Extract Compress File";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(9, 37);
            this.label9.Name = "label9";
            this.label9.Size = new Size(44, 13);
            this.label9.TabIndex = 76;
            this.label9.Text = "Zip File:";
            // 
            // txtZipFile
            // 
            this.txtZipFile.Location = new Point(59, 34);
            this.txtZipFile.Name = "txtZipFile";
            this.txtZipFile.Size = new Size(291, 20);
            this.txtZipFile.TabIndex = 34;
            // 
            // btnUnzip
            // 
            this.btnUnzip.Enabled = false;
            this.btnUnzip.Location = new Point(356, 113);
            this.btnUnzip.Name = "btnUnzip";
            this.btnUnzip.Size = new Size(75, 23);
            this.btnUnzip.TabIndex = 33;
            this.btnUnzip.Text = "Unzip File";
            this.btnUnzip.UseVisualStyleBackColor = true;
            this.btnUnzip.Click += new EventHandler(this.btnUnzip_Click);
            // 
            // ckbxDeleteZip
            // 
            this.ckbxDeleteZip.AutoSize = true;
            this.ckbxDeleteZip.Location = new Point(301, 76);
            this.ckbxDeleteZip.Name = "ckbxDeleteZip";
            this.ckbxDeleteZip.Size = new Size(130, 17);
            this.ckbxDeleteZip.TabIndex = 32;
            this.ckbxDeleteZip.Text = "Delete original Zip File";
            this.ckbxDeleteZip.UseVisualStyleBackColor = true;
            this.ckbxDeleteZip.CheckedChanged += new EventHandler(this.ckbxDeleteZip_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(9, 77);
            this.label13.Name = "label13";
            this.label13.Size = new Size(74, 13);
            this.label13.TabIndex = 30;
            this.label13.Text = "Zip Password:";
            // 
            // txtZipPassword
            // 
            this.txtZipPassword.Location = new Point(89, 74);
            this.txtZipPassword.Name = "txtZipPassword";
            this.txtZipPassword.PasswordChar = '*';
            this.txtZipPassword.Size = new Size(197, 20);
            this.txtZipPassword.TabIndex = 29;
            // 
            // btnBrowseZip
            // 
            this.btnBrowseZip.Location = new Point(356, 32);
            this.btnBrowseZip.Name = "btnBrowseZip";
            this.btnBrowseZip.Size = new Size(75, 23);
            this.btnBrowseZip.TabIndex = 27;
            this.btnBrowseZip.Text = "Browse";
            this.btnBrowseZip.UseVisualStyleBackColor = true;
            this.btnBrowseZip.Click += new EventHandler(this.btnBrowseZip_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lblUpdate
            // 
            this.lblUpdate.AutoSize = true;
            this.lblUpdate.Location = new Point(100, 118);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new Size(143, 13);
            this.lblUpdate.TabIndex = 77;
            this.lblUpdate.Text = "Extracting files, please wait...";
            this.lblUpdate.Visible = false;
            // 
            // Restore
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Resources.Background;
            this.ClientSize = new Size(463, 276);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Restore";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Restore Database";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
