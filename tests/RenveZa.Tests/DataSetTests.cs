/*
 * Checks that choosing a database set on the main form saves the matching connection string,
 * Pastel company and interface type to the settings. It also checks that the EvoInt value under
 * CurrentVersion is removed for a Pastel folder and put back on close or when an Evolution set is
 * chosen. The test first sets up a sample database, current-user registry keys and two Database
 * Sets.xml files. It then drives the form's private members through SampleHost and waits for the
 * background loader before reading the settings again.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RenveZa.Properties;
using Xunit;
using ZalvoviaConnector.Classes;

namespace RenveZa.Tests
{
    public class DataSetTests
    {
        /// <summary>
        /// Used with the current-user root, so EvoInt is read and written per user.
        /// </summary>
        private const string CurrentVersion = @"Software\Microsoft\Windows\CurrentVersion";

        [Fact]
        public void ChoosingADataSetSavesItsConnectionAndInterfaceType()
        {
            string db = SampleHost.UseSampleDatabase();
            // Creates the company folder that PastelPath names below.
            Directory.CreateDirectory(Path.Combine(SampleHost.Folder, "Pastel", "DEMO"));
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\RenveZa_SS"))
            {
                key.SetValue("Application Path", SampleHost.Folder);
                key.SetValue("SettingsPath", SampleHost.Folder);
            }
            RegistryParser registry = new RegistryParser(RegMainKey.CURRENT_USER);
            // Each start copies the host's Path and PastelPath; a backslash marks a Pastel company folder.
            registry.SetKeyValue(@"Software\Zalvovia Self Storage", "Path", db);
            registry.SetKeyValue(@"Software\Zalvovia Self Storage", "PastelPath", SampleHost.Folder + "\\Pastel\\DEMO");
            registry.SetKeyValue(@"Software\Zalvovia Self Storage", "Third Party Interface", "PastelEVO");
            // EvoInt starts as "1", so the test can see it removed and then restored.
            registry.SetKeyValue(CurrentVersion, "EvoInt", "1");
            // The sets file in the SettingsPath folder is read, not the one under ApplicationData.
            File.WriteAllText(Path.Combine(SampleHost.Folder, "Database Sets.xml"), "<xml xmlns:z='#RowsetSchema'><z:row SetDescription='Evolution' ZalvoviaDb='Provider=SQLOLEDB;Data Source=" + db + "' PastelTrust='EVODEMO'/></xml>");
            string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zalvovia Self Storage", "Settings");
            Directory.CreateDirectory(appData);
            // This file holds an empty rowset, so the Evolution entry can only come from the file
            // in the SettingsPath folder.
            File.WriteAllText(Path.Combine(appData, "Database Sets.xml"), "<xml/>");
            Settings settings = new Settings();
            // "Default" is saved first, so the first load uses the registry Path, which gives the
            // Jet connection checked below.
            settings.SelectedDataset = "Default";
            settings.Save();

            frmMain form = new frmMain();
            ComboBox dataSets = SampleHost.Field<ComboBox>(form, "cboDataSets");
            // The load runs on dataSetLoadWorker, so the test must wait for it before reading the
            // settings.
            SampleHost.Call(form, "LoadDatasets");
            WaitForLoad(form);

            // A new Settings instance is used to read the values the form saved.
            settings = new Settings();
            Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + db + "';Persist Security Info=True;Jet OLEDB:Database Password=<database-password>", settings.ConnectionString);
            Assert.Equal(SampleHost.Folder + "\\Pastel\\DEMO", settings.PastelCompany);
            // The backslash in PastelPath gives the Pastel interface, even though the registry
            // names PastelEVO.
            Assert.Equal((int)TPInterfaceType.Pastel, settings.InterfaceType);
            Assert.Null(registry.GetKeyValue(CurrentVersion, "EvoInt"));
            Assert.NotNull(SampleHost.Field<Export>(form, "_export"));
            Assert.True(SampleHost.Field<Button>(form, "btnExportMail").Enabled);

            // Closing puts back the EvoInt value that choosing a Pastel folder removed.
            SampleHost.Call(form, "frmMain_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
            Assert.Equal("1", registry.GetKeyValue(CurrentVersion, "EvoInt"));

            // EvoInt is removed again, so the check at the end shows that choosing the Evolution
            // set writes it back.
            registry.RemoveKeyValue(CurrentVersion, "EvoInt");
            // Selects the Evolution row, which the combo lists second.
            dataSets.SelectedIndex = 1;
            WaitForLoad(form);

            settings = new Settings();
            // For an Evolution set, the connection string comes unchanged from ZalvoviaDb and the
            // company from PastelTrust.
            Assert.Equal("Provider=SQLOLEDB;Data Source=" + db, settings.ConnectionString);
            Assert.Equal("EVODEMO", settings.PastelCompany);
            Assert.Equal((int)TPInterfaceType.Evolution, settings.InterfaceType);
            Assert.Equal("1", registry.GetKeyValue(CurrentVersion, "EvoInt"));
        }

        /// <summary>
        /// Polls up to 1000 times with a 10 ms sleep, about 10 seconds, pumping messages so the
        /// worker's completion can run on the UI thread. One more DoEvents then handles any
        /// messages still queued.
        /// </summary>
        private static void WaitForLoad(frmMain form)
        {
            BackgroundWorker loader = SampleHost.Field<BackgroundWorker>(form, "dataSetLoadWorker");
            for (int i = 0; loader.IsBusy && i < 1000; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }
    }
}
