using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;

namespace EvteTor
{
	public class SqlDbOpClass
	{
		#region GetConnection Method

		public SqlConnection GetConnection(string ConnectionPath)
		{
			SqlConnection m_SqlConnection = new SqlConnection() ;
			m_SqlConnection.ConnectionString = ConnectionPath ; 
			try 
			{ 
				m_SqlConnection.Open() ; 
			}
            catch(Exception ex)
			{ 
				throw ex ; 
			}
			return m_SqlConnection ;
		}

		#endregion
		
		#region doSelect

		/// <summary>
		/// Each item must read "name,value"; the text is split at its first comma only, so a value
		/// may hold commas, and an item with no comma throws an index error.
		/// </summary>
		public DataSet doSelect(SqlDbObjectClass ob, string ConnectionPath)
		{	
			char[] delimiterChars = { ',' } ;	
			string[] s = new string[2] ;	
			// The connection is opened before the try, so an open failure skips the finally; once
			// opened it is always closed there.
			SqlConnection conn = GetConnection(ConnectionPath);	
			DataSet ds =  new DataSet() ;
			// With no items, param stays null and the procedure runs with no parameters.
			SqlParameter[] param = null ;

			try
			{	
				if ( ob.Items.Count > 0 ) 
				{	
					param = new SqlParameter[ob.Items.Count] ;
	
					for(int i = 0 ; i < ob.Items.Count; i++)
					{	
						//split the ob.ColNames and ColValues by comma delimiter
						//place the split value in s[] string array.
						//s[0] will have the ob.ColName value.
						//s[1] will have the ob.ColValue value.
						s = ob.Items[i].ToString().Split(delimiterChars, 2);
			
						param[i] = new SqlParameter(s[0],SqlDbType.VarChar) ;
						param[i].Value = s[1] ;
					}
				}
				// Every parameter goes in as VarChar, so the procedure receives text only and does
				// its own conversion.
				ds = SqlHelper.ExecuteDataset(conn,CommandType.StoredProcedure , ob.StoredProcName, param) ;	
			}
			catch(Exception ex)
			{
				throw ex ;
			}
			finally 
			{ 
				if (conn != null) 
				{ 
					conn.Close() ;
					conn = null ;
				}
			}
			return ds ;
		}

		#endregion

		#region InsertUpdate

		public bool InsertUpdate(SqlDbObjectClass ob, string ConnectionPath)
		{	
			char[] delimiterChars = { ',' } ;

			string[] s = new string[2] ;
			SqlConnection conn = null ;
			
			try 
			{	
				// With an empty item list no connection is opened, nothing runs, and the method
				// still returns true.
				if (ob.Items.Count > 0 ) 
				{	
					conn = GetConnection ( ConnectionPath ) ;
					SqlParameter[] param = new SqlParameter[ob.Items.Count] ;
				
					for( int i = 0 ; i < ob.Items.Count; i++ ) 
					{	
						//an item that is already a SqlParameter, such as a file's bytes, goes in as it is.
						param[i] = ob.Items[i] as SqlParameter ;
						if (param[i] != null) continue ;
						//split the ob.ColNames and ColValues by comma delimiter
						//place the split value in s[] string array.
						//s[0] will have the ob.ColName value.
						//s[1] will have the ob.ColValue value.
						s = ob.Items[i].ToString().Split(delimiterChars, 2);
					
						param[i] = new SqlParameter(s[0], SqlDbType.VarChar);
						param[i].Value = s[1];
					}
					SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, ob.StoredProcName, param);
				}
			}
			catch(Exception ex)
			{
				// Rethrowing with "throw ex" resets the stack trace to this method.
				throw ex ;
			}
			finally 
			{ 
				if ( conn != null ) 
				{ 
					conn.Close() ;
					conn = null ;
				}
			}
						
			// Returns true on every path that does not throw, so a false result never comes back
			// from here.
			return true;
		}

		#endregion
		
		#region InUpGetValue
			
		public string InUpGetValue(SqlDbObjectClass ob, string ConnectionPath, string idColn)
		{	
			char[] delimiterChars = { ',' } ;

			string[] s = new string[2] ;
			SqlConnection conn = null ;
			DataSet ds = null;
			
			try 
			{	
				// With an empty item list ds stays null, and the return line then throws a
				// NullReferenceException.
				if (ob.Items.Count > 0 ) 
				{	
					conn = GetConnection ( ConnectionPath ) ;
					SqlParameter[] param = new SqlParameter[ob.Items.Count] ;
				
					for( int i = 0 ; i < ob.Items.Count; i++ ) 
					{	
						//split the ob.ColNames and ColValues by comma delimiter
						//place the split value in s[] string array.
						//s[0] will have the ob.ColName value.
						//s[1] will have the ob.ColValue value.
						s = ob.Items[i].ToString().Split(delimiterChars, 2);
					
						param[i] = new SqlParameter(s[0], SqlDbType.VarChar);
						param[i].Value = s[1];
					}
					ds = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, ob.StoredProcName, param);
				}
			}
			catch(Exception ex)
			{
				throw ex ;
			}
			finally 
			{ 
				if ( conn != null ) 
				{ 
					conn.Close() ;
					conn = null ;
				}
			}
						
			// Reads only the first row of the first table; an empty result set throws rather than
			// returning a value.
			return ds.Tables[0].Rows[0][idColn].ToString() ;
		}

		#endregion
	}
}
