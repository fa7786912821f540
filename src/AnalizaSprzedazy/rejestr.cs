/*
 * Keeps the program's string settings under HKEY_CURRENT_USER\SOFTWARE\analizauSD and registers
 * file associations under HKEY_CLASSES_ROOT. Reads and writes go through odczytRejestru and
 * zapisRejestru, which log failures through fileFunctions.loguj. The dateNV helpers use these two
 * methods to remember the month of the last check. Associate writes the extension key and a progID
 * key with a description, an icon and an open command, using short path forms from
 * GetShortPathName.
 */
using AnalizaSprzedazy.Properties;
using Microsoft.Win32;
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AnalizaSprzedazy
{
    class rejestr
    {

        /// <summary>
        /// A missing key makes OpenSubKey return null. That failure, or a non-string value, is
        /// logged and yields "". A missing value also yields "", so callers cannot tell absent from
        /// empty.
        /// </summary>
        public static string odczytRejestru(string key)
        {
            try
            {
                using (RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\analizauSD", false))
                {
                    string value = (String)myKey.GetValue(key);
                    if (value == null)
                        value = "";
                    return value;
                }
            }
            catch (Exception x)
            {
                fileFunctions.loguj(x.ToString());
                return "";
            }
        }

        /// <summary>
        /// Tries the existing key first. If the key is missing, the write throws and is logged, and
        /// the key is then created and written, so the first save on a new machine logs once.
        /// </summary>
        public static void zapisRejestru(string key, string value)
        {
            try
            {
                using (RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\analizauSD", true))
                    myKey.SetValue(key, value, RegistryValueKind.String);
            }
            catch (Exception x)
            {
                fileFunctions.loguj(x.ToString());
                using (RegistryKey myKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\analizauSD"))
                    myKey.SetValue(key, value, RegistryValueKind.String);
            }
        }

        public static void zapiszSprawdzenie()
        {
            // Stores only the month number, 1 to 12, as text.
            DateTime dzisiaj = DateTime.Today;
            zapisRejestru("dateNV", dzisiaj.Month.ToString());
        }

        public static string ostatnieSprawdzenie()
        {
            string wartosc = odczytRejestru("dateNV");
            // Returns "0" when nothing was saved, a value no month takes.
            if (wartosc == "")
                wartosc = "0";
            return wartosc;
        }

        public static void skasujRozszerzenie(string rozszerzenie)
        {
            // Removes only the extension key. The progID key that Associate wrote stays in place.
            Registry.ClassesRoot.DeleteSubKey(rozszerzenie);
        }

        public static void ustawRozszerzenie(string rozszerzenie,string programID, string sciezka)
        {
            Associate(rozszerzenie, programID,
                "Analiza karty pamięci", "Analiza sprzedazy.exe", sciezka);
        }

        public static bool jestSkojarzony(string extension)
        {
            // True for any association of the extension, not only one made by this program.
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension, false))
                return (key != null);
        }

        [DllImport("Kernel32.dll")]
        private static extern uint GetShortPathName(string lpszLongPath,
 [Out] System.Text.StringBuilder lpszShortPath, uint cchBuffer);

        private static void Associate(string extension,string progID, string description, string icon, string application)
        {
            using (RegistryKey extKey = Registry.ClassesRoot.CreateSubKey(extension))
                extKey.SetValue("", progID);
            if (progID != null && progID.Length > 0)
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progID))
                {
                    if (description != null)
                        key.SetValue("", description);
                    if (icon != null)
                        using (RegistryKey iconKey = key.CreateSubKey("DefaultIcon"))
                            iconKey.SetValue("", ToShortPathName(icon));
                    if (application != null)
                        using (RegistryKey cmdKey = key.CreateSubKey(@"Shell\Open\Command"))
                            cmdKey.SetValue("", ToShortPathName(application) + " \"%1\"");
                }
        }

        private static string ToShortPathName(string longName)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(1000);
            uint iSize = (uint)s.Capacity;
            uint n = GetShortPathName(longName, s, iSize);
            return (n == 0 || n > iSize) ? longName : s.ToString();
        }



    }
}
