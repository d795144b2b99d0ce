/*
 * Tests of the automobile customer log. Each test gets a new folder and creates the four XML files
 * through AutomobileCustomerLogxmlDB, whose first run shows CompanyForm; a Modals handler fills
 * that form in and confirms it. The test then drives AutomobileCustomerLogxmlops and reads the
 * files back. The files start with a row of id 1, so the first record added is row 1 with id 2.
 * Failed checks show message boxes, which the tests compare through modals.Messages.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using EvteTor;
using Xunit;

public class CustomerLogTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test has its own folder and never sees
	/// another test's files.
	/// </summary>
	private readonly string folder = Xml.NewFolder();
	private readonly AutomobileCustomerLogxmlops ops = new AutomobileCustomerLogxmlops();
	private string Company { get { return Path.Combine(folder, "company.xml"); } }
	private string Customers { get { return Path.Combine(folder, "customers.xml"); } }
	private string Vehicles { get { return Path.Combine(folder, "vehicles.xml"); } }
	private string Jobs { get { return Path.Combine(folder, "jobs.xml"); } }

	/// <summary>
	/// Counts how often the company dialog was handled, so a test can tell whether creation asked
	/// for the company again.
	/// </summary>
	private int companyForms;

	/// <summary>
	/// Creates the log, typing the company into CompanyForm. The returned Modals answers the message
	/// boxes of the rest of the test.
	/// </summary>
	private Modals CreateLog()
	{
		// The handler is handed the dialog shown during creation. It types into the boxes by name
		// and clicks OK, which stores the values and closes the dialog so creation can go on.
		Modals modals = new Modals(form =>
		{
			companyForms++;
			Type(form, "txtCompanyName", "Acme Garage");
			Type(form, "txtAddress", "1 Main St");
			Type(form, "txtTelephone", "555-0100");
			Type(form, "txtEmail", "desk@acme.example");
			Type(form, "txtWebsite", "http://acme.example");
			((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
		});
		// Creation runs while modals is alive, so its handler answers the company dialog instead
		// of a user.
		new AutomobileCustomerLogxmlDB().getDbFilePath(folder, Company, Customers, Vehicles, Jobs);
		return modals;
	}

	private static void Type(Form form, string box, string text)
	{
		// Find also searches nested controls. Indexing [0] throws when no control has that name,
		// so renaming a box fails the test.
		form.Controls.Find(box, true)[0].Text = text;
	}

	[Fact]
	public void CreatesTheFilesWithTheTypedCompanyAndLeavesThemOnTheNextCall()
	{
		// Disposing at once leaves only the creation itself to check.
		using (CreateLog()) {}
		Assert.Equal(1, companyForms);

		DataRow company = Xml.Read(Company).Rows[0];
		Assert.Equal("Acme Garage|1 Main St|555-0100|desk@acme.example|http://acme.example",
			string.Join("|", company["CompanyName"], company["Address"], company["Telephone"], company["Email"], company["Website"]));
		// Each of the other three files starts with a row whose first column is 1.
		foreach (string file in new[] { Customers, Vehicles, Jobs })
			Assert.Equal("1", Xml.Read(file).Rows[0][0]);

		// Overwriting a file and creating again shows that existing files are kept as they are and
		// that the dialog does not come back.
		File.WriteAllText(Customers, "<CustomersTable />");
		using (CreateLog()) {}
		Assert.Equal(1, companyForms);
		Assert.Equal("<CustomersTable />", File.ReadAllText(Customers));
	}

	[Fact]
	public void CustomersAreAddedWithTheNextIdAndUpdatedAtTheirRow()
	{
		using (Modals modals = CreateLog())
		{
			Assert.True(ops.InsertCustomer(Customers, "Ann", "Lee", "2 Elm St", "555-0101", "ann@mail.example", "new", "Log"));
			Assert.True(ops.UpdateCustomer(Customers, 1, "Ann", "Lee-Park", "3 Oak St", "555-0102", "", "moved", "Log"));
			Assert.Empty(modals.Messages);
		}

		// Row 1 holds the inserted customer. The update named it by row position, and its id of 2
		// stays.
		DataRow ann = Xml.Read(Customers).Rows[1];
		Assert.Equal("2|Ann|Lee-Park|3 Oak St|moved", string.Join("|", ann["CustomerID"], ann["FirstName"], ann["LastName"], ann["Address"], ann["Remarks"]));
	}

	[Fact]
	public void VehiclesAreAddedWithTheNextIdAndUpdatedAtTheirRow()
	{
		using (Modals modals = CreateLog())
		{
			Assert.True(ops.InsertVehicle(Vehicles, 1, "Ford", "Focus", "2010", "VIN1", "ABC123", "NY", "red", "", "Log"));
			// UpdateVehicle has no customer argument, so the CustomerID of 1 given at insert is
			// kept.
			Assert.True(ops.UpdateVehicle(Vehicles, 1, "Ford", "Focus", "2011", "VIN1", "ABC123", "NJ", "blue", "", "Log"));
			Assert.Empty(modals.Messages);
		}

		DataRow car = Xml.Read(Vehicles).Rows[1];
		Assert.Equal("2|1|2011|ABC123|NJ|blue", string.Join("|", car["VehicleID"], car["CustomerID"], car["Year"], car["Plate"], car["State"], car["Color"]));
	}

	[Fact]
	public void JobsAreAddedWithTheNextIdAndUpdatedAtTheirRow()
	{
		using (Modals modals = CreateLog())
		{
			Assert.True(ops.InsertJob(Jobs, 1, 1, "INV-7", "Oil change", "filter", "", "Log"));
			// The date text is stored as given in LastUpdate, and CustomerID and VehicleID keep
			// their insert values.
			Assert.True(ops.UpdateJob(Jobs, 1, "INV-8", "Oil and brakes", "filter, pads", "done", "12/01/2026", "Log"));
			Assert.Empty(modals.Messages);
		}

		DataRow job = Xml.Read(Jobs).Rows[1];
		Assert.Equal("2|1|1|INV-8|Oil and brakes|filter, pads|12/01/2026",
			string.Join("|", job["JobID"], job["CustomerID"], job["VehicleID"], job["InvoiceID"], job["JobDescription"], job["PartsUsed"], job["LastUpdate"]));
	}

	[Fact]
	public void EmptyRequiredFieldsABadEmailAndABadJobDateGiveTheirMessagesAndFalse()
	{
		using (Modals modals = CreateLog())
		{
			// Each failed call shows one box, prefixed by the title passed last. Every failed
			// check adds a line ending in a space and \n.
			Assert.False(ops.InsertCustomer(Customers, "", "", "", "", "ann.mail", "", "Log"));
			// A customer id of 0 counts as missing. Plate and state are required, while empty VIN
			// and color pass.
			Assert.False(ops.InsertVehicle(Vehicles, 0, "Ford", "Focus", "2010", "", "", "", "", "", "Log"));
			// Only the description is required among invoice, description and parts.
			Assert.False(ops.InsertJob(Jobs, 1, 1, "", "", "", "", "Log"));
			// Only the date is reported: row 0 is a valid position and an empty invoice passes.
			Assert.False(ops.UpdateJob(Jobs, 0, "", "Oil change", "", "", "someday", "Log"));

			Assert.Equal(new[] {
				"Log: customer first name is required \ncustomer last name is required \na valid email address is required \n",
				"Log: customer id is required \nvehicle plate number is required \nlicense plate state is required \n",
				"Log: job description is required \n",
				"Log: valid date is required \n" }, modals.Messages);
		}
		// Failed calls write nothing. The starting rows stand alone, and the job row keeps its
		// default description.
		Assert.Single(Xml.Read(Customers).Rows);
		Assert.Single(Xml.Read(Vehicles).Rows);
		Assert.Equal("Job Description", Xml.Read(Jobs).Rows[0]["JobDescription"]);
	}

	[Fact]
	public void ADuplicateNameOrPlateAndStateIsRefusedButARowKeepsItsOwn()
	{
		using (Modals modals = CreateLog())
		{
			Assert.True(ops.InsertCustomer(Customers, "Ann", "Lee", "", "", "", "", "Log"));
			// First and last name are matched together, ignoring case.
			Assert.False(ops.InsertCustomer(Customers, "ANN", "lee", "", "", "", "", "Log"));
			// Updating row 0 to the name held by row 1 is refused, while row 1 keeping its own
			// name passes.
			Assert.False(ops.UpdateCustomer(Customers, 0, "Ann", "Lee", "", "", "", "", "Log"));
			Assert.True(ops.UpdateCustomer(Customers, 1, "Ann", "Lee", "9 Pine St", "", "", "", "Log"));
			Assert.True(ops.InsertVehicle(Vehicles, 1, "Ford", "Focus", "2010", "", "ABC123", "NY", "", "", "Log"));
			// A vehicle clashes only when plate and state both match, ignoring case, so the same
			// plate from two states makes two vehicles.
			Assert.True(ops.InsertVehicle(Vehicles, 1, "Ford", "Focus", "2010", "", "ABC123", "NJ", "", "", "Log"));
			Assert.False(ops.InsertVehicle(Vehicles, 1, "Kia", "Rio", "2012", "", "abc123", "ny", "", "", "Log"));
			// Row 2 is the NJ vehicle, and moving it to NY collides with row 1.
			Assert.False(ops.UpdateVehicle(Vehicles, 2, "Ford", "Focus", "2010", "", "ABC123", "NY", "", "", "Log"));

			// The messages quote the values as passed, not as stored.
			Assert.Equal(new[] {
				"Log: ANN lee already exist! \n Please enter a different name",
				"Log: Ann Lee already exist! \n Please enter a different name",
				"Log: Vehicle with plate #: abc123 from ny state already exist!\n Please enter a different vehicle",
				"Log: Vehicle with plate #: ABC123 from NY state already exist!\n Please enter a different vehicle" }, modals.Messages);
		}
		Assert.Equal("9 Pine St", Xml.Read(Customers).Rows[1]["Address"]);
		// Three rows: the starting row and the two accepted vehicles.
		Assert.Equal(3, Xml.Read(Vehicles).Rows.Count);
	}
}
