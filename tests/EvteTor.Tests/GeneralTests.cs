/*
 * Tests of the helpers of GenFuntionClass, the temporary passwords of RecobankDbOpClass, the
 * duplicate name checks of OleDbOpClass on a DataSet built in memory, and the comma-to-tilde
 * escaping used with stored procedures.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using EvteTor;
using Xunit;

public class GeneralTests
{
	private readonly GenFuntionClass gf = new GenFuntionClass();

	[Fact]
	public void GeneralFunctionsGiveTheResultsTheirCommentsState()
	{
		Assert.Equal(new[] { 65, 0, 1089920823 }, new[] { gf.RSHash("A"), gf.RSHash(""), gf.RSHash("Admin") });
		Assert.Equal("(555) 123-4567", gf.formatPhoneNumber("555.123.4567"));
		// A number starting with 0 is not formatted; only the punctuation of the pattern comes
		// back.
		Assert.Equal("() -", gf.formatPhoneNumber("055.123.4567"));
		Assert.Equal("it''s", gf.ReplaceChar("it's"));
		Assert.Null(gf.ReplaceChar(null));
		Assert.True(gf.isTriadRightAngled(3, 4, 5));
		// The last side is taken as the hypotenuse, so order matters: 9 + 25 is not 16.
		Assert.False(gf.isTriadRightAngled(3, 5, 4));
		// Read as x1, x2, y1, y2: (4 - 0) / (2 - 0) gives 2. Equal x with a rise of 4 gives
		// positive infinity, and equal x and y give 0/0, which is NaN.
		Assert.Equal(2, gf.SlopeM(0, 2, 0, 4));
		Assert.True(double.IsPositiveInfinity(gf.SlopeM(1, 1, 0, 4)));
		Assert.True(double.IsNaN(gf.SlopeM(1, 1, 4, 4)));
	}

	[Fact]
	public void TemporaryPasswordsHaveTheLengthAskedFromTheirAlphabet()
	{
		string password = gf.GenerateTemporaryPassword(40);
		Assert.Equal(40, password.Length);
		// A length of 0 gives an empty string.
		Assert.All(password, c => Assert.Contains(c, "abcdefghijklmnopqrstuvwxyz1234567890"));
		Assert.Equal("", gf.GenerateTemporaryPassword(0));

		string temp = new RecobankDbOpClass().TempPassword(40);
		Assert.Equal(40, temp.Length);
		// This alphabet leaves out i, l, o, 0 and 1.
		Assert.All(temp, c => Assert.Contains(c, "abcdefghjkmnpqrstuvwxyz23456789"));
	}

	[Fact]
	public void TimeUntilADateIsItsTimeSpanOrTheEndMessageOnceItHasCome()
	{
		// Two days ahead prints as 1 day 23:59 and some seconds, because a moment passes between
		// the two readings of Now.
		Assert.StartsWith("1.23:59:", gf.getTimeUntilDate(DateTime.Now.AddDays(2), "Expired"));
		Assert.Equal("Expired", gf.getTimeUntilDate(DateTime.Now.AddSeconds(-1), "Expired"));
	}

	[Fact]
	public void LocateFileGivesThePathChosenInTheDialog()
	{
		string file = Path.GetTempFileName();
		// The handler picks the file in the open dialog; closing the dialog instead gives an empty
		// string.
		using (new Modals(dialog => Modals.ChooseFile(dialog, file)))
		{
			Assert.Equal(file, gf.LocateFile());
		}
		using (new Modals(dialog => dialog.Close()))
		{
			Assert.Equal("", gf.LocateFile());
		}
	}

	[Fact]
	public void DuplicateNamesInALoadedTableIgnoreCaseAndAnUpdateSkipsItsOwnId()
	{
		DataSet ds = new DataSet();
		DataTable table = ds.Tables.Add();
		table.Columns.Add("ID");
		table.Columns.Add("Name");
		table.Rows.Add("1", "Tea");
		table.Rows.Add("2", "Coffee");
		OleDbOpClass op = new OleDbOpClass();

		Assert.False(op.dupNameInsert(ds, "TEA", "Name"));
		Assert.True(op.dupNameInsert(ds, "Cocoa", "Name"));
		// Updating the row with ID 2 to tea collides with row 1, while row 1 itself may keep the
		// name.
		Assert.False(op.dupNameUpdate(ds, "tea", "Name", "ID", 2));
		Assert.True(op.dupNameUpdate(ds, "tea", "Name", "ID", 1));
	}

	[Fact]
	public void CommasAreKeptAsTildesForTheStoredProceduresAndGivenBack()
	{
		RecobankDbOpClass db = new RecobankDbOpClass();
		Assert.Equal("1 Elm St~ Town", db.ReplaceCharInput("1 Elm St, Town"));
		Assert.Equal("1 Elm St, Town", db.ReplaceCharOutput("1 Elm St~ Town"));
		Assert.Null(db.ReplaceCharInput(null));
		Assert.Equal("", db.ReplaceCharOutput(""));
	}
}
