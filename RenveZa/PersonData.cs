/*
 * Builds the DataTables behind an invalid ID report, a mandatory fields report and a data export.
 * Each public Get method rebuilds its table from scratch: it recreates the columns and loads a
 * PersonList. It then looks up each person's customer record by code and passes both to a row
 * builder that decides whether and how the person appears. _personData is shared by the invalid ID
 * report and both exports, so each call wipes the previous result and returns that same instance.
 * The report fetchers drive the constructor's progress bar.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RenveZa
{
    class PersonData
    {
        /// <summary>
        /// The two report fetchers need this. With the parameterless constructor it stays null, and
        /// those reports end in an error message box.
        /// </summary>
        private ToolStripProgressBar _exportProgress;
        /// <summary>
        /// Shared by the invalid ID report and the exports. Callers get this same instance, so a
        /// later Get call clears a table they may still hold.
        /// </summary>
        private DataTable _personData = new DataTable("personData");
        private DataTable _ReportData = new DataTable("ReportData");
        /// <summary>
        /// When true, the invalid ID report lists every person, and the exports add a Message
        /// column and skip the mandatory field check.
        /// </summary>
        private bool _showInvalidID = false;

        private string _PastelPath = "";


        //---------------------------------------------------------------------
        #region CONSTRUCTORS
        //---------------------------------------------------------------------
        public PersonData()
        {
            SetPastelPath();
        }

        public PersonData(ToolStripProgressBar exportProgress)
        {
            SetPastelPath();
            _exportProgress = exportProgress;
        }

        private void SetPastelPath()
        {
            RenveZa.Properties.Settings settings = new RenveZa.Properties.Settings();
           _PastelPath = settings.PastelCompany;
        }
        #endregion

        //---------------------------------------------------------------------
        #region REPORT DATA BUILDERS
        //---------------------------------------------------------------------
        private void CreateInvalidIDReportColumns()
        {
            // Eleven columns, whose order must match the row arrays built in
            // AddInvalidIDReportRow.
            _personData.Columns.Add("AccountNumber");
            _personData.Columns.Add("NonSA");
            _personData.Columns.Add("IDNumber");
            _personData.Columns.Add("OtherID");
            _personData.Columns.Add("DOB");
            _personData.Columns.Add("Description");
            _personData.Columns.Add("CellNumber");
            _personData.Columns.Add("WorkTel");
            _personData.Columns.Add("Telephone");
            _personData.Columns.Add("Message");
            _personData.Columns.Add("CustFound");
        }

        private void CreateMandatoryFieldsReportColumns()
        {
            // Fourteen columns, in the order AddMandatoryFieldReportRow fills them.
            _ReportData.Columns.Add("AccountNumber");
            _ReportData.Columns.Add("NonSA");
            _ReportData.Columns.Add("IDNumber");
            _ReportData.Columns.Add("OtherID");
            _ReportData.Columns.Add("DOB");
            _ReportData.Columns.Add("FirstName");
            _ReportData.Columns.Add("LastName");
            _ReportData.Columns.Add("CellNumber");
            _ReportData.Columns.Add("PropertyAddress1");
            _ReportData.Columns.Add("PropertyAddress2");
            _ReportData.Columns.Add("PropertyAddress3");
            _ReportData.Columns.Add("PostalCode");
            _ReportData.Columns.Add("PropertyProvince");
            _ReportData.Columns.Add("CustFound");
        }

        private void CreateExportColumns()
        {
            // Twenty-nine columns. Both export row arrays fill them by position, so adding,
            // removing or reordering one here needs the same change there.
            _personData.Columns.Add("Unique Ref");
            _personData.Columns.Add("Account type");
            _personData.Columns.Add("Registration Number");
            _personData.Columns.Add("ID Number");
            _personData.Columns.Add("Other ID");
            _personData.Columns.Add("Date of Birth");
            _personData.Columns.Add("Forename");
            _personData.Columns.Add("Surname");
            _personData.Columns.Add("Cell Number");
            _personData.Columns.Add("Work Number");
            _personData.Columns.Add("Email Address");
            _personData.Columns.Add("Prop Address1");
            _personData.Columns.Add("Prop Address2");
            _personData.Columns.Add("Prop Address3");
            _personData.Columns.Add("Prop Postal Code");
            _personData.Columns.Add("Prop Province");
            _personData.Columns.Add("Domicile Addr1");
            _personData.Columns.Add("Domicile Addr2");
            _personData.Columns.Add("Domicile Addr3");
            _personData.Columns.Add("Domicile Postal Code");
            _personData.Columns.Add("Installment");
            _personData.Columns.Add("Date Opened");
            _personData.Columns.Add("Status");
            _personData.Columns.Add("Date Closed");
            _personData.Columns.Add("Terminated");
            _personData.Columns.Add("Landlord Name");
            _personData.Columns.Add("Landlord Email");
            _personData.Columns.Add("Landlord Cell");
            _personData.Columns.Add("Agency Ref");
        }
        #endregion

        //---------------------------------------------------------------------
        #region Log Functions
        //---------------------------------------------------------------------

       

        private string GetBoolYesNo(bool val)
        {
            if (val)
                return "Yes";
            else
                return "No";
        }

        /// <summary>
        /// Non-SA citizens are valid only with a non-empty passport and a birth date. SA citizens
        /// are judged by IdNoValidator, and for an export a failed ID may still pass through the
        /// same passport and birth-date check. ErrorMessage should come in empty, since the prefix
        /// below is added whenever it is non-empty.
        /// </summary>
        private bool ValidPersonIDPassport(Person person, bool isExport, ref string ErrorMessage)
        {
            bool isValid = false;

            if (person.NonSaCitizen)
            {
                if (person.Passport.Length > 0)
                {
                    if (person.DOB != null)
                    {
                        isValid = true;
                    }
                    else
                    {
                        ErrorMessage = "Date of Birth is mandatory.";
                    }
                }
                else
                {
                    ErrorMessage = "Passport is mandatory.";
                }
            }
            else
            {
                isValid = IdNoValidator.IsIdNoValid(person.IdNumber, ref ErrorMessage);
                // A validator message gets the 'ID Number: ' prefix. The message stays when the
                // passport fallback then succeeds, so a valid result can still carry a message.
                if (ErrorMessage != "")
                    ErrorMessage = "ID Number: " + ErrorMessage;
                // Example: an SA citizen with a bad ID, a passport and no birth date is invalid
                // with 'Date of Birth is mandatory.'; with a birth date the same person becomes
                // valid.
                if (!isValid && isExport)
                {
                    if (person.Passport.Length > 0)
                    {
                        if (person.DOB != null)
                        {
                            isValid = true;
                        }
                        else
                        {
                            ErrorMessage = "Date of Birth is mandatory.";
                        }
                    }
                    else
                    {
                        ErrorMessage = "Passport is mandatory.";
                    }
                }
            }

            return isValid;
        }
        #endregion

        //---------------------------------------------------------------------
        #region DATA FETCHERS
        //---------------------------------------------------------------------
        private void FetchInvalidIDReportData()
        {
            try
            {
                // Columns and rows are rebuilt because _personData may still hold the export or an
                // earlier report.
                ClearTable();
                CreateInvalidIDReportColumns();

                //Linking database.
                foreach (Form f in Application.OpenForms)
                    f.Refresh();
                // Loads people without the booking query, since this report uses no property
                // fields; PersonList ignores the bool's value.
                PersonList list = new PersonList(true);
                _exportProgress.Maximum = list.Count;
                //Loop for each members in list.
                foreach (Person person in list)
                {
                    if (person != null)
                    {
                        //Links the database.
                        RenveZa.Data_Layer.CustomerDataProvider customerDP = new RenveZa.Data_Layer.CustomerDataProvider();
                        // A null result means no customer has that code, and the row builder then
                        // falls back to person data.
                        RenveZa.Classes.Customer customer = customerDP.LoadCustomerByCode(person.CustCode);
                        //Adds in each rows.
                        AddInvalidIDReportRow(person, customer);
                    }
                    // Steps once per list entry, null or not, matching the Maximum set from
                    // list.Count.
                    _exportProgress.PerformStep();
                }
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                // This one OleDb error code gets the out-of-date database message; any other code
                // shows the raw text.
                if (e.ErrorCode == -2147217904)
                    MessageBox.Show("Error accessing the database.\nThis could be because the database is out of date.");
                else
                    MessageBox.Show("The following error has occured: " + e.Message);

                // Clear removes the rows but keeps the columns, and the bar is reset and hidden.
                // Other exceptions leave any rows already added and the bar as it is.
                _personData.Clear();
                _exportProgress.Value = 0;
                _exportProgress.Visible = false;
            }
            catch (Exception e)
            {
                MessageBox.Show("The following error has occured: " + e.Message);
            }
        }

        private void AddInvalidIDReportRow(Person person, RenveZa.Classes.Customer customer)
        {
            string strmsg = "";
            string strNonSA = GetBoolYesNo(person.NonSaCitizen);
            string dob = "";
            // Uses the non-export rules, so an SA citizen with a bad ID is listed even when a
            // passport exists. Below, the Person object is edited in place to put N/A or NONE
            // markers into the output.
            if (!ValidPersonIDPassport(person, false, ref strmsg) || _showInvalidID)
            {
                // For a non-SA citizen the ID column reads N/A, and a missing birth date or an
                // empty passport reads NONE.
                if (person.NonSaCitizen)
                {
                    person.IdNumber = "N/A";
                    if (person.DOB != null)
                        dob = DateTime.Parse(person.DOB.ToString()).ToShortDateString();
                    else
                        dob = "NONE";
                    if (person.Passport.Length == 0)
                        person.Passport = "NONE";
                }
                else
                {
                    // SA citizens show N/A for passport and birth date, and NONE for an empty ID.
                    dob = "N/A";
                    person.Passport = "N/A";
                    if (person.IdNumber.Length == 0)
                    {
                        person.IdNumber = "NONE";
                    }
                }
                if (customer != null)
                {
                    // Trims trailing NUL characters from the stored cell number.
                    if (customer.CellPhone != null)
                        customer.CellPhone = customer.CellPhone.Trim('\0');
                    // The customer supplies the code, cell and telephone. Without a customer, the
                    // person's own code is used and cell and telephone read NONE.
                    string[] row = {customer.Code, strNonSA, person.IdNumber, 
                                        person.Passport, dob, person.LastName + ", " + person.FirstName, 
                                        customer.CellPhone, person.WorkTel, customer.Telephone,
                                        strmsg, GetBoolYesNo(true)};
                    _personData.Rows.Add(row);
                }
                else
                {
                    string[] row = {person.CustCode, strNonSA, person.IdNumber, 
                                        person.Passport, dob, person.LastName + ", " + person.FirstName, "NONE",
                                        person.WorkTel, "NONE",strmsg, GetBoolYesNo(false)};
                    _personData.Rows.Add(row);
                }
            }
        }

        private void FetchMandatoryFieldsReportData()
        {
            try
            {
                // _ReportData is separate from _personData, so rebuilding it leaves the other
                // outputs untouched.
                _ReportData.Columns.Clear();
                _ReportData.Rows.Clear();
                CreateMandatoryFieldsReportColumns();

                //Linking database.
                foreach (Form f in Application.OpenForms)
                    f.Refresh();
                // The full load is needed because this report checks the property address fields,
                // which only the booking query fills.
                PersonList list = new PersonList();
                _exportProgress.Maximum = list.Count;

                //Loop for each members in list.
                foreach (Person person in list)
                {
                    if (person != null)
                    {
                        //Links the database.
                        RenveZa.Data_Layer.CustomerDataProvider customerDP = new RenveZa.Data_Layer.CustomerDataProvider();
                        RenveZa.Classes.Customer customer = customerDP.LoadCustomerByCode(person.CustCode);
                        //Adds in each rows.
                        AddMandatoryFieldReportRow(person, customer);
                    }
                    _exportProgress.PerformStep();
                }
            }
            catch (System.Data.OleDb.OleDbException e)
            {
                if (e.ErrorCode == -2147217904)
                    MessageBox.Show("Error accessing the database.\nThis could be because the database is out of date.");
                else
                    MessageBox.Show("The following error has occured: " + e.Message);

                _ReportData.Clear();
                _exportProgress.Value = 1;
                _exportProgress.Visible = false;
            }
            catch (Exception e)
            {
                MessageBox.Show("The following error has occured: " + e.Message);
            }
        }

        private void AddMandatoryFieldReportRow(Person person, RenveZa.Classes.Customer customer)
        {
            // Every field starts as NONE and is replaced only by a non-empty value. Fields that do
            // not apply to the person's citizenship become N/A, so they never count as missing.
            string strID = "NONE", strPassport = "NONE", strDob = "NONE",
                strFirstName = "NONE", strLastName = "NONE", strCellNumber = "NONE",
                strPA1 = "NONE", strPA2 = "NONE", strPA3 = "NONE", strPostalCode = "NONE", strPropertyPro = "NONE";

            if (person.NonSaCitizen)
            {
                strID = "N/A";

                if (person.DOB != null)
                    strDob = DateTime.Parse(person.DOB.ToString()).ToShortDateString();

                if (person.Passport != null)
                {
                    if (person.Passport.Length > 0)
                        strPassport = person.Passport;
                }
            }
            else
            {
                strDob = "N/A";
                strPassport = "N/A";

                if (person.IdNumber != null)
                {
                    if (person.IdNumber.Length > 0)
                        strID = person.IdNumber;
                }
            }

            // The cell number counts only after trimming NUL characters, and a missing customer
            // leaves it NONE.
            if (customer != null)
            {
                if (customer.CellPhone != null)
                {
                    if (customer.CellPhone.Trim('\0').Length > 0)
                        strCellNumber = customer.CellPhone.Trim('\0');
                }
            }

            if (person.FirstName != null)
            {
                if (person.FirstName.Length > 0)
                    strFirstName = person.FirstName;
            }

            if (person.LastName != null)
            {
                if (person.LastName.Length > 0)
                    strLastName = person.LastName;
            }

            if (person.PropertyAddress01 != null)
            {
                if (person.PropertyAddress01.Length > 0)
                    strPA1 = person.PropertyAddress01;
            }
            if (person.PropertyAddress02 != null)
            {
                if (person.PropertyAddress02.Length > 0)
                    strPA2 = person.PropertyAddress02;
            }
            if (person.PropertyAddress03 != null)
            {
                if (person.PropertyAddress03.Length > 0)
                    strPA3 = person.PropertyAddress03;
            }
            if (person.PropertyPostalCode != null)
            {
                if (person.PropertyPostalCode.Length > 0)
                    strPostalCode = person.PropertyPostalCode;
            }
            if (person.PropertyProvince != null)
            {
                if (person.PropertyProvince.Length > 0)
                    strPropertyPro = person.PropertyProvince;
            }

            if (!(strID != "NONE" &&
                strPassport != "NONE" &&
                strDob != "NONE" &&
                strFirstName != "NONE" &&
                strLastName != "NONE" &&
                strCellNumber != "NONE" &&
                strPA1 != "NONE" &&
                strPA2 != "NONE" &&
                strPA3 != "NONE" &&
                strPostalCode != "NONE" &&
                strPropertyPro != "NONE") || customer == null)
            {
                string[] row = {person.CustCode, GetBoolYesNo(person.NonSaCitizen), strID, strPassport, strDob, 
                                    strFirstName, strLastName, strCellNumber, strPA1, strPA2, strPA3, 
                                    strPostalCode, strPropertyPro, GetBoolYesNo(customer != null)};
                _ReportData.Rows.Add(row);
            }
        }

        private void FetchExportData()
        {
            // Unlike the report fetchers, this has no try block and no progress bar, so failures
            // reach the caller and any rows added so far stay.
            ClearTable();
            CreateExportColumns();
            if  (_showInvalidID)
            {
                // Appended after the 29 export columns, which is where the extra last element of
                // the invalid-ID export row lands.
                _personData.Columns.Add("Message");
            }

            //Linking database.
            foreach (Form f in Application.OpenForms)
                f.Refresh();
            // The full load runs the booking query once per person.
            PersonList list = new PersonList();

            //Loop for each members in list.
            foreach (Person person in list)
            {
                if (person != null)
                {
                    //Links the database.
                    RenveZa.Data_Layer.CustomerDataProvider customerDP = new RenveZa.Data_Layer.CustomerDataProvider();
                    RenveZa.Classes.Customer customer = customerDP.LoadCustomerByCode(person.CustCode);
                    //Adds in each rows.
                    AddExportRow(person, customer);
                }
            }
        }

        private void AddExportRow(Person person, RenveZa.Classes.Customer customer)
        {
            // Cell and email stay empty unless they are filled below, and a person with no
            // customer record gives no row at all.
            string strEmail = "";
            string strCellNumber = "";
            string strmsg = "";
            if (customer != null)
            {
                // Export rules apply here, so an SA citizen with a bad ID still passes with a
                // passport and a birth date.
                if (ValidPersonIDPassport(person, true, ref strmsg))
                {
                    if (customer.CellPhone != null)
                    {
                        // Email is only taken when a cell number exists, so a customer without
                        // one exports blank contact fields.
                        if (customer.CellPhone.Trim('\0').Length > 0)
                        {
                            strCellNumber = customer.CellPhone.Trim('\0');
                            strEmail = customer.Email;
                        }
                    }
                    // This branch skips CheckValidExportRow, so people missing names, addresses or
                    // status are still exported along with the validation message.
                    if (_showInvalidID)
                    {
                        string strID, strPassport, strDob;
                        strID = "";
                        strDob = "";
                        strPassport = "";
                        // An SA citizen's stored ID is used here even when only the passport
                        // fallback let them pass, and passport and birth date stay blank. For
                        // non-SA citizens the birth date is non-null because validation required
                        // it.
                        if (person.NonSaCitizen)
                        {
                            strDob = DateTime.Parse(person.DOB.ToString()).ToShortDateString();
                            strPassport = person.Passport;
                        }
                        else
                        {
                            strID = person.IdNumber;
                        }
                        // One value for each export column, as in GenerateValidExportRow, then
                        // the message in the extra Message column.
                        string[] row = {customer.Code, person.AccType, "", 
                                            strID, strPassport, strDob, person.FirstName, 
                                            person.LastName, strCellNumber, person.WorkTel, 
                                            strEmail, person.PropertyAddress01, person.PropertyAddress02, 
                                            person.PropertyAddress03, person.PropertyPostalCode, 
                                            person.PropertyProvince, customer.PostalAddress1 + " " + customer.PostalAddress2, 
                                            customer.PostalAddress3, customer.PostalAddress4, customer.PostalAddress5,
                                            person.InstallmentAmount, person.DateAccountOpened,
                                            person.Status, person.DateAccountClosed, "", "", "", "", customer.Code, strmsg};
                        _personData.Rows.Add(row);
                    }
                    else
                    {
                        // Without ShowInvalidID, only rows that pass the mandatory field check are
                        // exported.
                        if (CheckValidExportRow(person, strCellNumber))
                        {
                            string[] row = GenerateValidExportRow(person, customer, strCellNumber, strEmail);
                            _personData.Rows.Add(row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each check runs only while the previous ones passed, so the Length calls never meet
        /// null. Status, both names, the cell number, all five property fields and a positive
        /// installment are required; the account dates are not.
        /// </summary>
        private bool CheckValidExportRow(Person person, string cellNumber)
        {
            bool valid = true;

            valid = person.Status != null;
            if (valid)
                valid = person.Status.Length > 0;

            if (valid)
                valid = person.FirstName != null;
            if (valid)
                valid = person.FirstName.Length > 0;

            if (valid)
                valid = person.LastName != null;
            if (valid)
                valid = person.LastName.Length > 0;

            if (valid)
                valid = cellNumber != null;
            if (valid)
                valid = cellNumber.Length > 0;

            if (valid)
                valid = person.PropertyAddress01 != null;
            if (valid)
                valid = person.PropertyAddress01.Length > 0;

            if (valid)
                valid = person.PropertyAddress02 != null;
            if (valid)
                valid = person.PropertyAddress02.Length > 0;

            if (valid)
                valid = person.PropertyAddress03 != null;
            if (valid)
                valid = person.PropertyAddress03.Length > 0;

            if (valid)
                valid = person.PropertyPostalCode != null;
            if (valid)
                valid = person.PropertyPostalCode.Length > 0;

            if (valid)
                valid = person.PropertyProvince != null;
            if (valid)
                valid = person.PropertyProvince.Length > 0;

            // InstallmentAmount is formatted from a decimal, so it is never null or empty. An
            // unset amount reads 0.00 and fails the test below.
            if (valid)
                valid = person.InstallmentAmount != null;
            if (valid)
                valid = person.InstallmentAmount.Length > 0;

            if (valid)
                valid = Convert.ToDouble(person.InstallmentAmount) > 0;

            return valid;
        }

        private string[] GenerateValidExportRow(Person person, RenveZa.Classes.Customer customer, string cellNumber, string email)
        {
            string id = "";
            string passport = "";
            string dob = "";
            // Non-SA citizens export the passport and birth date with a blank ID.
            if (person.NonSaCitizen)
            {
                passport = person.Passport;
                dob = DateTime.Parse(person.DOB.ToString()).ToShortDateString();
            }
            else
            {
                id = person.IdNumber;
                string error = "";
                // An SA citizen gets here with a bad ID only through the passport fallback. The ID
                // is therefore blanked, and the passport and the then non-null birth date are
                // exported instead.
                if (!IdNoValidator.IsIdNoValid(id, ref error))
                {
                    id = "";
                    passport = person.Passport;
                    dob = DateTime.Parse(person.DOB.ToString()).ToShortDateString();
                }
            }
           
            string[] row = {customer.Code, person.AccType, "", 
                            id, passport, dob, person.FirstName, 
                            person.LastName, cellNumber, person.WorkTel, 
                            email, person.PropertyAddress01, person.PropertyAddress02, 
                            person.PropertyAddress03, person.PropertyPostalCode, 
                            person.PropertyProvince, customer.PostalAddress1 + " " + customer.PostalAddress2, 
                            customer.PostalAddress3, customer.PostalAddress4, customer.PostalAddress5,
                            person.InstallmentAmount, person.DateAccountOpened,
                            person.Status, person.DateAccountClosed, "", "", "", "", customer.Code};

            return row;
        }

        private void ClearTable()
        {
            // Columns are cleared as well, because each output defines its own column set.
            _personData.Columns.Clear();
            _personData.Rows.Clear();
        }

         #endregion

        //---------------------------------------------------------------------
        #region GETTERS AND SETTERS
        //---------------------------------------------------------------------
        public bool ShowInvalidID
        {
            get { return _showInvalidID; }
            set { _showInvalidID = value; }
        }

        //---------------------------------------------------------------------
        #endregion

        private void FetchExportDataSingleCustomer(string code)
        {
            ClearTable();
            CreateExportColumns();
            // Same column setup as FetchExportData, including the optional Message column.
            if (ShowInvalidID)
            {
                _personData.Columns.Add("Message");
            }

            //Linking database.
            foreach (Form f in Application.OpenForms)
                f.Refresh();
            PersonList list = new PersonList();

            //Loop for each members in list.
            foreach (Person person in list)
            {
                if (person != null)
                {
                    // Every person is loaded with property details before this filter runs. The
                    // search text is upper-cased but the stored code and ID are not, so 'ab1'
                    // matches a CustCode containing AB1 but not one containing ab1.
                    if (person.CustCode.Contains(code.ToUpper()) || person.IdNumber.Contains(code.ToUpper()))
                    {
                        //Links the database.
                        RenveZa.Data_Layer.CustomerDataProvider customerDP = new RenveZa.Data_Layer.CustomerDataProvider();
                        RenveZa.Classes.Customer customer = customerDP.LoadCustomerByCode(person.CustCode);
                        //Adds in each rows.
                        AddExportRow(person, customer);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the shared _personData table, rebuilt with export rows whose code or ID contains
        /// Code.
        /// </summary>
        public DataTable GetPersonContains(string Code)
        {
            FetchExportDataSingleCustomer(Code);
            return _personData;
        }

        /// <summary>
        /// Returns _personData itself, so a caller holding it sees it replaced by the next Get
        /// call.
        /// </summary>
        public DataTable GetInvalidIDRptPersonData()
        {
            FetchInvalidIDReportData();
            return _personData;
        }

        /// <summary>
        /// The only Get method that returns _ReportData rather than _personData.
        /// </summary>
        public DataTable GetMandatoryFieldsRptPersonData()
        {
            FetchMandatoryFieldsReportData();
            return _ReportData;
        }

        public DataTable GetExportPersonData()
        {
            FetchExportData();
            return _personData;
        }
    }
}
