/*
 * Tests of the grocery files. GandJxmlDB makes a central product file, eight category files and a
 * categories file in a new folder, each with starting rows. GandJxmlops adds and changes products
 * and categories in those files. Messages shown during a test are gathered by Modals and compared,
 * each prefixed by the same fixed title.
 */
using System.Data;
using System.IO;
using System.Linq;
using EvteTor;
using Xunit;

public class GroceryTests
{
	/// <summary>
	/// The order matters: the paths are passed to getDatabaseFiles by position, central first and
	/// categories last.
	/// </summary>
	private static readonly string[] Names = { "central", "beverages", "cdvd", "cookies", "cookingoil", "cosmetics", "flour", "seasonings", "otherprod", "categories" };
	private readonly string folder = Xml.NewFolder();
	private readonly GandJxmlops ops = new GandJxmlops();
	private string Central { get { return FileOf("central"); } }
	private string Categories { get { return FileOf("categories"); } }

	private string FileOf(string name)
	{
		return Path.Combine(folder, name + ".xml");
	}

	private void CreateFiles()
	{
		// getDatabaseFiles takes the folder, then the ten paths in the order of Names.
		string[] files = Names.Select(FileOf).ToArray();
		new GandJxmlDB().getDatabaseFiles(folder, files[0], files[1], files[2], files[3], files[4], files[5], files[6], files[7], files[8], files[9]);
	}

	[Fact]
	public void CreatesTheCentralCategoryProductAndCategoriesFilesAndLeavesExistingOnes()
	{
		CreateFiles();

		// The central file's starting row has category Beverages, and the seasonings file's row
		// carries category id 7.
		Assert.Equal("Beverages", Xml.Read(Central).Rows[0]["Category"]);
		DataRow seasonings = Xml.Read(FileOf("seasonings")).Rows[0];
		Assert.Equal("Seasonings|7", string.Join("|", seasonings["Category"], seasonings["CategoryID"]));
		DataRow beverages = Xml.Read(Categories).Rows[0];
		Assert.Equal("1|Beverages", string.Join("|", beverages["CategoryID"], beverages["Category"]));
		// Ten files are made in the folder, and no others.
		Assert.Equal(Names.Length, Directory.GetFiles(folder).Length);

		// Rewriting a file and creating again shows that existing files are kept.
		File.WriteAllText(Categories, "<CategoryTable />");
		CreateFiles();
		Assert.Equal("<CategoryTable />", File.ReadAllText(Categories));
	}

	[Fact]
	public void ProductsAreAddedWithTheNextIdAndUpdatedAtTheirRow()
	{
		CreateFiles();
		using (Modals modals = new Modals())
		{
			// InsertProduct takes name, price, description, category and category id.
			// UpdateProduct takes the row and changes only name, price and description, so the
			// category stays.
			Assert.True(ops.InsertProduct(Central, "Tea", "$2.00", "Black tea", "Beverages", 1));
			Assert.True(ops.UpdateProduct(Central, 1, "Green Tea", "$2.50", "Green tea"));
			Assert.Empty(modals.Messages);
		}

		DataRow tea = Xml.Read(Central).Rows[1];
		// Row 1 has id 2, following the starting row's 1.
		Assert.Equal("2|Green Tea|$2.50|Green tea|Beverages|1", string.Join("|", tea["ProductID"], tea["Name"], tea["UnitPrice"], tea["Description"], tea["Category"], tea["CategoryID"]));
	}

	[Fact]
	public void CategoriesAreAddedWithTheNextIdAndUpdatedAtTheirRow()
	{
		CreateFiles();
		using (Modals modals = new Modals())
		{
			// UpdateCategory takes the row position, the name and the description.
			Assert.True(ops.InsertCategory(Categories, "Snacks", "Chips"));
			Assert.True(ops.UpdateCategory(Categories, 1, "Snacks", "Chips and nuts"));
			Assert.Empty(modals.Messages);
		}

		DataRow snacks = Xml.Read(Categories).Rows[1];
		Assert.Equal("2|Snacks|Chips and nuts", string.Join("|", snacks["CategoryID"], snacks["Category"], snacks["Description"]));
	}

	[Fact]
	public void EmptyRequiredFieldsAndACategoryIdBelowOneGiveTheMessageAndFalse()
	{
		CreateFiles();
		using (Modals modals = new Modals())
		{
			// The price is not checked, and a category id of 0 is reported as missing.
			Assert.False(ops.InsertProduct(Central, "", "$1.00", "", "", 0));
			// A row position of -1 is reported as a missing rowid.
			Assert.False(ops.UpdateCategory(Categories, -1, "", "Chips"));

			Assert.Equal(new[] {
				"Taldetra Solutions: product name required \nproduct description required \ncategory name required \ncategory id required \n",
				"Taldetra Solutions: rowid required \ncategory name required \n" }, modals.Messages);
		}
		// The failed insert wrote nothing.
		Assert.Single(Xml.Read(Central).Rows);
	}

	[Fact]
	public void ADuplicateNameIsRefusedButARowKeepsItsOwn()
	{
		CreateFiles();
		using (Modals modals = new Modals())
		{
			Assert.True(ops.InsertProduct(Central, "Tea", "$2.00", "Black tea", "Beverages", 1));
			// Product names clash ignoring case. Updating row 0 to the name of row 1 is refused,
			// while row 1 keeps its own name with a new price.
			Assert.False(ops.InsertProduct(Central, "TEA", "$2.00", "Black tea", "Beverages", 1));
			Assert.False(ops.UpdateProduct(Central, 0, "tea", "$1.00", "Any"));
			Assert.True(ops.UpdateProduct(Central, 1, "Tea", "$3.00", "Black tea"));

			Assert.Equal(new[] {
				"Taldetra Solutions: TEA already exist! \n Please enter a different name",
				"Taldetra Solutions: tea already exist! \n Please enter a different name" }, modals.Messages);
		}
		DataTable central = Xml.Read(Central);
		// Row 0 keeps its starting name, and row 1 holds the new price.
		Assert.Equal("Product Name|$3.00", central.Rows[0]["Name"] + "|" + central.Rows[1]["UnitPrice"]);
	}
}
