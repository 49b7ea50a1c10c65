/*
 * Creates the main form and starts the message loop only if the form reports a connection;
 * otherwise Main returns and the process ends without showing it.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace MultiterminalConfiguration
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Multiterminal form = new Multiterminal();

            if (form.IsConnected)
                Application.Run(form);
            
        }
    }
}
