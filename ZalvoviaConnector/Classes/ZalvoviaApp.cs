using System;
using System.Data.OleDb;

namespace ZalvoviaConnector.Classes
{
    public static class ZalvoviaApp
    {
        /// <summary>
        /// Opens the database that DatabaseContext points at. Returns "" when it opens, else the
        /// error's text.
        /// </summary>
        public static string ConnectEvolution()
        {
            OleDbConnection conn = new OleDbConnection(DatabaseContext.ConnectionString);
            try
            {
                conn.Open();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
