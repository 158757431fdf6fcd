using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace GALRALIN
{
    static class Program
    {
        /// <summary>
        /// Shows the main window in the language of app.settings (beside the program: line 1 "en" or
        /// "ru", line 2 "sim_check" or "no_sim_check"), and again each time the language menu has
        /// rewritten that file and closed the window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string settings = Path.Combine(Application.StartupPath, "app.settings");
            DateTime written;
            do
            {
                string[] lines = File.Exists(settings) ? File.ReadAllLines(settings) : new string[0];
                string language = lines.Length > 0 && lines[0].Trim() == "ru" ? "ru" : "en";
                bool simCheck = lines.Length < 2 || lines[1].Trim() != "no_sim_check";
                written = File.GetLastWriteTimeUtc(settings);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
                Application.Run(new Form1(simCheck, language, null, args));
            }
            while (File.GetLastWriteTimeUtc(settings) != written);
        }
    }
}
