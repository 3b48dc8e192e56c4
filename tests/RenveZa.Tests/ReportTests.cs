/*
 * Tests the person reports that PersonData builds from the sample database: the invalid ID report,
 * the mandatory fields report, and the export rows shown by the person list, with and without an
 * ID filter. Each test reads DataTable columns in row order and compares them with expected
 * arrays, and some also check that no database handles are left open.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenveZa.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Keeps row order, and ToString turns DBNull into an empty string.
        /// </summary>
        private static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void InvalidIdReportListsInvalidSaIdsAndIncompleteForeignIds()
        {
            string db = SampleHost.UseSampleDatabase();
            // The report is given this bar, so the test can check that the report drives it to its
            // maximum.
            ToolStripProgressBar bar = new ToolStripProgressBar();

            DataTable report = new PersonData(bar).GetInvalidIDRptPersonData();

            Assert.Equal(new[] { "JON002", "NOP007" }, Column(report, "AccountNumber"));
            Assert.Equal(new[] { "ID Number: The check digit is wrong.", "Date of Birth is mandatory." }, Column(report, "Message"));
            // "NONE" appears where the message names the date of birth as missing, and "N/A" on
            // the other row.
            Assert.Equal(new[] { "N/A", "NONE" }, Column(report, "DOB"));
            Assert.Equal(new[] { "0831234567", "0871234567" }, Column(report, "CellNumber"));
            Assert.Equal(bar.Maximum, bar.Value);
            // Every connection the report opened has been closed by the time it returns.
            Assert.Equal(0, SampleHost.OpenHandles(db));
        }

        [Fact]
        public void MandatoryFieldsReportListsMissingFieldsAndMissingCustomers()
        {
            SampleHost.UseSampleDatabase();
            PersonData data = new PersonData(new ToolStripProgressBar());
            // The export is built first, so the row count checked later shows that the report did
            // not add rows to it.
            DataTable export = data.GetExportPersonData();

            DataTable report = data.GetMandatoryFieldsRptPersonData();

            Assert.Equal(new[] { "GHO006", "NOA005", "NOC004", "NOP007" }, Column(report, "AccountNumber"));
            // GHO006 has no customer record, yet it is still listed, with CustFound "No".
            Assert.Equal(new[] { "No", "Yes", "Yes", "Yes" }, Column(report, "CustFound"));
            Assert.Equal(new[] { "NONE", "0851234567", "NONE", "0871234567" }, Column(report, "CellNumber"));
            Assert.Equal(new[] { "18 Main Road", "NONE", "16 Main Road", "20 Main Road" }, Column(report, "PropertyAddress1"));
            Assert.Equal(new[] { "N/A", "N/A", "N/A", "NONE" }, Column(report, "DOB"));
            // The report keeps to its own table, and can be asked for again.
            Assert.Equal(3, export.Rows.Count);
            // A second call returns the same accounts, so the first call leaves nothing behind
            // that duplicates or drops rows.
            Assert.Equal(Column(report, "AccountNumber"), Column(data.GetMandatoryFieldsRptPersonData(), "AccountNumber"));
        }

        [Fact]
        public void PersonListShowsExportRowsOfAllOrOfMatchingPersons()
        {
            string db = SampleHost.UseSampleDatabase();

            DataTable all = (DataTable)SampleHost.Field<DataGridView>(new frmPersonList(), "dgvPersons").DataSource;
            // With an ID number, the list holds only the persons with that number, here JON002 and
            // SMI001.
            DataTable matching = (DataTable)SampleHost.Field<DataGridView>(new frmPersonList("800101500908"), "dgvPersons").DataSource;

            Assert.Equal(new[] { "JON002", "MUL003", "SMI001" }, Column(all, "Unique Ref"));
            Assert.Equal(new[] { "JON002", "SMI001" }, Column(matching, "Unique Ref"));
            Assert.Equal(0, SampleHost.OpenHandles(db));

            // With ShowInvalidID every person with a valid ID or passport is listed, each value
            // under its own column and the reason in Message.
            PersonData data = new PersonData();
            data.ShowInvalidID = true;
            DataTable invalid = data.GetExportPersonData();
            // Dates are formatted as short dates in the current culture, so the expected values
            // are built the same way, and rows without a date give "".
            Assert.Equal(new[] { "", new System.DateTime(2025, 1, 1).ToShortDateString(), "", "", new System.DateTime(2026, 1, 1).ToShortDateString() }, Column(invalid, "Date Opened"));
            Assert.Equal(new[] { "ID Number: The check digit is wrong.", "", "", "", "" }, Column(invalid, "Message"));
        }
    }
}
