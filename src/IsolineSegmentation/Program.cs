using System;
using System.Windows.Forms;

namespace IsolineSegmentation
{
    static class Program
    {
        static FormMain formMain;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            formMain = new FormMain();
            Application.Run(formMain);
        }

        /// <summary>
        /// Writes to the main window's output box; without a main window the text goes nowhere.
        /// </summary>
        public static void OutputText(string s, bool newLine)
        {
            if (formMain != null)
                formMain.OutputText(s, newLine);
        }
    }
}
