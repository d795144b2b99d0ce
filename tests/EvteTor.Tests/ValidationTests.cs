/*
 * Tests four validation classes by feeding each a good and a bad value and checking the result.
 * The general checks only return true or false. The console checks print their reason, which is
 * captured and compared line by line. The Winform and bank-record checks show a message box; a
 * Modals instance reads and closes each box and collects its text. A call that passes shows
 * nothing, so each expected message list holds only the refusals, in call order.
 */
using System;
using System.IO;
using EvteTor;
using Xunit;

public class ValidationTests
{
	/// <summary>
	/// Computed once, when the class is first used, from the local clock in the same yyyy-MM-dd
	/// form as the other dates. It serves as a date that must be refused for being after today.
	/// </summary>
	private static readonly string Tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");

	[Fact]
	public void GeneralValidationsPassGoodInputAndRefuseBadInput()
	{
		GenValidationClass gv = new GenValidationClass();
		Assert.True(gv.isDate("2020-01-31"));
		Assert.False(gv.isDate("someday"));
		// Today counts as open but tomorrow does not, so the boundary day itself is accepted.
		Assert.True(gv.isOpenDateRange(DateTime.Today));
		Assert.False(gv.isOpenDateRange(DateTime.Today.AddDays(1)));
		Assert.False(gv.isExpireDateRange(DateTime.Today, DateTime.Today.AddDays(-1)));
		Assert.True(gv.isValidEmail("ann@mail.example"));
		Assert.False(gv.isValidEmail("an.n@mail"));
		// This check accepts one mail domain and refuses another that the plain email checks
		// accept.
		Assert.True(gv.isValidMilaroEmail("ann@corp.example"));
		Assert.False(gv.isValidMilaroEmail("ann@mail.example"));
		Assert.True(gv.IsValidEmail("ann.lee@mail.com"));
		Assert.False(gv.IsValidEmail("ann@mail"));
		Assert.True(gv.isImage("photo.JPG"));
		Assert.False(gv.isImage("photo.txt"));
		Assert.False(gv.isAstring(""));
		// False here means the two values match when case is ignored. The console and Winform
		// StrCmp calls below return false for such pairs and show their same-name message.
		Assert.False(gv.StrCmp("Tea", "TEA"));
		Assert.True(gv.isNumeric("2026"));
		Assert.False(gv.isNumeric("20x6"));
		// A web address is accepted only with its scheme. The bank check below also refuses a bare
		// host.
		Assert.True(gv.isWebsite("https://www.shop.example/a?b=1"));
		Assert.False(gv.isWebsite("www.shop.example"));
		Assert.True(gv.IsValidIP("192.0.2.10"));
		Assert.False(gv.IsValidIP("256.0.2.10"));
	}

	[Fact]
	public void ConsoleValidationsWriteTheirReasonToTheConsole()
	{
		ConsoleValClass cv = new ConsoleValClass();
		// The original writer is kept and restored in finally. A failed assertion would otherwise
		// leave Console.Out redirected for the tests that run after this one.
		TextWriter before = Console.Out;
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		try
		{
			Assert.True(cv.isTime("2359"));
			Assert.False(cv.isTime("12"));
			// This one input yields two lines, the second and third expected entries, so one call
			// can print more than one reason.
			Assert.False(cv.isTime("12ab"));
			Assert.False(cv.isTime("0460"));
			Assert.False(cv.isTime("2400"));
			Assert.False(cv.isDate("someday"));
			Assert.True(cv.isAirportCode("KJFK"));
			Assert.False(cv.isAirportCode("J1K"));
			Assert.False(cv.isAirportCode("JFKJFK"));
			Assert.False(cv.isCountryCode("USA"));
			Assert.False(cv.isProfile(""));
			Assert.False(cv.isFlags("1a"));
			Assert.False(cv.isInteger("1.5"));
			Assert.True(cv.isDouble("1.5"));
			Assert.False(cv.isFloat("one"));
			Assert.True(cv.isTTcol("30"));
			Assert.False(cv.isTTcol("31"));
			// The third argument is the message printed when the names match.
			Assert.False(cv.StrCmp("Tea", "TEA", "\t Same name!"));
		}
		finally
		{
			Console.SetOut(before);
		}
		// TrimEnd drops the final newline, so Split yields no trailing empty entry. Fifteen lines
		// are expected; the calls that return true print nothing.
		Assert.Equal(new[] {
			"\t '12' must be 4 digit military time",
			"\t Only positive integer allowed!",
			"\t Alphabets not allowed! Only integer.",
			"\t '0460' must be a valid 4 digit military time",
			"\t '2400' must be a valid 4 digit military time",
			"\t 'someday' is not a valid date!",
			"\t Only alphabets allowed in 3 letter airport code!",
			"\t Airport code is not valid!",
			"\t Country code must be two characters!",
			"\t Profile is required!",
			"\t Only positive integer allowed!",
			"\t Invalid entry!",
			"\t Invalid entry!",
			"\t 31 is beyond the boundary!",
			"\t Same name!" }, console.ToString().TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
	}

	[Fact]
	public void WinformValidationsShowTheirReasonInAMessageBox()
	{
		WinformValClass wv = new WinformValClass();
		using (Modals modals = new Modals())
		{
			Assert.True(wv.isMilitaryTime("2359", "Departure"));
			Assert.False(wv.isAstring("", "Name"));
			Assert.False(wv.isAlpha("J1K", "Code"));
			Assert.False(wv.StrCmp("JFK", "jfk", "Origin", "Destination"));
			Assert.False(wv.isDate("someday", "Date"));
			// It must throw exactly Exception and show no box, since no message between the date
			// and the time entries comes from it.
			Assert.Throws<Exception>(() => wv.valDateRange2("2020-03-01", "2020-01-01", "2020-02-01", "Date"));
			Assert.False(wv.isMilitaryTime("2460", "Departure"));
			Assert.False(wv.isAirportCode("JFKJFK", "Origin"));

			Assert.Equal(new[] {
				"Taldetra Solutions: Name is required!",
				"Taldetra Solutions: Code - Only alphabets are required!",
				"Taldetra Solutions: Origin and Destination can not be the same.",
				"Taldetra Solutions: someday is not a valid date!",
				"Taldetra Solutions: 2460 must be a valid 4 digit military time!",
				"Taldetra Solutions: JFKJFK is not a valid airport code!" }, modals.Messages);
		}
	}

	[Fact]
	public void RecobankChecksRefuseBadFieldsBeforeAnyDatabaseLookUp()
	{
		RecobankValClass vc = new RecobankValClass();
		using (Modals modals = new Modals())
		{
			// Valid input must show no box at all, which is checked before any refusal adds one.
			Assert.True(vc.ValUserLogin("ann", "pw"));
			Assert.True(vc.ValChangePassword("old", "new", "new"));
			Assert.True(vc.ValAccPayment("2026-05-01", "10", "20", "Checking", "Check"));
			Assert.True(vc.ValMemoEmpty("2026-05-01", "Call", "Call Bo"));
			Assert.Empty(modals.Messages);

			Assert.False(vc.ValUserLogin("ann", ""));
			// The two emails differ only in case and are still refused, so this confirmation
			// compares case-sensitively.
			Assert.False(vc.ValUserInsert(1, "ann", "pw", "pw", "ann@mail.example", "ANN@mail.example", "Pet?", "Rex", "no server"));
			Assert.False(vc.ValUserInsert(1, "ann", "pw", "Pw", "ann@mail.example", "ann@mail.example", "Pet?", "Rex", "no server"));
			Assert.False(vc.ValForgotPasswordUser("ann", "a"));
			Assert.False(vc.ValMemberInsert("Ann", "Lee", "Female", Tomorrow, "", "", "", "", "no server"));
			Assert.False(vc.ValMemberInsert("Ann", "Lee", "Female", "1990-01-02", "", "me.doc", "", "", "no server"));
			Assert.False(vc.ValAccountInsert(1, "Bank", "1", "Ann", "Open", "", "", Tomorrow, "", "no server"));
			Assert.False(vc.ValAccountInsert(1, "Bank", "1", "Ann", "Open", "", "", "2020-01-02", "2020-01-01", "no server"));
			// A host without a scheme is refused here too, matching the general website check.
			Assert.False(vc.ValAccountInsert(1, "Bank", "1", "Ann", "Open", "", "bank.example", "2020-01-02", "", "no server"));
			Assert.False(vc.ValAccTransaction("someday", "Deposit", "cash"));
			Assert.False(vc.ValDocInsert("sp_InsertDoc", 1, "MemberID", "Letter", "letter.txt", "no server"));

			Assert.Equal(new[] {
				"Taldetra Solutions: Password is required!",
				"Taldetra Solutions: Email address and Confirm email must be the same!",
				"Taldetra Solutions: Password and Re-enter password must be the same!",
				"Taldetra Solutions: a is not valid email address!",
				"Taldetra Solutions: Date of birth should be before or on today's date",
				"Taldetra Solutions: Picture link must end with image extension!",
				"Taldetra Solutions: Date opened can not be after today's date",
				"Taldetra Solutions: Expire date can not be before open date",
				"Taldetra Solutions: bank.example is not a valid web address!",
				"Taldetra Solutions: someday is not a valid date format!",
				"Taldetra Solutions: Document link must have image extension!" }, modals.Messages);
		}
	}
}
