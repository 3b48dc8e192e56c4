/*
 * Drives an export window backed by the registry, a per-user settings store and a set of data-set
 * definitions in an XML file. On load, LoadDatasets or the lite check fills and selects the
 * data-set combo, and each selection runs GetDatasetPathFromDatasetName, which works out the
 * database and Pastel paths, saves a connection string and builds a new Export on
 * dataSetLoadWorker. The export buttons stay disabled until that worker finishes. Save and mail
 * exports run through exportFileDataWorker, and its completion handler opens or mails the file.
 * Closing the form can restore the EvoInt registry value that a Pastel data-set selection removed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using ZalvoviaConnector.Classes;

using Microsoft.Win32;
using System.Deployment.Application;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace RenveZa
{
    public partial class frmMain : Form
    {
        #region Variables

        /// <summary>
        /// Per-user registry key for this tool, under HKEY_CURRENT_USER. It holds the Application
        /// Path, Path, PastelPath and SettingsPath values copied from the self-storage or
        /// reservations key.
        /// </summary>
        readonly String KeyName = "Software\\RenveZa_SS";

        /// <summary>
        /// Created in frmMain_Load with the status-bar progress bar and disposed in Dispose. The
        /// report buttons use it.
        /// </summary>
        frmReport _report;
        /// <summary>
        /// Replaced on each data-set load by dataSetLoadWorker_DoWork. The export worker reads it,
        /// so an export before the first load finishes would find it null; the disabled buttons
        /// prevent that.
        /// </summary>
        Export _export;
        /// <summary>
        /// Set only by btnExportMail_Click. It tells exportFileDataWorker_RunWorkerCompleted to
        /// mail the file instead of opening it, and is cleared there.
        /// </summary>
        private bool _SaveAndMail = false;
        /// <summary>
        /// True when CheckLiteVersion finds its registry value. In that case the XML data sets are
        /// skipped and Default is built from fixed folders under the user profile.
        /// </summary>
        bool blnLiteVersion;
        /// <summary>
        /// Set when a Pastel-type data set removes EvoInt. ResetEvolutionRegKey writes EvoInt back
        /// on close only while this is true.
        /// </summary>
        bool _mustResetEvolutionRegistry = false;
       
        #endregion
                
        /// <summary>
        /// Shows the deployed version in the title for network deployments and loads the saved
        /// agency code. txtTpnCode_Validating writes the code back.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                this.Text = "Export TPN " + ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
            }
            Properties.Settings settings = new Properties.Settings();
            txtTpnCode.Text = settings.TpnAgencyCode;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The lite check must come before any data-set selection, because
            // GetDatasetPathFromDatasetName branches on blnLiteVersion.
            blnLiteVersion = CheckLiteVersion();
            if (!blnLiteVersion)
                this.LoadDatasets();
            else
                cboDataSets.SelectedIndex = 0;
            // Created after the data-set selection, so it already exists once the report buttons
            // are enabled.
            _report = new frmReport(exportProgress);            
         }

      

        /// <summary>
        /// Opens a person list for the clicked row, keyed by the text in the row's third column.
        /// RowIndex -1 is the header row and is ignored.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                frmPersonList frmPers = new frmPersonList(dataGridView1[2, e.RowIndex].Value.ToString());
                frmPers.Show();

            }
        }

        private void showListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPersonList frmPers = new frmPersonList();
            frmPers.Show();
        }

        /// <summary>
        /// Each header click sorts that column ascending. There is no descending toggle.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            dataGridView1.Sort(dataGridView1.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Ascending);
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the grid 10 pixels from the left and sized to the form. For example, a 300 by
            // 250 form gives a 260 by 100 grid.
            dataGridView1.SetBounds(10, dataGridView1.Bounds.Top, Width - 40, Height - 150);
        }

        /// <summary>
        /// Needs a non-empty agency code, then asks for a target file named TpnExport followed by a
        /// 14-digit timestamp. The buttons are disabled and the export worker is started; the
        /// completion handler undoes both.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtTpnCode.Text != "")
            {


                saveFileDialog1.FileName = "TpnExport" + DateTime.Now.ToString("yyyyMMddHHmmss");

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.exportProgress.Maximum = 100;
                    this.exportProgress.Value = 1;
                    this.exportProgress.Visible = true;
                    this.Refresh();
                    this.EnableButtons(false);
                    exportFileDataWorker.RunWorkerAsync("save");
                }

            }
            else
            {
                MessageBox.Show("Please enter Tpn Agency code");
            }
        }

        /// <summary>
        /// Opens a modal person list with no filter.
        /// </summary>
        private void btnShowPerson_Click(object sender, EventArgs e)
        {
            frmPersonList frmPers = new frmPersonList();
            frmPers.ShowDialog();
        }

        private void exportFileDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke runs the whole export on the UI thread, which owns txtTpnCode,
            // saveFileDialog1 and exportProgress. The worker thread blocks until it returns, and
            // e.Cancel is set from inside the delegate.
            this.Invoke(new EventHandler(delegate
            {
                try
                {
                    _export.ExportToFile(txtTpnCode.Text, saveFileDialog1.FileName, exportProgress);
                }
                catch (OleDbException dbEx)
                {
                    if (dbEx.ErrorCode == -2147217904) //-2147217904
                        MessageBox.Show("Error accessing the database.\nThis could be because the database is out of date.");
                    else
                        MessageBox.Show("The following error has occured: " + dbEx.Message);
                    // Setting Cancel makes RunWorkerCompleted see Cancelled, so a failed export
                    // neither opens nor mails the file.
                    e.Cancel = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("The following error has occored: " + ex.Message);
                    e.Cancel = true;
                }
            }));
        }

        /// <summary>
        /// Runs on the UI thread after the export. When it was not cancelled, the file is either
        /// opened with its associated program or, after Export And Mail, attached to a MAPI
        /// message.
        /// </summary>
        private void exportFileDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (_SaveAndMail)
                {
                    _SaveAndMail = false;
                    SendFileTo.MAPI mailClient = new SendFileTo.MAPI();
                    mailClient.AddAttachment(saveFileDialog1.FileName);
                    mailClient.AddRecipientTo("data@tpn.co.za");
                    // When checked the message goes out without a window; otherwise the mail
                    // client shows the message for the user to finish.
                    if (chkSendEmail.Checked)
                        mailClient.SendMailDirect("TPN Export", "");
                    else
                        mailClient.SendMailPopup("TPN Export", "");

                    
                }
                else
                    Process.Start(saveFileDialog1.FileName);
            }

            // The mail flag, the buttons and the progress bar are reset whether or not the export
            // succeeded.
            _SaveAndMail = false;
            this.EnableButtons(true);
            this.exportProgress.Maximum = 100;
            this.exportProgress.Value = 1;
            this.exportProgress.Visible = false;
            

        }

        /// <summary>
        /// Shows the progress bar before the report runs, so _report can drive it. Nothing here
        /// hides it again.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            this.exportProgress.Visible = true;
            _report.ShowInvalidIDReport();
            this.Refresh();
        }
              

        /// <summary>
        /// Clears the grid's columns and binds it to the export data on the UI thread, so columns
        /// are regenerated from the new source.
        /// </summary>
        private void fillDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new EventHandler(delegate
            {
                dataGridView1.Columns.Clear();
                dataGridView1.DataSource = _export.FillExportData();
            }));
        }

        /// <summary>
        /// Saves the agency code each time the text box validates, so the next session starts with
        /// it in the constructor.
        /// </summary>
        private void txtTpnCode_Validating(object sender, CancelEventArgs e)
        {
            Properties.Settings settings = new Properties.Settings();
            settings.TpnAgencyCode = txtTpnCode.Text;
            settings.Save();
        }

        /// <summary>
        /// btnClose is also the form's CancelButton, so Escape closes the form the same way.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fires on user selection and also when code sets the combo's Text or SelectedIndex, as
        /// LoadDatasets, frmMain_Load and the failure path in GetDatasetPathFromDatasetName do.
        /// </summary>
        private void cboDataSets_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.GetDatasetPathFromDatasetName(cboDataSets.Text);        
        }

        /// <summary>
        /// Builds a new Export from the settings saved just before the worker started.
        /// </summary>
        private void dataSetLoadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _export = new Export();
            // If a newer selection called CancelAsync while this run was working, the run reports
            // Cancelled so the completion handler starts again.
            e.Cancel = dataSetLoadWorker.CancellationPending;
        }

        /// <summary>
        /// A cancelled run is restarted so the Export matches the latest saved settings. For
        /// example, two quick selections make the second cancel the first, and the rerun uses the
        /// second's settings. Buttons are enabled only after an uncancelled run.
        /// </summary>
        private void dataSetLoadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                dataSetLoadWorker.RunWorkerAsync();
            else
                this.EnableButtons(true);
            
        }

        /// <summary>
        /// Same pattern as btnReport_Click, for the mandatory-field report.
        /// </summary>
        private void btnEmtyReport_Click(object sender, EventArgs e)
        {
            this.exportProgress.Visible = true;
            _report.ShowMandatoryFieldReport();
            this.Refresh();
        }

        /// <summary>
        /// Same checks and setup as btnSave_Click, but with _SaveAndMail set first so the
        /// completion handler mails the file.
        /// </summary>
        private void btnExportMail_Click(object sender, EventArgs e)
        {
            
            
            if (txtTpnCode.Text != "")
            {
                

                saveFileDialog1.FileName = "TpnExport" + DateTime.Now.ToString("yyyyMMddHHmmss");

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _SaveAndMail = true;
                    this.exportProgress.Maximum = 100;
                    this.exportProgress.Value = 1;
                    this.exportProgress.Visible = true;
                    this.Refresh();
                    this.EnableButtons(false);
                    exportFileDataWorker.RunWorkerAsync();
                }

            }
            else
            {
                MessageBox.Show("Please enter Tpn Agency code");
            }
            
        }

        #region Datasets

        /// <summary>
        /// Fills cboDataSets from the data-set XML file and restores the saved selection. When this
        /// tool's key is missing, it is built from another product's key and the application
        /// restarts.
        /// </summary>
        private void LoadDatasets()
        {
            Microsoft.Win32.RegistryKey RenveZaRegkey = Registry.CurrentUser.OpenSubKey(KeyName, true);
            if (RenveZaRegkey != null)
            {
                // Refreshes Path and PastelPath in this tool's key before they are read.
                UpdateKeyValues();
                Properties.Settings settings = new Properties.Settings();
                try
                {

                    // Without SettingsPath, the file is looked for under Application Path. For
                    // example, Application Path C:\App gives C:\App\Settings\Database Sets.xml.
                    if (RenveZaRegkey.GetValue("SettingsPath") == null)
                        settings.SettingsPath = RenveZaRegkey.GetValue("Application Path").ToString() + "\\Settings" + "\\Database Sets.xml";
                    else
                        settings.SettingsPath = RenveZaRegkey.GetValue("SettingsPath").ToString() + "\\Database Sets.xml";

                    // A missing file falls back to the roaming application-data folder. If that
                    // file is also missing, the reader throws and the catch below takes over.
                    if (!File.Exists(settings.SettingsPath))
                    {
                        settings.SettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Zalvovia Self Storage" + "\\Settings\\Database Sets.xml";
                    }

                    XmlTextReader reader = new XmlTextReader(settings.SettingsPath);
                    cboDataSets.Items.Clear();
                    // Default is always the first entry, followed by one entry per row element,
                    // taken from its SetDescription attribute.
                    cboDataSets.Items.Add("Default");
                    while (reader.Read())
                    {
                        if (reader.Name == "z:row")
                        {
                            cboDataSets.Items.Add(reader.GetAttribute("SetDescription"));

                        }
                    }
                    reader.Close();

                    // The saved selection is restored by text. This raises SelectedIndexChanged,
                    // which loads that data set from the settings saved here.
                    settings.Save();
                    cboDataSets.Text = settings.SelectedDataset;
                }
                catch (Exception)
                {
                    MessageBox.Show("Error accessing settings folder of Zalvovia Self Storage. The datasets cannot be used."
                        , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Setting the text also raises SelectedIndexChanged, so Default is loaded even
                    // when the file could not be read.
                    cboDataSets.Text = "Default";

                   

                }
            }
            else
            {
                // CreateSubKey makes this tool's key, which is filled from Zalvovia Self Storage
                // or, failing that, Zalvovia Reservations.
                Microsoft.Win32.RegistryKey ZalvoviaTPCregkey = Registry.CurrentUser.CreateSubKey(KeyName);
                // The self-storage key is preferred as the source. Its Application Path,
                // PastelPath and Path values are copied into the new key.
                Microsoft.Win32.RegistryKey ZalvoviaSelfRegkey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Self Storage", true);
                if (ZalvoviaSelfRegkey != null)
                {

                    Registry.SetValue(ZalvoviaTPCregkey.Name, "Application Path", ZalvoviaSelfRegkey.GetValue("Application Path"));
                    Registry.SetValue(ZalvoviaTPCregkey.Name, "PastelPath", ZalvoviaSelfRegkey.GetValue("PastelPath"));
                    Registry.SetValue(ZalvoviaTPCregkey.Name, "Path", ZalvoviaSelfRegkey.GetValue("Path"));

                    if (ZalvoviaSelfRegkey.GetValue("SettingsPath") != null)
                    {
                        Registry.SetValue(ZalvoviaTPCregkey.Name, "SettingsPath", ZalvoviaSelfRegkey.GetValue("SettingsPath"));
                    }
                    else
                    {
                        // Concatenated with no separator, so the value ends in a backslash only if
                        // Application Path had one. For example, C:\App\ gives C:\App\Settings.
                        Registry.SetValue(ZalvoviaTPCregkey.Name, "SettingsPath", ZalvoviaSelfRegkey.GetValue("Application Path") + @"Settings");
                    }
                     
                    // When the source has no SettingsPath, or it names a folder that does not
                    // exist, SettingsPath is replaced with the full file path under the roaming
                    // application-data folder.
                    var path = ZalvoviaSelfRegkey.GetValue("SettingsPath");

                    if (path == null)
                    {
                        Registry.SetValue(ZalvoviaTPCregkey.Name, "SettingsPath", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Zalvovia Self Storage\\Settings\\Database Sets.xml");
                    }
                    else if (!Directory.Exists(ZalvoviaSelfRegkey.GetValue("SettingsPath").ToString()))
                    { //directory does not exist
                        Registry.SetValue(ZalvoviaTPCregkey.Name, "SettingsPath", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Zalvovia Self Storage\\Settings\\Database Sets.xml");
                    }


                    ZalvoviaSelfRegkey.Close();
                    // The restarted instance finds the key and takes the branch above.
                    Application.Restart();
                }
                else
                {
                    //Zalvovia Reservations
                    Microsoft.Win32.RegistryKey ZalvoviaReservationkey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Reservations", true);

                    Registry.SetValue(ZalvoviaTPCregkey.Name, "Application Path", ZalvoviaReservationkey.GetValue("Application Path"));
                    Registry.SetValue(ZalvoviaTPCregkey.Name, "PastelPath", ZalvoviaReservationkey.GetValue("PastelPath"));
                    Registry.SetValue(ZalvoviaTPCregkey.Name, "Path", ZalvoviaReservationkey.GetValue("Path"));

                    if (ZalvoviaReservationkey.GetValue("SettingsPath") != null)
                    {
                        Registry.SetValue(ZalvoviaTPCregkey.Name, "SettingsPath", ZalvoviaReservationkey.GetValue("SettingsPath"));
                    }
                    else
                    {
                        Registry.SetValue(ZalvoviaTPCregkey.Name, "SettingsPath", ZalvoviaReservationkey.GetValue("Application Path") + @"Settings");
                    }

                    ZalvoviaReservationkey.Close();
                    Application.Restart();
                }

                ZalvoviaTPCregkey.Close();
            }
        }

        /// <summary>
        /// Copies PastelPath and Path into this tool's key from the self-storage key or, if that is
        /// absent, from the reservations key. With neither, nothing changes.
        /// </summary>
        private void UpdateKeyValues()
        {

            Microsoft.Win32.RegistryKey regkey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Self Storage", true);

            // CreateSubKey opens the key if it exists, so this does not replace existing values.
            Microsoft.Win32.RegistryKey RenveZaRegkey = Registry.CurrentUser.CreateSubKey(KeyName);
            if (regkey != null)
            {
                Registry.SetValue(RenveZaRegkey.Name, "PastelPath", regkey.GetValue("PastelPath"));
                Registry.SetValue(RenveZaRegkey.Name, "Path", regkey.GetValue("Path"));

                regkey.Close();
            }
            else
            {
                Microsoft.Win32.RegistryKey regkeyReserve = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Reservations", true);
                if (regkeyReserve != null)
                {
                    Registry.SetValue(RenveZaRegkey.Name, "PastelPath", regkeyReserve.GetValue("PastelPath"));
                    Registry.SetValue(RenveZaRegkey.Name, "Path", regkeyReserve.GetValue("Path"));
                    regkeyReserve.Close();
                }
            }

        }

        /// <summary>
        /// Resolves the database and Pastel locations for a data-set name, then records the
        /// interface type. It saves the connection string and starts a reload of Export. The name
        /// argument is not read; cboDataSets.Text is used instead.
        /// </summary>
        private void GetDatasetPathFromDatasetName(string datasetName)
        {

            #region Check reservation addins path

            Microsoft.Win32.RegistryKey ZalvoviaTPCregkey = Registry.CurrentUser.OpenSubKey(KeyName, true);
            // Creating and closing the key first ensures the writable OpenSubKey below finds it.
            // This tool's startup folder is recorded there on every selection.
            Registry.CurrentUser.CreateSubKey(@"Software\Zalvovia Add-Inns").Close();
            Microsoft.Win32.RegistryKey ReservationAddInnPathKey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Add-Inns", true);

            ReservationAddInnPathKey.SetValue("TpnCreditCheckPathSS", Application.StartupPath);
            ReservationAddInnPathKey.Close();




            #endregion

            // With this tool's key missing, only the startup-path write above happens.
            if (ZalvoviaTPCregkey != null)
            {
                RenveZa.Properties.Settings settings = new Properties.Settings();
                settings.ReservationsPath = ZalvoviaTPCregkey.GetValue("Application Path").ToString();

                string strDb = "", strPastel = "";
                try
                {
                    // An empty saved selection, as on a first run, is treated as Default whatever
                    // the combo shows. Otherwise the combo's text becomes the selection.
                    if (settings.SelectedDataset == "")
                    {
                        settings.SelectedDataset = "Default";
                    }
                    else
                    {
                        settings.SelectedDataset = cboDataSets.Text;
                    }

                    if (settings.SelectedDataset == "Default")
                    {
                        if (!blnLiteVersion)
                        {
                            strDb = ZalvoviaTPCregkey.GetValue("Path").ToString(); 
                            strPastel = ZalvoviaTPCregkey.GetValue("PastelPath").ToString();
                            settings.InterfaceType = (int)TPInterfaceType.Zalvovia;

                            // A Pastel value without a backslash is not treated as a folder. An
                            // Evolution connection is tried first, and an empty result switches
                            // InterfaceType to Evolution and sets the EvoInt value.
                            if (!strPastel.Contains("\\"))
                            {
                                ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(strDb);
                                string connection = ZalvoviaApp.ConnectEvolution();
                                if (connection == "")
                                {
                                    settings.InterfaceType = (int)TPInterfaceType.Evolution;
                                    AddEvolutionRegKey();
                                }
                            }
                            else
                            {
                                // A folder path means the Pastel InterfaceType. EvoInt is removed
                                // now and flagged so ResetEvolutionRegKey can put it back when the
                                // form closes.
                                settings.InterfaceType = (int)TPInterfaceType.Pastel;
                                _mustResetEvolutionRegistry = true;
                                RemoveEvolutionRegKey();

                            }
                        }
                        else
                        {
                            // Lite Default builds fixed paths under the user profile. A Path value
                            // of "0" in the self-storage key selects the Clean database and
                            // NOVCPAST folder; any other value selects the Test pair.
                            Microsoft.Win32.RegistryKey ZalvoviaSSregkey = Registry.CurrentUser.OpenSubKey("Software\\Zalvovia Self Storage");
                            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                            string database = ZalvoviaSSregkey.GetValue("Path").ToString();
                            if (database == "0")
                            {
                                strDb = strPath + "\\ZalvoviaData\\ZalvoviaCleanDB.mdb";
                                strPastel = strPath + "\\PastelData\\NOVCPAST\\";
                            }
                            else
                            {
                                strDb = strPath + "\\ZalvoviaData\\ZalvoviaTestDB.mdb";
                                strPastel = strPath + "\\PastelData\\NOVTPAST\\";
                            }
                        }

                    }
                    else
                    {
                        // Finds the first row whose SetDescription equals the combo text and takes
                        // its database and Pastel values. It applies the same interface-type rules
                        // as the Default branch. If no row matches, both paths stay empty and the
                        // check below fails.
                        XmlTextReader reader = new XmlTextReader(settings.SettingsPath);
                        while (reader.Read())
                        {
                            if (reader.Name == "z:row")
                            {
                                if (reader.GetAttribute("SetDescription") == cboDataSets.Text)
                                {

                                    strDb = reader.GetAttribute("ZalvoviaDb");
                                    strPastel = reader.GetAttribute("PastelTrust");
                                    settings.InterfaceType = (int)TPInterfaceType.Zalvovia;
                                    if (!strPastel.Contains("\\"))
                                    {
                                        ZalvoviaConnector.Classes.DatabaseContext.SetConnectionString(strDb);
                                        string connection = ZalvoviaApp.ConnectEvolution();
                                        if (connection == "")
                                        {
                                            settings.InterfaceType = (int)TPInterfaceType.Evolution;
                                            AddEvolutionRegKey();
                                        }
                                    }
                                    else
                                    {
                                        settings.InterfaceType = (int)TPInterfaceType.Pastel;
                                        _mustResetEvolutionRegistry = true;
                                        RemoveEvolutionRegKey();
                                    }

                                    break;
                                }
                            }
                        }
                        reader.Close();
                    }

                    // && binds tighter than ||, so a value containing Provider=SQL passes without
                    // any folder or file check. For example, a Jet path passes only if both the
                    // .mdb file and the Pastel folder exist.
                    if (Directory.Exists(strPastel) && File.Exists(strDb)
                        || strDb.Contains("Provider=SQL"))
                    {
                        string connectionString = "";
                        // A value containing Provider=SQL is already a full OLE DB connection
                        // string. Anything else is treated as a path to an Access file and wrapped
                        // in a Jet 4.0 connection string.
                        if (strDb.Contains("Provider=SQL"))
                        {
                            connectionString = strDb;
                        }
                        else
                        {
                            connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + strDb +
                                               "';Persist Security Info=True;Jet OLEDB:Database Password=<database-password>";
                        }

                        settings.ConnectionString = connectionString;
                        settings.PastelCompany = strPastel;
                        settings.Save();
                        // A busy worker is only asked to cancel. Its completion handler then
                        // restarts it with the settings just saved, so only one load runs at a
                        // time.
                        if (dataSetLoadWorker.IsBusy)
                            dataSetLoadWorker.CancelAsync();
                        else
                        {
                            EnableButtons(false);
                            dataSetLoadWorker.RunWorkerAsync();
                        }

                    }
                    else if (cboDataSets.Text != "Default")
                    {
                        // Resetting the combo to Default raises SelectedIndexChanged, which runs
                        // this method again for the default paths.
                        MessageBox.Show("Can't access the Dataset.");
                        cboDataSets.Text = "Default";
                        settings.SelectedDataset = "Default";
                    }
                    else
                    {
                        MessageBox.Show("Can't access the default database and pastel path.");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                ZalvoviaTPCregkey.Close();
                this.Refresh();
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Switches the export and report buttons as a group. The chained assignment sets btnSave
        /// and btnReport to the same value.
        /// </summary>
        private void EnableButtons(bool Enable)
        {
            btnSave.Enabled =
            btnReport.Enabled = Enable;
            btnEmtyReport.Enabled = Enable;
            btnExportMail.Enabled = Enable;
        }

        /// <summary>
        /// Returns true when the DefaultValue value exists under CurrentVersion. A missing value,
        /// or a missing key, ends in NullReferenceException and gives false.
        /// </summary>
        private bool CheckLiteVersion()
        {
            Microsoft.Win32.RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion", true);
            bool blnLite = false;

          
            try
            {
                string theValue = regkey.GetValue("DefaultValue").ToString();
                blnLite = true;
            }
            catch (NullReferenceException)
            {
                blnLite = false;
            }
            return blnLite;
        }        

        /// <summary>
        /// Writes EvoInt as the string "1" under CurrentVersion in HKEY_CURRENT_USER. It is called
        /// when the Evolution connection attempt returns an empty string.
        /// </summary>
        private void AddEvolutionRegKey()
        {

            RegistryParser pa = new RegistryParser(RegMainKey.CURRENT_USER);
            pa.SetKeyValue(@"Software\Microsoft\Windows\CurrentVersion", "EvoInt", "1");
        }

        /// <summary>
        /// Writes EvoInt back only when the self-storage key's Third Party Interface value is
        /// "PastelEVO" and a Pastel selection removed EvoInt during this session.
        /// </summary>
        private void ResetEvolutionRegKey()
        {
            RegistryParser pa = new RegistryParser(RegMainKey.CURRENT_USER);
            string val = pa.GetKeyValue(@"Software\Zalvovia Self Storage", "Third Party Interface");

            if (val == "PastelEVO" && _mustResetEvolutionRegistry)
            {
                pa.SetKeyValue(@"Software\Microsoft\Windows\CurrentVersion", "EvoInt", "1");
            }
        }

        /// <summary>
        /// Deletes EvoInt from the CurrentVersion key while a Pastel-type data set is in use.
        /// </summary>
        private void RemoveEvolutionRegKey()
        {
            RegistryParser pa = new RegistryParser(RegMainKey.CURRENT_USER);
            pa.RemoveKeyValue(@"Software\Microsoft\Windows\CurrentVersion", "EvoInt");
        }

        #endregion
      
        /// <summary>
        /// Runs on every close, including through the Close button and Escape, so any EvoInt
        /// removal from this session is restored.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
           ResetEvolutionRegKey();
        }
    }
}
