using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace RenveZa.Tests
{
    public class ExportTests
    {
        private static string Day(int month, int day)
        {
            return new DateTime(2026, month, day).ToShortDateString();
        }

        [Fact]
        public void ExportFileHasAClientLineAndPaymentLinesForEachExportableClient()
        {
            SampleHost.UseSampleDatabase();
            string file = Path.Combine(SampleHost.Folder, "TpnExport.csv");

            Export export = new Export();
            export.ExportToFile("AGY01", file, new ToolStripProgressBar());

            string[] lines = File.ReadAllLines(file);
            Assert.StartsWith("Tpn Agency Code,Unique Ref,Account type,Registration Number,ID Number,Other ID,Date of Birth,", lines[0]);
            // No cell number, no property address, no customer row and a missing date of birth
            // keep NOC004, NOA005, GHO006 and NOP007 out.
            Assert.Equal(new[] { "AGY01,JON002", "AGY01,MUL003", "AGY01,SMI001" }, lines.Where(l => l.StartsWith("AGY01,")).Select(l => l.Substring(0, 12)));
            // An invalid SA ID is replaced by the passport and date of birth.
            Assert.StartsWith("AGY01,JON002,R,,,A1234567," + new DateTime(1980, 1, 1).ToShortDateString() + ",Mary,Jones,0831234567,", lines[1]);
            Assert.Equal("rpp,JON002,202611,400.00,0.00," + Day(11, 5) + ",400.00,POT", lines[2]);

            string[] smith = lines.SkipWhile(l => !l.StartsWith("AGY01,SMI001,")).ToArray();
            Assert.StartsWith("AGY01,SMI001,R,,8001015009087,,,John,Smith,0821234567,0115550101,john@example.com,12 Main Road,", smith[0]);
            // An open contract (no end date) is O with no Date Closed; a closed one is C with its end date.
            int opened = Array.IndexOf(lines[0].Split(','), "Date Opened");
            Assert.Equal(new[] { Day(1, 1), "O", "" }, smith[0].Split(',').Skip(opened).Take(3));
            Assert.Equal(new[] { new DateTime(2025, 1, 1).ToShortDateString(), "C", Day(6, 30) }, lines.Single(l => l.StartsWith("AGY01,MUL003,")).Split(',').Skip(opened).Take(3));
            Assert.Equal(new[]
            {
                // Two payments on one booking are merged, dated by the later one.
                "rpp,SMI001,202609,500.00,0.00," + Day(9, 5) + ",500.00,POT",
                // No payment: the placeholder date is left blank and the payment is 0.00.
                "rpp,SMI001,202610,500.00,500.00,,0.00,DNP",
                // An overpayment of the price and extra costs shows a balance of 0.00.
                "rpp,SMI001,202611,550.00,0.00," + Day(11, 2) + ",600.00,POT",
                "rpp,SMI001,202612,500.00,0.00," + Day(12, 10) + ",500.00,PL",
                "rpp,SMI001,202608,500.00,400.00," + Day(8, 5) + ",100.00,PP"
            }, smith.Skip(1));

            // Show all keeps a row for each payment, with the balance left after it: 500 less 200, less 300.
            Assert.Equal(new[] { "300.00 PP", "0.00 POT" }, export.FillDataShowAll("SMI001").Rows.Cast<DataRow>()
                .Where(r => r["BookingNumber"].ToString() == "1001").Select(r => r["BalanceDue"] + " " + r["Status"]));
        }

        [Fact]
        public void ExportAndMailPutsTheFileInTheOutboxAsDraftOrSentMessage()
        {
            string outbox = Path.Combine(SampleHost.Folder, "Outbox");
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
            string file = Path.Combine(SampleHost.Folder, "TpnMail.csv");
            File.WriteAllText(file, "Tpn Agency Code,Unique Ref\n");
            frmMain form = new frmMain();
            SampleHost.Field<SaveFileDialog>(form, "saveFileDialog1").FileName = file;

            foreach (bool direct in new[] { false, true })
            {
                if (Directory.Exists(outbox))
                    Directory.Delete(outbox, true);
                SampleHost.SetField(form, "_SaveAndMail", true);
                SampleHost.Field<CheckBox>(form, "chkSendEmail").Checked = direct;

                SampleHost.Call(form, "exportFileDataWorker_RunWorkerCompleted", form, new RunWorkerCompletedEventArgs(null, null, false));

                string message = File.ReadAllText(Directory.GetFiles(outbox).Single());
                Assert.Contains("To: data@tpn.co.za\r\nSubject: TPN Export\r\n", message);
                Assert.Equal(!direct, message.Contains("X-Unsent: 1"));
                Assert.Contains("filename=\"TpnMail.csv\"", message);
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(file)), message);
                Assert.False(SampleHost.Field<bool>(form, "_SaveAndMail"));
            }

            // Cancelling the save dialog of Export And Mail leaves a later plain Save unmailed.
            SampleHost.Field<TextBox>(form, "txtTpnCode").Text = "AGY01";
            SampleHost.Answering(DialogResult.Cancel, () => SampleHost.Call(form, "btnExportMail_Click", form, EventArgs.Empty));
            Assert.False(SampleHost.Field<bool>(form, "_SaveAndMail"));

            // A file that can't be written cancels the export, so it is neither opened nor mailed.
            SampleHost.UseSampleDatabase();
            SampleHost.SetField(form, "_export", new Export());
            SampleHost.Field<SaveFileDialog>(form, "saveFileDialog1").FileName = Path.Combine(SampleHost.Folder, "missing", "TpnMail.csv");
            DoWorkEventArgs work = new DoWorkEventArgs(null);
            IntPtr handle = form.Handle; // Invoke needs the window handle.
            SampleHost.Answering(DialogResult.OK, () => SampleHost.Call(form, "exportFileDataWorker_DoWork", form, work));
            Assert.True(work.Cancel);
        }

        [Theory]
        [InlineData("8001015009087", "")]
        [InlineData("800101500908", "Must be 13 digits long.")]
        [InlineData("80010150090A7", "May only contain digits.")]
        [InlineData("8002305009087", "The first six digits are not a valid date of birth.")]
        [InlineData("8001015009287", "The citizenship digit must be 0 or 1.")]
        [InlineData("8001015009088", "The check digit is wrong.")]
        public void IdNumberRules(string id, string reason)
        {
            string message = "earlier";

            Assert.Equal(reason == "", IdNoValidator.IsIdNoValid(id, ref message));
            Assert.Equal(reason, message);
        }
    }
}
