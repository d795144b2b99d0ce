using System;
using System.Data;
using System.IO;
using EvteTor;

/// <summary>
/// Keeps an automobile customer log in the folder named on the command line: creates it (the
/// company dialog shows on the first run), adds a customer, a vehicle and a job done, then prints
/// every row.
/// </summary>
class Program
{
	[STAThread]
	static void Main(string[] args)
	{
		string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "CustomerLog");
		string company = Path.Combine(folder, "company.xml");
		string customers = Path.Combine(folder, "customers.xml");
		string vehicles = Path.Combine(folder, "vehicles.xml");
		string jobs = Path.Combine(folder, "jobs.xml");
		new AutomobileCustomerLogxmlDB().getDbFilePath(folder, company, customers, vehicles, jobs);

		AutomobileCustomerLogxmlops ops = new AutomobileCustomerLogxmlops();
		ops.InsertCustomer(customers, "Ann", "Lee", "2 Elm St", "555-0101", "ann@mail.example", "", "Customer Log");
		int customerid = LastID(customers, "CustomerID");
		ops.InsertVehicle(vehicles, customerid, "Ford", "Focus", "2010", "1FAFP34N", "ABC123", "NY", "Red", "", "Customer Log");
		ops.InsertJob(jobs, customerid, LastID(vehicles, "VehicleID"), "INV-1", "Oil change", "Oil filter", "", "Customer Log");

		foreach (string file in new string[] { company, customers, vehicles, jobs })
		{
			Console.WriteLine(Path.GetFileName(file));
			foreach (DataRow row in Read(file).Rows)
				Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
		}
	}

	static DataTable Read(string file)
	{
		DataSet ds = new DataSet();
		ds.ReadXml(file);
		return ds.Tables[0];
	}

	static int LastID(string file, string idColn)
	{
		DataTable table = Read(file);
		return Convert.ToInt32(table.Rows[table.Rows.Count - 1][idColn]);
	}
}
