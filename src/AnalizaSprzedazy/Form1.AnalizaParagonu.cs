/*
 * Parses the text of receipts read from cash register memory into sold items, returnable packaging
 * and payment lines, and handles the main window's shortcuts, numeric grid sorting, receipt
 * reprints, the daily report view, daily signature verification and the export choice.
 * analizaParagonu walks the receipt rows and matches each one against the known product names. It
 * passes the name and the numeric tail to podzielNazwe, which splits out quantity, price, value
 * and rate letter. Payment lines build up in the shared liniePlatnosci list across calls, while
 * items go into a new Paragon each time. The reprint handlers reread the day's file, replace '|'
 * with 'Ś', and cut out each receipt using its stored start and end offsets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Xml;

namespace AnalizaSprzedazy
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region parser
        /// <summary>
        /// Builds one Paragon from a receipt's text. nazwy holds product names, each optionally
        /// followed by '\0' and further parts. When stx is set, the text first goes through
        /// paragonRzeczywisty. Rows are read in order, and a name or its numbers may run onto later
        /// rows, which are then consumed. If the numbers for a matched name are never found, the
        /// method returns early with whatever was collected so far.
        /// </summary>
        Paragon analizaParagonu(string paragon, List<string> nazwy, bool stx, string data, string czas)
        {
            Paragon paragonWydruk = new Paragon();

            // Becomes true at the subtotal row. After that, discount and surcharge rows are no
            // longer applied to the last item and fall through to name matching.
            bool poPodsumie = false;//je czesc od podsumy

            string[] wiersze;
            // Splitting on '\n' alone can leave a trailing '\r' on each row; the TrimEnd below
            // removes it.
            if (stx) wiersze = paragonRzeczywisty(paragon).Split('\n');
            else wiersze = paragon.Split('\n');
            //analiza podstawowa

            int x = 40;//std x=40

            // The body also advances i when data sits on following rows, so the for loop never
            // reanalyses a row that was consumed as a continuation.
            for (int i = 0; i < wiersze.Length; i++)
            {//kazdy wiersz osobno
                // x starts at 40 and grows to the longest trimmed row seen so far. For example,
                // once a 42-character row appears, any later row shorter than 42 is treated as not
                // reaching the price column.
                string wiersz = wiersze[i].TrimEnd();
                if (x < wiersz.Length)
                    x = wiersz.Length;
                // Lang.ZAPLACONO_RESZTA_ZAPL holds several prefixes separated by '|'. A payment
                // row is not skipped afterwards: it still goes through the subtotal, discount and
                // name tests below.
                if (zaczynaSieOd(wiersz, Lang.ZAPLACONO_RESZTA_ZAPL))
                {
                    LiniaPlatnosci lp = new LiniaPlatnosci();
                    lp.data = data;
                    lp.czas = czas;
                    string nazwa = "";
                    // A trailing digit means the amount is printed on this row. Otherwise the next
                    // row is appended to the name and i is advanced past it.
                    if (Char.IsDigit(wiersz[wiersz.Length - 1]))
                    {//je na tej samej linii
                        nazwa = wiersz;
                    }
                    else
                    {//nazwa na drugiej linii
                        nazwa = wiersz + wiersze[++i];
                    }
                    lp.nazwa = nazwa;
                    liniePlatnosci.Add(lp);
                }


                // The subtotal row is recognised by its prefix together with a trailing digit, so
                // a bare heading with the same prefix does not switch poPodsumie.
                if (wiersz.StartsWith(Lang.P_O_D_S_U_M_A) && Char.IsDigit(wiersz[wiersz.Length - 1]))
                {
                    poPodsumie = true;
                }
                // Before the subtotal, and only once at least one item exists, a discount,
                // surcharge or cancellation row becomes an extra item line. It copies the name and
                // rate of the previous item, and its value comes from the last number on the row.
                if ((!poPodsumie && zaczynaSieOd(wiersz, Lang.RABAT_NARZUT_ANULOWANIE_NARZUTUANULOWANIE_RABATU)) && paragonWydruk.listaPozycji.Count > 0)
                {//wiersz rabatu lub narzutu
                    //cena pozycji drukuje sie do ostatniej kolumny jin nalezy to sprawdzic
                    if (wiersz.Length >= x)
                    {//wiersz kończy się w ostatniej kolumnie
                        LiniaParagonowa poprzedniaPozycja = paragonWydruk.listaPozycji[paragonWydruk.listaPozycji.Count - 1];
                        LiniaParagonowa lp = new LiniaParagonowa();
                        lp.nazwa = poprzedniaPozycja.nazwa;
                        lp.wartosc = wartoscRN(wiersz);
                        lp.stawka = poprzedniaPozycja.stawka;
                        paragonWydruk.listaPozycji.Add(lp);
                    }
                }
                else
                {//normalna analisi
                    // Only the part before the first '\0' of each entry is matched against the
                    // row.
                    foreach (string n in nazwy)
                    {
                        string[] kawalkiNazwy = n.Split('\0');
                        // Setting x here affects every later row of this receipt, not just the
                        // current match.
                        if (kawalkiNazwy[0].Length == 40)//often actual width is 41, this is a quick hack to correct width in such case
                            x = 41;
                        // nazwaPasuje rejects a match when a longer name in the list also prefixes
                        // the row. For example, a row for "COLA ZERO" is not claimed by the
                        // shorter name "COLA".
                        if (nazwaPasuje(kawalkiNazwy[0], wiersz, nazwy))
                        {
                            if (zaczynaSieOd(wiersz, Lang.OPAK_ZW_OPAKZWROTNE_))
                            {//POBRANIE ZWROTNOSCI
                                // With x at 40, a packaging row shorter than 35 characters carries
                                // no numbers. The loop looks ahead for the first later row that
                                // contains a digit, and advances i over the rows in between.
                                if (wiersz.Length < x - 5)
                                {//"opak.zw." jest w nazwie lokalu
                                    string ilosc;
                                    do
                                    {
                                        // tylkoLiczba keeps digits, commas and minus signs.
                                        // jestCyfra then requires a real digit, so a row holding
                                        // only "-" is still skipped.
                                        ilosc = tylkoLiczba(wiersze[i + 1]);
                                        if (jestCyfra(ilosc)) break;
                                        i++;
                                    } while (i + 1 < wiersze.Length);//wiersz w ktorym sa dane
                                    if (jestCyfra(ilosc))
                                    {
                                        LiniaParagonowa lp = new LiniaParagonowa();
                                        string nazwa = "";
                                        string ilosc2 = "";
                                        string cena = "";
                                        string wartosc = "";
                                        string stawka = "";
                                        // The name row and the data row are joined with '\0' so
                                        // that podzielNazwe can tell the name from the numbers.
                                        podzielNazwe(wiersz + '\0' + ' ' + wiersze[i + 1], out nazwa, out stawka, out ilosc2, out cena, out wartosc);
                                        lp.nazwa = nazwa;
                                        // If podzielNazwe failed, it returns empty strings, and
                                        // Double.Parse then throws a FormatException. That
                                        // exception is not caught here. Parsing uses the current
                                        // culture.
                                        lp.ilosc = Double.Parse(ilosc2, NumberStyles.Any);
                                        lp.cena = Double.Parse(cena, NumberStyles.Any);
                                        lp.wartosc = Double.Parse(wartosc, NumberStyles.Any);
                                        lp.stawka = stawka;
                                        paragonWydruk.listaZwrotow.Add(lp);
                                        break;//przerwij petle szukajaca nazwy
                                    }
                                    else
                                    {
                                        // No later row with a digit was found before the end, so
                                        // parsing of this receipt stops with the lines gathered so
                                        // far.
                                        return paragonWydruk;
                                    }
                                }//"opak. zw" in nazwa lokalu
                                else
                                {//opak.zw. jest w inny wiersz
                                    LiniaParagonowa lp = new LiniaParagonowa();
                                    string nazwa = "";
                                    string ilosc = "";
                                    string cena = "";
                                    string wartosc = "";
                                    string stawka = "";

                                    // The '\0' is inserted at the first space after the first '#',
                                    // which splits the name from the numbers. The row must contain
                                    // a '#' with a space somewhere after it; otherwise the IndexOf
                                    // call throws.
                                    podzielNazwe(wiersz.Insert(wiersz.IndexOf(' ', wiersz.IndexOf('#')), "\0"), out nazwa, out stawka, out ilosc, out cena, out wartosc);
                                    lp.nazwa = nazwa;
                                    lp.ilosc = Double.Parse(ilosc, NumberStyles.Any);
                                    lp.cena = Double.Parse(cena, NumberStyles.Any);
                                    lp.wartosc = Double.Parse(wartosc, NumberStyles.Any);
                                    lp.stawka = stawka;
                                    paragonWydruk.listaZwrotow.Add(lp);
                                    break;//przerwij petle szukajaca nazwy
                                }
                            }//"opak.zw" w nazwie towaru
                            else
                            {
                                string ilosc;
                                // The data sits on a following row when this row is narrower than
                                // x, or when the name alone is exactly x wide. For example, with x
                                // at 40 a 40-character name fills the whole row.
                                if (wiersz.Length < x || kawalkiNazwy[0].Length == x)
                                {//dane w drugim wierszu
                                    do
                                    {
                                        // Rows with no digit, comma or minus are skipped. The
                                        // first row that has any of them is taken as the data row;
                                        // unlike the packaging branch, a lone "-" is accepted
                                        // here.
                                        ilosc = tylkoLiczba(wiersze[i + 1]);
                                        if (ilosc.Length > 0)
                                        {
                                            LiniaParagonowa lp = new LiniaParagonowa();
                                            string nazwa = "";
                                            string ilosc2 = "";
                                            string cena = "";
                                            string wartosc = "";
                                            string stawka = "";
                                            // The catalogue name is used instead of the row text,
                                            // so the stored name never includes print padding or
                                            // extra characters from the row.
                                            podzielNazwe(kawalkiNazwy[0] + '\0' + wiersze[i + 1], out nazwa, out stawka, out ilosc2, out cena, out wartosc);
                                            lp.nazwa = nazwa;
                                            lp.ilosc = Double.Parse(ilosc2, NumberStyles.Any);
                                            lp.cena = Double.Parse(cena, NumberStyles.Any);
                                            lp.wartosc = Double.Parse(wartosc, NumberStyles.Any);
                                            lp.stawka = stawka;
                                            paragonWydruk.listaPozycji.Add(lp);
                                            break;//przerwij petle szukajaca nazwy
                                        }
                                        i++;
                                    } while (i + 1 < wiersze.Length);
                                    // An empty ilosc means the loop ran off the end without
                                    // finding data, so the partial receipt is returned.
                                    if (ilosc.Length == 0)
                                        return paragonWydruk;
                                    break;
                                }
                                else
                                {//dane w tym samym wierszu
                                    LiniaParagonowa lp = new LiniaParagonowa();
                                    string nazwa = "";
                                    string ilosc2 = "";
                                    string cena = "";
                                    string wartosc = "";
                                    string stawka = "";
                                    // On a single row, everything after the catalogue name's
                                    // length is treated as the numeric tail.
                                    podzielNazwe(kawalkiNazwy[0] + '\0' + wiersz.Substring(kawalkiNazwy[0].Length), out nazwa, out stawka, out ilosc2, out cena, out wartosc);
                                    lp.nazwa = nazwa;
                                    lp.ilosc = Double.Parse(ilosc2, NumberStyles.Any);
                                    lp.cena = Double.Parse(cena, NumberStyles.Any);
                                    lp.wartosc = Double.Parse(wartosc, NumberStyles.Any);
                                    lp.stawka = stawka;
                                    paragonWydruk.listaPozycji.Add(lp);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return paragonWydruk;
        }

        /// <summary>
        /// Tests a row against a list of prefixes separated by '|' and returns true on the first
        /// match. An empty alternative, such as one left by a trailing '|', matches every row
        /// because StartsWith("") is true.
        /// </summary>
        bool zaczynaSieOd(string linia, string poczatki)
        {
            string[] wartosci = poczatki.Split('|');
            foreach (string s in wartosci)
            {
                if (linia.StartsWith(s))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Strips at most one double quote from each end. For example, "\"abc\"" becomes "abc",
        /// while an inner quote is left in place.
        /// </summary>
        static public string bezCudzyslowu(string s)
        {
            string ret = s;
            if (ret.EndsWith("\""))
                ret = ret.Remove(s.Length - 1);
            if (ret.StartsWith("\""))
                ret = ret.Substring(1);
            return ret;
        }
        /// <summary>
        /// Returns true only if the row starts with nazwa and no strictly longer name in the list
        /// also prefixes it. A name of equal length does not cause a rejection. Any exception is
        /// logged and counted as no match.
        /// </summary>
        bool nazwaPasuje(string nazwa, string linia, List<string> nazwy)
        {
            try
            {
                if (!linia.StartsWith(nazwa)) return false;
                int max = nazwa.Length;
                string[] n;
                foreach (string s in nazwy)
                {
                    n = s.Split('\0');
                    if (linia.StartsWith(n[0]) && n[0].Length > max)
                        return false;
                }
                return true;
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                return false;
            }
        }
        /// <summary>
        /// True as soon as any character is a decimal digit, and false for an empty string.
        /// </summary>
        bool jestCyfra(string s)
        {
            foreach (char c in s)
            {
                if (Char.IsDigit(c))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Keeps only characters above the space code, so spaces, tabs and control characters are
        /// all dropped.
        /// </summary>
        string bezSpacji(string s)
        {
            string ret = "";
            foreach (char c in s)
            {
                if (c > ' ')
                    ret += c;
            }
            return ret;
        }
        /// <summary>
        /// Scans back from the end of the row to the last digit, then collects characters leftwards
        /// until a space, and reverses them. For example, "RABAT -1,50 A" gives "-1,50", which is
        /// then parsed with the current culture. If the row has no digit, the collected string is
        /// empty and the parse throws.
        /// </summary>
        double wartoscRN(string linia)
        {
            string wartoscOdKonca = "";
            //szukam ostatniej liczby
            int i = linia.Length - 1;
            for (; i >= 0; i--)
            {
                if (Char.IsDigit(linia[i]))
                    break;
            }
            for (; i >= 0; i--)
            {
                if (linia[i] == ' ')
                    break;
                wartoscOdKonca += linia[i];
            }
            char[] ret = wartoscOdKonca.ToCharArray();
            Array.Reverse(ret);
            return Double.Parse(new string(ret), NumberStyles.Any);
        }
        string reverse(string linia)
        {
            char[] ret = linia.ToCharArray();
            Array.Reverse(ret);
            return new string(ret);
        }
        /// <summary>
        /// Expects the name, then '\0', then the numeric tail. The first number becomes the
        /// quantity, the last non-empty number before the final one becomes the price, the final
        /// number becomes the value, and the last character is the rate. For example, "MLEKO\0 2 *
        /// 3,50 = 7,00 A" gives quantity 2, price 3,50, value 7,00 and rate A.
        /// </summary>
        void podzielNazwe(string linia, out string nazwa, out string stawka, out string ilosc, out string cena, out string wartosc)
        {
            try
            {
                ilosc = "";
                nazwa = "";
                wartosc = "";
                stawka = "";
                // The price defaults to "0", so a tail with only a quantity and a value still
                // produces something that can be parsed.
                cena = "0";
                string[] linie = linia.Split('\0');
                nazwa = linie[0];
                // The '*' and '=' signs are turned into spaces, so "2*3,50=7,00" separates into
                // distinct numbers. A missing '\0' makes linie[1] throw, which is caught below.
                string reszta = linie[1].Trim().Replace('*', ' ').Replace('=', ' ');
                //zostawiam tylko cyfry, przecinek, spację i apostrof
                string cyfry = "";
                // Letters such as the rate are dropped here. Repeated spaces stay, so the split
                // below produces empty entries, which the price search skips.
                foreach (char c in reszta)
                {
                    if (czyCyfralubPrzecinek(c) || c == ' ' || c == '\'')
                        cyfry += c;
                }
                cyfry = cyfry.Trim();
                //usuwam apostrofy, jeśli są
                if (cyfry.StartsWith("'"))
                {
                    // A leading token that starts with an apostrophe is discarded up to the first
                    // space. If there is no space, Substring(-1) throws and the catch below takes
                    // over.
                    cyfry = cyfry.Substring(cyfry.IndexOf(' ')).Trim();
                }
                string[] liczby = cyfry.Split(' ');
                // A single token is taken as the value alone, so quantity and price both become 0.
                if (liczby.Length == 1) //nie ma spacji
                {
                    ilosc = "0";
                    cena = "0";
                }
                else
                {
                    ilosc = liczby[0];
                    //szukam ostatniej niepustej
                    for (int i = liczby.Length - 2; i >= 1; i--)
                    {
                        if (liczby[i] != "")
                        {
                            cena = liczby[i];
                            break;
                        }
                    }
                }
                //desumo stawka
                wartosc = liczby[liczby.Length - 1];
                // The rate is the last character of the unfiltered tail. If that character is a
                // digit, comma or minus, no rate letter was printed and the rate is left empty.
                stawka = reszta.Substring(reszta.Length - 1).Trim();
                if (stawka.Length > 0 && (czyCyfralubPrzecinek(stawka[0])))
                    stawka = "";
            }
            catch (Exception e)
            {
                // On any failure every output becomes empty. The callers then throw when they
                // parse the quantity.
                fileFunctions.loguj(e.ToString());
                wartosc = ilosc = nazwa = stawka = cena = "";
            }
        }
        /// <summary>
        /// Keeps only digits, commas and minus signs. For example, "-1,50 zł" becomes "-1,50".
        /// </summary>
        string tylkoLiczba(string ciag)
        {
            string ret = "";
            foreach (char c in ciag)
                if (czyCyfralubPrzecinek(c)) ret += c;
            return ret;
        }
        /// <summary>
        /// The minus sign counts as numeric so that negative amounts on correction lines keep their
        /// sign.
        /// </summary>
        bool czyCyfralubPrzecinek(char c)
        {
            if (c >= '0' && c <= '9') return true;
            if (c == ',' || c == '-') return true;
            return false;
        }
        #endregion parser

        #region interfaccia
        /// <summary>
        /// Each shortcut is tested in its own if, so one key press can trigger more than one
        /// branch. The Ctrl shortcuts reuse the buttons and menu items through PerformClick, so
        /// their enabled state and handlers apply as usual.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Turns on both error logging and transmission logging in comm together.
            if (e.Shift && e.Alt && e.Control && e.KeyCode == Keys.F12)
            {
                loguj = comm.logujTransmisje = true;
                info(Lang.Wlaczono_logowanie_bledow_i_transmisji);
            }
            if (e.Control && e.KeyCode == Keys.G)
            {
                chartsButton.PerformClick();
                e.SuppressKeyPress = true;
            }
            // Mono's PerformClick fires a disabled button too: the copies wait for a read.
            if (e.Control && e.KeyCode == Keys.K && bDrukujKopie.Enabled)
            {
                bDrukujKopie.PerformClick();
                e.SuppressKeyPress = true;
            }
            // The report and printout shortcuts need at least one day in the list, because their
            // handlers read the current day row.
            if (e.Control && e.KeyCode == Keys.R && listaDob != null && listaDob.RowCount > 0)
            {
                menuDobyPokazRaport.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.Control && e.KeyCode == Keys.F5 && listaDob != null && listaDob.RowCount > 0)
            {
                menuDobyPokazWydruki.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.Control && e.KeyCode == Keys.D1 && plusButton.Enabled)
            {
                plusButton.PerformClick();
                e.SuppressKeyPress = true;
            }
            // Ctrl+W opens the receipts for the selected product in whichever sales tab is shown.
            // The handlers are passed null event arguments, which they never read.
            if (e.Control && e.KeyCode == Keys.W)
            {
                if (taby.SelectedTab == tabSprzedaz)
                {
                    if (daneTowarow.RowCount > 0)
                        daneTowarow_CellDoubleClick(sender, null);
                    e.SuppressKeyPress = true;
                }
                else if (taby.SelectedTab == tabLaczna)
                {
                    if (sprzedazLaczna.RowCount > 0)
                        sprzedazLaczna_CellDoubleClick(sender, null);
                    e.SuppressKeyPress = true;
                }
            }
            // Ctrl+Z does the same for the packaging tabs, through their double-click handlers.
            if (e.Control && e.KeyCode == Keys.Z)
            {
                if (taby.SelectedTab == tabOpakowania)
                {
                    if (opakowania.RowCount > 0)
                        opakowania_CellDoubleClick(sender, null);
                    e.SuppressKeyPress = true;
                }
                else if (taby.SelectedTab == tabOpakowaniaLacznie)
                {
                    if (opakowaniaLacznie.RowCount > 0)
                        opakowaniaLacznie_CellDoubleClick(sender, null);
                    e.SuppressKeyPress = true;
                }
            }
            if (e.KeyData == Keys.F1)
            {
                new oProgramie(wersja).ShowDialog(this);
                e.SuppressKeyPress = true;
            }

            if (e.Alt && e.KeyCode == Keys.N)
            {//alta N
                tNazwa.Focus();
                e.SuppressKeyPress = true;
            }

            #region filter
            // The Alt shortcuts only move focus while the filter tab is shown and the filter is
            // active. Alt+S matches a case but does nothing and leaves the key unsuppressed.
            if (taby.SelectedTab == tabFiltr && cFiltAktywny.Checked && e.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.S:
                        break;
                    case Keys.R:
                        {//nazwa
                            fNazwa.Focus();
                            fNazwa.Select();
                            e.SuppressKeyPress = true;
                            break;
                        }
                    case Keys.T:
                        {//tutti, ognuno, almeno uno
                            cFiltr.Focus();
                            e.SuppressKeyPress = true;
                            break;
                        }
                    case Keys.I:
                        {//ilosc
                            fIlosc1.Focus();
                            fIlosc1.Select();
                            e.SuppressKeyPress = true;
                            break;
                        }
                    case Keys.W:
                        {//wartosc
                            fWartosc1.Focus();
                            fWartosc1.Select();
                            e.SuppressKeyPress = true;
                            break;
                        }
                }
            }
            #endregion filter

            // Uses the same Ctrl+Alt+Shift+F12 combination as the logging branch, so both run when
            // these flags are also set. It builds a label text from a byte table and shows the
            // f007sp dialog.
            if (uwzgledniajAnulowane && taby.SelectedTab == tabFiltr && infoA && e.Control && e.Alt && e.Shift && e.KeyCode == Keys.F12)
            {
                string czyn = "";
                byte[] arr = {110,50,51,60,49,79,31,6,60,51,49,79,97,6,2,4,14,61,60,
52,48,56,6};
                foreach (byte b in arr)
                {
                    czyn += (char)((b ^ 89) + 10);
                }

                // Before the dialog is shown modally, two of its labels are shifted 40 pixels
                // right and two others are hidden.
                f007sp zg = new f007sp();
                zg.labelTerminMinal.Text = czyn;
                zg.labelTerminMinal.Location = new Point(zg.labelTerminMinal.Location.X + 40, zg.labelTerminMinal.Location.Y);
                zg.labelTelefon.Location = new Point(zg.labelTelefon.Location.X + 40, zg.labelTelefon.Location.Y);
                zg.labelTelefon.Text = "TELNELIX S.A.";
                zg.labelInformacje.Visible = false;
                zg.labelMail.Visible = false;
                zg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Editing the rate text marks the rate as open and ticks cStawka, so the typed value takes
        /// part without a separate click.
        /// </summary>
        private void wStawka_TextChanged(object sender, EventArgs e)
        {
            stawkaOtwarta = true;

            cStawka.Checked = true;
        }


        /// <summary>
        /// Clicks are ignored while thread t1 is still running. Clicking a day from one of the
        /// combined tabs switches to the per-day sales tab, because wpiszDane fills that day's
        /// data. Header clicks, which have a row index of -1, change nothing.
        /// </summary>
        private void listaDob_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (t1.IsAlive)
                return;
            if (taby.SelectedTab == tabLaczna ||
                taby.SelectedTab == tabFiltr ||
                taby.SelectedTab == tabOpakowaniaLacznie)
            {
                taby.SelectedTab = tabSprzedaz;
            }
            if (e.RowIndex >= 0)
            {
                wybranyRzad = e.RowIndex;
                wierszDoby = wybranyRzad;
                wpiszDane(e.RowIndex);
            }
        }

        /// <summary>
        /// Sorts numeric columns by value rather than by text, so "9" comes before "10". Each
        /// visible column is mapped to its data column index. An index of 0 means the column is not
        /// numeric, and the grid's default text comparison is kept.
        /// </summary>
        private void opakowania_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int indeksKolumny = 0;
            if (e.Column == opakowania.Columns[1]) indeksKolumny = (int)kolumnyOpakowan.iloscSp;
            if (e.Column == opakowania.Columns[3]) indeksKolumny = (int)kolumnyOpakowan.iloscZw;
            if (e.Column == opakowania.Columns[2]) indeksKolumny = (int)kolumnyOpakowan.wartoscSp;
            if (e.Column == opakowania.Columns[4]) indeksKolumny = (int)kolumnyOpakowan.wartoscZw;
            if (indeksKolumny == 0) return;
            double v1 = 0, v2 = 0;
            v1 = double.Parse(opakowania.Rows[e.RowIndex1].Cells[indeksKolumny].Value.ToString(), NumberStyles.Any);
            v2 = double.Parse(opakowania.Rows[e.RowIndex2].Cells[indeksKolumny].Value.ToString(), NumberStyles.Any);
            if (v1 < v2) e.SortResult = -1;
            else if (v1 == v2) e.SortResult = 0; 
            else e.SortResult = 1;
            e.Handled = true;
        }

        /// <summary>
        /// Only the quantity and value columns are compared numerically here; the other columns
        /// keep text sorting.
        /// </summary>
        private void daneTowarow_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int indeksKolumny = 0;
            if (e.Column == daneTowarow.Columns[2]) indeksKolumny = (int)kolumnySprzedazyDoby.ilosc;
            if (e.Column == daneTowarow.Columns[3]) indeksKolumny = (int)kolumnySprzedazyDoby.wartosc;
            if (indeksKolumny == 0) return;
            double v1 = 0, v2 = 0;
            v1 = double.Parse(daneTowarow.Rows[e.RowIndex1].Cells[indeksKolumny].Value.ToString(), NumberStyles.Any);
            v2 = double.Parse(daneTowarow.Rows[e.RowIndex2].Cells[indeksKolumny].Value.ToString(), NumberStyles.Any);
            if (v1 < v2) e.SortResult = -1;
            else if (v1 == v2) e.SortResult = 0;
            else e.SortResult = 1;
            e.Handled = true;
        }

        /// <summary>
        /// Same numeric comparison for the combined sales grid, again limited to quantity and
        /// value.
        /// </summary>
        private void sprzedazLaczna_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int indeksKolumny = 0;
            if (e.Column == sprzedazLaczna.Columns[2]) indeksKolumny = (int)kolumnySprzedazyLacznej.ilosc;
            if (e.Column == sprzedazLaczna.Columns[3]) indeksKolumny = (int)kolumnySprzedazyLacznej.wartosc;
            if (indeksKolumny == 0) return;
            double v1 = 0, v2 = 0;
            v1 = double.Parse(sprzedazLaczna.Rows[e.RowIndex1].Cells[indeksKolumny].Value.ToString(), NumberStyles.Any);
            v2 = double.Parse(sprzedazLaczna.Rows[e.RowIndex2].Cells[indeksKolumny].Value.ToString(), NumberStyles.Any);
            if (v1 < v2) e.SortResult = -1;
            else if (v1 == v2) e.SortResult = 0;
            else e.SortResult = 1;
            e.Handled = true;
        }

        /// <summary>
        /// When vuoleBR is set, mostraBR is shown instead of the printouts; the same check guards
        /// every action below.
        /// </summary>
        private void listaDob_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            menuDobyPokazWydruki.PerformClick();
        }

        /// <summary>
        /// Shows the daily report. The report text is cut from the day's printout file, using the
        /// positions in the XML file that has the same name and an .xml extension. The first Action
        /// whose PrintoutName is "rep.day" supplies BeginPosition and EndPosition.
        /// </summary>
        private void pPokazRaport_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            int i = listaDob.CurrentRow.Index;
            if (i < 0)
                return;
            string xml = "";
            XmlDocument doc;
            string plik = listaDob.Rows[i].Cells[(int)kolumnyDoby.plikDoby].Value.ToString();
            string t;
            // ISO-8859-2 is a single-byte encoding, so character offsets in the decoded text line
            // up with the byte positions stored in the XML.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("ISO8859-2");
            try
            {
                using (StreamReader s = new StreamReader(plik, enc))
                {
                    t = s.ReadToEnd();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                blad(Lang.Brak_dostepu_do_pliku + " " + plik);
                return;
            }
            // A one-for-one character replacement keeps every offset valid while showing 'Ś' where
            // '|' was stored.
            t = t.Replace('|', 'Ś');
            try
            {
                xml = Path.ChangeExtension(plik, "xml");
                doc = new XmlDocument();
                // With a null XmlResolver, no external DTDs or entities are fetched while the XML
                // loads.
                doc.XmlResolver = null;
                doc.Load(xml);
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                blad(Lang.Blad_odczytu_pliku_xml);
                return;
            }
            XmlNodeList nl = doc.GetElementsByTagName("Action");
            {
                string szukany = "";
                foreach (XmlNode el in nl)
                {
                    string printoutName = el.Attributes.GetNamedItem("PrintoutName").InnerText;
                    if (printoutName == "rep.day")
                    {
                        int pocz = int.Parse(el.Attributes.GetNamedItem("BeginPosition").InnerText);
                        int kon = int.Parse(el.Attributes.GetNamedItem("EndPosition").InnerText);
                        szukany = t.Substring(pocz, kon - pocz);
                        break;
                    }
                }
                if (szukany != "")
                {
                    wydruki w = new wydruki(true, new string[] { szukany }, "", false, false);
                    w.ShowDialog(this);
                }
                else
                    blad(Lang.Blad_danych_raportu_dobowego);
            }
        }

        /// <summary>
        /// Verifies the selected day against its stored signature. A hash is computed by
        /// CalculateSHA1 from the day's file path and sent to comm.weryfikacjaDoby with the
        /// signature and the printout number. This needs a live connection.
        /// </summary>
        private void weryfikujMenuItem_Click(object sender, EventArgs e)
        {
            if (!isConnected(false)) return;
            //generowanie sha1
            string wysWeryf = CalculateSHA1(listaDob.CurrentRow.Cells[(int)kolumnyDoby.plikDoby].Value.ToString());
            if (comm.weryfikacjaDoby(wysWeryf, ((DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).podpisDoby,
                listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerDoby].Value.ToString(),true))
            {
                // A completed call with verOK set ticks the verified box and shows the device's
                // report text.
                if (comm.verOK)
                {
                    listaDob.CurrentRow.Cells[(int)kolumnyDoby.weryfikacja].Value = CheckState.Checked;
                    info(comm.wyjscieRaportu);
                }
                else
                {
                    // A negative result only unticks the box when the connected device's unique
                    // number matches the day's. Otherwise a mismatch error is shown and the box is
                    // left as it was.
                    if (connectDialog.numerUnikatowy != listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerUnikatowy].Value.ToString())
                    {
                        blad(Lang.Blad_weryfikacjiNiezgodny_numer_unikatowy);
                        return;
                    }
                    listaDob.CurrentRow.Cells[(int)kolumnyDoby.weryfikacja].Value = CheckState.Unchecked;
                    blad(comm.wyjscieRaportu);
                }
            }
            else
                blad(comm.wyjscieRaportu);
        }

        /// <summary>
        /// Collects the printouts of every receipt that contains the selected product and shows
        /// them together. With pozycjeAnulowane set, a receipt is kept only if it was cancelled, or
        /// if a matching line has a negative quantity or value.
        /// </summary>
        private void daneTowarow_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            List<string> wydrukiList = new List<string>();
            DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
            string sciezkaPliku = dd.sciezkaPliku;
            if (!File.Exists(sciezkaPliku))
            {
                fileFunctions.loguj("Brak pliku " + sciezkaPliku); blad(Lang.Brak_dostepu_do_pliku + " " + sciezkaPliku);
                return;
            }
            string trescPliku = File.ReadAllText(sciezkaPliku, Encoding.GetEncoding("ISO8859-2"));
            trescPliku = trescPliku.Replace('|', 'Ś');
            string nazwaTowaru = daneTowarow.CurrentRow.Cells[(int)kolumnySprzedazyDoby.nazwa].Value.ToString();
            foreach (Paragon p in dd.listaParagonow)
            {
                bool znaleziono = false;
                bool ujemna = false;
                foreach (LiniaParagonowa linia in p.listaPozycji)
                {
                    if (linia.nazwa.Equals(nazwaTowaru))
                    {
                        znaleziono = true;
                        // The search stops at the first negative matching line. A receipt with no
                        // negative match still keeps znaleziono, so it is shown whenever cancelled
                        // receipts are not being filtered.
                        if (linia.ilosc < 0 || linia.wartosc < 0)
                        {
                            ujemna = true;
                            break;
                        }
                    }
                }
                if (znaleziono)
                {
                    // poczatekWydruku and koniecWydruku are offsets into the day's text after the
                    // same '|' replacement, so the cut covers exactly this receipt.
                    string drukObecny = trescPliku.Substring(p.poczatekWydruku, p.koniecWydruku - p.poczatekWydruku);
                    if (pozycjeAnulowane==true)
                    {
                        if (p.anulowany == true)
                        {
                            wydrukiList.Add(drukObecny);
                        }
                        else if (ujemna == true)
                        {
                            wydrukiList.Add(drukObecny);
                        }
                    }
                    else
                    {
                        wydrukiList.Add(drukObecny);
                    }
                }
            }
            //ricavo epos
            string[] tablicaWydrukow = wydrukiList.ToArray();
            if (tablicaWydrukow.Length > 0)
            {
                wydruki w = new wydruki(false, tablicaWydrukow, nazwaTowaru, pozycjeAnulowane, false);
                w.ShowDialog(this);
            }
            else
                blad(Lang.Blad_odczytu_paragonow);
        }

        /// <summary>
        /// Collects the printouts of every receipt that has a returnable-packaging line with the
        /// selected name. Unlike sales, no cancelled or negative filtering applies here.
        /// </summary>
        private void opakowania_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            List<string> wydrukiList = new List<string>();
            DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
            string sciezkaPliku = dd.sciezkaPliku;
            string trescPliku;
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("ISO8859-2");
            try
            {
                using (StreamReader s = new StreamReader(sciezkaPliku, enc))
                {
                    trescPliku = s.ReadToEnd();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                blad(Lang.Brak_dostepu_do_pliku + " " + sciezkaPliku);
                return;
            }
            trescPliku = trescPliku.Replace('|', 'Ś');
            string szukanyNazwa = opakowania.CurrentRow.Cells[(int)kolumnyOpakowan.nazwa].Value.ToString();
            foreach (Paragon p in dd.listaParagonow)
            {
                bool znaleziono = false;
                foreach (LiniaParagonowa lp in p.listaZwrotow)
                {
                    if (lp.nazwa.Equals(szukanyNazwa))
                    {
                        znaleziono = true;
                        break;
                    }
                }
                if (znaleziono)
                {
                    string drukObecny = trescPliku.Substring(p.poczatekWydruku, p.koniecWydruku - p.poczatekWydruku);
                    wydrukiList.Add(drukObecny);
                }
            }//ricavo epos
            string[] tablicaWydrukow = wydrukiList.ToArray();
            if (tablicaWydrukow.Length > 0)
            {
                wydruki w = new wydruki(false, tablicaWydrukow, szukanyNazwa, false, false);
                w.ShowDialog(this);
            }
            else
                blad(Lang.Blad_odczytu_danych);
        }

        /// <summary>
        /// Exporting needs the export menu to be enabled and EPPlus.dll next to the executable.
        /// pytanieXLS returns the chosen layout and a comment. A choice of -1 cancels, and any
        /// unlisted choice does nothing.
        /// </summary>
        private void doxlsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (!eksportujToolStripMenuItem.Enabled) return;
            if (!File.Exists(Application.StartupPath + "\\EPPlus.dll"))
            {
                blad(Lang.Brak_pliku+" EPPlus.dll!\n" + Lang.Nie_mozna_zrobic_eksportu_do_xlsx);
                return;
            }
            pytanieXLS pXLS = new pytanieXLS(xlsx);
            pXLS.ShowDialog(this);
            if (pXLS.wybor == -1) return;
            switch (pXLS.wybor)
            {
                case 0:
                    zapiszXLS1(pXLS.komentarz);
                    break;
                case 1:
                    zapiszXLSW(pXLS.komentarz);
                    break;
                // Choice 3 goes to zapiszZO and choice 2 to zapiszCS; the case order differs from
                // the numbering.
                case 3:
                    zapiszZO(pXLS.komentarz);
                    break;
                case 2:
                    zapiszCS(pXLS.komentarz);
                    break;
                case 4:
                    zapiszOPxls(pXLS.komentarz);
                    break;
                case 5:
                    zapiszXLSLinieparagonowe(pXLS.komentarz);
                    break;
                case 6:
                    zapiszXLSLPDPD(pXLS.komentarz);
                    break;
                case 7:
                    zapiszXLSLPTotal(pXLS.komentarz);
                    break;
                case 8:
                    zapiszXLSUC1(pXLS.komentarz);
                    break;
                case 9:
                    zapiszXLSUCDpD(pXLS.komentarz);
                    break;
                case 10:
                    zapiszXLSUCTotal(pXLS.komentarz);
                    break;
                default:
                    break;
            }
        }
        #endregion interfaccia
    }
}
