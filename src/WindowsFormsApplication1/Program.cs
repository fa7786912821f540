/*
 * Starts the desktop app: registers two handlers that log any unhandled exception and show it in
 * an error dialog, then runs the main form with the command-line arguments.
 */
using System;
using System.Windows.Forms;
using pdfSharp;
using System.Threading;
using excelSharp;
using fileFunctionality;

namespace WindowsFormsApplication1
{
    static class Program
    {
        private static void errorInfo(Exception ex)
        {
            fileFunctions.loguj(ex.ToString());
            // The word replacement changes only the dialog text; the log keeps the raw exception
            // string.
            MessageBox.Show("Nieznany błąd:\n" + ex.ToString().Replace("zwrci", "zwróci"), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs ex)
        {
            errorInfo(ex.Exception);
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs ex)
        {
            errorInfo((Exception)ex.ExceptionObject);
        }
        /// <summary>
        /// Główny punkt wejścia dla programu.
        /// </summary>
        [STAThread]
        static void Main(string[] parametry)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // Form1 is built after both handlers are attached, so a failure in its constructor
            // still reaches the AppDomain handler.
            Application.Run(new Form1(parametry));

        }
    }
}
