/*
 * Runs OLE DB queries and commands from a connection string and returns the rows as DataSets, and
 * checks those DataSets for case-insensitive duplicate names before an insert or update. Table,
 * column and sort text are joined into the SQL string. Filter values and delete ids go in as
 * positional "?" parameters. doSelect takes both its SQL text and its "name,value" parameter items
 * from an OleDbObjectClass.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace EvteTor
{
	/// <summary>
	/// Summary description for OleDbOpClass.
	/// </summary>
	public class OleDbOpClass
	{
		/// <summary>
		/// Opens the connection before returning it, so the caller gets it already open and must
		/// close it.
		/// </summary>
		public OleDbConnection GetConnection(string ConnectionPath)
		{
			OleDbConnection con = new OleDbConnection();
			con.ConnectionString=ConnectionPath;
				
			try
			{
				con.Open();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return con;
		}

		public DataSet getAll(string tblName, string sortColn, string sortOrder, string connString)
		{
			OleDbConnection conn = new OleDbConnection(connString);
			// Example: getAll("Products", "Name", "DESC", cs) builds "SELECT * FROM Products ORDER
			// BY Name DESC".
			OleDbDataAdapter adp = new OleDbDataAdapter("SELECT * FROM " + tblName + " ORDER BY " + sortColn + " " + sortOrder + "" ,conn);
			DataSet ds = new DataSet();
			// Fill opens the closed connection and closes it again when done.
			adp.Fill(ds);
			return ds;
		}
		public DataSet getAllFiltered(string tblName, string filterColn, string filter, string sortColn, string sortOrder, string connString)
		{
			OleDbConnection conn = new OleDbConnection(connString);
			OleDbDataAdapter adp = new OleDbDataAdapter("SELECT * FROM " + tblName + " WHERE " + filterColn + " =? ORDER BY " + sortColn + " " + sortOrder + "" ,conn);
			// OLE DB binds "?" by position, not by name; a null filter is sent as an empty string.
			adp.SelectCommand.Parameters.AddWithValue("?", filter ?? "");
			DataSet ds = new DataSet();
			adp.Fill(ds);
			return ds;
		}

		public DataSet getOne(string tblName, string idColn, int idValue, string connString)
		{
			OleDbConnection conn = new OleDbConnection(connString);
			// idValue is an int, so it is written straight into the SQL text.
			OleDbDataAdapter adp = new OleDbDataAdapter("SELECT * FROM " + tblName + " WHERE " + idColn + " =" + idValue + "" ,conn);
			DataSet ds = new DataSet();
			adp.Fill(ds);
			return ds;
		}

		public bool DeleteRecord(string tblName, string idColn, int idValue, string connString)
		{
			try
			{
				string strSql = "DELETE FROM " + tblName + " WHERE " + idColn + " =?";
				using (OleDbConnection conn = new OleDbConnection(connString))
				{
					OleDbCommand cmd = new OleDbCommand(strSql, conn);
					cmd.Parameters.AddWithValue("@" + idColn, idValue);
					conn.Open();
					// Returns true whenever the command ran, even if no row matched; any
					// SystemException gives false instead of an exception.
					cmd.ExecuteNonQuery();
					conn.Close();
				}

				return true; 
			}

			catch(SystemException)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns false when newName already appears, ignoring case; an empty table returns true.
		/// </summary>
		public bool dupNameInsert(DataSet ds, string newName, string nameColn)
		{
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				string str = dr[nameColn].ToString();
				if(str.ToLower()==newName.ToLower())
				{
					return false;
				} 
				
			}

			return true;
		}

		/// <summary>
		/// Skips the row whose id equals idValue, so a record may keep its own name: row 5 "Tea"
		/// renamed "tea" for id 5 passes, for id 6 fails.
		/// </summary>
		public bool dupNameUpdate(DataSet ds, string newName, string nameColn, string idColn, int idValue)
		{
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				string str = dr[nameColn].ToString();
				int tempIdNum = Convert.ToInt32(dr[idColn].ToString());
				if(str.ToLower()==newName.ToLower() && tempIdNum != idValue)
				{
					return false;
				} 
				
			}

			return true;
		}

		public DataSet doSelect(OleDbObjectClass ob, string ConnectionPath)
		{
			char[] delim = new char[] {','}; 
			string[] items = new string[2];
			DataSet ds = new DataSet();
			
			OleDbParameter[] oParams = null;
			try
			{

			
				//Insert all of the column names and variable values into an array
				if (ob.Items.Count > 0)
				{
					oParams = new OleDbParameter[ob.Items.Count];
			
					//Insert all of the column names and variable values into an array			
					for ( int i=0; i < ob.Items.Count; i++ )
					{
						// Splits at the first comma only: "Name,Tea, Green" gives name "Name" and
						// value "Tea, Green"; item order must match the order of "?" in the
						// statement.
						items = ob.Items[i].ToString().Split(delim, 2);
						oParams[i] = new OleDbParameter(items[0],OleDbType.VarChar);
						oParams[i].Value = items[1];
					}
				}
				OleDbDataAdapter adp = new OleDbDataAdapter(ob.SQLStatement, ConnectionPath);
				if (oParams != null) adp.SelectCommand.Parameters.AddRange(oParams);
				adp.Fill(ds);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return ds;
		}
	}
}
