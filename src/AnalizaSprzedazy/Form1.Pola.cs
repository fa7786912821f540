/*
 * The main form's constructor and the state its pieces share: read filters, the data of the
 * analysed days, colours, export formats and the column indexes of the grids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        public const int xlsx = 0;
        public const int txt = 1;
        public const int csv = 2;
        public const int pdf = 3;

        /// <summary>
        /// What an export or a printout holds; pytanieXLS returns these as its wybor, in the order
        /// of its options (the export handlers switch 2 to the total sales, 3 to packaging per day).
        /// </summary>
        public enum eksportZawartosci
        {
            ZAWARTOSCDOBY_POJEDYNCZADOBA = 0,
            ZAWARTOSCDOBY_WSZYSTKIEDNI = 1,
            ZAWARTOSCDOBY_TYLKODOBYZSPRZEDAZA = 1,
            ZAWARTOSCDOBY_LACZNIE = 2,
            OPAKOWANIADOBY_WSZYSTKIEDNI = 3,
            OPAKOWANIADOBY_TYLKODOBYZOPAKOWANIAMIZWROTNYMI = 3,
            OPAKOWANIADOBY_LACZNIE = 4,
            LINIEPARAGONOWE_POJEDYNCZADOBA = 5,
            LINIEPARAGONOWE_WSZYSTKIEDNI = 6,
            LINIEPARAGONOWE_WSZYSTKODOBY = 7,
            USLUGICZASOWE_POJEDYNCZADOBA = 8,
            USLUGICZASOWE_WSZYSTKIEDNI = 9,
            USLUGICZASOWE_WSZYSTKODOBY = 10,
            DRUKUJSPRZEDAZ = 11
        }

        // Column indexes of listaDob, of the day's packaging and sales grids and of the total sales grid.
        enum kolumnyDoby { numerDoby = 0, numerUnikatowy = 2, plikDoby = 3, daneDoby = 7, weryfikacja = 9 }
        enum kolumnyOpakowan { nazwa = 0, iloscSp = 1, wartoscSp = 2, iloscZw = 3, wartoscZw = 4 }
        enum kolumnySprzedazyDoby { nazwa = 0, stawka = 1, ilosc = 2, wartosc = 3 }
        enum kolumnySprzedazyLacznej { nazwa = 0, ilosc = 2, wartosc = 3 }

        public ustawienia opcjeProgramu;
        string aktywnyJezyk;
        Hashtable plikiLngJezykow = new Hashtable();
        string plikZLiniiPolecen;
        bool uruchamiajNormalnie;
        bool sciezkaZLiniiOK;
        bool zaktualizowano;
        bool koniecZamykania;
        bool infoDebug;
        bool infoA;

        // Read filters.
        bool filtrOdczytu;
        bool jestFiltrNazwy, jestFiltrDat, jestFiltrNumerow, jestFiltrEtykiet, jestFiltrStawki, jestFiltrGodzinowy;
        string filtrNazwy, filtrDat1, filtrdat2, filtrNumerow1, filtrNumerow2, filtrEtykiet, filtrStawki;
        string godzOd, godzDo;
        string stawkaVAT;
        bool uwzgledniajAnulowane;

        // Preview filter.
        bool filtrAktywny;
        oknoFiltrPodgladu ofp;
        string opcjeFiltrowania;
        string nazwaFiltrowana;
        int sposobFiltrowania;
        double iloscMin, iloscMax, wartoscMin, wartoscMax;
        bool pozycjeAnulowane;
        bool cyfra;

        // The folder and its days.
        string sciezka;
        string[] pliki;
        string[] etykietyPlikow;
        List<string> etykietyLista = new List<string>();
        string brakEtykiety;
        string metrykaPoOdczycie;
        string numerDobyNaLiscie;
        int wybranyRzad;
        int wierszDoby;
        bool poKasowaniu;
        bool ponownyOdczyt;
        bool wZmianie;
        bool schowany;
        bool toJaWpisuje;
        bool wpisanoNazwy;
        bool wpisanoOpakowania;
        bool etykietaOtwarta;
        bool stawkaOtwarta;
        string nazwaPliku;

        // What the read gathered.
        ulong calkowitaIloscParagonow;
        ulong calkowitaIloscAnulowanychParagonow;
        double calkowitaSumaNaleznosci;
        double calkowitaSumaWartosci;
        double calkowitaSprzedazOpakowan;
        double calkowityZwrotOpakowan;
        List<string> wszystkieNazwy = new List<string>();
        List<string> wszystkieOpakowania = new List<string>();
        List<string> wszystkiePlatnosci = new List<string>();
        List<string> listaUslugCzasowych = new List<string>();
        List<string> anulowaneNazwy = new List<string>();
        Dictionary<string, byte> wszystkieStawki = new Dictionary<string, byte>();
        Hashtable listaZmianCen = new Hashtable();
        Hashtable daneOpakowan = new Hashtable();
        Hashtable platnosci = new Hashtable();
        Hashtable dane = new Hashtable();
        List<string> linieOpakowan = new List<string>();
        List<LiniaPlatnosci> liniePlatnosci = new List<LiniaPlatnosci>();
        string platnosciLacznie;
        string uslugiCzasoweLacznie;

        // Colours of the day list, from the options.
        Color kolorPodswietlony, kolorAnulowany, kolorPowtorzony, kolorAktywnyPowtorzony;
        Color kolorTla, kolorBelki;

        public Form1(string[] parametry)
        {
            InitializeComponent();
            // Texts, lists and grid headers in the active language (Polski until Form1_Load reads the choice).
            ustawInterfejs();
            // The PDF exports take Times New Roman and Courier New from c:\windows\Fonts; where that
            // folder is missing (Mono), DejaVu stands in for them, with the Polish letters.
            if (!System.IO.Directory.Exists("c:\\windows\\Fonts"))
            {
                iTextSharp.text.FontFactory.Register("/usr/share/fonts/truetype/dejavu/DejaVuSerif.ttf", "Times New Roman");
                iTextSharp.text.FontFactory.Register("/usr/share/fonts/truetype/dejavu/DejaVuSansMono.ttf", "Courier New");
            }
            // The only argument is a journal folder or a pointer file, or ASupd!!! after an update.
            string arg = string.Join(" ", parametry);
            if (arg == "ASupd!!!")
                zaktualizowano = true;
            else
                plikZLiniiPolecen = arg;
        }
    }
}
