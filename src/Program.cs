/*
 * Starts the program only when it is the sole running copy and its settings check out. It reads
 * the database file name from an INI file beside the executable into Parameters.DBName, which the
 * data access code reads later. It adds a .cfg extension when needed and checks that the file
 * exists. Each failed check shows a warning and exits. It then shows the login dialog and runs the
 * main form only if the dialog's static flag reports success.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace rentaDex
{
    static class Program
    {
        [DllImport("kernel32.dll")]
        public static extern void ZeroMemory(IntPtr ptr, int size);

        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileInt(
            string lpApplicationName,
            string lpKeyName,
            int nDefault,
            string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern bool GetPrivateProfileString(
            string lpApplicationName,
            string lpKeyName,
            string lpDefault,
            System.Text.StringBuilder lpReturnedString,
            int nSize,
            string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(
            string lpApplicationName,
            string lpKeyName,
            string lpString,
            string lpFileName);

        /// <summary>
        /// True only when this process created the named mutex, that is, when no other copy holds
        /// it.
        /// </summary>
        public static bool bOnlyOneInstance;

        [STAThread]
        static void Main()
        {
            #region OnlyOneInstance
            // Backslashes are replaced because they are not allowed in a mutex name. Because the
            // name comes from the current user's application data path, the check applies per that
            // path.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, Application.UserAppDataPath.Replace(@"\", "_"), out bOnlyOneInstance);
            if (!bOnlyOneInstance)
            {
                MessageBox.Show("The program has already running!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
                return;
            }
            #endregion
            #region INI

            // Same folder and base name as the executable, so rentaDex.exe looks for rentaDex.ini.
            string iniFile = Application.StartupPath + @"\" + System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".ini";
            if (!File.Exists(iniFile))
            {
                MessageBox.Show("The program lost " + iniFile, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Environment.Exit(0);
                return;
            }
            else
            {
                System.Text.StringBuilder temp = new System.Text.StringBuilder("", 50);
                // Reads key DBName in section Setting into a 50-character buffer, so longer values
                // are cut off. A missing key yields the empty default.
                GetPrivateProfileString("Setting", "DBName", "", temp, 50, iniFile);
                Parameters.DBName = temp.ToString().Trim();
                if (Parameters.DBName.Trim().Length == 0)
                {
                    MessageBox.Show("please define DBName in ini", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(0);
                    return;
                }
                // The check ignores case: "rent" becomes "rent.cfg", while "Rent.CFG" is kept as
                // is.
                if (!Parameters.DBName.ToUpper().EndsWith(".CFG"))
                {
                    Parameters.DBName = Parameters.DBName + ".cfg";
                }
                if (!File.Exists(Application.StartupPath + @"\" + Parameters.DBName))
                {
                    MessageBox.Show("The program lost DBFile:" + Parameters.DBName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(0);
                    return;
                }
            }
            #endregion
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmPassword frm = new frmPassword("Login");
            frm.ShowDialog();
            if (frmPassword.loginOK == false)
            {
                // No message loop has started yet, so Main simply returns and the program ends.
                Application.Exit();
            }
            else
            {
                Application.Run(new frmMain());
            }
            // Held to the end, or the collector may release the mutex while the program runs.
            GC.KeepAlive(mutex);
        }
    }
}
