/*
 * Looks up one customer by code in the CustomerDetails table and copies its contact and postal
 * columns onto a new Customer. Each call opens its own OLE DB connection, so calls share no state,
 * and the finally block closes that connection on every path out of the method.
 */
using System.Data;
using System.Data.OleDb;
using RenveZa.Classes;

namespace RenveZa.Data_Layer
{
    public class CustomerDataProvider
    {
        /// <summary>
        /// Returns the customer whose code matches, or null when there is none.
        /// </summary>
        public Customer LoadCustomerByCode(string code)
        {
            RenveZa.Properties.Settings settings = new RenveZa.Properties.Settings();
            // A new Settings instance is read on every call, so a changed connection string takes
            // effect on the next lookup.
            OleDbConnection conn = new OleDbConnection(settings.ConnectionString);
            try
            {
                conn.Open();
                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                // OLE DB binds placeholders by position, not by name, so the "?" name given below
                // is only a label for the single value.
                cmd.CommandText = "SELECT Code, CellPhone, Telephone, Email, PostalAddress1, PostalAddress2, PostalAddress3, PostalAddress4, PostalAddress5 FROM CustomerDetails WHERE (Code = ?)";
                // The code is bound as a VarChar input with size 6.
                cmd.Parameters.Add(Parameter_old.Get("?", OleDbType.VarChar, code, ParameterDirection.Input, 6));
                OleDbDataReader reader = cmd.ExecuteReader();
                // No matching row returns null, and the finally block still closes the connection.
                // If several rows match, only the first one is read.
                if (!reader.Read())
                    return null;

                Customer customer = new Customer();
                // ToString on a DBNull column gives an empty string, so a null column becomes ""
                // rather than null.
                customer.Code = reader["Code"].ToString();
                customer.CellPhone = reader["CellPhone"].ToString();
                customer.Telephone = reader["Telephone"].ToString();
                customer.Email = reader["Email"].ToString();
                customer.PostalAddress1 = reader["PostalAddress1"].ToString();
                customer.PostalAddress2 = reader["PostalAddress2"].ToString();
                customer.PostalAddress3 = reader["PostalAddress3"].ToString();
                customer.PostalAddress4 = reader["PostalAddress4"].ToString();
                customer.PostalAddress5 = reader["PostalAddress5"].ToString();
                return customer;
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
