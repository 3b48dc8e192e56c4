using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using RenveZa.Properties;
using Xunit;
using ZalvoviaConnector.Classes;

// The tests share the user settings, the registry and the forms' thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenveZa.Tests
{
    /// <summary>
    /// Builds the host stand-in's sample database for a test, and reaches the forms' private parts.
    /// </summary>
    static class SampleHost
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "RenveZa.Tests", Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Builds a fresh database from stubs/host/schema.sql and sample.sql and points the
        /// program's ConnectionString setting at it, as choosing a data set does.
        /// </summary>
        public static string UseSampleDatabase()
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/host/");
            string file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".mdb");
            Directory.CreateDirectory(Folder);
            using (SqliteConnection conn = new SqliteConnection("Data Source=" + file))
            using (SqliteCommand command = new SqliteCommand(File.ReadAllText(host + "schema.sql") + File.ReadAllText(host + "sample.sql"), conn))
            {
                conn.Open();
                command.ExecuteNonQuery();
            }

            DatabaseContext.SetConnectionString(file);
            Settings settings = new Settings();
            settings.ConnectionString = DatabaseContext.ConnectionString;
            settings.Save();
            return file;
        }

        /// <summary>
        /// Runs the action while a timer answers each modal dialog that it opens (a file dialog or
        /// a message box) with the given result.
        /// </summary>
        public static void Answering(DialogResult answer, Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    dialog.DialogResult = answer;
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Counts this process's open file handles on the file.
        /// </summary>
        public static int OpenHandles(string file)
        {
            return new DirectoryInfo("/proc/self/fd").GetFileSystemInfos().Count(fd => ReadLink(fd.FullName) == file);
        }

        private static string ReadLink(string path)
        {
            // The handle that lists the folder is gone by now, so its link reads as nothing.
            StringBuilder target = new StringBuilder(4096);
            return Mono.Unix.Native.Syscall.readlink(path, target) < 0 ? null : target.ToString();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)FieldInfo(owner, name).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            FieldInfo(owner, name).SetValue(owner, value);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        private static FieldInfo FieldInfo(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
