using System;
using System.Data;
using System.IO;

/// <summary>Reads back what the library wrote, and names the folders the tests write in.</summary>
static class Xml
{
	public static DataTable Read(string path)
	{
		DataSet ds = new DataSet();
		ds.ReadXml(path);
		return ds.Tables[0];
	}

	public static string NewFolder()
	{
		return Path.Combine(Path.GetTempPath(), "evtetor-" + Guid.NewGuid().ToString("N"));
	}
}
