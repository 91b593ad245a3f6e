using System;
using System.Windows.Forms;

namespace Lannoza
{
    static class Program
    {
        /// <summary>
        /// The start of the program: the ribbon window, which opens every other window as a tab.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
