/*
 * Builds MainForm from the command-line Params and attaches to the parent console when NoUI
 * reports no window is wanted. It then runs the form and returns its ExitCode. Any exception that
 * escapes becomes exit code 1, and its message goes to stderr only in no-UI mode.
 */
using System;
using System.Windows.Forms;

namespace SqlRunner
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);
        private const int ATTACH_PARENT_PROCESS = -1;

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            Params p = new Params(args);
            MainForm mf = new MainForm();
            mf.Params = p;
            try
            {
                if (mf.NoUI())
                    AttachConsole(ATTACH_PARENT_PROCESS);
                Application.Run(mf);
                return mf.ExitCode;
            }
            catch (Exception ex)
            {
                if (mf.NoUI())
                    Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
