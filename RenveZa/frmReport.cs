using System.Data;
using System.Windows.Forms;

namespace RenveZa
{
    /// <summary>
    /// Shows the Invalid ID and Mandatory Fields reports. frmMain builds it once and shows it again
    /// for every report.
    /// </summary>
    public partial class frmReport : Form
    {
        private ToolStripProgressBar _exportProgress;

        public frmReport(ToolStripProgressBar exportProgress)
        {
            InitializeComponent();
            _exportProgress = exportProgress;
        }

        public void ShowInvalidIDReport()
        {
            ShowReport("Invalid ID Report", new PersonData(_exportProgress).GetInvalidIDRptPersonData());
        }

        public void ShowMandatoryFieldReport()
        {
            ShowReport("Mandatory Fields Report", new PersonData(_exportProgress).GetMandatoryFieldsRptPersonData());
        }

        private void ShowReport(string title, DataTable reportData)
        {
            this.Text = title;
            dgvReport.DataSource = reportData;
            this.ShowDialog();
        }
    }
}
