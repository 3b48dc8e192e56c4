// Stand-in for System.Diagnostics.Process.Start(document). Mono's shell execute tries to run the
// document itself and fails with "Access denied" instead of handing it to the desktop's opener,
// so the document is handed to xdg-open here, as the Windows shell hands it to its program.
namespace System.Diagnostics
{
    static class Process
    {
        public static void Start(string fileName)
        {
            ProcessStartInfo opener = new ProcessStartInfo("xdg-open", "\"" + fileName + "\"");
            opener.UseShellExecute = false;
            // The framework's own Process, which this class hides from the program's code.
            typeof(ProcessStartInfo).Assembly.GetType("System.Diagnostics.Process")
                .GetMethod("Start", new Type[] { typeof(ProcessStartInfo) })
                .Invoke(null, new object[] { opener });
        }
    }
}
