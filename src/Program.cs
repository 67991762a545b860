/*
 * Starts the program in one of two ways. If any command-line argument has the form /u=value, it
 * launches the Windows Installer with /x and that value, with its quote characters removed, and
 * never opens the window. Otherwise it sets up visual styles and runs MainForm.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;

namespace FenroFen
{
    public delegate void StatusUpdate(string message);

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string[] args = Environment.GetCommandLineArgs();
            bool cont = true;
            foreach (string arg in args)
            {
                // The part before the equals sign is lower-cased, so /U=value matches as well; the
                // executable path, which is the first element of args, is tested like any other
                // argument.
                if (arg.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0].ToLower() == "/u")
                {
                    // An argument of just /u, with nothing after an equals sign, splits into a
                    // single element, so reading index 1 throws.
                    string uParm = arg.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1];
                    
                    string system32Path = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    string msiExecExePath = system32Path + @"\msiexec.exe";
                    ProcessStartInfo uninstallInfo = new ProcessStartInfo(msiExecExePath, "/x \"" + uParm.Replace("\"", "") + "\"");
                    Process.Start(uninstallInfo);
                    Application.Exit();
                    // Clearing cont is what keeps Application.Run below from being reached.
                    cont = false;
                    
                }
            }

            if (cont)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
        }
    }
}
