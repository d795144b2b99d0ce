/*
 * Keeps products and categories in XML files through a DataSet. Each insert or update first runs
 * its matching val method, which gathers every missing-field message into one MessageBox and then
 * runs a duplicate-name check through XmlGenericOps. Only after that is the file read into a new
 * DataSet, its first table changed, and the whole DataSet written back over the file. A new ID is
 * the last row's ID plus one, kept in one field that product and category inserts share.
 * Exceptions inside the read-change-write block are shown in a MessageBox and returned as false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using AllPurpose_Lib;

namespace EvteTor
{
	public class GandJxmlops
	{	
		/// <summary>
		/// Replaced by a fresh DataSet on every insert or update, so nothing read from a file
		/// carries over between calls.
		/// </summary>
		private DataSet  ds = null ;
		private GeneralFunctions gf = null;
		private GeneralValidations gv = null;
		private XmlGenericOps xm = null;

		/// <summary>
		/// unique productID
		/// </summary>
		private int m_NewProductID ;
		/// <summary>
		/// The insert loops set the backing field, and this property supplies the new row's ID.
		/// Product and category inserts both use it.
		/// </summary>
		private int NewProductID
		{
			get { return m_NewProductID ; }
			set { m_NewProductID = value ; }
		}

		#region Product Op's

		public bool InsertProduct(string filepath, string productname, string unitprice, 
			string description, string categoryname, int categoryid  )
		{	
			bool b = valInsertProduct(filepath, productname, unitprice, description, categoryname, categoryid ) ;	
		
			if(!b) { return false  ;  }

			// GeneralFunctions is created before the try so the catch block can use its MsgBoxHead
			// caption.
			gf = new GeneralFunctions() ;

			try 
			{		
				ds = new DataSet();	
				DataRow dr ;	
				// A missing or unreadable file throws here and ends in the catch message.
				ds.ReadXml(filepath); 						
				dr = ds.Tables[0].NewRow(); 	
				// Rows just read have no filter or deletions, so the view count equals the row
				// count and the loop stops on the last row in file order. Its ID plus one is used,
				// not the largest ID: rows 1, 5, 3 give 4. With no rows the loop assigns nothing,
				// and the field keeps its previous value.
				int totRecs = ds.Tables[0].DefaultView.Count ;		
				int currRow = 1 ;

				foreach(DataRow iRow in ds.Tables[0].Rows) 
				{
					if ( totRecs == currRow) 
					{
						// The ID text is parsed with Convert.ToInt32; non-numeric text throws and
						// ends in the catch.
						int id = Convert.ToInt32(iRow["ProductID"].ToString()) ;
						m_NewProductID = id + 1 ;
						break ;
					}
					currRow++ ;
				}
		
				dr["ProductID"] = NewProductID ;
				dr["Name"] = productname ;
				// The unit price is stored exactly as passed; valInsertProduct does not check it.
				dr["UnitPrice"] = unitprice ;
				dr["Description"] = description ;
				dr["Category"] = categoryname ;
				dr["CategoryID"] = categoryid ;
				dr["LastUpdate"] = gf.EntryDate();
				ds.Tables[0].Rows.Add(dr); 		
				// WriteXml rewrites the file with the whole DataSet, so an exception before this
				// line leaves the file unchanged.
				ds.WriteXml(filepath) ;	
				return true ;	
			}		
			catch(Exception insEx)
			{    
				MessageBox.Show("Product insert error: \n" + insEx.Message, gf.MsgBoxHead, 
					MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false;
			}
		}

		public bool UpdateProduct(string filepath, int rowid, string productname, string unitprice, string description  )
		{	
			bool b = valUpdateProduct(filepath, rowid, productname, unitprice, description) ;	
		
			if(!b) { return false ; }

			gf = new GeneralFunctions() ;

			try 
			{		
				// rowid is a position in Rows, not an ID value. An index past the end throws and
				// is reported by the catch.
				if ( rowid < 0 ) 
				{
					MessageBox.Show("Record not found", gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
					return false;
				}
						
				ds = new DataSet();	
				ds.ReadXml(filepath); 							
				ds.Tables[0].Rows[rowid]["Name"] = productname ;
				ds.Tables[0].Rows[rowid]["UnitPrice"] = unitprice ;
				ds.Tables[0].Rows[rowid]["Description"] = description ;
				ds.Tables[0].Rows[rowid]["LastUpdate"] = gf.EntryDate();
				ds.WriteXml(filepath) ;	
				return true ;	
			}		
			catch(Exception insEx)
			{    
				MessageBox.Show("Product update error: \n" + insEx.Message, gf.MsgBoxHead, 
					MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false;
			}
		}
			
		public bool InsertCategory(string filepath, string categoryname, string categorydescription  )
		{	
			bool b = valInsertCategory(filepath, categoryname, categorydescription ) ;	
		
			if(!b) { return false ; }

			gf = new GeneralFunctions() ;

			try 
			{		
				ds = new DataSet();	
				DataRow dr ;	
				ds.ReadXml(filepath); 						
				dr = ds.Tables[0].NewRow(); 	
				int totRecs = ds.Tables[0].DefaultView.Count ;		
				int currRow = 1 ;

				foreach(DataRow iRow in ds.Tables[0].Rows) 
				{
					if ( totRecs == currRow) 
					{
						int id = Convert.ToInt32(iRow["CategoryID"].ToString()) ;
						// Category IDs go into the same field as product IDs: a last CategoryID of
						// 4 makes the new row 5.
						m_NewProductID = id + 1 ;
						break ;
					}
					currRow++ ;
				}
		
				dr["CategoryID"] = NewProductID ;
				dr["Category"] = categoryname ;
				dr["Description"] = categorydescription ;

				dr["LastUpdate"] = gf.EntryDate();
				ds.Tables[0].Rows.Add(dr); 		
				ds.WriteXml(filepath) ;	
				return true ;	
			}		
			catch(Exception insEx)
			{    
				MessageBox.Show("Category insert error: \n" + insEx.Message, gf.MsgBoxHead, 
					MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false;
			}
		}
		
		public bool UpdateCategory(string filepath, int rowid, string categoryname, string categorydescription )
		{	
			bool b = valUpdateCategory(filepath, rowid, categoryname, categorydescription) ;	
		
			if(!b) { return false  ; }

			gf = new GeneralFunctions() ;

			try 
			{		
				if ( rowid < 0 ) 
				{
					MessageBox.Show("Record not found", gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
					return false;
				}
						
				ds = new DataSet();	
				ds.ReadXml(filepath); 							
				ds.Tables[0].Rows[rowid]["Category"] = categoryname ;
				ds.Tables[0].Rows[rowid]["Description"] = categorydescription ;
				ds.Tables[0].Rows[rowid]["LastUpdate"] = gf.EntryDate();
				ds.WriteXml(filepath) ;	
				return true ;	
			}		
			catch(Exception insEx)
			{    
				MessageBox.Show("Product update error: \n" + insEx.Message, gf.MsgBoxHead, 
					MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false;
			}
		}
	
		#endregion

		#region Validation

		public bool valInsertProduct(string filepath, string productname, string unitprice, string productdescription,
			string categoryname, int categoryid )
		{
			gf = new GeneralFunctions();
			gv = new GeneralValidations();
			xm = new XmlGenericOps() ;
			// Messages pile up so one box lists every missing field. The duplicate check runs only
			// when none is missing.
			string msg = "";

			bool b = gv.isAstring(filepath) ; 
			if(!b) { msg += "filepath required \n";}

			b = gv.isAstring(productname) ; 
			if(!b) { msg += "product name required \n";}

			b = gv.isAstring(productdescription) ; 
			if(!b) { msg += "product description required \n";}

			b = gv.isAstring(categoryname) ; 
			if(!b) { msg += "category name required \n";}
			
			// A categoryid of 0 or less counts as missing.
			b = categoryid >= 1 ; 
			if(!b) { msg += "category id required \n";}

			b = (msg == "") ; 
			if(!b) 
			{ 
				MessageBox.Show(msg, gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false ; 
			}	
			
			// A false result is taken to mean the name already exists in the "Name" column.
			b = xm.dupNameInsert(filepath, productname, "Name");
			if(!b)
			{ 
				MessageBox.Show(productname + " already exist! " + "\n" + " Please enter a different name", 
					gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk); 
				return false ;	
			}				
			return true;
		}

		public bool valUpdateProduct(string filepath, int rowid, string productname, string unitprice, string productdescription)
		{
			gf = new GeneralFunctions();
			gv = new GeneralValidations();
			xm = new XmlGenericOps() ;
			string msg = "";
			
			bool b = gv.isAstring(filepath) ; 
			if(!b) { msg += "filepath required \n";}
		
			// Only a negative rowid is refused here; an index beyond the table is not checked.
			b = (rowid >= 0) ; 
			if(!b) { msg += "rowid required \n";}

			b = gv.isAstring(productname) ; 
			if(!b) { msg += "product name required \n";}

			b = gv.isAstring(productdescription) ; 
			if(!b) { msg += "product description required \n";}

			b = (msg == "") ; 
			if(!b) 
			{ 
				MessageBox.Show(msg, gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false ; 
			}		

			// The row's ProductID is looked up from its position. That ID and its column name are
			// passed to dupNameUpdate along with the new name, and a false result is reported as a
			// duplicate.
			int Recid = xm.getRecid(filepath, rowid, "ProductID");
			b = xm.dupNameUpdate(filepath, productname, "Name", Recid, "ProductID");
			if(!b)
			{ 
				MessageBox.Show(productname + " already exist! " + "\n" + " Please enter a different name", 
					gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk); 
				return false ;	
			}				
			return true;
		}

		public bool valInsertCategory(string filepath, string categoryname, string categorydescription )
		{
			gf = new GeneralFunctions();
			gv = new GeneralValidations();
			xm = new XmlGenericOps() ;
			string msg = "";

			bool b = gv.isAstring(filepath) ; 
			if(!b) { msg += "filepath required \n";}

			b = gv.isAstring(categoryname) ; 
			if(!b) { msg += "category name required \n";}
	
			b = gv.isAstring(categorydescription) ; 
			if(!b) { msg += "category description required \n";}

			b = (msg == "") ; 
			if(!b) 
			{ 
				MessageBox.Show(msg, gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false ; 
			}		
			
			// Category duplicates are checked against the "Category" column.
			b = xm.dupNameInsert(filepath, categoryname, "Category");
			if(!b)
			{ 
				MessageBox.Show(categoryname + " name already exist! " + "\n" + " Please enter a different name", 
					gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk); 
				return false ;	
			}				
			return true;
		}

		public bool valUpdateCategory(string filepath, int rowid,  string categoryname, string categorydescription)
		{
			gf = new GeneralFunctions();
			gv = new GeneralValidations();
			xm = new XmlGenericOps() ;
			string msg = "";
			
			bool b = gv.isAstring(filepath) ; 
			if(!b) { msg += "filepath required \n";}
		
			b = (rowid >= 0) ; 
			if(!b) { msg += "rowid required \n";}

			b = gv.isAstring(categoryname) ; 
			if(!b) { msg += "category name required \n";}

			b = gv.isAstring(categorydescription) ; 
			if(!b) { msg += "category description required \n";}

			b = (msg == "") ; 
			if(!b) 
			{ 
				MessageBox.Show(msg, gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk);
				return false ; 
			}		

			// This works like valUpdateProduct, but it is keyed on CategoryID and checks the
			// "Category" column.
			int Recid = xm.getRecid(filepath, rowid, "CategoryID");
			b = xm.dupNameUpdate(filepath, categoryname, "Category", Recid, "CategoryID");
			if(!b)
			{ 
				MessageBox.Show(categoryname + " already exist! " + "\n" + " Please enter a different name", 
					gf.MsgBoxHead, MessageBoxButtons.OK ,MessageBoxIcon.Asterisk); 
				return false ;	
			}				
			return true;
		}

		#endregion

	}
}
