/*
 * Declares the shared types and static state of the Form1 partial class: two void delegate types,
 * several field-only structs, a month-name lookup, a byte-backed enum and a static string. None of
 * these members contain logic. The structs are value types, so each assignment or collection
 * insert copies their fields. The Hashtable fields inside doba are references, so those tables are
 * shared between copies rather than duplicated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace WindowsFormsApplication1
{
    public partial class Form1
    {
        // deklaracja delegatów do wywoływania zmian obiektów z innego wątku
        delegate void ustawLabelDelegate(Int32 color);
        delegate void ustawSplashDelegate(string s, int i, int max);
        // definicje struktur pomocniczych
        public struct zmianaCeny
        {
            /// <summary>
            /// All four fields are strings, so any arithmetic on them needs parsing first.
            /// </summary>
            public string data;
            public string cena;
            public string stawkaVat;
            public string ilosc;
        }

        public struct daneDoWeryfikacji
        {
            public string plik;
            public string podpisPliku;
            public string numerDoby;
            public string numerUnikatowy;
            /// <summary>
            /// CheckState has three states: Unchecked, Checked and Indeterminate. A freshly
            /// defaulted struct holds Unchecked, because that is the zero value.
            /// </summary>
            public CheckState stanWeryfikacji;
        }
        struct daneEtykiety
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
            /// <summary>
            /// These counters are Int32 and Double, while the matching fields in doba are strings.
            /// Moving values between the two structs therefore needs parsing in one direction and
            /// formatting in the other.
            /// </summary>
            public Int32 iloscParagonow;
            public Int32 anulParagonow;
            public Int32 anulPozycji;
            public Double lacznaNaleznosc;
            public Double lacznaSumaDobowa;
        }
        struct doba
        {
            public string data;
            public string numer;
            public string etykietaKarty;
            public string numerUnikatowy;
            public string NIP;
            public string typKasy;
            public string fiskalna;
            public string pDoby;
            public string kDoby;
            public string waluta;
            public string iloscParagonow;
            public string naleznosc;
            public string sumaWartosci;
            public string anulParagonow;
            public string anulPozycji;
            /// <summary>
            /// In a default doba these three Hashtable fields are null, so they must be created
            /// before anything is added. Copying a doba copies only the references, so an entry
            /// added through one copy is visible through every copy.
            /// </summary>
            public Hashtable sprzedaz;
            public Hashtable zwroty;
            public Hashtable platnosci;
        }
        struct nv
        {
            /// <summary>
            /// A defaulted nv holds 0.0 and a null name.
            /// </summary>
            public Double value;
            public string name;
        }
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
            /// <summary>
            /// Every setting is a string, including px, py, x and y. Code that uses them as numbers
            /// must parse them and handle text that fails to parse.
            /// </summary>
            public string px;
            public string py;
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

        // deklaracja zmiennych globalnych
        public static bool loguj = false;
        /// <summary>
        /// Keys are two-digit, zero-padded month numbers from "01" to "12". A month must be padded
        /// before lookup, for example 3 becomes "03", which gives "marca". An unpadded key such as
        /// "3" is absent, so the indexer would throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> mesi = new Dictionary<string, string>{
                                                                                                {"01","stycznia"},
                                                                                                {"02","lutego"},
                                                                                                {"03", "marca"},
                                                                                                {"04", "kwietnia"},
                                                                                                {"05", "maja"},
                                                                                                {"06","czerwca"},
                                                                                                {"07","lipca"},
                                                                                                {"08","sierpnia"},
                                                                                                {"09", "września"},
                                                                                                {"10", "października"},
                                                                                                {"11","listopada"},
                                                                                                {"12","grudnia"},
        };
        /// <summary>
        /// The enum is backed by byte, so casting a member to byte yields its listed value
        /// directly. The ten members run consecutively from 0x20 to 0x29.
        /// </summary>
        private enum GeneratorStyle : byte
        {
            gen42 = 0x20,
            gen24 = 0x21,
            genNarrow = 0x22,
            genWide = 0x23,
            genLow = 0x24,
            genHigh = 0x25,
            genNarrowLow = 0x26,
            genNarrowHigh = 0x27,
            genWideLow = 0x28,
            genWideHigh = 0x29,

        };

        /// <summary>
        /// This is a public static string, readable without a Form1 instance, and is kept as plain
        /// text rather than a parsed date.
        /// </summary>
        public static string wersjaZDnia = "12/12/2014r";
    }
}
