// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper (the Data Access Application Block), which no
// package registry serves: only the two members this project calls. Each builds a SqlCommand of the given
// type and text on a SqlConnection, with the given parameters, and runs it through System.Data.SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
	public sealed class SqlHelper
	{
		private SqlHelper() {}

		public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			DataSet ds = new DataSet();
			using (SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(connection, commandType, commandText, commandParameters)))
			{
				adapter.Fill(ds);
			}
			return ds;
		}

		public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlCommand command = CreateCommand(connection, commandType, commandText, commandParameters))
			{
				return command.ExecuteNonQuery();
			}
		}

		private static SqlCommand CreateCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
		{
			SqlCommand command = new SqlCommand(commandText, connection);
			command.CommandType = commandType;
			if (commandParameters != null)
			{
				command.Parameters.AddRange(commandParameters);
			}
			return command;
		}
	}
}
