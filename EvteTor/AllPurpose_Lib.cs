using System;
using System.Data;
using EvteTor;

namespace AllPurpose_Lib
{
	/// <summary>
	/// The general functions, with the message box title and the entry date the XML classes stamp
	/// their rows with.
	/// </summary>
	public class GeneralFunctions : GenFuntionClass
	{
		public string MsgBoxHead
		{
			get { return UtilitiesClass.MsgHead; }
		}

		/// <summary>
		/// Long date, ". ", then long time, both in the current culture.
		/// </summary>
		public string EntryDate()
		{
			return DateTime.Now.ToLongDateString() + ". " + DateTime.Now.ToLongTimeString();
		}
	}

	/// <summary>
	/// The general validations, with the id checks of the XML classes.
	/// </summary>
	public class GeneralValidations : GenValidationClass
	{
		/// <summary>
		/// An id given out by an insert starts at 1.
		/// </summary>
		public bool isProductID(int id)
		{
			return id >= 1;
		}

		/// <summary>
		/// A row position in a table starts at 0.
		/// </summary>
		public bool isRowID(int rowid)
		{
			return rowid >= 0;
		}
	}

	/// <summary>
	/// Look-ups on the first table of an XML file. The duplicate checks return true when there is
	/// no duplicate; names are compared ignoring case.
	/// </summary>
	public class XmlGenericOps
	{
		private OleDbOpClass op = new OleDbOpClass();

		private DataSet ReadFile(string filepath)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(filepath);
			return ds;
		}

		public bool dupNameInsert(string filepath, string name, string nameColn)
		{
			return op.dupNameInsert(ReadFile(filepath), name, nameColn);
		}

		/// <summary>
		/// The row whose idColn holds id is the one being changed, so its own name passes.
		/// </summary>
		public bool dupNameUpdate(string filepath, string name, string nameColn, int id, string idColn)
		{
			return op.dupNameUpdate(ReadFile(filepath), name, nameColn, idColn, id);
		}

		/// <summary>
		/// A duplicate holds both values, each in its own column.
		/// </summary>
		public bool dupflnameInsert(string filepath, string value1, string coln1, string value2, string coln2)
		{
			foreach(DataRow dr in ReadFile(filepath).Tables[0].Rows)
			{
				if(isPair(dr, value1, coln1, value2, coln2)) {return false;}
			}
			return true;
		}

		public bool dupflnameUpdate(string filepath, string value1, string coln1, string value2, string coln2, int id, string idColn)
		{
			foreach(DataRow dr in ReadFile(filepath).Tables[0].Rows)
			{
				if(isPair(dr, value1, coln1, value2, coln2) && Convert.ToInt32(dr[idColn].ToString()) != id) {return false;}
			}
			return true;
		}

		private bool isPair(DataRow dr, string value1, string coln1, string value2, string coln2)
		{
			return dr[coln1].ToString().ToLower() == value1.ToLower() && dr[coln2].ToString().ToLower() == value2.ToLower();
		}

		/// <summary>
		/// The id in idColn of the row at position rowid; 0 when the table has no such row.
		/// </summary>
		public int getRecid(string filepath, int rowid, string idColn)
		{
			DataRowCollection rows = ReadFile(filepath).Tables[0].Rows;
			if(rowid < 0 || rowid >= rows.Count) {return 0;}
			return Convert.ToInt32(rows[rowid][idColn].ToString());
		}
	}
}
