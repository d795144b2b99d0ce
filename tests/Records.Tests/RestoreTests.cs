/*
 * Tests the Restore window by driving it as a user would. Each test builds a zip, optionally
 * password protected, in the temporary folder. Unzip then browses to it through the file dialog,
 * which Modals answers. It types the password, sets the delete box and clicks Unzip File. The
 * tests compare the messages shown and the files that land in the data folder. They also check
 * whether the zip is deleted, and that an entry pointing above the data folder is refused.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Records.Codes;
using Records.Forms.DataManager;
using Xunit;

public class RestoreTests
{
	private readonly string data = new Utilities().DataFolder;
	private string zip;

	public RestoreTests()
	{
		// xUnit builds a new instance for each test, so every test starts with no data folder.
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}

	/// <summary>A new zip each time, in the temporary folder.</summary>
	private void MakeZip(string password, params string[] names)
	{
		// A fresh name per call keeps zips from separate tests and runs apart.
		zip = Path.Combine(Path.GetTempPath(), "restore-" + System.Guid.NewGuid().ToString("N") + ".zip");
		using (ZipOutputStream zipOutput = new ZipOutputStream(File.Create(zip)))
		{
			zipOutput.Password = password;
			foreach (string name in names)
			{
				zipOutput.PutNextEntry(new ZipEntry(name));
				// Each entry's content names the entry, so every restored file can be matched to
				// its source.
				byte[] bytes = Encoding.UTF8.GetBytes("bytes of " + name);
				zipOutput.Write(bytes, 0, bytes.Length);
			}
		}
	}

	/// <summary>
	/// Opens the Restore window, browses to the zip in its file dialog, types the password, checks
	/// "Delete original Zip File" when asked and clicks Unzip File; returns the messages shown. Given a
	/// retry password, the error message is answered Retry and Unzip File is clicked again with it.
	/// </summary>
	private string Unzip(string password, bool deleteZip, string retryPassword = null)
	{
		Restore restore = new Restore();
		restore.Show();
		using (Modals modals = new Modals(dialog =>
		{
			// Modals hands over every open form that is not a message box, the Restore window
			// included. Only the other form, the file dialog, gets the path.
			if (dialog != restore) Modals.ChooseFile(dialog, zip);
		}))
		{
			// Set before clicking, because the timer answers the error box while the Unzip click
			// is still running.
			if (retryPassword != null) modals.Reply = DialogResult.Retry;
			((Button)restore.Controls.Find("btnBrowseZip", true)[0]).PerformClick();
			restore.Controls.Find("txtZipPassword", true)[0].Text = password;
			((CheckBox)restore.Controls.Find("ckbxDeleteZip", true)[0]).Checked = deleteZip;
			((Button)restore.Controls.Find("btnUnzip", true)[0]).PerformClick();
			if (retryPassword != null)
			{
				restore.Controls.Find("txtZipPassword", true)[0].Text = retryPassword;
				((Button)restore.Controls.Find("btnUnzip", true)[0]).PerformClick();
			}
			restore.Close();
			return modals.Text;
		}
	}

	private string Restored(string name)
	{
		return File.ReadAllText(Path.Combine(data, name));
	}

	[Fact]
	public void APasswordProtectedZipIsRestoredIntoTheDataFolderWithoutIniEntriesAndDeletedWhenAsked()
	{
		MakeZip("s3cret", "users.xml", "Docs/letter.doc", "Records.ini");

		string messages = Unzip("s3cret", true);

		Assert.Equal("Taldetra Solutions: Checking this box will DELETE \n the original zip file after extraction.\n"
			+ "Taldetra Solutions: Your databse has been restored SUCCESSFULLY \n Path: " + data, messages);
		Assert.Equal("bytes of users.xml", Restored("users.xml"));
		Assert.Equal("bytes of Docs/letter.doc", Restored(Path.Combine("Docs", "letter.doc")));
		// Only users.xml sits at the top level: Records.ini was not extracted, and letter.doc is
		// inside Docs.
		Assert.Equal(new[] { "users.xml" }, Directory.GetFiles(data).Select(Path.GetFileName));
		Assert.False(File.Exists(zip));
	}

	[Fact]
	public void AZipWithoutPasswordIsRestoredAndKeptUnlessDeletionIsAsked()
	{
		MakeZip(null, "memos.xml");

		Unzip("", false);

		Assert.Equal("bytes of memos.xml", Restored("memos.xml"));
		Assert.True(File.Exists(zip));
	}

	[Fact]
	public void AWrongPasswordOrAnEntryOutsideTheDataFolderEndsInTheRetryMessageWithNothingOutsideAndRetryRestores()
	{
		MakeZip("s3cret", "users.xml", "Docs/letter.doc");
		string messages = Unzip("wrong", false, "s3cret");
		Assert.StartsWith("Taldetra Solutions: Error: Invalid password\n", messages);
		Assert.EndsWith("\nTaldetra Solutions: Your databse has been restored SUCCESSFULLY \n Path: " + data, messages);
		Assert.Equal("bytes of users.xml", Restored("users.xml"));
		Assert.Equal("bytes of Docs/letter.doc", Restored(Path.Combine("Docs", "letter.doc")));
		Assert.True(File.Exists(zip));

		// A trailing slash would make GetDirectoryName return the data folder itself, so trimming
		// it yields the parent, where the entry would escape to.
		string outside = Path.Combine(Path.GetDirectoryName(data.TrimEnd('/')), "outside.db");
		// Clears any copy left by an earlier run, so the check at the end proves this restore
		// wrote nothing there.
		File.Delete(outside);
		MakeZip(null, "../outside.db");
		Assert.EndsWith("Taldetra Solutions: Error: The archive entry '../outside.db' lies outside the data folder."
			+ "\n if this problem persists, close the form and open a fresh form to continue", Unzip("", true));
		Assert.False(File.Exists(outside));
		Assert.True(File.Exists(zip));
	}
}
