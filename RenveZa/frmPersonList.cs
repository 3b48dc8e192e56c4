using System.Windows.Forms;

namespace RenveZa
{
    /// <summary>
    /// Lists the export rows of every exportable person, or of those whose customer code or ID
    /// number contains the given code.
    /// </summary>
    public partial class frmPersonList : Form
    {
        public frmPersonList()
        {
            InitializeComponent();
            dgvPersons.DataSource = new PersonData().GetExportPersonData();
        }

        public frmPersonList(string code)
        {
            InitializeComponent();
            dgvPersons.DataSource = new PersonData().GetPersonContains(code);
        }
    }
}
