/*
 * Loads a customer's default person from the database. On request it also loads the address,
 * installment, contract dates and status of that customer's latest invoiced booking. The single
 * _query field is shared: setQuery stores the base person query, which retrievePerson and
 * getReader extend with extra clauses, while getPropertyDetails swaps in the booking query and
 * restores the base query afterwards. setPerson fills the person fields from a reader row first,
 * then uses the customer code it just read to run the booking query through DatabaseContext.
 * getReader streams every default person for loading lists.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ZalvoviaConnector.Classes;

namespace RenveZa
{
    public class Person
    {
        private string _idNumber;
        private string _passport;
        private string _firstName;
        private string _lastName;
        private DateTime? _dob;
        private string _custCode;
        private string _workTel;
        private string _query;
        private string _propertyAddress01;
        private string _propertyAddress02;
        private string _propertyAddress03;
        private string _propertyProvince;
        private string _postalCode;
        private string _status;
        private decimal _installmentAmount;
        /// <summary>
        /// _dateOpened and _dateClosed hold short-date strings in the current culture, or stay null
        /// when the contract has no start date.
        /// </summary>
        private string _dateOpened;
        private string _dateClosed;
        /// <summary>
        /// _AccType is R, or L when the reader overload sees a levy property.
        /// </summary>
        private string _AccType;
        private bool _nonSA;

        //----------------------------------------------------------------------------
        #region CONSTRUCTORS
        //----------------------------------------------------------------------------
        public Person(string Code)
        {
            // The base query must be in place first, because retrievePerson appends its filter to
            // it.
            setQuery();
            retrievePerson(Code);
        }

        public Person()
        {
            // Leaves every field unset, ready for setPerson or for reading the base query.
            setQuery();
        }

        /// <summary>
        /// Returns an open reader over all customers' default persons ordered by customer code; the
        /// caller owns the reader, and closing it closes its connection.
        /// </summary>
        public static System.Data.OleDb.OleDbDataReader getReader()
        {
            RenveZa.Properties.Settings settings = new RenveZa.Properties.Settings();
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(settings.ConnectionString);
            try
            {
                conn.Open();
                System.Data.OleDb.OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.Text;
                // A throwaway Person supplies the base query text, which already ends inside a
                // WHERE clause, so the ORDER BY can be appended directly.
                cmd.CommandText = new Person().Query + " Order by Persons.CustCode";
                // CloseConnection ties the connection's lifetime to the returned reader, so on
                // success nothing here closes it.
                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                return reader;
            }
            catch (Exception)
            {
                // The connection is closed here only on failure, since no reader exists to own it.
                conn.Close();
                throw;
            }
            finally
            {
            }
        }
        #endregion

        //----------------------------------------------------------------------------
        #region PRIVATE FUNCTIONS
        //----------------------------------------------------------------------------
        private void setDetails(System.Data.OleDb.OleDbDataReader reader)
        {
            // Column names are the aliases given in the base query, so changing an alias there
            // means changing it here.
            _idNumber = reader["IDNumber"].ToString();
            _firstName = reader["First"].ToString();
            _lastName = reader["Last"].ToString();
            // A null birth date becomes null rather than DateTime.MinValue, while the ID, name and
            // telephone fields turn DB nulls into empty strings through ToString.
            if (reader["DOB"] is DBNull)
                _dob = null;
            else
                _dob = System.Convert.ToDateTime(reader["DOB"]);
            _workTel = reader["WorkTel"].ToString();
            _custCode = reader["CustCode"].ToString();
            _passport = reader["PassportNumber"].ToString();
            _nonSA = Convert.ToBoolean(reader["NonSA"]);
        }

        /// <summary>
        /// Reads only the first row. The TOP 1 query orders rows so that this is the booking with
        /// the latest contract start, then the latest contract end, then the latest arrival.
        /// </summary>
        private void setPersonPropertyDetails(System.Data.DataTable table)
        {
            //PERSON PROPERTY DETAILS
            _propertyAddress01 = table.Rows[0]["Adrs1"].ToString();
            _propertyAddress02 = table.Rows[0]["Adrs2"].ToString();
            _propertyProvince = table.Rows[0]["Adrs4"].ToString();
            if (_propertyProvince == "")
            {
                _propertyAddress03 = table.Rows[0]["Adrs3"].ToString();
                _propertyProvince = table.Rows[0]["Adrs3"].ToString();
            }
            else
            {
                _propertyAddress03 = table.Rows[0]["Adrs3"].ToString();
            }
            _postalCode = table.Rows[0]["PostalCode"].ToString();

            // A DB null here would fail the cast, and the query's ItemPrice > 0 filter keeps out
            // rows without a price.
            _installmentAmount = (decimal)table.Rows[0]["ItemPrice"];

            _status = table.Rows[0]["AccountStatus"].ToString();

            // A DB null prints as an empty string, so a missing DateStart leaves both date fields
            // untouched. DateEnd is read only when DateStart exists, and a null DateEnd keeps
            // _dateClosed null on a fresh Person.
            if (table.Rows[0]["DateStart"].ToString() != "")
            {
                _dateOpened = ((DateTime)table.Rows[0]["DateStart"]).ToShortDateString();
                if (table.Rows[0]["DateEnd"].ToString() != "")
                    _dateClosed = ((DateTime)table.Rows[0]["DateEnd"]).ToShortDateString();
            }

            // Rows from the booking query always give account type R.
            _AccType = "R";
        }

        private void setPersonPropertyDetails(System.Data.OleDb.OleDbDataReader reader)
        {
            //PERSON PROPERTY DETAILS
            _propertyAddress01 = reader["Adrs1"].ToString();
            _propertyAddress02 = reader["Adrs2"].ToString();
            _propertyProvince = reader["Adrs4"].ToString();
            if (_propertyProvince == "")
            {
                _propertyProvince = reader["Adrs3"].ToString();
            }
            else
            {
                _propertyAddress03 = reader["Adrs3"].ToString();
            }
            _postalCode = reader["PostalCode"].ToString();
            _installmentAmount = (decimal)reader["ItemPrice"];
            _status = reader["AccountStatus"].ToString();

            if (reader["DateStart"].ToString() != "")
            {
                _dateOpened = ((DateTime)reader["DateStart"]).ToShortDateString();
                if (reader["DateEnd"].ToString() != "")
                    _dateClosed = ((DateTime)reader["DateEnd"]).ToShortDateString();
            }

            if (Convert.ToBoolean(reader["LevyProperty"]))
            {
                _AccType = "L";
            }
            else
            {
                _AccType = "R";
            }
        }

        private void setQueryPropertyDetails()
        {
            // The four ? markers are bound by position, in the order getPropertyDetails adds its
            // parameters: the current time twice, then the customer code, then the invoiced flag.
            // AND binds tighter than OR, so the status is O when the contract spans now or its
            // DateEnd is null, and C otherwise. A booking with no matching contract also has a
            // null DateEnd, so it reads O.
            _query = "SELECT TOP 1 Bookings.BookingNumber, Bookings.ItemPrice, IDP.PostalCode, IDP.Adrs4, IDP.Adrs3,IDP.Adrs2, IDP.Adrs1, Contracts.DateStart, Contracts.DateEnd, IIF(Contracts.DateStart < ? And Contracts.DateEnd > ? OR Contracts.DateEnd IS NULL,'O','C') AS AccountStatus FROM (((Bookings LEFT JOIN Item ON Bookings.ItemCode = Item.Code) LEFT JOIN ItemDetailsStorage IDP On Item.Code = IDP.Code) LEFT JOIN Contracts ON Bookings.ClientCode = Contracts.CustomerCode) WHERE (Bookings.ClientCode = ? AND Bookings.Invoiced = ? AND Bookings.ItemPrice > 0) ORDER BY Contracts.DateStart DESC, Contracts.DateEnd DESC, Bookings.ArrivalDate DESC";
        }

        private void setQuery()
        {
            // Selects the default person of each customer whose DefaultPersonID is above zero. The
            // text ends inside the WHERE clause so callers can append ' AND ...' filters or an
            // ORDER BY.
            _query = "SELECT CustomerDetails.NonSA, Persons.IdNumber as [IDNumber], Persons.PassportNumber as [PassportNumber], Persons.DateOfBirth as [DOB], Persons.FirstName as [First], Persons.LastName as [Last], Persons.Id as [Id], Persons.CustCode as [CustCode], Persons.EmployerTel as [WorkTel] FROM (CustomerDetails INNER JOIN Persons ON CustomerDetails.DefaultPersonID = Persons.Id)  WHERE (CustomerDetails.DefaultPersonID > 0)";
        }

        #endregion

        //----------------------------------------------------------------------------
        #region PUBLIC FUNCTIONS
        //----------------------------------------------------------------------------
        public void retrievePerson(string Code)
        {
            RenveZa.Properties.Settings settings = new RenveZa.Properties.Settings();
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(settings.ConnectionString);
            try
            {
                conn.Open();
                System.Data.OleDb.OleDbCommand cmd = conn.CreateCommand();
                // OleDb binds ? markers by position, so the parameter name is ignored; this one
                // fills the CustCode filter appended below.
                OleDbParameter membershipCode = new OleDbParameter("?", OleDbType.VarChar, 6);
                membershipCode.Value = Code;
                membershipCode.Direction = ParameterDirection.Input;
                cmd.Parameters.Add(membershipCode);

                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = _query + " AND (Persons.CustCode = ?)  Order by Persons.CustCode";
                System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
                // Only the first matching row is used, and with no match every field keeps its
                // previous value.
                if ((reader != null) && (reader.HasRows))
                {
                    reader.Read();
                    // setPerson also runs the booking query through DatabaseContext while this
                    // reader is still open; closing conn in finally ends this reader.
                    setPerson(reader);
                }
            }
            catch (OleDbException)
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        //setPerson with property details
        public void setPerson(System.Data.OleDb.OleDbDataReader reader)
        {
            // setDetails must run first, because the booking query filters on the _custCode it
            // sets.
            setDetails(reader);
            getPropertyDetails();
        }

        public void setPersonWithoutAddress(System.Data.OleDb.OleDbDataReader reader)
        {
            // Leaves the property, status and installment fields unset, for callers that never
            // read them.
            setDetails(reader);
        }

        
        public void getPropertyDetails()
        {
            setQueryPropertyDetails();
            System.Data.DataTable table;
            RenveZa.Properties.Settings settings = new RenveZa.Properties.Settings();
            // For a Jet connection string, only the text between the first two single quotes is
            // passed on: a string ending Data Source='db.mdb' passes db.mdb. A Jet string without
            // a quote makes index 1 throw.
            if (settings.ConnectionString.Contains("Provider=Microsoft.Jet"))
            {
                ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(settings.ConnectionString.Split('\'')[1]);
            }
            else
            {
                ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(settings.ConnectionString);
            }
            try
            {
                Parameters pars = new Parameters();
                // These are added in the same order as the ? markers. Both contract dates are the
                // current time truncated to whole seconds, and the invoiced flag limits the lookup
                // to invoiced bookings.
                pars.Add(new Parameter("@ContractDate1", System.Data.DbType.DateTime, System.Data.ParameterDirection.Input, Parameter_old.GetNormalizedDateTime(DateTime.Now)));
                pars.Add(new Parameter("@ContractDate2", System.Data.DbType.DateTime, System.Data.ParameterDirection.Input, Parameter_old.GetNormalizedDateTime(DateTime.Now)));
                pars.Add(new Parameter("@BookingsClientCode", System.Data.DbType.String, System.Data.ParameterDirection.Input, _custCode));
                pars.Add(new Parameter("@BookingsInvoiced", System.Data.DbType.Boolean, System.Data.ParameterDirection.Input, true));
                table = ZalvoviaConnector.Classes.DatabaseContext.ExecuteQueryDT(_query,pars);
                // With no booking row, the property fields keep whatever values they had.
                if (table.Rows.Count > 0)
                {
                    setPersonPropertyDetails(table);
                }
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The base query is put back, so a later retrievePerson or Query reads it.
                setQuery();
            }
        }
        #endregion

        //----------------------------------------------------------------------------
        #region GETTERS AND SETTERS
        //----------------------------------------------------------------------------
        public string IdNumber
        {
            get { return _idNumber; }
            set { _idNumber = value; }
        }

        public string Passport
        {
            get { return _passport; }
            set { _passport = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public DateTime? DOB
        {
            get { return _dob; }
            set { _dob = value; }
        }

        public string CustCode
        {
            get { return _custCode; }
            set { _custCode = value; }
        }

        public string WorkTel
        {
            get { return _workTel; }
            set { _workTel = value; }
        }

        public string Query
        {
            // Returns whatever query _query holds at the moment, which outside getPropertyDetails
            // is the base person query.
            get { return _query; }
        }

        public string PropertyAddress01
        {
            get { return _propertyAddress01; }
            set { _propertyAddress01 = value; }
        }

        public string PropertyAddress02
        {
            get { return _propertyAddress02; }
            set { _propertyAddress02 = value; }
        }

        public string PropertyAddress03
        {
            get { return _propertyAddress03; }
            set { _propertyAddress03 = value; }
        }

        public string PropertyProvince
        {
            get { return _propertyProvince; }
            set { _propertyProvince = value; }
        }

        public string PropertyPostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string DateAccountOpened
        {
            get { return _dateOpened; }
            set { _dateOpened = value; }
        }

        public string DateAccountClosed
        {
            get { return _dateClosed; }
            set { _dateClosed = value; }
        }

        public string InstallmentAmount
        {
            // Formats with two decimals in the current culture, for example 1500 gives 1500.00; an
            // unset amount gives 0.00.
            get { return _installmentAmount.ToString("f"); }
            // Text that fails to parse sets the amount to 0, because TryParse writes 0 on failure.
            set { decimal.TryParse(value, out _installmentAmount); }
        }

        public string AccType
        {
            get { return _AccType; }
            set { _AccType = value; }
        }

        public bool NonSaCitizen
        {
            get { return _nonSA; }
            set { _nonSA = value; }
        }
        #endregion
    }
}
