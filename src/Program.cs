using System;
using System.Windows.Forms;

namespace Wall_Ed
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks on the editor form's message loop until that form is closed.
            Application.Run(new Form1());
        }
    }
}
