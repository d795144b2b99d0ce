using System;
using System.Xml;
using System.Text;
using System.IO;

namespace EvteTor
{
	/// <summary>
	/// Create a fresh database when the application is invoked for the first time
	/// on someone's computer
	/// </summary>
	public class GandJxmlDB
	{
		private string m_DefualtDbFolder;
		private string m_centraldb;
		private string m_beverages;
		private string m_cdvd;
		private string m_cookies;
		private string m_cookingoil;
		private string m_cosmetics;
		private string m_flour;
		private string m_seasonings;
		private string m_otherprod;
		private string m_categories;

		private string DefualtDbFolder
		{
			get { return m_DefualtDbFolder; }
			set{ m_DefualtDbFolder = value; }
		}
		private string centraldb
		{
			get { return m_centraldb ; }
			set { m_centraldb = value; }
		}
		private string beverages
		{
			get { return m_beverages ; }
			set { m_beverages = value; }
		}
		private string cdvd
		{
			get { return m_cdvd; }
			set { m_cdvd = value; }
		}
		private string cookies
		{
			get { return m_cookies ; }
			set { m_cookies = value; }
		}
		private string cookingoil
		{
			get { return m_cookingoil ; }
			set { m_cookingoil = value; }
		}
		private string cosmetics
		{
			get { return m_cosmetics; }
			set { m_cosmetics = value; }
		}
		private string flour
		{
			get { return m_flour ; }
			set { m_flour = value; }
		}
		private string seasonings
		{
			get { return m_seasonings; }
			set { m_seasonings = value; }
		}
		private string otherprod
		{
			get { return m_otherprod; }
			set { m_otherprod = value; }
		}
		private string categories
		{
			get { return m_categories; }
			set { m_categories = value; }
		}
		private string EntryDate()
		{
			DateTime currentDate = DateTime.Now;
			string theDate = currentDate.ToLongDateString() + ". " + currentDate.ToLongTimeString();
			return theDate;
		}
		public void getDatabaseFiles(string DbFolder, string centraldbfile, string beveragesfile, string cdvdfile, string cookiesfile, string cookingoilfile, string cosmeticsfile,
			string flourfile, string seasoningsfile, string otherprodfile, string categoriesfile)
		{
			m_DefualtDbFolder = DbFolder;
			m_centraldb = centraldbfile;
			m_beverages = beveragesfile;
			m_cdvd = cdvdfile;
			m_cookies = cookiesfile;
			m_cookingoil = cookingoilfile;
			m_cosmetics = cosmeticsfile;
			m_flour = flourfile;
			m_seasonings = seasoningsfile;
			m_otherprod = otherprodfile;
			m_categories = categoriesfile;
			CreateDB();
		}
		private void CreateDB()
		{
			
			CreateDefaultDbFolder();
			CreateDefaultCentralDB();
			CreateDefaultBeverages();
			CreateDefaultCDVD();
			CreateDefaultCookies();
			CreateDefaultCookingOil();
			CreateDefaultCosmetics();
			CreateDefaultFlour();
			CreateDefaultSeasonings();
			CreateDefaultOtherProd();
			CreateDefaultCategories();
		}
		private void CreateDefaultDbFolder()
		{
			DirectoryInfo di = new DirectoryInfo(DefualtDbFolder);
			try
			{
				//Check if database folder is exists, if not create it
				if(!di.Exists)
				{
					di.Create();
				}
			}
			
			catch(IOException ioex)
			{
				throw ioex;
			}
		}

		private void CreateDefaultCentralDB()
		{
			//the CentralDB contains a list of all entries done in the category databases
			// the list makes it easy to take inventory of all the products in the store

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(centraldb)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(centraldb , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, centraldb
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Beverages");
					tw.WriteAttributeString("CategoryID", "1");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}

		private void CreateDefaultBeverages()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(beverages)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(beverages , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, Beverages
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Beverages");
					tw.WriteAttributeString("CategoryID", "1");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
		private void CreateDefaultCDVD()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(cdvd)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(cdvd , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, cdvd
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "CDVD");
					tw.WriteAttributeString("CategoryID", "2");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
		private void CreateDefaultCookies()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(cookies)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(cookies, System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, cookies
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Cookies");
					tw.WriteAttributeString("CategoryID", "3");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
		private void CreateDefaultCookingOil()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(cookingoil)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(cookingoil , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, cookingoil
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Cooking Oil");
					tw.WriteAttributeString("CategoryID", "4");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}

		private void CreateDefaultCosmetics()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(cosmetics)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(cosmetics , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, cosmetics
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Cosmetics");
					tw.WriteAttributeString("CategoryID", "5");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
		private void CreateDefaultFlour()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(flour)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(flour , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, Flour
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Flour");
					tw.WriteAttributeString("CategoryID", "6");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
		private void CreateDefaultSeasonings()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(seasonings)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(seasonings , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, seasonings
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Seasonings");
					tw.WriteAttributeString("CategoryID", "7");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}

		private void CreateDefaultOtherProd()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(otherprod)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(otherprod , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create an element (eqivalent of a record in a database table)
					tw.WriteStartElement("ProdTable"); //we are defining class ProdTable

					//Create a created row in the database table
					tw.WriteStartElement("ProdRow"); //we are defining class ProdRow

					//Create a row, receipt details, to be entered into the database table
					//we are defining the attributes of the object, otherprod
					tw.WriteAttributeString("ProductID", "1");
					tw.WriteAttributeString("Name", "Product Name" );
					tw.WriteAttributeString("UnitPrice", "$0.00");
					tw.WriteAttributeString("Description", "Product Description");
					tw.WriteAttributeString("Category", "Other Products");
					tw.WriteAttributeString("CategoryID", "8");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
		private void CreateDefaultCategories()
		{

			XmlTextWriter tw=null;
			
			//Check if database exist, if not create one
			if(File.Exists(categories)==false) 
			{
				//create the database file
				try
				{
					
					tw= new XmlTextWriter(categories , System.Text.Encoding.UTF8 );
					//in the XmlTextWriter class, overriden contructor takes the pathname and type of encoding
					//to be applied to parse a file as parameters.this is used to create the database file in the folder
					//of the application
					tw.Formatting=Formatting.Indented;
					//indent the attributes for the Element (roworder in database terminology)
					tw.WriteStartDocument();
					//start the document

					//Create a created row in the database table
					tw.WriteStartElement("CategoryTable"); //we are defining class CategoryTable

					//Create an element (eqivalent of a row of a database table)
					tw.WriteStartElement("CategoryRow"); //we are defining class CategoryRow

					//Create attributes of row, (CategoryID, CategoryName, Description) to be entered into the database table
					//we are defining the attributes of the object, categories
					tw.WriteAttributeString("CategoryID", "1");
					tw.WriteAttributeString("Category", "Beverages" );
					tw.WriteAttributeString("Description", "Category Description");
					tw.WriteAttributeString("LastUpdate", EntryDate());
					tw.WriteEndElement();
					tw.WriteEndDocument();
				}

				catch(XmlException xmlex)
				{
					throw xmlex;
				}

				finally
				{
					//close at the end of the class
					tw.Close();
				}
			}

		}
	}
}
