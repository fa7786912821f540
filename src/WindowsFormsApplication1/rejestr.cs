/*
 * Keeps string settings under HKEY_CURRENT_USER\SOFTWARE\analizauSD and links a file extension to
 * the program under HKEY_CLASSES_ROOT. Settings are read and written through odczytRejestru and
 * zapisRejestru, which send failures to fileFunctions.loguj. The month of the last check is stored
 * through them as the value dateNV. Linking writes the extension key pointing at a program ID,
 * then writes under that ID a description, an icon and an open command built from short path
 * names.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;


namespace WindowsFormsApplication1
{
    class rejestr
    {
        [DllImport("Kernel32.dll")]
        private static extern uint GetShortPathName(string lpszLongPath,
           [Out] StringBuilder lpszShortPath, uint cchBuffer);

        public static string odczytRejestru(string key)
        {
            try
            {
                // If the key is missing, rkApp is null and the next line throws, so the catch logs
                // it and the caller gets "".
                using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\analizauSD", false))
                {
                    // A value that is not a string fails this cast and also ends in the catch with "".
                    string value = (string)rkApp.GetValue(key);
                    if(value == null)
                    {
                        value = "";
                    }
                    return value;
                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                return "";
            }
        }

        public static void zapisRejestru(string key, string value)
        {
            try
            {
                // The key is opened writable; if it does not exist yet, rkApp is null, SetValue
                // throws, and the catch creates the key and writes again.
                using (RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\analizauSD", true))
                    rkApp.SetValue(key, value, RegistryValueKind.String);
            }
            catch(Exception e)
            {
                fileFunctions.loguj(e.ToString());
                using (RegistryKey rkApp = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\analizauSD"))
                    rkApp.SetValue(key, value, RegistryValueKind.String);
            }
        }

        public static void zapiszSprawdzenie()
        {
            DateTime datetime = DateTime.Today;
            // Only the month number is stored, so a check in March saves "3" and the year is not
            // kept.
            zapisRejestru("dateNV", datetime.Month.ToString());
        }

        public static string ostatnieSprawdzenie(){
            string odczyt = odczytRejestru("dateNV");
            if(odczyt == "")
            {
                // "0" never matches a real month (1–12), so a stored month compared with today's
                // month always differs on a first run.
                odczyt = "0";
            }
            return odczyt;
        }

        public static void skasujRozszerzenie(string rozszerzenie)
        {
            // No try here, so registry errors reach the caller.
            Registry.ClassesRoot.DeleteSubKey(rozszerzenie);
        }

        public static void ustawRozszerzenie(string rozszerzenie, string programID, string sciezka)
        {
            Associate(rozszerzenie, programID, "Analiza karty pamięci", "Analiza sprzedazy.exe", sciezka);
        }

        public static bool jestSkojarzony(string extension)
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension, false))
                return key != null;
        }

       private static void Associate(string extension, string progID, string description, string icon, string application)
        {
            // The extension key's default value names the program ID; with an empty ID this is the
            // only write.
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
            // Kernel32 fills this 1000-character buffer, and its capacity is passed as the size.
            StringBuilder s = new StringBuilder(1000);
            uint iSize = (uint)s.Capacity;
            GetShortPathName(longName, s, iSize);
            return s.ToString();
        }
    }
}
