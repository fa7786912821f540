using System;
using System.Windows.Forms;
using System.Security.Principal;

namespace AnalizaSprzedazy
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia aplikacji.
        /// </summary>
        [STAThread]
        static void Main(string[] parametry)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.Run(new Form1(parametry));
        }

        private static void errorInfo(Exception ex)
        {
            fileFunctions.loguj(ex.ToString());
            MessageBox.Show("Unknown error:\n" + ex.ToString().Replace("zwrci","zwróci"),"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs ex)
        {
            errorInfo(ex.Exception);
        }
        private static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs ex)
        {
            errorInfo((Exception)ex.ExceptionObject);
        }
    }
}
