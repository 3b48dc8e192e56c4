/*
 * Builds booking payment tables and a CSV export from an OLE DB query over bookings, receipt
 * matches, transactions and summed additional costs. MakeConnection must run first: it fills the
 * shared ExportData table that every Fill method reads by row index. FillExportData merges each
 * booking's payment rows into one output row, while FillDataShowAll emits one row per payment with
 * a running balance. Both set a status from the payment date, the balance and a due date on the
 * 7th of the arrival month. ExportToFile writes one line per client with a TpnCode prefix,
 * followed by "rpp" lines for that client's merged bookings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;

using ZalvoviaConnector.Classes;


namespace RenveZa
{
    public class Export
    {
        #region public properties

        private ToolStripProgressBar _prgbar;
        /// <summary>
        /// Shared query result that every Fill method indexes into; it stays empty until
        /// MakeConnection has run.
        /// </summary>
        private DataTable ExportData = new DataTable("ExportData");
        private System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection();
        private string _query = "";

        #endregion public properties

        #region Private Methods
        /// <summary>
        /// Runs the booking query and replaces ExportData with its result; SetQuery must run first
        /// because _query starts empty.
        /// </summary>
        private void MakeConnection()
        {
            SetQuery();
            RenveZa.Properties.Settings Settings = new RenveZa.Properties.Settings();
            try
            {
                // For a Jet provider string, only the text between the first and second single
                // quote is passed on, so such a string must contain at least two quotes or the
                // index fails.
                if (Settings.ConnectionString.Contains("Provider=Microsoft.Jet"))
                    DatabaseContext.SetConnectionString(Settings.ConnectionString.Split('\'')[1]);
                else
                    DatabaseContext.SetConnectionString(Settings.ConnectionString);
                // The query uses unnamed ? markers, which bind by position, so the placeholder
                // date must be added before the Invoiced flag, matching the order of the markers
                // in the SQL.
                Parameters parameter = new Parameters();
                parameter.Add(new Parameter("@ParameterDate", DbType.DateTime, ParameterDirection.Input, Parameter_old.GetNormalizedDateTime(new DateTime(1000, 1, 1))));
                parameter.Add(new Parameter("@BookingsInvoiced", DbType.Boolean, ParameterDirection.Input, true));
                ExportData = DatabaseContext.ExecuteQueryDT(_query, parameter);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Copies reader rows into ExportData using the fixed column list, clearing both columns
        /// and rows first so that a second call does not append to the earlier schema.
        /// </summary>
        private void SetExportTable(System.Data.OleDb.OleDbDataReader reader)
        {
            // The column order matters: FillDataShowAll(int, DataTable) reads column 0 as the
            // booking number.
            string[] cols ={
            "BookingNumber",
            "ItemPrice",
            "ClientCode",
            "ArrivalDate",
            "DepartureDate",
            "AmountDue",
            "BalanceDue",
            "PaymentDate",
            "Payment",
            "Status",
            "ClientDescription",
            "InvoiceNum",
            "CreationTimeStamp",
            "AdditionalCost"};

            ExportData.Clear();

            ExportData.Columns.Clear();
            ExportData.Rows.Clear();
            foreach (string col in cols)
            {
                ExportData.Columns.Add(col);
            }
            while (reader.Read())
            {
                List<object> objArray = new List<object>();
                foreach (string col in cols)
                {
                    objArray.Add(reader[col]);
                }
                ExportData.Rows.Add(objArray.ToArray());

            }
        }

        private void SetQuery()
        {
            // The result is sorted by booking number and then payment date, so all payment rows of
            // one booking are adjacent; the Fill methods rely on this when they compare row i with
            // row i - 1.
            _query = "SELECT " +
 " Bookings.BookingNumber,  " +
 " Bookings.ItemPrice,  " +
 " Bookings.ClientCode,  " +
 " Bookings.ClientDescription,  " +
 " Bookings.ArrivalDate,  " +
 " Bookings.DepartureDate,  " +
 " TransactionHeader.CreationTimeStamp,  " +
 " IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) AS AdditionalCost,  " +
 " Bookings.InvoiceNum,  " +
 " IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) + Bookings.ItemPrice AS AmountDue,  " +
 " IIF(ResAdditional.AdditionalCost IS NULL, 0, ResAdditional.AdditionalCost) + Bookings.ItemPrice - IIF(BookingReceiptMatch.Amount IS NULL, 0, BookingReceiptMatch.Amount) AS BalanceDue,  " +
 " IIF(TransactionHeader.PaymentDate IS NULL, ?, TransactionHeader.PaymentDate) AS PaymentDate,  " +
 " BookingReceiptMatch.Amount As Payment,  " +
 " Bookings.Status   " +
 "FROM  " +
 "  ((( Bookings  " +
 "LEFT OUTER JOIN   " +
 " BookingReceiptMatch  " +
 "    ON Bookings.BookingNumber = BookingReceiptMatch.ResNum)  " +
 "LEFT OUTER JOIN  " +
 "  TransactionHeader  " +
 "    ON BookingReceiptMatch.TransactionID = TransactionHeader.ID)  " +
 "LEFT OUTER JOIN  " +
 "  (SELECT    " +
 "    ReservationNum, SUM(InclCharge) AS AdditionalCost   " +
 "   FROM     " +
 "     ReservationAdditionalCosts  " +
 "   GROUP BY ReservationNum) ResAdditional ON Bookings.BookingNumber = ResAdditional.ReservationNum)  " +
 "WHERE  " +
 " (Bookings.Invoiced = ? AND Bookings.ItemPrice > 0)  " +
 "ORDER BY Bookings.BookingNumber, TransactionHeader.PaymentDate ";
        }

        /// <summary>
        /// Copies only the column names; new DataColumns default to string type, which is why the
        /// Fill methods store numbers as "f"-formatted strings.
        /// </summary>
        private void AddColumns(DataTable ExportTable)
        {
            foreach (DataColumn dc in ExportData.Columns)
            {
                DataColumn col = new DataColumn();
                col.ColumnName = dc.ColumnName;
                ExportTable.Columns.Add(col);
            }
        }

        /// <summary>
        /// Emits one output row per payment. A follow-on payment of the same booking takes the
        /// previous output row's balance minus its own payment: with 500 due and payments of 200
        /// and 300, the rows show 300 and then 0.
        /// </summary>
        private void FillDataShowAll(int i, DataTable dt)
        {
            // Column 0 must parse as an integer booking number, or int.Parse throws.
            if ((i - 1 >= 0) && (int.Parse(ExportData.Rows[i][0].ToString()) == int.Parse(ExportData.Rows[i - 1][0].ToString())))
            {
                object[] obj = ExportData.Rows[i].ItemArray;

                decimal payment = 0;
                decimal balanceDue = 0;

                decimal.TryParse(ExportData.Rows[i]["Payment"].ToString(), out payment);
                decimal.TryParse(dt.Rows[dt.Rows.Count - 1]["BalanceDue"].ToString(), out balanceDue);
                payment = balanceDue - payment;
                obj.SetValue(payment.ToString("f"), ExportData.Columns.IndexOf("BalanceDue"));

                DateTime paymentDate = new DateTime();
                DateTime.TryParse(ExportData.Rows[i]["PaymentDate"].ToString(), out paymentDate);
                // DataColumnCollection.IndexOf falls back to a case-insensitive match, so "status"
                // finds the Status column.
                obj.SetValue(getStatus(paymentDate,
                    decimal.Parse(ExportData.Rows[i]["AmountDue"].ToString()),
                    payment,
                    getDueDate(i)), ExportData.Columns.IndexOf("status"));
                obj.SetValue(decimal.Parse(ExportData.Rows[i]["AmountDue"].ToString()).ToString("f"), ExportData.Columns.IndexOf("AmountDue"));
                dt.Rows.Add(obj);
            }
            else
            {
                dt.Rows.Add(FirstTransaction(i));
            }
        }

        /// <summary>
        /// Merges a follow-on payment into the last output row instead of adding a new row. With
        /// 500 due, a first row paying 200 and a second paying 300, the row ends with Payment
        /// 500.00 and BalanceDue 0.00.
        /// </summary>
        private void FillDataExport(int i, DataTable ExportTable)
        {
            if ((i - 1 >= 0) && (int.Parse(ExportData.Rows[i]["BookingNumber"].ToString()) == int.Parse(ExportData.Rows[i - 1]["BookingNumber"].ToString())))
            {
                DateTime paymentDate = new DateTime();
                DateTime.TryParse(ExportData.Rows[i]["PaymentDate"].ToString(), out paymentDate);
                DateTime exportPaymentDate = new DateTime();
                DateTime.TryParse(ExportTable.Rows[ExportTable.Rows.Count - 1]["PaymentDate"].ToString(), out exportPaymentDate);

                decimal newPayment;
                decimal oldPayment;
                decimal amountDue;
                decimal remainder;
                DateTime dueDate;
                newPayment = 0;
                oldPayment = 0;
                decimal.TryParse(ExportData.Rows[i]["Payment"].ToString(), out newPayment);
                decimal.TryParse(ExportTable.Rows[ExportTable.Rows.Count - 1]["Payment"].ToString(), out oldPayment);
                ExportTable.Rows[ExportTable.Rows.Count - 1]["Payment"] = (newPayment + oldPayment).ToString("f");
                newPayment = newPayment + oldPayment;
                amountDue = 0;
                decimal.TryParse(ExportData.Rows[i]["AmountDue"].ToString(), out amountDue);
                remainder = amountDue - newPayment;
                ExportTable.Rows[ExportTable.Rows.Count - 1]["BalanceDue"] = remainder.ToString("f");
                // Keeps the later of the two payment dates, so the status is judged against the
                // last payment.
                if (DateTime.Compare(exportPaymentDate, paymentDate) < 0)
                {
                    ExportTable.Rows[ExportTable.Rows.Count - 1]["PaymentDate"] = paymentDate.ToShortDateString();
                }
                else
                {
                    paymentDate = exportPaymentDate;
                }
                dueDate = getDueDate(i);
                ExportTable.Rows[ExportTable.Rows.Count - 1]["Status"] = getStatus(paymentDate, amountDue, remainder, dueDate);


            }
            else
            {
                ExportTable.Rows.Add(FirstTransaction(i));
            }
        }

        /// <summary>
        /// Due date is the 7th of the arrival month and year, whatever the arrival day; ArrivalDate
        /// must parse or this throws.
        /// </summary>
        private DateTime getDueDate(int i)
        {

            return new DateTime(
                                   DateTime.Parse(ExportData.Rows[i]["ArrivalDate"].ToString()).Year,
                                   DateTime.Parse(ExportData.Rows[i]["ArrivalDate"].ToString()).Month, 7);
        }

        /// <summary>
        /// Checks run in order. A zero amount with zero balance, or a full payment on or before the
        /// due date, gives "POT"; a full payment after it gives "PL"; a partial payment gives "PP";
        /// no payment gives "DNP". A balance above the amount due matches none of these and returns
        /// an empty string.
        /// </summary>
        private string getStatus(DateTime PaymentDate, decimal AmountDue, decimal balanceDue, DateTime dueDate)
        {
            if ((balanceDue == AmountDue && AmountDue == 0) || (DateTime.Compare(PaymentDate, dueDate) <= 0 && balanceDue <= 0))
            {
                return "POT";
            }
            else if (DateTime.Compare(PaymentDate, dueDate) > 0 && balanceDue <= 0)
            {
                return "PL";
            }
            else if (balanceDue < AmountDue)
            {
                return "PP";
            }
            else if (balanceDue == AmountDue)
            {
                return "DNP";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// This builds the first output row of a booking. When PaymentDate does not parse, the row
        /// is marked "DNP" with a zero payment. A payment that does not parse (the placeholder
        /// date of a booking with no payment) is also written as a zero payment.
        /// </summary>
        private object[] FirstTransaction(int i)
        {
            // ItemArray returns a new array, so the edits below change only the returned row,
            // never ExportData.
            object[] obj = ExportData.Rows[i].ItemArray;
            decimal amountDue = decimal.Parse(ExportData.Rows[i]["AmountDue"].ToString());
            decimal balanceDue = decimal.Parse(ExportData.Rows[i]["BalanceDue"].ToString());

            DateTime paymentDate = new DateTime();
            // The query swaps a missing payment date for the parameter date, so this branch is
            // normally taken. The status is set before the Payment parse, so it survives when that
            // parse throws.
            if (DateTime.TryParse(ExportData.Rows[i]["PaymentDate"].ToString(), out paymentDate))
            {
                try
                {
                    balanceDue = decimal.Parse(ExportData.Rows[i]["BalanceDue"].ToString());
                    DateTime dueDate = getDueDate(i);
                    string Status = getStatus(paymentDate, amountDue, balanceDue, dueDate);
                    obj.SetValue(Status, ExportData.Columns.IndexOf("status"));
                    obj.SetValue(decimal.Parse(ExportData.Rows[i]["Payment"].ToString()).ToString("f"), ExportData.Columns.IndexOf("Payment"));
                }
                catch (Exception)
                {
                    obj.SetValue((decimal.Zero).ToString("f"), ExportData.Columns.IndexOf("Payment"));
                }
            }
            else
            {
                obj.SetValue("DNP", ExportData.Columns.IndexOf("status"));
                obj.SetValue((decimal.Zero).ToString("f"), ExportData.Columns.IndexOf("Payment"));
            }
            int index = ExportData.Columns.IndexOf("AdditionalCost");

            obj.SetValue(amountDue.ToString("f"), ExportData.Columns.IndexOf("AmountDue"));
            obj.SetValue(balanceDue.ToString("f"), ExportData.Columns.IndexOf("BalanceDue"));
            // AdditionalCost is reformatted to two decimals; the query's IIF turns a missing value
            // into 0, so it parses.
            obj.SetValue(decimal.Parse(obj[index].ToString()).ToString("f"), index);
            return obj;
        }

        private string[] CreateColumsArray(DataColumnCollection dataColumnCollection)
        {
            List<string> str = new List<string>();
            foreach (DataColumn dc in dataColumnCollection)
            {
                str.Add(dc.ColumnName);
            }
            return str.ToArray();
        }


        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Only rows whose ClientCode equals the upper-cased code are kept, so stored codes must
        /// already be upper case to match.
        /// </summary>
        public DataTable FillExportData(string code)
        {
            DataTable ExportTable = new DataTable();
            AddColumns(ExportTable);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                if (ExportData.Rows[i]["ClientCode"].ToString() == code.ToUpper())
                    FillDataExport(i, ExportTable);
            }
            return ExportTable;
        }

        public DataTable FillExportData()
        {
            DataTable ExportTable = new DataTable();
            AddColumns(ExportTable);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                FillDataExport(i, ExportTable);
            }
            return ExportTable;
        }

        public DataTable FillDataShowAll(string Code)
        {
            DataTable dt = new DataTable();
            AddColumns(dt);
            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                if (ExportData.Rows[i]["ClientCode"].ToString() == Code.ToUpper())
                    FillDataShowAll(i, dt);
            }
            return dt;
        }

        public DataTable FillDataShowAll()
        {
            DataTable dt = new DataTable();
            AddColumns(dt);

            for (int i = 0; i < ExportData.Rows.Count; i++)
            {
                FillDataShowAll(i, dt);
            }

            return dt;
        }

        /// <summary>
        /// Refills ExportData from the database on every call, then writes one header line, one
        /// line per client row and an "rpp" line for each of that client's merged bookings.
        /// </summary>
        public void ExportToFile(string TpnCode, string FileName, ToolStripProgressBar prgbar)
        {
            MakeConnection();
            PersonData personData = new PersonData();
            DataTable dt = personData.GetExportPersonData();
            _prgbar = prgbar;
            // Minimum is 1 with one step per client row; frmMain's bar has a Step of 1.
            prgbar.Maximum = dt.Rows.Count;
            prgbar.Minimum = 1;

            using (StreamWriter sw = new StreamWriter(FileName))
            {
                string[] str = CreateColumsArray(dt.Columns);
                // Header names come from the person table only; the "rpp" lines that follow carry
                // a different set of columns.
                string line = "Tpn Agency Code," + string.Join(",", str);
                sw.WriteLine(line);
                foreach (DataRow dr in dt.Rows)
                {
                    string[] Items = Array.ConvertAll(dr.ItemArray, ObjectToString);
                    string uline = TpnCode + "," + string.Join(",", Items);
                    sw.WriteLine(uline);

                    // The client's "Unique Ref" value serves as the booking ClientCode filter.
                    DataTable temp = FillExportData(dr["Unique Ref"].ToString());
                    string[] Colsremove ={
                                         "BookingNumber",
                                         "ClientDescription",
                                         "ItemPrice",
                                         "DepartureDate",
                                         "AdditionalCost",
                                         "CreationTimeStamp",
                                         "InvoiceNum"};
                    // After removal, each "rpp" line keeps ClientCode, ArrivalDate, AmountDue,
                    // BalanceDue, PaymentDate, Payment and Status; Remove throws if any listed
                    // column is missing.
                    foreach (string s in Colsremove)
                    {
                        temp.Columns.Remove(s);
                    }

                    foreach (DataRow dr1 in temp.Rows)
                    {
                        // Both dates must parse; a merged row always carries the query's
                        // placeholder or a real payment date.
                        DateTime ArrivalDate = DateTime.Parse(dr1["ArrivalDate"].ToString());
                        DateTime PaymentDate = DateTime.Parse(dr1["PaymentDate"].ToString());
                        decimal balanceDue = decimal.Parse(dr1["BalanceDue"].ToString());
                        // Arrival is reduced to year plus two-digit month, so a March arrival in
                        // year Y becomes "Y03".
                        dr1["ArrivalDate"] = ArrivalDate.Year.ToString() + ArrivalDate.Month.ToString("#00");
                        // An overpayment leaves a negative balance, which is written as 0.00.
                        if (balanceDue < 0)
                        {
                            balanceDue = 0;
                            dr1["BalanceDue"] = balanceDue.ToString("f");
                        }

                        // The year-1000 placeholder marks a booking with no payment, and it is
                        // written as an empty field.
                        if (PaymentDate.Date == new DateTime(1000, 1, 1))
                        {
                            dr1["PaymentDate"] = "";
                        }
                        else
                        {
                            dr1["PaymentDate"] = PaymentDate.Date.ToShortDateString();
                        }
                        Items = Array.ConvertAll(dr1.ItemArray, ObjectToString);
                        string newline = string.Join(",", Items);
                        newline = "rpp," + newline;
                  sw.WriteLine(newline);
                    }
                    // Steps once per client row, so the bar reaches its maximum when every client
                    // has been written.
                    prgbar.PerformStep();
                }
            }
        }

        /// <summary>
        /// Lines are joined with bare commas and have no quoting, so any comma inside a value
        /// becomes a space. A single pass then shrinks double spaces, which means three spaces
        /// still end up as two.
        /// </summary>
        public static string ObjectToString(object obj)
        {
            string str = obj.ToString();
            int i = str.IndexOf(",");
            DateTime d = new DateTime(1000, 1, 1);
            if (i >= 0)
            {
                str = str.Replace(",", " ");
            }
            str = str.Replace("  ", " ");
            // The value is compared with the placeholder date formatted in the current culture, so
            // a placeholder date in a client row is blanked the same way.
            if (str == d.ToString())
            {
                str = "";
            }
            return str;
        }

        #endregion Public Methods

        #region Properties
        #region PersonCount
        private int _personCount = 0;

        public int PersonCount
        {
            get { return _personCount; }
        }
        #endregion

        #region CurrentPerson

        private int _currentPerson = 0;

        public int CurrentPerson
        {
            get { return _currentPerson; }
        }
        #endregion
        #endregion
    }
}
