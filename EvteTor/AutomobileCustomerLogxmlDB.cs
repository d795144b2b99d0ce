/*
 * Creates the on-disk store for a customer and vehicle service log: a folder plus four XML files
 * for company details, customers, vehicles and jobs. A caller passes the paths to getDbFilePath,
 * which stores them in private fields and then runs CreateDB. CreateDB makes the folder first and
 * then each file, in a fixed order. Each file is written only if it does not already exist, with
 * one seed row whose attributes hold placeholder values and a timestamp from EntryDate.
 */
using System;
using System.Xml;
using EvteTor;
using System.IO;

namespace EvteTor
{
	public class AutomobileCustomerLogxmlDB
	{
		

		#region Data Fields

		/// <summary>
		/// The four file paths below are used as given, so they do not have to lie inside this
		/// folder.
		/// </summary>
		private string m_DefualtDbFolder;
		private string DefualtDbFolder
		{
			get{ return m_DefualtDbFolder;}
			set{m_DefualtDbFolder = value;}
		}

		private string m_CompanyDB;
		private string CompanyDB
		{
			get{ return m_CompanyDB;}
			set{m_CompanyDB = value;}
		}

		private string m_CustomerInformationDB;
		private string CustomerInformationDB
		{
			get{ return m_CustomerInformationDB;}
			set{m_CustomerInformationDB = value;}
		}

		private string m_CustomerVehicleDB;
		private string CustomerVehicleDB
		{
			get{ return m_CustomerVehicleDB;}
			set{m_CustomerVehicleDB = value;}
		}

		private string m_JobPerformedDB;
		private string JobPerformedDB
		{
			get{ return m_JobPerformedDB;}
			set{m_JobPerformedDB = value;}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Joins the long date and long time with ". " between them, both in the current culture's
		/// format. The clock is read once for each part.
		/// </summary>
		private string EntryDate()
		{
			return System.DateTime.Now.ToLongDateString() + ". " + System.DateTime.Now.ToLongTimeString();
		}

		/// <summary>
		/// The only public entry point. The paths must be set before CreateDB runs, because every
		/// Create method reads them through the private properties.
		/// </summary>
		public void getDbFilePath(string DbFolder, string CompanyInformationfile, string CustomerInformationfile, string CustomerVehiclefile, string JobPerformedfile)
		{
			m_DefualtDbFolder = DbFolder ;

			m_CompanyDB = CompanyInformationfile;

			m_CustomerInformationDB = CustomerInformationfile;

			m_CustomerVehicleDB = CustomerVehiclefile;

			m_JobPerformedDB = JobPerformedfile;

			// Runs on every call, but existing files are left untouched, so calling again with the
			// same paths changes nothing on disk.
			CreateDB();
		}

		/// <summary>
		/// The folder comes first, so that file paths under it can be opened by XmlTextWriter. The
		/// company file comes next because it may show a modal dialog.
		/// </summary>
		private void CreateDB()
		{
			CreateDefaultDbFolder();

			CreateCompanyDB();

			CreateDefaultCustomerInformationDB();

			CreateDefaultCustomerVehicleDB();

			CreateDefaultJobPerformedDB();
		}
		
		private void CreateDefaultDbFolder()
		{
			//Creae saving folder
			DirectoryInfo dirinfo = new DirectoryInfo(DefualtDbFolder);
			try
			{
				// DirectoryInfo.Create also makes any missing parent folders, and it does nothing
				// if the folder already exists.
				if(!dirinfo.Exists)
					dirinfo.Create();
			}
			catch(System.IO.IOException ex)
			{
				// Only IOException is caught and passed on to the caller. Other exceptions, such
				// as those from an invalid path, pass through without being caught.
				throw ex;
			}
		}

		/// <summary>
		/// Only this file's seed row holds values that do not come from literals in this method.
		/// </summary>
		private void CreateCompanyDB()
		{
			XmlTextWriter xmlout = null;
			//Check if DB doesn't exist already
			if(!System.IO.File.Exists(CompanyDB))
			{
				// ShowDialog blocks until the form closes, so the UtilitiesClass values below are
				// read only after the user has dealt with the form.
				CompanyForm frmcompany = new CompanyForm();
				frmcompany.ShowDialog();
			
				try
				{
					// The file is opened only after the dialog has closed, so no file is created
					// while the form is open.
					xmlout = new XmlTextWriter(CompanyDB, System.Text.Encoding.UTF8);
					xmlout.Formatting=Formatting.Indented;
					
					//Create xml file 
					xmlout.WriteStartDocument();
					
					//Create root element
					xmlout.WriteStartElement("CompanyTable");
					
					//Create root table
					xmlout.WriteStartElement("CompanyRow");
						
						//Create child elements
						xmlout.WriteAttributeString("CompanyID","1");
						// Each attribute value is written with XML escaping, so characters such as
						// & or < in the entered text stay valid in the file.
						xmlout.WriteAttributeString("CompanyName", UtilitiesClass.CompanyName);
						xmlout.WriteAttributeString("Address", UtilitiesClass.Address);
						xmlout.WriteAttributeString("Telephone", UtilitiesClass.Telephone);
						xmlout.WriteAttributeString("Email", UtilitiesClass.Email);
						xmlout.WriteAttributeString("Website", UtilitiesClass.Website);
						xmlout.WriteAttributeString("LastUpdate", EntryDate());
						
					//Close child element
					xmlout.WriteEndElement();
					
					//Close Document
					xmlout.WriteEndDocument();
				}
				catch(XmlException ex)
				{
					throw ex;
				}
				finally
				{
					// Closing the writer flushes its buffer and releases the file. If writing
					// fails, this can leave a partial file, and because it exists, later runs will
					// skip it.
					if(xmlout != null)
						xmlout.Close();
				}
			}
		}

		/// <summary>
		/// Writes a CustomersTable root with one CustomerRow whose CustomerID is "1". The other
		/// attributes are placeholder labels, not real data.
		/// </summary>
		private void CreateDefaultCustomerInformationDB()
		{
			XmlTextWriter xmlout = null;
			//Check if DB doesn't exist already
			if(!System.IO.File.Exists(CustomerInformationDB))
			{
				try
				{
					xmlout = new XmlTextWriter(CustomerInformationDB, System.Text.Encoding.UTF8);
					xmlout.Formatting=Formatting.Indented;
					
					//Create xml file 
					xmlout.WriteStartDocument();
					
					//Create root element
					xmlout.WriteStartElement("CustomersTable");
					
					//Create root table
					xmlout.WriteStartElement("CustomerRow");
						
						//Create child elements
						xmlout.WriteAttributeString("CustomerID","1");
						xmlout.WriteAttributeString("FirstName","First Name");
						xmlout.WriteAttributeString("LastName","Last Name");
						xmlout.WriteAttributeString("Address","Customer Address");
						xmlout.WriteAttributeString("Telephone","123-456-7890");
						xmlout.WriteAttributeString("Email","customer@email.com");
						xmlout.WriteAttributeString("Remarks","Additional Information");
						xmlout.WriteAttributeString("LastUpdate",EntryDate());

						//Close child element
						xmlout.WriteEndElement();
					
					//Close Document
					xmlout.WriteEndDocument();
				}
				catch(XmlException ex)
				{
					throw ex;
				}
				finally
				{
					if(xmlout != null)
						xmlout.Close();
				}
			}
		}

		/// <summary>
		/// The vehicle seed row carries its own VehicleID along with a CustomerID that points to a
		/// customer row.
		/// </summary>
		private void CreateDefaultCustomerVehicleDB()
		{
			XmlTextWriter xmlout = null;
			//Check if DB doesn't exist already
			if(!System.IO.File.Exists(CustomerVehicleDB))
			{
				try
				{
					xmlout = new XmlTextWriter(CustomerVehicleDB, System.Text.Encoding.UTF8);
					xmlout.Formatting=Formatting.Indented;
					
					//Create xml file 
					xmlout.WriteStartDocument();
					
					//Create root element
					xmlout.WriteStartElement("VehiclesTable");
					
					//Create root table
					xmlout.WriteStartElement("VehicleRow");
						
						//Create child elements
						xmlout.WriteAttributeString("VehicleID","1");
						// The value "1" matches the CustomerID of the seed customer row, so the
						// two seed rows refer to each other.
						xmlout.WriteAttributeString("CustomerID","1");
						xmlout.WriteAttributeString("Make","Make");
						xmlout.WriteAttributeString("Model","Model");
						xmlout.WriteAttributeString("Year","Year");
						xmlout.WriteAttributeString("VIN","VIN #");
						xmlout.WriteAttributeString("Plate","License Plate");
						xmlout.WriteAttributeString("State","State");
						xmlout.WriteAttributeString("Color","Color");
						xmlout.WriteAttributeString("Remarks","Additional Information");
						xmlout.WriteAttributeString("LastUpdate",EntryDate());
						
						//Close child element
						xmlout.WriteEndElement();
					
					//Close Document
					xmlout.WriteEndDocument();
				}
				catch(XmlException ex)
				{
					throw ex;
				}
				finally
				{
					if(xmlout != null)
						xmlout.Close();
				}
			}
		}

		/// <summary>
		/// The job seed row links to a customer and a vehicle by ID. Its charge fields hold label
		/// text rather than numbers.
		/// </summary>
		private void CreateDefaultJobPerformedDB()
		{
			XmlTextWriter xmlout = null;
			//Check if DB doesn't exist already
			if(!System.IO.File.Exists(JobPerformedDB))
			{
				try
				{
					xmlout = new XmlTextWriter(JobPerformedDB, System.Text.Encoding.UTF8);
					xmlout.Formatting=Formatting.Indented;
					
					//Create xml file 
					xmlout.WriteStartDocument();
					
					//Create root element
					xmlout.WriteStartElement("JobsTable");
					
					//Create root table
					xmlout.WriteStartElement("JobRow");
						
						//Create child elements
						xmlout.WriteAttributeString("JobID","1");
						// CustomerID "1" and VehicleID "1" match the seed rows in the customer and
						// vehicle files, tying all three seed rows together.
						xmlout.WriteAttributeString("CustomerID","1");
						xmlout.WriteAttributeString("VehicleID","1");
						xmlout.WriteAttributeString("InvoiceID","Invoice Number");
						xmlout.WriteAttributeString("LaborCharge","Labor Charge");
						xmlout.WriteAttributeString("PartsCharge","Parts Charge");
						xmlout.WriteAttributeString("JobDescription","Job Description");
						xmlout.WriteAttributeString("PartsUsed","Parts Used");
						xmlout.WriteAttributeString("Remarks","Additional Information");
						xmlout.WriteAttributeString("LastUpdate",EntryDate());

						//Close child element
						xmlout.WriteEndElement();
					
					//Close Document
					xmlout.WriteEndDocument();
				}
				catch(XmlException ex)
				{
					throw ex;
				}
				finally
				{
					if(xmlout != null)
						xmlout.Close();
				}
			}
		}

		#endregion
		
	}
}
