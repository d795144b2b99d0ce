/*
 * Runs the program's entry point and records the first form it shows. It checks that the first
 * form is Restore and that each data table is created with one sample row. A second start must
 * leave an existing table file untouched.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Records.Codes;
using Records.Forms.DataManager;
using Xunit;

public class StartTests
{
	private static Form Start()
	{
		Form shown = null;
		// Closing the form lets the entry point's call return.
		using (new Modals(form => { shown = form; form.Close(); }))
		{
			typeof(Restore).Assembly.EntryPoint.Invoke(null, null);
		}
		return shown;
	}

	[Fact]
	public void StartMakesEachTableOnceWithItsSampleRowAndOpensRestore()
	{
		Utilities u = new Utilities();
		if (Directory.Exists(u.DataFolder)) Directory.Delete(u.DataFolder, true);

		Form shown = Start();

		Assert.IsType<Restore>(shown);
		Assert.Equal(new Size(16, 16), shown.BackgroundImage.Size);
		Assert.Equal(new Size(16, 16), shown.Icon.Size);
		foreach (string table in new[] { u.tbUsers, u.tbAccounts, u.tbAccTrans, u.tbContacts, u.tbMemos, u.tbDocuments })
		{
			DataSet ds = new DataSet();
			ds.ReadXml(table);
			Assert.Single(ds.Tables[0].Rows);
			Assert.Equal("1", ds.Tables[0].Rows[0][0]);
		}
		DataSet users = new DataSet();
		users.ReadXml(u.tbUsers);
		DataRow admin = users.Tables[0].Rows[0];
		Assert.Equal("Admin/Admin/Admin", admin["UserName"] + "/" + admin["Password"] + "/" + admin["Role"]);

		// Overwritten and started again: an unchanged file shows that an existing table is not
		// recreated.
		File.WriteAllText(u.tbMemos, "<Table><Row MemoID=\"7\" /></Table>");
		Start();
		Assert.Equal("<Table><Row MemoID=\"7\" /></Table>", File.ReadAllText(u.tbMemos));
	}
}
