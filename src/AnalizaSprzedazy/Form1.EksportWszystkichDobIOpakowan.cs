/*
 * The export writers of all days and of packaging day by day in txt, csv and html.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each day's sales (as zapiszXLSW: its report data, Należność, Łączna suma and the
        /// products), then the period: Łączna należność, Łączna suma and each product's total.
        /// </summary>
        void zapiszTXTW(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            // The splash thread is created here but started only once a target file is chosen, so
            // cancelling the file dialog never shows the splash; the finally block closes the
            // splash only if its window was created.
            t1 = new Thread(pokazSplash);
            string bledy = "", sc = "";
            try {
                // An empty string from zapiszPlik means no file was chosen; returning here still
                // runs the finally block but skips the message after it, so a cancelled dialog
                // shows neither an error nor a success message.
                sc = zapiszPlik(txt);
                if (sc == "")
                    return;

                t1.Start();
                // Pauses 100 ms after starting the splash thread, giving it time to run before
                // ustawSplash sets its text and range below.
                Thread.Sleep(100);

                // The comment's line breaks become CRLF to match the rest of the text, and a
                // non-empty comment is followed by one blank line before the options.
                String x = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    x += "\r\n\r\n";

                // The progress range runs from 0 to the grid's row count; each pass of the day
                // loop below reports its row index k.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                // Each line of opcjeWyboru holds a label and a value separated by a tab; the label
                // is padded to 25 characters so the values line up, a line with no tab prints only
                // its label, and text after a second tab is dropped.
                string[] tmp = opcjeWyboru.Split('\n');
                string[] tmp2;

                foreach (string s in tmp) {
                    tmp2 = s.Split('\t');
                    x += tmp2[0].PadRight(25);
                    if (tmp2.Length > 1)
                        x += tmp2[1];
                    x += "\r\n";
                }

                // Sorting once, before the sum arrays are allocated, fixes each product's index i
                // for every day, so sumaT[i] and sumaW[i] always add up the same product across
                // days.
                wszystkieNazwy.Sort();
                double[] sumaT = new double[wszystkieNazwy.Count];
                double[] sumaW = new double[wszystkieNazwy.Count];
                // Period totals of Należność and Łączna suma, summed only over the days that are
                // printed.
                double sumaN = 0, sumaS = 0;

                for (int k = 0 ; k < listaDob.RowCount ; k++) {
                    // Rows whose DaneDoby has no sales table are skipped entirely: they print
                    // nothing and add nothing to any total.
                    DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
                    if (dd.sprzedaz == null)
                        continue;

                    x += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                    x += "\r\n" + Lang.Raport_dobowy_nr + " " + listaDob.Rows[k].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + "\r\n";

                    // The fifth cell's text is laid out the same way as opcjeWyboru: one
                    // tab-separated label and value per line, label padded to 25.
                    foreach (string s in listaDob.Rows[k].Cells[4].Value.ToString().Split('\n')) {
                        tmp2 = s.Split('\t');
                        x += tmp2[0].PadRight(25);
                        if (tmp2.Length > 1)
                            x += tmp2[1];
                        x += "\r\n";
                    }

                    // double.Parse follows the current culture; a value it can't read throws into
                    // the catch, and since the text is written only at the end, no file is created
                    // or overwritten in that case.
                    double naleznosc = double.Parse(dd.naleznosc);
                    double sumaDoby = double.Parse(dd.sumaWartosci);
                    // The spaces in the format are literal characters, not a culture group
                    // separator, and Trim drops the ones left before the first digit: 1234.5 gives
                    // "1 234.50" and 0.5 gives "0.50".
                    x += "\r\n" + Lang.Naleznosc + ": " + string.Format("{0:# ### ### ##0.00}", naleznosc).Trim() + "\r\n";
                    x += Lang._Laczna_suma + ": " + string.Format("{0:# ### ### ##0.00}", sumaDoby).Trim() + "\r\n";
                    sumaN += naleznosc;
                    sumaS += sumaDoby;

                    x += Lang.TOWARY__Nazwa_towaru____________________________VAT_____Ilosc______Wartosc___;

                    for (int i = 0 ; i < wszystkieNazwy.Count ; i++) {
                        // A product with no entry for this day is skipped, so it prints no row but
                        // keeps its slot in the totals.
                        object[] wiersz = (object[])dd.sprzedaz[wszystkieNazwy[i]];
                        if (wiersz == null)
                            continue;
                        // Row layout: name padded to 40, VAT rate to 6, quantity and value to 11
                        // each; the quantity shows up to five decimals with trailing zeros
                        // dropped, so 2.5 prints "2.5". Padding never cuts, so a longer name
                        // pushes the rest of its row right.
                        x+= wszystkieNazwy[i].PadRight(40) + "|" + ((string)wiersz[0]).PadLeft(6) + " |" + string.Format("{0:# ### ### ##0.#####}", wiersz[1]).Trim().PadLeft(11) + " |" + string.Format("{0:# ### ### ##0.00}", wiersz[2]).Trim().PadLeft(11) + " |\r\n";
                        // Indexes 1 and 2 of the entry must hold boxed doubles; any other type
                        // throws InvalidCastException here and aborts the whole export.
                        sumaT[i] += (double)wiersz[1];
                        sumaW[i] += (double)wiersz[2];
                    }
                    ustawSplash("", k, 0);
                }

                // After the last day come the period totals: the summed Należność and Łączna suma,
                // then one row per product.
                x += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                x += "\r\n" + Lang.Laczna_naleznosc + ": " + string.Format("{0:# ### ### ##0.00}", sumaN).Trim() + "\r\n";
                x += Lang.Laczna_suma + ": " + string.Format("{0:# ### ### ##0.00}", sumaS).Trim() + "\r\n";
                x += Lang.Nazwa_towaru__________________________________Ilosc____________Wartosc______;

                // Every product in wszystkieNazwy gets a totals row, including one sold on none of
                // the printed days, which shows 0 and 0.00.
                for (int i = 0 ; i < wszystkieNazwy.Count ; i++) {
                    x+= wszystkieNazwy[i].PadRight(40) + "|" + string.Format("{0:# ### ### ##0.#####}", sumaT[i]).Trim().PadLeft(16) + "  |" + string.Format("{0:# ### ### ##0.00}", sumaW[i]).Trim().PadLeft(16) + "  |\r\n";
                }

                // The whole text is written in one go, replacing any existing file, in
                // Encoding.Default.
                StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
                sw.Write( x );
                sw.Flush();
                sw.Close();
            } catch (Exception ex) {
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            } finally {
                // Runs after success, failure and cancel alike, re-enabling the form and bringing
                // it back to the front.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }

            // The message comes only after the splash is closed; on failure it carries each caught
            // exception's full text, which was also logged.
            if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// The content of zapiszTXTW, separated by semicolons.
        /// </summary>
        void zapiszCSVW(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                this.blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            t1 = new Thread(pokazSplash);
            string blad = "";
            try
            {
                string nazwaPliku = zapiszPlik(csv);
                if (nazwaPliku == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(100);
                // The comment goes in unchanged, its own line breaks included, followed by a
                // semicolon and CRLF when it isn't empty.
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                // The progress range is the grid's row count; each day below reports its row
                // index.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                // Tabs become semicolons, so each label and value of opcjeWyboru lands in its own
                // field; the lines are joined back with CRLF.
                doWpisania += String.Join("\r\n", opcjeWyboru.Replace('\t', ';').Split('\n')) + "\r\n";
                // As in zapiszTXTW, sorting before the sums are allocated keeps each index tied to
                // one product on every day.
                wszystkieNazwy.Sort();
                double[] sumaT = new double[wszystkieNazwy.Count];
                double[] sumaW = new double[wszystkieNazwy.Count];
                double sumaN = 0, sumaS = 0;
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // Days without a sales table are left out of both the listing and the totals.
                    if (dd.sprzedaz == null)
                    {
                        continue;
                    }
                    // Each day opens with a blank line and a row holding the report label and the
                    // day's number.
                    doWpisania += "\r\n" + Lang.Raport_dobowy_nr + ";" + listaDob.Rows[k].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + ";\r\n";
                    // The fifth cell's lines are converted like opcjeWyboru, tab to semicolon, one
                    // row per line.
                    doWpisania += String.Join("\r\n", listaDob.Rows[k].Cells[4].Value.ToString().Replace('\t', ';').Split('\n')) + "\r\n";
                    double naleznosc = double.Parse(dd.naleznosc);
                    double sumaDoby = double.Parse(dd.sumaWartosci);
                    // The '.' in the format prints the current culture's decimal separator, so
                    // under a comma culture 1234.5 comes out as "1 234,50", which still stays in
                    // one semicolon-separated field.
                    doWpisania += Lang.Naleznosc + ";" + String.Format("{0:# ### ### ##0.00}", naleznosc).Trim() + ";\r\n";
                    doWpisania += Lang._Laczna_suma + ";" + String.Format("{0:# ### ### ##0.00}", sumaDoby).Trim() + ";\r\n";
                    sumaN += naleznosc;
                    sumaS += sumaDoby;
                    // Header of the day's product table, with four fields.
                    doWpisania += Lang.__Nazwa_towaru + ";" + Lang.__Stawka_VAT + ";" + Lang.__Ilosc + ";" + Lang.Wartosc + "\r\n";
                    for (int i = 0; i < wszystkieNazwy.Count; i++)
                    {
                        // A product missing on this day is skipped; its totals slot stays
                        // unchanged.
                        object[] wiersz = (object[])dd.sprzedaz[wszystkieNazwy[i]];
                        if (wiersz == null)
                        {
                            continue;
                        }
                        // Five-field row: name, VAT rate as its ToString text, quantity with up to
                        // five decimals, value with two, and an empty trailing field.
                        doWpisania += wszystkieNazwy[i] + ";" + wiersz[0] + ";" + String.Format("{0:# ### ### ##0.#####}", wiersz[1]).Trim() + ";" + String.Format("{0:# ### ### ##0.00}", wiersz[2]).Trim() + ";\r\n";
                        // The running totals rely on entries at indexes 1 and 2 being boxed
                        // doubles, as in zapiszTXTW.
                        sumaT[i] += (double)wiersz[1];
                        sumaW[i] += (double)wiersz[2];
                    }
                    ustawSplash("", k);
                }
                // Period totals follow the last day after a blank line.
                doWpisania += "\r\n" + Lang.Laczna_naleznosc + ";" + String.Format("{0:# ### ### ##0.00}", sumaN).Trim() + ";\r\n";
                doWpisania += Lang.Laczna_suma + ";" + String.Format("{0:# ### ### ##0.00}", sumaS).Trim() + ";\r\n";
                doWpisania += Lang.Nazwa_towaru + ";" + Lang.Ilosc_calkowita + ";" + Lang.Wartosc_calkowita + "\r\n";
                for (int i = 0; i < wszystkieNazwy.Count; i++)
                {
                    // Every product gets a totals row, including ones with nothing sold in the
                    // period, shown as 0 and 0.00.
                    doWpisania += wszystkieNazwy[i] + ";" + String.Format("{0:# ### ### ##0.#####}", sumaT[i]).Trim() + ";" + String.Format("{0:# ### ### ##0.00}", sumaW[i]).Trim() + ";\r\n";
                }
                // Written in one go over any existing file, in Encoding.Default, only after the
                // whole text has been built.
                StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
                sw.Write(doWpisania);
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                blad += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (blad != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + blad);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// The content of zapiszTXTW as html tables.
        /// </summary>
        void zapiszHTMLW(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            t1 = new Thread(new ThreadStart(pokazSplash));
            string resp = "", file = "";
            try
            {
                file = zapiszPlik(html);
                if (file == "") return;
                t1.Start();
                Thread.Sleep(100);
                // The head declares the charset named by Lang.windows, the same name passed to
                // GetEncoding for the writer below, so the declared charset matches the bytes
                // written.
                string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.Dane_calosci_sprzedazy + "</h1><br><br>";
                // The comment's line breaks become <br> tags; a non-empty comment is followed by
                // two more.
                plik += komentarz.Replace("\n", "<br>");
                if (komentarz != "") plik += "<br><br>";
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // Each opcjeWyboru line becomes a table row with one cell, or two when it holds a
                // tab.
                foreach (string t in opcjeWyboru.Split('\n'))
                {
                    string[] w = t.Split('\t');
                    plik += "<tr><td>" + w[0] + "</td>";
                    if (w.Length > 1) plik += "<td>" + w[1] + "</td>";
                    plik += "</tr>";
                }
                plik += "</table><br>";
                // Sorting fixes each product's index for the whole run, keeping sumaT and sumaW
                // aligned with wszystkieNazwy.
                wszystkieNazwy.Sort();
                double[] sumaT = new double[wszystkieNazwy.Count];
                double[] sumaW = new double[wszystkieNazwy.Count];
                double sumaN = 0, sumaS = 0;
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby d = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // Days without a sales table produce no section and add nothing to the totals.
                    if (d.sprzedaz == null) continue;
                    // Each day gets a rule, a heading with its number, and a table holding the
                    // fifth cell's lines followed by the Należność and Łączna suma rows.
                    plik += "<hr><h2>" + Lang.Raport_dobowy_nr + " " + listaDob.Rows[k].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + "</h2>";
                    plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                    foreach (string t in listaDob.Rows[k].Cells[4].Value.ToString().Split('\n'))
                    {
                        string[] w = t.Split('\t');
                        plik += "<tr><td>" + w[0] + "</td>";
                        if (w.Length > 1) plik += "<td>" + w[1] + "</td>";
                        plik += "</tr>";
                    }
                    // A value double.Parse can't read throws into the catch, and no file is
                    // written, since writing happens only after the whole page is built.
                    double naleznosc = double.Parse(d.naleznosc);
                    double sumaDoby = double.Parse(d.sumaWartosci);
                    plik += "<tr><td>" + Lang.Naleznosc + "</td><td>" + String.Format("{0:# ### ### ##0.00}", naleznosc).Trim() + "</td></tr>";
                    plik += "<tr><td>" + Lang._Laczna_suma + "</td><td>" + String.Format("{0:# ### ### ##0.00}", sumaDoby).Trim() + "</td></tr>";
                    plik += "</table><br>";
                    sumaN += naleznosc;
                    sumaS += sumaDoby;
                    plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                    plik += "<tr><th>" + Lang.Nazwa_towaru + "</th><th>" + Lang.Stawka_VAT + "</th><th>" + Lang.__Ilosc + "</th><th>" + Lang.Wartosc + "</th></tr>";
                    // j counts only rows actually written, so skipped products don't break the
                    // alternating colours, which counting with i would.
                    int j = 0;
                    for (int i = 0; i < wszystkieNazwy.Count; i++)
                    {
                        object[] wiersz = (object[])d.sprzedaz[wszystkieNazwy[i]];
                        if (wiersz == null) continue;
                        // Rows alternate between two background colours, the first one used when j
                        // is even.
                        if (j++ % 2 == 0)
                            plik += "<tr bgcolor=#E3CDBF>";
                        else
                            plik += "<tr bgcolor=#E6BDDF>";
                        plik += "<td align=left>" + wszystkieNazwy[i] + "</td><td align=right>" + wiersz[0] + "</td><td align=right>" + String.Format("{0:# ### ### ##0.#####}", wiersz[1]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.00}", wiersz[2]).Trim() + "</td></tr>";
                        sumaT[i] += (double)wiersz[1];
                        sumaW[i] += (double)wiersz[2];
                    }
                    plik += "</table><br>";
                    ustawSplash("", k, 0);
                }
                // After all days, one table holds the period's Należność and Łączna suma and
                // another holds each product's totals.
                plik += "<hr><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                plik += "<tr><td>" + Lang.Laczna_naleznosc + "</td><td>" + String.Format("{0:# ### ### ##0.00}", sumaN).Trim() + "</td></tr>";
                plik += "<tr><td>" + Lang.Laczna_suma + "</td><td>" + String.Format("{0:# ### ### ##0.00}", sumaS).Trim() + "</td></tr>";
                plik += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                plik += "<tr><th>" + Lang.Nazwa_towaru + "</th><th>" + Lang.Ilosc_calkowita + "</th><th>" + Lang.Wartosc_calkowita + "</th></tr>";
                for (int i = 0; i < wszystkieNazwy.Count; i++)
                {
                    // Here i can drive the colours, because every product gets a row.
                    if (i % 2 == 0)
                        plik += "<tr bgcolor=#E3CDBF>";
                    else
                        plik += "<tr bgcolor=#E6BDDF>";
                    plik += "<td align=left>" + wszystkieNazwy[i] + "</td><td align=right>" + String.Format("{0:# ### ### ##0.#####}", sumaT[i]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.00}", sumaW[i]).Trim() + "</td></tr>";
                }
                plik += "</table></body></html>";

                // GetEncoding throws for a name it doesn't know, which lands in the catch like any
                // other failure.
                StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows));
                zapis.Write(plik);
                zapis.Flush();
                zapis.Close();
            }
            catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
            finally
            {
                // Runs after success, failure and cancel alike, re-enabling the form and closing
                // the splash if its window exists.
                Enabled = true;
                BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created) zamknijSpl();
            }
            if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
            else info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Each day's packaging sold and returned (as zapiszZO), then each packaging's totals, as
        /// text in the columns of zapiszTXT1 and zapisTXTOp.
        /// </summary>
        void zapiszTXTZO(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            // The same splash pattern as zapiszTXTW: the thread starts only after a file is
            // chosen.
            t1 = new Thread(pokazSplash);
            string bledy = "", sc = "";
            try {
                sc = zapiszPlik(txt);
                // An empty name means the dialog was cancelled; the finally block still runs, but
                // no message is shown.
                if (sc == "")
                    return;

                t1.Start();
                Thread.Sleep(100);

                String x = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    x += "\r\n\r\n";

                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

                // Each opcjeWyboru line prints its label padded to 25, then its value when a tab
                // is present.
                foreach (string s in opcjeWyboru.Split('\n')) {
                    string[] tmp = s.Split('\t');
                    x += tmp[0].PadRight(25);
                    if (tmp.Length > 1)
                        x += tmp[1];
                    x += "\r\n";
                }

                // Sorting before the four arrays are allocated fixes each packaging's index across
                // all days.
                wszystkieOpakowania.Sort();
                // Four totals per packaging, in the order of the entry's elements: indexes 0 and 2
                // are quantities, 1 and 3 are values, matching the sold and returned columns of
                // the header.
                double[] sumaS = new double[wszystkieOpakowania.Count];
                double[] wartoscS = new double[wszystkieOpakowania.Count];
                double[] sumaZ = new double[wszystkieOpakowania.Count];
                double[] wartoscZ = new double[wszystkieOpakowania.Count];

                for (int k = 0 ; k < listaDob.RowCount ; k++) {
                    DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // Days without a packaging table (zwroty null) are skipped, printing nothing
                    // and adding nothing to the totals.
                    if (dd.zwroty == null)
                        continue;

                    x += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                    // The heading puts the second cell's text in parentheses after the day's
                    // number.
                    x += "\r\n" + Lang.Raport_dobowy_nr + " " + listaDob.Rows[k].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + " (" + listaDob.Rows[k].Cells[1].Value.ToString() + ")\r\n";
                    x += Lang.OPAKOWANIA__Nazwa_opakowania__________________________Ilosc_sp______Wartosc_sp______Ilosc_zw______Wartosc_zw__;

                    for (int i = 0 ; i < wszystkieOpakowania.Count ; i++) {
                        // A packaging missing on this day is skipped and keeps its totals slot.
                        object[] wiersz = (object[])dd.zwroty[wszystkieOpakowania[i]];
                        if (wiersz == null)
                            continue;
                        // Quantities show up to three decimals and values two, each padded to 15
                        // after the 40-wide name: a quantity of 3.25 prints "3.25" and a value of
                        // 12 prints "12.00".
                        x += wszystkieOpakowania[i].PadRight(40) + "|" + String.Format("{0:# ### ### ##0.###}", wiersz[0]).Trim().PadLeft(15) + " |" + String.Format("{0:# ### ### ##0.00}", wiersz[1]).Trim().PadLeft(15) + " |" + String.Format("{0:# ### ### ##0.###}", wiersz[2]).Trim().PadLeft(15) + " |" + String.Format("{0:# ### ### ##0.00}", wiersz[3]).Trim().PadLeft(15) + " |\r\n";
                        // All four elements must be boxed doubles; any other type throws and
                        // aborts the export.
                        sumaS[i] += (double)wiersz[0];
                        wartoscS[i] += (double)wiersz[1];
                        sumaZ[i] += (double)wiersz[2];
                        wartoscZ[i] += (double)wiersz[3];
                    }
                    ustawSplash("", k, 0);
                }

                x += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                // Totals use narrower columns than the daily rows: names padded to 28 and numbers
                // to 13, each followed by two spaces and a bar.
                x += Lang._Nazwa_opakowania.PadRight(30) + "|" + Lang._Ilosc_sp_____Wartosc_sp_____Ilosc_zw_____Wartosc_zw__;

                for (int i = 0 ; i < wszystkieOpakowania.Count ; i++) {
                    // Every packaging in wszystkieOpakowania gets a row, including one that
                    // appears on none of the printed days.
                    x += wszystkieOpakowania[i].PadRight(28) + "|" + String.Format("{0:# ### ### ##0.###}", sumaS[i]).Trim().PadLeft(13) + "  |" + String.Format("{0:# ### ### ##0.00}", wartoscS[i]).Trim().PadLeft(13) + "  |" + String.Format("{0:# ### ### ##0.###}", sumaZ[i]).Trim().PadLeft(13) + "  |" + String.Format("{0:# ### ### ##0.00}", wartoscZ[i]).Trim().PadLeft(13) + "  |\r\n";
                }

                // Written in one go over any existing file, in Encoding.Default.
                StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
                sw.Write( x );
                sw.Flush();
                sw.Close();
            } catch (Exception ex) {
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            } finally {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }

            // The message is shown only after the splash has closed.
            if (bledy != "")
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            else
                info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Each day's packaging sold and returned (as zapiszZO), then each packaging's totals.
        /// </summary>
        void zapiszZOCSV(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                this.blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            t1 = new Thread(pokazSplash);
            string blad = "";
            try
            {
                string nazwaPliku = zapiszPlik(csv);
                if (nazwaPliku == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(100);
                // The comment is written unchanged, with a semicolon and CRLF after it when it
                // isn't empty.
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                // opcjeWyboru tabs become semicolons, one CSV row per line.
                doWpisania += String.Join("\r\n", opcjeWyboru.Replace('\t', ';').Split('\n')) + "\r\n";
                // Sorting fixes each packaging's index for all four sum arrays across every day.
                wszystkieOpakowania.Sort();
                double[] sumaS = new double[wszystkieOpakowania.Count];
                double[] wartoscS = new double[wszystkieOpakowania.Count];
                double[] sumaZ = new double[wszystkieOpakowania.Count];
                double[] wartoscZ = new double[wszystkieOpakowania.Count];
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // Days with no packaging table are left out of both the listing and the
                    // totals.
                    if (dd.zwroty == null)
                    {
                        continue;
                    }
                    // Day row: report label, the day's number, the second cell's text, then an
                    // empty trailing field.
                    doWpisania += "\r\n" + Lang.___Raport_dobowy + ";" + listaDob.Rows[k].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + ";" + listaDob.Rows[k].Cells[1].Value.ToString() + ";\r\n";
                    doWpisania += Lang.Nazwa + ";" + Lang.Ilosc_sp + ";" + Lang.Wartosc_sp + ";" + Lang.Ilosc_zw + ";" + Lang.Wartosc_zw + ";\r\n";
                    for (int i = 0; i < wszystkieOpakowania.Count; i++)
                    {
                        // A packaging with no entry on this day is skipped.
                        object[] wiersz = (object[])dd.zwroty[wszystkieOpakowania[i]];
                        if (wiersz == null)
                        {
                            continue;
                        }
                        // Five fields per packaging plus an empty trailing one; quantities keep up
                        // to three decimals, values two, with literal spaces between digit groups
                        // left by the format.
                        doWpisania += wszystkieOpakowania[i] + ";" + String.Format("{0:# ### ### ##0.###}", wiersz[0]).Trim() + ";" + String.Format("{0:# ### ### ##0.00}", wiersz[1]).Trim() + ";" + String.Format("{0:# ### ### ##0.###}", wiersz[2]).Trim() + ";" + String.Format("{0:# ### ### ##0.00}", wiersz[3]).Trim() + ";\r\n";
                        sumaS[i] += (double)wiersz[0];
                        wartoscS[i] += (double)wiersz[1];
                        sumaZ[i] += (double)wiersz[2];
                        wartoscZ[i] += (double)wiersz[3];
                    }
                    ustawSplash("", k);
                }
                // Totals header after a blank line; each packaging then gets one row of its four
                // sums.
                doWpisania += "\r\n" + Lang.Nazwa_opakowania + ";" + Lang.Ilosc_calkowita + ";" + Lang.Wartosc_calkowita + ";" + Lang.Ilosc_calk_zwrotow + ";" + Lang.Wartosc_calk_zwrotow + ";\r\n";
                for (int i = 0; i < wszystkieOpakowania.Count; i++)
                {
                    doWpisania += wszystkieOpakowania[i] + ";" + String.Format("{0:# ### ### ##0.###}", sumaS[i]).Trim() + ";" + String.Format("{0:# ### ### ##0.00}", wartoscS[i]).Trim() + ";" + String.Format("{0:# ### ### ##0.###}", sumaZ[i]).Trim() + ";" + String.Format("{0:# ### ### ##0.00}", wartoscZ[i]).Trim() + ";\r\n";
                }
                // Nothing reaches the file until the whole text has been built, so an exception
                // earlier leaves any existing file untouched.
                StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.Default);
                sw.Write(doWpisania);
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                blad += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (blad != "")
            {
                this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + blad);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// The content of zapiszZOCSV as html tables.
        /// </summary>
        void zapiszHTMLZO(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            t1 = new Thread(new ThreadStart(pokazSplash));
            string resp = "", file = "";
            try
            {
                file = zapiszPlik(html);
                if (file == "") return;
                t1.Start();
                Thread.Sleep(100);
                // The charset declared in the head and the writer's encoding below both come from
                // Lang.windows, so they match.
                string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.Zwroty_opakowan + "</h1><br><br>";
                plik += komentarz.Replace("\n", "<br>");
                if (komentarz != "") plik += "<br><br>";
                // The progress range is the grid's row count, advanced with each day's row index.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // Each opcjeWyboru line becomes a table row with one or two cells.
                foreach (string t in opcjeWyboru.Split('\n'))
                {
                    string[] w = t.Split('\t');
                    plik += "<tr><td>" + w[0] + "</td>";
                    if (w.Length > 1) plik += "<td>" + w[1] + "</td>";
                    plik += "</tr>";
                }
                plik += "</table><br>";
                // Sorting before the sums are allocated keeps index i tied to one packaging on
                // every day.
                wszystkieOpakowania.Sort();
                double[] sumaS = new double[wszystkieOpakowania.Count];
                double[] wartoscS = new double[wszystkieOpakowania.Count];
                double[] sumaZ = new double[wszystkieOpakowania.Count];
                double[] wartoscZ = new double[wszystkieOpakowania.Count];
                for (int k = 0; k < listaDob.RowCount; k++)
                {
                    DaneDoby d = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // Days without a packaging table get no section and add nothing to the totals.
                    if (d.zwroty == null) continue;
                    // The heading puts the second cell's text in parentheses after the day's
                    // number.
                    plik += "<hr><h2>" + Lang.___Raport_dobowy + " " + listaDob.Rows[k].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + " (" + listaDob.Rows[k].Cells[1].Value.ToString() + ")</h2>";
                    plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                    plik += "<tr><th>" + Lang.Nazwa_opakowania + "</th><th>" + Lang.Ilosc_sprzedana + "</th><th>" + Lang.Wartosc_sprzedazy + "</th><th>" + Lang._Ilosc_zwrocona + "</th><th>" + Lang._Wartosc_zwrotow + "</th></tr>";
                    // j counts only printed rows, so the colour striping stays regular when
                    // packagings are skipped.
                    int j = 0;
                    for (int i = 0; i < wszystkieOpakowania.Count; i++)
                    {
                        object[] wiersz = (object[])d.zwroty[wszystkieOpakowania[i]];
                        // A packaging missing on this day gets no row but keeps its totals slot.
                        if (wiersz == null) continue;
                        if (j++ % 2 == 0)
                            plik += "<tr bgcolor=#E3CDBF>";
                        else
                            plik += "<tr bgcolor=#E6BDDF>";
                        // Quantities show up to three decimals, values two; Trim drops the spaces
                        // the format leaves before the first digit.
                        plik += "<td align=left>" + wszystkieOpakowania[i] + "</td><td align=right>" + String.Format("{0:# ### ### ##0.###}", wiersz[0]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.00}", wiersz[1]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.###}", wiersz[2]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.00}", wiersz[3]).Trim() + "</td></tr>";
                        sumaS[i] += (double)wiersz[0];
                        wartoscS[i] += (double)wiersz[1];
                        sumaZ[i] += (double)wiersz[2];
                        wartoscZ[i] += (double)wiersz[3];
                    }
                    plik += "</table><br>";
                    ustawSplash("", k, 0);
                }
                // The totals table lists every packaging, zeros included, under the period
                // headers.
                plik += "<hr><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                plik += "<tr><th>" + Lang.Nazwa_opakowania + "</th><th>" + Lang.Ilosc_calkowita + "</th><th>" + Lang.Wartosc_calkowita + "</th><th>" + Lang.Ilosc_calk_zwrotow + "</th><th>" + Lang.Wartosc_calk_zwrotow + "</th></tr>";
                for (int i = 0; i < wszystkieOpakowania.Count; i++)
                {
                    // Every packaging gets a row here, so i alternates the colours directly.
                    if (i % 2 == 0)
                        plik += "<tr bgcolor=#E3CDBF>";
                    else
                        plik += "<tr bgcolor=#E6BDDF>";
                    plik += "<td align=left>" + wszystkieOpakowania[i] + "</td><td align=right>" + String.Format("{0:# ### ### ##0.###}", sumaS[i]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.00}", wartoscS[i]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.###}", sumaZ[i]).Trim() + "</td><td align=right>" + String.Format("{0:# ### ### ##0.00}", wartoscZ[i]).Trim() + "</td></tr>";
                }
                plik += "</table></body></html>";

                // GetEncoding throws for an unknown name, which is caught and reported like any
                // other failure.
                StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows));
                zapis.Write(plik);
                zapis.Flush();
                zapis.Close();
            }
            catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
            finally
            {
                // Runs after success, failure and cancel alike, re-enabling the form and closing
                // the splash if its window exists.
                Enabled = true;
                BringToFront();
                Refresh();
                this.Activate();
                if (splash != null && splash.Created) zamknijSpl();
            }
            if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
            else info(Lang.Dane_zostaly_zapisane);
        }
    }
}
