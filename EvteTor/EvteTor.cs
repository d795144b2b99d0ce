/*
 * Keeps customer, vehicle and job records in XML files: each call reads the file into a DataSet,
 * edits its first table and writes the whole file back, so no record data is cached between calls.
 * Every public Insert or Update method first calls its private validator, which gathers all failed
 * field checks into one message box and returns false. Only then is the file loaded, changed and
 * saved, and any exception is caught and shown rather than thrown. Insert methods derive the next
 * ID from the last row's ID, while Update methods address a row by its zero-based position. The
 * remaining classes hold small independent helpers and static string properties shared across the
 * process.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
using AllPurpose_Lib;

namespace EvteTor
{
	public class SqlDbObjectClass
	{
		/// <summary>
		/// Items is an ArrayList, so it accepts objects of any type and callers must cast each
		/// element when reading it back.
		/// </summary>
		public ArrayList Items = new ArrayList();
		public string StoredProcName = string.Empty;
	}
	public class OleDbObjectClass
	{
		public ArrayList Items = new ArrayList();
		public string SQLStatement = string.Empty;
	}
	/// <summary>
	/// Each call rebuilds ds from the file, and gv and xm are recreated by every validator, so
	/// these fields carry no meaning from one call to the next.
	/// </summary>
	public class AutomobileCustomerLogxmlops
	{
		private DataSet ds = null;
		private GeneralValidations gv = null;
		private XmlGenericOps xm = null;
		
		/// <summary>
		/// Set only by the ID scan in the Insert methods and kept on the instance, so when a table
		/// has no rows the scan leaves it at its previous value (0 on a new instance).
		/// </summary>
		private int m_NewItemID;
		private int NewItemID
		{
			get { return m_NewItemID; }
			set { m_NewItemID = value; }
		}
		
		/// <summary>
		/// The date and time text follows the current culture's long formats. DateTime.Now is read
		/// twice, so near midnight the two parts can come from different days.
		/// </summary>
		private string EntryDate()
		{
			return DateTime.Now.ToLongDateString() + ". " + DateTime.Now.ToLongTimeString();
		}
		
		/// <summary>
		/// Returns true only after the file is rewritten. False means either the validator already
		/// showed its message or the read or write failed and the catch showed the error. NewRow
		/// takes its columns from whatever ReadXml loaded, so the file's first table must already
		/// have every column assigned below.
		/// </summary>
		public bool InsertCustomer(string filepath, string firstname, string lastname, string address, 
											string telephone, string email, string remarks, string msgboxhead)
		{
			if(!valInsertCustomer(filepath, firstname, lastname, email, msgboxhead)) {return false;}
			try
			{
				ds = new DataSet();
				ds.ReadXml(filepath);

				DataRow newRow = ds.Tables[0].NewRow();

				// DefaultView.Count equals the row count here because the freshly read table has
				// no filter and no deleted rows, so the counter meets it exactly at the last row.
				int tableLenght = ds.Tables[0].DefaultView.Count;
				int tableEnd = 1;
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					// Example: rows with CustomerID 1, 2, 5 give tableLenght 3, the loop stops on
					// the third row, and the new ID becomes 5 + 1 = 6. The ID follows the last row
					// in file order, not the largest ID. A non-numeric CustomerID throws, and the
					// catch reports it.
					if (tableLenght == tableEnd) {int rowno = Convert.ToInt32(row["CustomerID"].ToString()); m_NewItemID = rowno + 1; break;}
					tableEnd ++;
				}
				
				newRow["CustomerID"] = NewItemID;
				newRow["FirstName"] = firstname;
				newRow["LastName"] = lastname;
				newRow["Address"] = address;
				newRow["Telephone"] = telephone;
				newRow["Email"] = email;
				newRow["Remarks"] = remarks;
				newRow["LastUpdate"] = EntryDate();
				ds.Tables[0].Rows.Add(newRow);
				// WriteXml with only a path writes data without a schema, so the file keeps only
				// elements and ReadXml infers the columns again on the next call.
				ds.WriteXml(filepath);
			
				return true;				
			}
			
			catch (Exception ex){MessageBox.Show("Customer insert error: \n" + ex.Message, msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
		}
	
		/// <summary>
		/// The duplicate check runs only after every field check has passed. Email is optional, and
		/// an empty string skips the format check. email must not be null, because its Length is
		/// read before any test and this call sits outside the insert's try block.
		/// </summary>
		private bool valInsertCustomer(string filepath, string firstname, string lastname, string email, string msgboxhead)
		{
			gv = new GeneralValidations();
			xm = new XmlGenericOps();
			string errmsg = "";
			
			if(!gv.isAstring(filepath))
				{errmsg = errmsg + "filepath is required \n";}
			if(!gv.isAstring(firstname))
				{errmsg = errmsg + "customer first name is required \n";}
			if(!gv.isAstring(lastname))
				{errmsg = errmsg + "customer last name is required \n";}
			if (email.Length > 0)
			{ 
				if (!gv.isValidEmail(email)) 
					{errmsg = errmsg + "a valid email address is required \n";}
			}
			
			if (errmsg != "") {MessageBox.Show(errmsg, msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			
			// A false result from xm.dupflnameInsert is treated as a name clash. It blocks the
			// insert with its own message and is not added to errmsg.
			if(!xm.dupflnameInsert(filepath, firstname, "FirstName", lastname, "LastName"))
			{MessageBox.Show(firstname + " " + lastname + " already exist! \n Please enter a different name", msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			return true;
		}

		/// <summary>
		/// rowid is a position in the first table, not a CustomerID, and CustomerID itself is never
		/// changed. The values are not escaped, because they go into a DataSet and not into SQL
		/// text.
		/// </summary>
		public bool UpdateCustomer(string filepath, int rowid, string firstname, string lastname, string address, 
											string telephone, string email, string remarks, string msgboxhead)
		{
			if(!valUpdateCustomer(filepath, rowid, firstname, lastname, email, msgboxhead)) {return false;}
			try
			{
				if (rowid < 0) {MessageBox.Show("Record not found", msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false;}
				ds = new DataSet();
				ds.ReadXml(filepath);
							
				// A rowid at or past the row count throws here. The catch then reports an update
				// error, and the file is left unwritten.
				ds.Tables[0].Rows[rowid]["FirstName"] = firstname;
				ds.Tables[0].Rows[rowid]["LastName"] = lastname;
				ds.Tables[0].Rows[rowid]["Address"] = address;
				ds.Tables[0].Rows[rowid]["Telephone"] = telephone;
				ds.Tables[0].Rows[rowid]["Email"] = email;
				ds.Tables[0].Rows[rowid]["Remarks"] = remarks;
				ds.Tables[0].Rows[rowid]["LastUpdate"] = EntryDate();
				ds.WriteXml(filepath);
			
				return true;				
			}
			
			catch (Exception ex){MessageBox.Show("Customer update error: \n" + ex.Message, msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
		}
	
		/// <summary>
		/// Unlike the vehicle and job validators, this one tests rowid &lt; 0 directly rather than
		/// calling isRowID. recid comes from xm.getRecid using the row position and the ID column
		/// name, and it is passed with that column name to dupflnameUpdate.
		/// </summary>
		private bool valUpdateCustomer(string filepath, int rowid, string firstname, string lastname, string email, string msgboxhead)
		{
			gv = new GeneralValidations();
			xm = new XmlGenericOps();
			string errmsg = "";
			int recid;
			
			if(!gv.isAstring(filepath))
				{errmsg = errmsg + "filepath is required \n";}
			if(rowid < 0)
				{errmsg = errmsg + "rowid required \n";}
			if(!gv.isAstring(firstname))
				{errmsg = errmsg + "customer first name is required \n";}
			if(!gv.isAstring(lastname))
				{errmsg = errmsg + "customer last name is required \n";}
			if (email.Length > 0)
			{ 
				if (!gv.isValidEmail(email)) 
					{errmsg = errmsg + "a valid email address is required \n";}
			}
			
			if (errmsg != "") {MessageBox.Show(errmsg, msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			recid = xm.getRecid(filepath, rowid, "CustomerID");

			if(!xm.dupflnameUpdate(filepath, firstname, "FirstName", lastname, "LastName", recid, "CustomerID"))
			{MessageBox.Show(firstname + " " + lastname + " already exist! \n Please enter a different name", msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			return true;
		}

		/// <summary>
		/// customerid is checked only by isProductID and is not looked up in any customer file. vin
		/// and color are stored as given, with no validation.
		/// </summary>
		public bool InsertVehicle(string filepath, int customerid, string make, string model, string year, string vin,
												string plate, string state, string color, string remarks, string msgboxhead)
		{
			if(!valInsertVehicle(filepath, customerid, make, model, year, plate, state, msgboxhead)) {return false;}
			try
			{
				ds = new DataSet();
				ds.ReadXml(filepath);

				DataRow newRow = ds.Tables[0].NewRow();

				int tableLenght = ds.Tables[0].DefaultView.Count;
				int tableEnd = 1;
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					// The same last-row rule as for customers, here read from VehicleID.
					if (tableLenght == tableEnd) {int rowno = Convert.ToInt32(row["VehicleID"].ToString()); m_NewItemID = rowno + 1; break;}
					tableEnd ++;
				}
				
				newRow["VehicleID"] = NewItemID;
				newRow["CustomerID"] = customerid;
				newRow["Make"] = make;
				newRow["Model"] = model;
				newRow["Year"] = year;
				newRow["VIN"] = vin;
				newRow["Plate"] = plate;
				newRow["State"] = state;
				newRow["Color"] = color;
				newRow["Remarks"] = remarks;
				newRow["LastUpdate"] = EntryDate();
				ds.Tables[0].Rows.Add(newRow);
				ds.WriteXml(filepath);
			
				return true;				
			}
			
			catch (Exception ex){MessageBox.Show("customer vehicle insert error: \n" + ex.Message, msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
		}
	
		/// <summary>
		/// Plate and State take the place of first and last name as the pair passed to the
		/// duplicate check.
		/// </summary>
		private bool valInsertVehicle(string filepath, int customerid, string make, string model, string year, 
																string plate, string state, string msgboxhead)
		{
			gv = new GeneralValidations();
			xm = new XmlGenericOps();
			string errmsg = "";
			
			if(!gv.isAstring(filepath))
				errmsg = errmsg + "filepath is required \n";
			if(!gv.isProductID(customerid))
				errmsg = errmsg + "customer id is required \n";
			if(!gv.isAstring(make))
				errmsg = errmsg + "vehicle make is required \n";
			if(!gv.isAstring(model))
				errmsg = errmsg + "vehicle model is required \n";
			if(!gv.isAstring(year))
				errmsg = errmsg + "vehicle year is required \n";
			if(!gv.isAstring(plate))
				errmsg = errmsg + "vehicle plate number is required \n";
			if(!gv.isAstring(state))
				errmsg = errmsg + "license plate state is required \n";
			
			if (errmsg != "") {MessageBox.Show(errmsg, msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			
			if(!xm.dupflnameInsert(filepath, plate, "Plate", state, "State"))
			{MessageBox.Show("Vehicle with plate #: " + plate + " from " + state + " state already exist!\n Please enter a different vehicle", 
			msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			
			return true;
		}

		/// <summary>
		/// CustomerID and VehicleID are left untouched. Only the descriptive columns and LastUpdate
		/// change.
		/// </summary>
		public bool UpdateVehicle(string filepath, int rowid, string make, string model, string year, string vin,
												string plate, string state, string color, string remarks, string msgboxhead)
		{
			if(!valUpdateVehicle(filepath, rowid, make, model, year, plate, state, msgboxhead)) {return false;}
			try
			{
				if (rowid < 0) {MessageBox.Show("Record not found", msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false;}
				ds = new DataSet();
				ds.ReadXml(filepath);
							
				ds.Tables[0].Rows[rowid]["Make"] = make;
				ds.Tables[0].Rows[rowid]["Model"] = model;
				ds.Tables[0].Rows[rowid]["Year"] = year;
				ds.Tables[0].Rows[rowid]["VIN"] = vin;
				ds.Tables[0].Rows[rowid]["Plate"] = plate;
				ds.Tables[0].Rows[rowid]["State"] = state;
				ds.Tables[0].Rows[rowid]["Color"] = color;
				ds.Tables[0].Rows[rowid]["Remarks"] = remarks;
				ds.Tables[0].Rows[rowid]["LastUpdate"] = EntryDate();
				ds.WriteXml(filepath);
			
				return true;				
			}
			
			catch (Exception ex){MessageBox.Show("customer vehicle update errorr: \n" + ex.Message, msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
		}
	
		private bool valUpdateVehicle(string filepath, int rowid, string make, string model, string year, 
																string plate, string state, string msgboxhead)
		{
			gv = new GeneralValidations();
			xm = new XmlGenericOps();
			string errmsg = "";
			int recid;
			
			if(!gv.isAstring(filepath))
				{errmsg = errmsg + "filepath is required \n";}
			if(!gv.isRowID(rowid))
				{errmsg = errmsg + "rowid required \n";}
			if(!gv.isAstring(make))
				errmsg = errmsg + "vehicle make is required \n";
			if(!gv.isAstring(model))
				errmsg = errmsg + "vehicle model is required \n";
			if(!gv.isAstring(year))
				errmsg = errmsg + "vehicle year is required \n";
			if(!gv.isAstring(plate))
				errmsg = errmsg + "vehicle plate number is required \n";
			if(!gv.isAstring(state))
				errmsg = errmsg + "license plate state is required \n";
			
			if (errmsg != "") {MessageBox.Show(errmsg, msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			
			// This call runs only after every field check has passed, so a bad rowid is reported
			// as a field error before any file access.
			recid = xm.getRecid(filepath, rowid, "VehicleID");
			
			if(!xm.dupflnameUpdate(filepath, plate, "Plate", state, "State", recid, "VehicleID"))
			{MessageBox.Show("Vehicle with plate #: " + plate + " from " + state + " state already exist!\n Please enter a different vehicle", 
			msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			
			return true;
		}

		/// <summary>
		/// invoiceid, partsused and remarks are stored unchecked. The validator runs no duplicate
		/// check for jobs, so identical jobs can be added any number of times.
		/// </summary>
		public bool InsertJob(string filepath, int customerid, int vehicleid, string invoiceid, string description, 
															string partsused, string remarks, string msgboxhead)
		{
			if(!valInsertJob(filepath, customerid, vehicleid, description, msgboxhead)) {return false;}
			try
			{
				ds = new DataSet();
				ds.ReadXml(filepath);

				DataRow newRow = ds.Tables[0].NewRow();

				int tableLenght = ds.Tables[0].DefaultView.Count;
				int tableEnd = 1;
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					// The same last-row rule, here read from JobID.
					if (tableLenght == tableEnd) {int rowno = Convert.ToInt32(row["JobID"].ToString()); m_NewItemID = rowno + 1; break;}
					tableEnd ++;
				}
				
				newRow["JobID"] = NewItemID;
				newRow["CustomerID"] = customerid;
				newRow["VehicleID"] = vehicleid;
				newRow["InvoiceID"] = invoiceid;
				newRow["JobDescription"] = description;
				newRow["PartsUsed"] = partsused;
				newRow["Remarks"] = remarks;
				newRow["LastUpdate"] = EntryDate();
				ds.Tables[0].Rows.Add(newRow);
				ds.WriteXml(filepath);
			
				return true;				
			}
			
			catch (Exception ex){MessageBox.Show("job insert error: \n" + ex.Message, msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
		}
	
		private bool valInsertJob(string filepath, int customerid, int vehicleid, string description,
																string msgboxhead)
		{
			gv = new GeneralValidations();
			xm = new XmlGenericOps();
			string errmsg = "";
			
			if(!gv.isAstring(filepath))
				errmsg = errmsg + "filepath is required \n";
			if(!gv.isProductID(customerid))
				errmsg = errmsg + "customer id is required \n";
			if(!gv.isProductID(vehicleid))
				errmsg = errmsg + "vehicle id is required \n";
			if(!gv.isAstring(description))
				errmsg = errmsg + "job description is required \n";
			
			if (errmsg != "") {MessageBox.Show(errmsg, msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
			
			return true;
		}

		/// <summary>
		/// LastUpdate takes the caller's jobdate string as given, not EntryDate, so the stored text
		/// keeps whatever format the caller passed once gv.isDate accepts it.
		/// </summary>
		public bool UpdateJob(string filepath, int rowid, string invoiceid, string description, 
												string partsused, string remarks, string jobdate, string msgboxhead)
		{
			if(!valUpdateJob(filepath, rowid, description, jobdate, msgboxhead)) {return false;}
			try
			{
				if (rowid < 0) {MessageBox.Show("Record not found", msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false;}
				ds = new DataSet();
				ds.ReadXml(filepath);
							
				ds.Tables[0].Rows[rowid]["InvoiceID"] = invoiceid;
				ds.Tables[0].Rows[rowid]["JobDescription"] = description;
				ds.Tables[0].Rows[rowid]["PartsUsed"] = partsused;
				ds.Tables[0].Rows[rowid]["Remarks"] = remarks;
				ds.Tables[0].Rows[rowid]["LastUpdate"] = jobdate;
				ds.WriteXml(filepath);
			
				return true;				
			}
			
			catch (Exception ex){MessageBox.Show("job update errorr: \n" + ex.Message, msgboxhead, 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
		}
	
		private bool valUpdateJob(string filepath, int rowid, string description, 
															string jobdate, string msgboxhead)
		{
			gv = new GeneralValidations();
			xm = new XmlGenericOps();
			string errmsg = "";
			
			if(!gv.isAstring(filepath))
				{errmsg = errmsg + "filepath is required \n";}
			if(!gv.isRowID(rowid))
				{errmsg = errmsg + "rowid required \n";}
			if(!gv.isAstring(description))
				{errmsg = errmsg + "job description is required \n";}
			if(!gv.isDate(jobdate))
				{errmsg = errmsg + "valid date is required \n";}
			
			if (errmsg != "") {MessageBox.Show(errmsg, msgboxhead, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); return false; }
						
			return true;
		}

	}
	/// <summary>
	/// Stateless helpers with no link to one another, so any instance can run any of them in any
	/// order.
	/// </summary>
	public class GenFuntionClass
	{
		/// <summary>
		/// Each step multiplies the running hash by a and adds the character code, then multiplies
		/// a by b. Both products wrap silently in unchecked int arithmetic. The final mask clears
		/// the sign bit, so the result lies in 0..Int32.MaxValue. Example: "A" gives 0 * 63689 + 65
		/// = 65. A null cr throws.
		/// </summary>
		public int RSHash(string cr)
		{ 
			int b = 378551;
			int a = 63689;
			int hash = 0;
			for(int i=0; i<cr.Length; i++) 
			{
				hash = hash*a+(cr[i]);
			a =a*b;
			}
			return hash & Int32.MaxValue;
		}
		/// <summary>
		/// For a future target this returns the TimeSpan's default text: one day, two hours, three
		/// minutes and 4.5 seconds ahead reads 1.02:03:04.5000000. For a past or present target it
		/// returns MessageEnd.
		/// </summary>
		public string getTimeUntilDate(DateTime dateToGetTimeUntil, string MessageEnd)
		{
			string strTimeUntilMethod = Convert.ToString(dateToGetTimeUntil - DateTime.Now);
			return ((dateToGetTimeUntil.Ticks > System.DateTime.Now.Ticks) ? strTimeUntilMethod : MessageEnd);
		}
		
		/// <summary>
		/// Area code and exchange must each start with 1-9. Optional parentheses and any non-digit
		/// separators between the groups are skipped. Example: 123.456.7890 becomes (123) 456-7890.
		/// If nothing matches, every group is empty and the result is "() -".
		/// </summary>
		public string formatPhoneNumber(string number)
		{
			const string MatchPhonePat = @"^\(?([1-9]\d{2})\)?\D*?([1-9]\d{2})\D*?(\d{4})$";
			System.Text.RegularExpressions.Match phoneMatch = System.Text.RegularExpressions.Regex.Match(number, MatchPhonePat);
			return "(" + Convert.ToString(phoneMatch.Groups[1]) + ") " + Convert.ToString(phoneMatch.Groups[2]) + "-" + Convert.ToString(phoneMatch.Groups[3]);
		}
		
		/// <summary>
		/// Each character draws four fresh random bytes, reads them as an unsigned int and takes it
		/// modulo 36, the alphabet size, to index the alphabet. A length of zero or less returns an
		/// empty string.
		/// </summary>
		public string GenerateTemporaryPassword(int PasswordLength) 
		{
			string lowercaseAlphaNumerics = "abcdefghijklmnopqrstuvwxyz1234567890";
			System.Security.Cryptography.RNGCryptoServiceProvider Randomizer = new System.Security.Cryptography.RNGCryptoServiceProvider();
			byte[] randomBytes = new byte[4];
			string NewPassword = String.Empty;
		   
			for (int i = 0; i < PasswordLength; i++) 
			{
				Randomizer.GetBytes(randomBytes);
				int charToGrab = (int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)lowercaseAlphaNumerics.Length);
				NewPassword = NewPassword + lowercaseAlphaNumerics[charToGrab];
			}
		   return NewPassword;
		}
		
		/// <summary>
		/// Doubles every single quote so the text can sit inside a single-quoted SQL literal.
		/// Example: it's becomes it''s. Null and empty strings come back unchanged.
		/// </summary>
		public string ReplaceChar(string str)
		{
			if(str == null) {return str;}
			if(str == "") {return str;}
			str = str.Replace("'", "''");
			return str;
		}
		
		/// <summary>
		/// Reads keys without echoing them until Enter is pressed, appending to the pwd passed in,
		/// so callers start it with an empty string. Backspace on an empty value does nothing.
		/// Every other key appends its KeyChar, which is '\0' for keys such as the arrows. A null
		/// pwd throws, and the method needs a console.
		/// </summary>
		public string ReadPassword(string pwd)
		{
			ConsoleKeyInfo k;
			do
			{
				k = Console.ReadKey(true);
				
				if (k.Key != ConsoleKey.Enter)//Enter key
				{
					if (k.Key == ConsoleKey.Backspace) //Backspace key
					{
						if (pwd.Length > 0)//If Password length is greater than 0
						{
							pwd = pwd.Substring(0, pwd.Length - 1); //read all chars except the last char typed into new string
						}
					}
					else //if any other key then add to Password
					{
						pwd = pwd + k.KeyChar;
					}
				}
			}
			while (k.Key != ConsoleKey.Enter);//Loop till user hits Enter key
			return pwd;
		}
		
		/// <summary>
		/// c must be the hypotenuse: 3, 4, 5 gives 9 + 16 == 25 and returns true, while 3, 5, 4
		/// returns false. The test uses exact double equality, so sides that are not whole numbers
		/// can fail through rounding.
		/// </summary>
		public bool isTriadRightAngled(double a, double b, double c)
		{
			return (System.Math.Pow(a,2) + System.Math.Pow(b,2) == System.Math.Pow(c,2) ? true : false);
		}
		
		/// <summary>
		/// Shows a modal dialog over all file types. Cancelling returns an empty string, not null.
		/// </summary>
		public string LocateFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			
			dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyComputer);
			dlg.Filter = "All files (*.*)|*.*";
			
			string path = string.Empty;
			if (dlg.ShowDialog() == DialogResult.OK)
			{path = dlg.FileName;}
			return path;
		}
		/// <summary>
		/// Double division never throws, so equal x values give infinity or NaN instead of an
		/// exception. Example: (0,0) to (0,5) gives 5 / 0 = +Infinity.
		/// </summary>
		public double SlopeM(double initX, double finalX, double initY, double finalY)
		{	
			try
			{
				return (finalY - initY) / (finalX - initX);
				
			} catch (Exception ex)
			{	
				throw ex;
			}
			
		}
	}
	
	/// <summary>
	/// Every member is static, so values are shared process-wide and stay null until set. The
	/// public m_ fields and their properties read and write the same storage.
	/// </summary>
	public class UtilitiesClass
	{
		public static string MsgHead = "Taldetra Solutions";
		public static string m_CompanyName;
		public UtilitiesClass() {}
		
		public static string CompanyName
		{
			get { return m_CompanyName; }
			set { m_CompanyName = value; }
		}
		
		public static string m_Address;
		public static string Address
		{
			get { return m_Address; }
			set { m_Address = value; }
		}

		public static string m_Telephone;
		public static string Telephone
		{
			get { return m_Telephone; }
			set { m_Telephone = value; }
		}

		public static string m_Email;
		public static string Email
		{
			get { return m_Email; }
			set { m_Email = value; }
		}

		public static string m_Website;
		public static string Website
		{
			get { return m_Website; }
			set { m_Website = value; }
		}

	}
}
