/*
 * Appends error text to a log file, and removes a file either by deleting it or by renaming it to
 * a .bak copy. Nothing is logged unless Form1.loguj is true, and skasujPlik reports its own
 * failures through the same log.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;

namespace AnalizaSprzedazy
{
    class fileFunctions
    {      
        public static string logFileName = "log.txt";
        /// <summary>
        /// Joined to the file name by plain concatenation, so it must be empty or end with a path
        /// separator.
        /// </summary>
        public static string katalog = "";

        public static void loguj(string s)
        {
            if (Form1.loguj == false)
            {
                return;
            }

            // Any failure while logging is swallowed, so loguj never throws to its caller.
            try
            {
                String text = System.Reflection.Assembly.GetCallingAssembly().GetName().Version + ";" + Form1.wersjaZDnia + ";" + System.DateTime.Now + ":\r\n" + s + "\r\n";
                System.IO.File.AppendAllText(katalog + logFileName, text);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends the raw bytes to the log, as loguj does with text.
        /// </summary>
        public static void logujTablice(byte[] dane)
        {
            if (Form1.loguj == false)
            {
                return;
            }
            try
            {
                using (System.IO.FileStream f = new System.IO.FileStream(katalog + logFileName, System.IO.FileMode.Append))
                {
                    f.Write(dane, 0, dane.Length);
                }
            }
            catch
            {
            }
        }

        public static bool skasujPlik(string nTmp, bool backup)
        {
            try
            {
                if (System.IO.File.Exists(nTmp))
                {
                    // Setting only Archive clears read-only, which would otherwise make Delete or
                    // Move fail.
                    System.IO.File.SetAttributes(nTmp,System.IO.FileAttributes.Archive);
                    if (backup)
                    {
                        // File.Move throws if the target exists, so an older .bak is removed
                        // first; data.csv then becomes data.csv.bak.
                        fileFunctions.skasujPlik(nTmp + ".bak", false);
                        System.IO.File.Move(nTmp, nTmp + ".bak");
                    }
                    else
                    {
                        System.IO.File.Delete(nTmp);
                    }
                }
                // Also true when the file did not exist.
                return true;
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                return false;
            }
        }
    }
}
