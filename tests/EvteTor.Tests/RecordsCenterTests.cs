/*
 * Tests of the Records Center XML store. The constructor makes a new folder the current directory,
 * starts a Modals to catch message boxes, and calls RecordsCenterDataFiles, which makes the
 * folder, twelve tables and an error report. Dispose restores the earlier current directory. The
 * tables come with a starting row, so the first record added is row 1 with id 2, and update calls
 * name the row by position.
 */
using System;
using System.Data;
using System.IO;
using EvteTor;
using Xunit;

/// <summary>
/// The Records Center files lie under a fixed C:\ path: without MONO_IOMAP they are made under their
/// literal names in the current directory, here a new folder for each test.
/// </summary>
public class RecordsCenterTests : IDisposable
{
	/// <summary>
	/// Kept so Dispose can put it back, as the current directory is shared by the whole process.
	/// </summary>
	private readonly string before = Directory.GetCurrentDirectory();
	private readonly RecordsCenterDbClass files = new RecordsCenterDbClass();
	private readonly RecordsCenterDbOpClass ops = new RecordsCenterDbOpClass();
	private readonly Modals modals;

	public RecordsCenterTests()
	{
		string folder = Xml.NewFolder();
		Directory.CreateDirectory(folder);
		// The switch must come before RecordsCenterDataFiles, so each test makes its own set of
		// files.
		Directory.SetCurrentDirectory(folder);
		// Made before the files so the creation messages are caught too; the first test counts
		// them.
		modals = new Modals();
		ops.RecordsCenterDataFiles();
	}

	public void Dispose()
	{
		modals.Dispose();
		Directory.SetCurrentDirectory(before);
	}

	/// <summary>Every message shown since the files were made; none may tell of an error.</summary>
	private void AssertNoError()
	{
		Assert.DoesNotContain("Error: ", modals.Text);
	}

	/// <summary>
	/// Joins the named columns of one row with |, each as a string, so a row can be checked in one
	/// assertion.
	/// </summary>
	private static string Row(string file, int rowid, params string[] columns)
	{
		DataRow row = Xml.Read(file).Rows[rowid];
		return string.Join("|", Array.ConvertAll(columns, c => row[c].ToString()));
	}

	[Fact]
	public void TheFolderTheTablesAndTheErrorReportAreMadeOnceEachAnnounced()
	{
		// Thirteen files, each announced in one message.
		Assert.Equal(13, modals.Messages.Count);
		foreach (string file in new[] { files.getMembers(), files.getMemDocuments(), files.getEducations(), files.getEduDocuments(),
			files.getContacts(), files.getAccounts(), files.getAccDocuments(), files.getAccPayments(), files.getAccTransactions(),
			files.getMemos(), files.getUserRole(), files.getUsers(), files.getErrorReports() })
		{
			Assert.Contains("Records Center: " + file + " has been created", modals.Text);
		}
		Assert.True(Directory.Exists(@"C:\PROJECTS\Infocenter\Database\RecordsCenter"));
		// The role table is seeded with an Admin role of id 1.
		Assert.Equal("1|Admin", Row(files.getUserRole(), 0, "UserRoleID", "Role"));

		// A second call finds every file present and shows nothing more.
		ops.RecordsCenterDataFiles();
		Assert.Equal(13, modals.Messages.Count);
	}

	[Fact]
	public void AccountsWithTheirFirstDocumentPaymentsAndTransactionsAreAddedAndChanged()
	{
		// InsertAccount also adds the account's first document from its last three values: title,
		// link and remarks.
		ops.InsertAccount(1, "ann", "pw", "Bank", "123", "Ann Lee", "http://bank.example", "555", "Checking", "021",
			"4111", "key", "15", "01/01/2020", "01/01/2030", "Open", "main", "Contract", "c.pdf", "signed");
		// The 1 is a row position: row 1 holds account 2, and its MemberID of 1 from the insert
		// stays.
		ops.UpdateAccount(1, "ann2", "pw2", "Bank2", "456", "Ann Lee", "http://bank.example", "555", "Savings", "021",
			"4111", "key", "20", "01/01/2020", "01/01/2031", "Closed", "moved");
		// The new document follows the one InsertAccount added, so it lands at row 2 with id 3.
		// Its update names row 2.
		ops.InsertAccDocument(2, "Statement", "s.pdf", "May");
		ops.UpdateAccDocument(2, "Statement", "s2.pdf", "June");
		ops.InsertAccPayment(2, "05/01/2026", "R1", "10", "20", "Checking", "101", "Check", "paid");
		// Payment row 1 holds payment id 2 and account 2, so the 1 here matches only the row
		// position.
		ops.UpdateAccPayment(1, "05/02/2026", "R2", "10", "25", "Checking", "102", "Check", "late");
		ops.InsertAccTransaction(2, "05/03/2026", "T1", "Deposit", "");
		ops.UpdateAccTransaction(1, "05/04/2026", "T2", "Withdrawal", "cash");
		AssertNoError();

		Assert.Equal("2|1|Bank2|Savings|Closed|moved", Row(files.getAccounts(), 1, "AccountID", "MemberID", "AccountName", "AccountType", "Status", "Remarks"));
		Assert.Equal("2|2|Contract|c.pdf|signed", Row(files.getAccDocuments(), 1, "DocumentID", "AccountID", "Title", "DocLink", "Remarks"));
		Assert.Equal("3|2|Statement|s2.pdf|June", Row(files.getAccDocuments(), 2, "DocumentID", "AccountID", "Title", "DocLink", "Remarks"));
		Assert.Equal("2|2|05/02/2026|R2|25|late", Row(files.getAccPayments(), 1, "PaymentID", "AccountID", "Date", "Reference", "AmountPaid", "Remarks"));
		Assert.Equal("2|2|05/04/2026|T2|Withdrawal|cash", Row(files.getAccTransactions(), 1, "TransactionID", "AccountID", "Date", "Reference", "Purpose", "Remarks"));
	}

	[Fact]
	public void MembersTheirDocumentsEducationsAndEducationDocumentsAreAddedAndChanged()
	{
		// The inserted member lands at row 1 with id 2. The update names that row and changes the
		// middle name, passport and address.
		ops.InsertMember("Ann", "", "Lee", "Female", "01/02/1990", "Town", "000-00-0001", "P1", "01/01/2030",
			"2 Elm St", "ann@mail.example", "555", "", "Bo", "", "Cy", "", "new");
		ops.UpdateMember(1, "Ann", "May", "Lee", "Female", "01/02/1990", "Town", "000-00-0001", "P2", "01/01/2031",
			"3 Oak St", "ann@mail.example", "556", "", "Bo", "", "Cy", "", "moved");
		// The inserts take the owner's id: member 2 for the document and education, and education
		// 2 for the education document.
		ops.InsertMemDocument(2, "Passport", "p.pdf", "");
		ops.UpdateMemDocument(1, "Passport", "p2.pdf", "renewed");
		ops.InsertEducation(2, "College", "1 College Rd", "555", "http://college.example", "BSc", "2008", "2012", "Math", "Degree", "");
		ops.UpdateEducation(1, "College", "1 College Rd", "555", "http://college.example", "MSc", "2012", "2014", "Math", "Degree", "again");
		ops.InsertEduDocument(2, "Diploma", "d.pdf", "");
		ops.UpdateEduDocument(1, "Diploma", "d2.pdf", "copy");
		AssertNoError();

		Assert.Equal("2|Ann|May|P2|3 Oak St|moved", Row(files.getMembers(), 1, "MemberID", "FirstName", "MiddleName", "PassportNum", "CurrentAddress", "Remarks"));
		Assert.Equal("2|2|Passport|p2.pdf|renewed", Row(files.getMemDocuments(), 1, "DocumentID", "MemberID", "Title", "DocLink", "Remarks"));
		Assert.Equal("2|2|MSc|2014|again", Row(files.getEducations(), 1, "EducationID", "MemberID", "Level", "To", "Remarks"));
		Assert.Equal("2|2|Diploma|d2.pdf|copy", Row(files.getEduDocuments(), 1, "DocumentID", "EducationID", "Title", "DocLink", "Remarks"));
	}

	[Fact]
	public void ContactsAndMemosAreAddedAndChanged()
	{
		// Both the contact and the memo are filed under member id 1, and their updates name row 1.
		ops.InsertContact(1, "Bo", "Ray", "555-1", "555-2", "4 Elm St", "bo@mail.example", "", "Shop", "Clerk", "5 Main St", "555-3", "", "http://shop.example", "", "");
		ops.UpdateContact(1, "Bo", "Ray", "555-1", "555-9", "4 Elm St", "bo@mail.example", "", "Shop", "Manager", "5 Main St", "555-3", "", "http://shop.example", "", "promoted");
		ops.InsertMemo(1, "06/01/2026", "Call", "Call Bo");
		ops.UpdateMemo(1, "06/02/2026", "Call", "Called Bo");
		AssertNoError();

		Assert.Equal("2|1|555-9|Manager|promoted", Row(files.getContacts(), 1, "ContactID", "MemberID", "MobilePhone", "Occupation", "Remarks"));
		Assert.Equal("2|1|06/02/2026|Called Bo", Row(files.getMemos(), 1, "MemoID", "MemberID", "Date", "Memo"));
	}

	[Fact]
	public void UsersAreAddedAndChangedWithTheirPasswordStoredAsItsHash()
	{
		GenFuntionClass gf = new GenFuntionClass();
		// The starting user row stores the Admin hash as a decimal string rather than the
		// password.
		Assert.Equal(gf.RSHash("Admin").ToString(), Row(files.getUsers(), 0, "Password"));

		// InsertUser stores the RSHash of the password, not the password itself.
		ops.InsertUser(1, "ann", "secret", "Ann", "Lee", "2 Elm St", "ann@mail.example", "User", "", "Pet?", "Rex");
		Assert.Equal("2|ann|" + gf.RSHash("secret") + "|User", Row(files.getUsers(), 1, "UserID", "UserName", "Password", "UserRole"));

		ops.UpdateUser(1, "annlee", "Ann", "Lee", "3 Oak St", "ann@mail.example", "", "Pet?", "Max");
		// Both calls take row 1 and the user name as changed just before.
		ops.ChangePassword(1, "newer", "annlee");
		ops.ChangeRole(1, "Admin", "annlee");
		AssertNoError();

		Assert.Equal("annlee|3 Oak St|Max|" + gf.RSHash("newer") + "|Admin", Row(files.getUsers(), 1, "UserName", "Address", "Answer", "Password", "UserRole"));
	}

	[Fact]
	public void DeleteRecordRemovesTheRowAndReportErrorAppendsToTheReport()
	{
		ops.InsertMemo(1, "06/01/2026", "Call", "Call Bo");
		// Deleting row 0 removes the starting memo, leaving the inserted memo, id 2, as the only
		// row.
		ops.DeleteRecord(0, files.getMemos());
		files.ReportError("Disk full", "Records", "at Save()", "none");
		AssertNoError();

		Assert.Equal("2|Call", Row(files.getMemos(), 0, "MemoID", "Title"));
		Assert.Single(Xml.Read(files.getMemos()).Rows);
		// The report is read line by line: a heading at index 1, the date at 4, and the four
		// values at 5 to 8, each behind a fixed label.
		string[] report = File.ReadAllLines(files.getErrorReports());
		Assert.Equal("  Infocenter - Error Reporting", report[1]);
		Assert.StartsWith(" Date:    ", report[4]);
		Assert.Equal(new[] { " Message: Disk full", " Source:  Records", " StackTr: at Save()", " Other:   none" }, new[] { report[5], report[6], report[7], report[8] });
	}
}
