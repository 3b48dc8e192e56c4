using System;
using System.Data;
using System.Data.OleDb;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// Holds the connection string of the host's database and runs queries against it.
    /// </summary>
    public static class DatabaseContext
    {
        private static string _connectionString = "";

        public static string ConnectionString
        {
            get { return _connectionString; }
        }

        /// <summary>
        /// A whole connection string (one holding "Provider=") is kept as it is; a bare .mdb path
        /// becomes the Jet connection string for that file.
        /// </summary>
        public static void SetConnectionString(string connectionString)
        {
            if (connectionString.Contains("Provider="))
                _connectionString = connectionString;
            else
                _connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + connectionString +
                                    "';Persist Security Info=True;Jet OLEDB:Database Password=<database-password>";
        }

        /// <summary>
        /// The parameters are bound in list order to the positional "?" marks of the query.
        /// </summary>
        public static DataTable ExecuteQueryDT(string query, Parameters parameters)
        {
            DataTable table = new DataTable();
            OleDbConnection conn = new OleDbConnection(_connectionString);
            try
            {
                conn.Open();
                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = query;
                foreach (Parameter parameter in parameters)
                {
                    OleDbParameter param = new OleDbParameter(parameter.Name, parameter.Value ?? DBNull.Value);
                    param.DbType = parameter.DbType;
                    param.Direction = parameter.Direction;
                    cmd.Parameters.Add(param);
                }
                new OleDbDataAdapter(cmd).Fill(table);
            }
            finally
            {
                conn.Close();
            }
            return table;
        }
    }
}
