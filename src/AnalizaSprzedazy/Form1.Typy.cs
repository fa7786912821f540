/*
 * Declares shared static state and small value types for the main form: a logging flag, version
 * strings, a month-name lookup and structs for verification, day labels, settings and price
 * changes. The structs are value types, so a copy taken from a list must be stored back for edits
 * to stick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Management;

using Ionic.Zip;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        public static string wersjaZDnia = "29/01/2016r";
        public static string wersja = " 2.11b";

        /// <summary>
        /// gen42 is fixed at 32 and each later member takes the next byte value, so genWideHigh is
        /// 41.
        /// </summary>
        private enum GeneratorStyle : byte
        {
            gen42 = 32,
            gen24, genNarrow, genWide,
            genLow, genHigh, genNarrowLow,
            genNarrowHigh, genWideLow, genWideHigh
        }

        /// <summary>
        /// Keys need a leading zero: "03" maps to "marca", while an indexer lookup with "3" throws.
        /// </summary>
        public static Dictionary<string, string> miesiace = new Dictionary<string, string>() { 
                {"01", "stycznia"}, {"02", "lutego"}, { "03", "marca" }, { "04", "kwietnia" },
                { "05", "maja" }, { "06", "czerwca"}, { "07", "lipca" }, { "08", "sierpnia"}, 
                { "09", "września"}, { "10", "października"}, { "11", "listopada"}, { "12", "grudnia"},
        };

        public struct daneDoWeryfikacji
        {
            public string plik, podpisPliku, numerDoby, numerUnikatowy;
            public CheckState stanWeryfikacji;
        }

        private struct daneEtykiety
        {
            public string nip;
            public string numerUnikatowy;
            public string model;
            public string fiskalna;
            public string pDoby;
            public string kDoby;
            public string pParagon;
            public string oParagon;
            public string waluta;
            public int iloscParagonow;
            public int anulParagonow;
            public int anulPozycji;
            public double lacznaNaleznosc;
            public double lacznaSumaDobowa;

        }

        private delegate void ustawLabelDelegate(int color);

        private struct towarIlosc
        {
            public double value;
            public String name;
        }


        /// <summary>
        /// Every setting, including coordinates and flags, is held as a string, so readers must
        /// parse it and handle null, since string fields in a new struct start null.
        /// </summary>
        public struct ustawienia
        {
            public string autoRead;
            public string autoSRestore;
            public string autoWRestore;
            public string cancelCheck;
            public string cancelActiveColor;
            public string cancelColor;
            public string repeatCheck;
            public string repeatedDColor;
            public string repeatedActiveDColor;
            public string openPath;
            public string optionPath;
            public string px, py;
            public string sciezka;
            public string sdist;
            public string stanOkna;
            public string x;
            public string y;
            public string filterActiveWindow;
            public string filterWindowLocation;
            public string filterWindowSize;
            public string checkNewVersion;
        }

        public static string wybranyJezyk = "";

        /// <summary>
        /// All fields are strings; the sale-history form parses ilosc and cena with Double.Parse in
        /// the current culture for sorting and charts, so they must hold numbers that culture
        /// accepts.
        /// </summary>
        public struct zmianaCeny
        {
            public string data;
            public string cena;
            public string stawkaVat;
            public string ilosc;
        }

    }
}
