/*
 * Handles the read button: it checks the filter controls, then walks every path in pliki, loads
 * the same-named .xml document and adds one listaDob row per daily report that survives the label,
 * date or number, name, VAT-rate and hour filters. A second pass runs analizaDanych on each sorted
 * row, copies the per-day sales, packaging and payment tables into daneDni, merges rows by card
 * label into daneDlaEtykiet and sums the totals shown in sprzedazLaczna and opakowaniaLacznie. A
 * splash thread shows progress and its koniec flag stops the run. Errors accumulate in infoBledy
 * and are shown once, and nested finally blocks restore the controls on every exit path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        #region event_pOdczyt_Click
        /// <summary>
        /// Rebuilds the list of daily reports from scratch on each click. The whole read and
        /// analysis runs here on the UI thread; only the splash window lives on a second thread. A
        /// return inside the inner try still passes through both finally blocks, so the splash is
        /// closed and groupBox1, groupBox2 and listaDob are re-enabled. The steps after the inner
        /// try (tab selection, sorting, messages) are skipped in that case.
        /// </summary>
        private void pOdczyt_Click(object sender, EventArgs e)
        {
            // Stores the cancelled-receipts checkbox under the key chkAnul as "1" or "0" before
            // any validation, so the choice is saved even when the read later stops on an error.
            rejestr.zapisRejestru("chkAnul", cAnulowane.Checked ? "1" : "0");

            try
            {
                // The input groups and the list stay disabled for the whole run and are turned
                // back on only by the outer finally, so filters cannot change while files are
                // read.
                groupBox2.Enabled = false;
                groupBox1.Enabled = false;
                listaDob.Enabled = false;
                zamknijOknoFiltra();
                // When vuoleBR is set, mostraBR replaces the whole read and nothing in the else
                // branch runs.
                if (vuoleBR)
                {
                    mostraBR();
                }
                else
                {
                    // The report number of the selected row is remembered so that, after the list
                    // is rebuilt and sorted, the same report can be made current again at the end;
                    // null means there is nothing to restore.
                    numerDobyNaLiscie = null;
                    if (listaDob.RowCount > 0)
                    {
                        numerDobyNaLiscie = listaDob.CurrentRow.Cells[0].Value.ToString();
                    }
                    // poKasowaniu makes the folder be analysed again with preanaliza before
                    // reading. The flag is cleared first, so after a failed preanaliza the method
                    // returns and the next click reads without repeating it.
                    if (poKasowaniu)
                    {
                        poKasowaniu = false;
                        if (!preanaliza(tSciezka.Text))
                        {
                            return;
                        }
                    }


                    // Running totals for the whole period start at zero on every click; the
                    // analysis loop adds each row's values and receipt counts to them.
                    calkowitaSumaNaleznosci = 0.0;
                    calkowitaSumaWartosci = 0.0;

                    calkowitaIloscParagonow = 0;
                    calkowitaIloscAnulowanychParagonow = 0;
                    // filtrOdczytu turns true only for the name, VAT-rate and hour filters below;
                    // the date, number and label filters set isInfoOption but leave filtrOdczytu
                    // false.
                    filtrOdczytu = false;
                    uwzgledniajAnulowane = cAnulowane.Checked;

                    int infoN = 0;
                    // The splash thread is only created here and is started later, after
                    // validation and the empty-folder check, so the early returns never leave a
                    // splash window open.
                    t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
                    // infoBledy collects all error text for one message box at the end, and infoN
                    // counts load errors dropped once that text passes 1200 characters.
                    string infoBledy = "";
                    // isInfoOption is true when any filter is active; a file none of whose items
                    // passes the filters is then dropped instead of listed.
                    bool isInfoOption = false;

                    try
                    {
                        #region menu
                        string ddata1, ddata2, etykieta;
                        // Validation runs before anything is cleared. Each failed check shows
                        // blad, focuses the offending control where there is one and returns,
                        // leaving the previous results on screen.
                        if (rNumery.Checked && numer1.Value > numer2.Value)
                        {
                            blad("Błędnie ustawione numery raportów!");
                            numer1.Focus();
                            return;
                        }
                        ddata1 = data1.Value.ToShortDateString();
                        ddata2 = data2.Value.ToShortDateString();
                        if (rDaty.Checked && data1.Value.Date.CompareTo(data2.Value.Date) > 0)
                        {
                            blad("Błędnie ustawione daty raportów!");
                            data1.Focus();
                            return;
                        }
                        if (cEtykieta.Checked)
                        {
                            etykieta = (string)etykiety.SelectedItem;
                            if (etykieta == null || etykieta == "")
                            {
                                blad("Wybierz etykietę karty!");
                                return;
                            }
                        }
                        // opcjeWyboru is built as lines of label, tab, value describing every
                        // filter, with brak for one that is off; only the text is made here, the
                        // filtering itself happens in the file loop.
                        opcjeWyboru = "Opcje filtrowania odczytu\nFiltr nazwy\t";

                        if(tNazwa.Text == "")
                            opcjeWyboru += "brak";
                        else
                        {
                            isInfoOption = true;
                            opcjeWyboru += tNazwa.Text;
                            filtrOdczytu = true;
                        }

                        opcjeWyboru += "\nFiltr dat/numerów\t";
                        if (rCalosc.Checked)
                            opcjeWyboru += "brak";
                        else
                        {
                            isInfoOption = true;
                            if (rDaty.Checked)
                                opcjeWyboru += "od dnia " + data1.Value.ToShortDateString() + " do dnia " + data2.Value.ToShortDateString();
                            else
                                opcjeWyboru += "od numeru " + numer1.Value + " do numeru " + numer2.Value;
                        }

                        opcjeWyboru += "\nFiltr etykiety\t";
                        if (cEtykieta.Checked)
                        {
                            isInfoOption = true;
                            opcjeWyboru += (string)etykiety.SelectedItem;
                        }
                        else
                            opcjeWyboru += "brak";

                        opcjeWyboru += "\nFiltr stawki VAT\t";
                        if (cStawka.Checked)
                        {
                            isInfoOption = true;
                            opcjeWyboru += (string)wStawka.SelectedItem;
                            filtrOdczytu = true;
                        }
                        else
                            opcjeWyboru += "brak";

                        // godzOd and godzDo are read from the time pickers even when the hour
                        // filter is off. porownaj(godzDo, godzOd) < 0 means the end lies before
                        // the start, so a range crossing midnight is rejected.
                        godzOd = godzminOd.czas();
                        godzDo = godzminDo.czas();

                        if (cSprzedazWGodzinach.Checked)
                        {
                            if (porownaj(godzDo, godzOd) < 0)
                            {
                                blad("Nieprawidłowo ustawiony filtr godzinowy!");
                                return;
                            }
                            opcjeWyboru += "\nFiltr godzinowy:\tod " + godzminOd.czas() + " do " + godzminDo.czas();

                            isInfoOption = true;
                            filtrOdczytu = true;
                            // jestFiltrGodzinowy tells the receipt loop to test each receipt's
                            // po.time against godzOd and godzDo.
                            jestFiltrGodzinowy = true;
                        }
                        else
                        {
                            opcjeWyboru += "\nFiltr godzinowy:\tbrak (cała doba)";
                            jestFiltrGodzinowy = false;
                        }

                        opcjeWyboru += "\nUwzględnienie paragonów anulowanych \t";
                        opcjeWyboru += uwzgledniajAnulowane ? "tak" : "nie";

                        listaDob.Visible = true;

                        // Everything from a previous read is emptied: the grids, the distinct
                        // name, VAT, packaging and payment lists, the per-day tables and the
                        // payments menu. daneDni is set to null so nothing points at old rows.
                        listaZmianCen.Clear();
                        daneTowarow.Rows.Clear();
                        opakowania.Rows.Clear();
                        listaDob.Rows.Clear();

                        #region czyszczenie
                        wszystkieNazwy.Clear();
                        wszystkieStawki.Clear();
                        wszystkieOpakowania.Clear();
                        wszystkiePlatnosci.Clear();
                        daneOpakowan.Clear();
                        dane.Clear();
                        platnosci.Clear();
                        linieParagonowe.Clear();
                        linieOpakowan.Clear();
                        #endregion

                        poleInfo.Rows.Clear();
                        ustawStatus("");
                        sprzedazLaczna.Rows.Clear();
                        opakowaniaLacznie.Rows.Clear();
                        planosciWCalymOkresieMenuItem.DropDownItems.Clear();
                        daneDni = null;

                        // An empty stawkaVAT means no VAT-rate filter; otherwise only items whose
                        // itmvat text equals the chosen item exactly are counted.
                        if (cStawka.Checked)
                        {
                            stawkaVAT = (string)wStawka.SelectedItem;
                        }
                        else
                            stawkaVAT = "";
                        #endregion

                        // With no files nothing is read: the read button and groupBox2 are turned
                        // off and the list hidden. The outer finally enables groupBox2 again, but
                        // the read button stays off.
                        if (pliki.Length == 0)
                        {
                            info("Brak plików w podanej lokalizacji");
                            pOdczyt.Enabled = false;
                            groupBox2.Enabled = false;
                            listaDob.Visible = false;
                            return;
                        }


                        #region splash
                        {
                            // The loop spins until the thread reports alive and then waits 200 ms
                            // before the first ustawSplash call, so pokazSplash has started before
                            // the splash is addressed.
                            t1.Start();
                            while (!t1.IsAlive) ;
                            Thread.Sleep(200);
                            ustawSplash("Czekaj, trwa odczyt...", 0, pliki.Length);
                        }
                        #endregion

                        #region var
                        // These per-report strings are declared once and reset at the top of each
                        // file. dataOd and godzina keep the first receipt date and time seen in a
                        // file; dataDo and godzinaDo keep the last.
                        string dataOd = "";
                        string dataDo = "";
                        string godzina = "";
                        string godzinaDo = "";
                        string numerCzkPierwszego = "0";
                        string numerCzkOstatniego = "0";
                        string RAM = "1";
                        string nrRaportu = "";
                        string uids = "";
                        string modeStr = "";
                        string dataczas0 = "";
                        string dataczas1 = "";
                        string datastr = "";
                        string timestr = "";
                        string waluta = "";
                        string SumaAnulowanychWarty = "";
                        double sumaWartosci = 0;
                        int iloscAnulowanychPozycji = 0;
                        string NIP = "";
                        string stawkaVATdozwolone = "";
                        string SIGN = "";

                        #endregion

                        // i counts files passed to ustawSplash and is incremented before any
                        // filter can skip a file, so i - 1 is the index of dataFile in pliki and
                        // in the parallel etykietyPlikow array.
                        int i = 0;




                        foreach (string dataFile in pliki)
                        {
                            try
                            {
                                // A 1 ms pause per file gives other threads, such as the splash, a
                                // chance to run.
                                System.Threading.Thread.Sleep(1);

                                // splash.koniec is checked between files. A return from here still
                                // runs both finally blocks, so rows added so far stay listed, but
                                // the analysis, the summary and the later steps are skipped.
                                if (splash.koniec)
                                {
                                    infoBledy += "Odczyt został przerwany";
                                    return;
                                }
                                ustawSplash("", i++, 0);



                                #region Wyladowanie danych

                                string doc = "";
                                #region filtryOdczytu
                                // Label filter: choosing brakEtykiety keeps only files with no
                                // label (null in etykietyPlikow); any other choice keeps only
                                // files whose label equals it exactly.
                                if (cEtykieta.Checked)
                                {
                                    string etyk = (string)etykiety.SelectedItem;
                                    if (etyk == brakEtykiety)
                                    {
                                        if (etykietyPlikow[i - 1] != null)
                                            continue;
                                    }
                                    else if (etykietyPlikow[i - 1] != etyk)
                                        continue;
                                }
                                #endregion
                                XmlDocument dokument;
                                try
                                {
                                    #region wyladowanie_XML
                                    // Each data file has a companion with the same name and an
                                    // .xml extension, and that companion is what gets parsed. A
                                    // zero-length data file or companion is skipped silently. A
                                    // file that does not exist makes FileInfo.Length throw
                                    // FileNotFoundException, which lands in the catch below.
                                    doc = Path.ChangeExtension(dataFile, "xml");
                                    FileInfo fi = new FileInfo(dataFile);
                                    if (fi.Length == 0)
                                    {
                                        continue;
                                    }
                                    fi = new FileInfo(doc);
                                    if (fi.Length == 0)
                                    {
                                        continue;
                                    }




                                    dokument = new XmlDocument();
                                    dokument.Load(doc);
                                    #endregion
                                }
                                #region exception_catches
                                catch (Exception exept)
                                {
                                    // A load error skips only this file. With infoDebug set, XML
                                    // parse errors add the full exception. Otherwise a short line
                                    // is added while infoBledy is under 1200 characters, and
                                    // beyond that only infoN grows, so the final message stays
                                    // bounded.
                                    fileFunctions.loguj(exept.ToString());
                                    if (infoDebug && exept is XmlException)
                                    {
                                        infoBledy += (dataFile + ":\n" + exept.ToString());
                                    }
                                    else if (infoBledy.Length < 1200)
                                    {
                                        infoBledy += "Błąd danych lub brak pliku " + doc + "\r\n";
                                    }
                                    else
                                    {
                                        infoN++;
                                    }
                                    continue;
                                }
                                #endregion
                                // Action elements hold the printouts, told apart by their
                                // PrintoutName attribute. The first Info element carries the
                                // header. A document without Info, or lacking one of the
                                // attributes read below, throws, and the file is then reported by
                                // the outer per-file catch.
                                XmlNodeList lista = dokument.GetElementsByTagName("Action");
                                XmlNodeList listaInfo = dokument.GetElementsByTagName("Info");

                                #region daneDoRozliczenia

                                // Per-file values go back to their defaults: the receipt counters
                                // to "0" and RAM to "1". RAM later becomes "0" for a day with no
                                // closed receipts.
                                dataOd = "";
                                dataDo = "";
                                godzina = "";
                                godzinaDo = "";
                                numerCzkPierwszego = "0";
                                RAM = "1";
                                numerCzkOstatniego = "0";
                                // suma and ilo are indexed by the hour of each receipt, 0 to 23.
                                // suma holds the summed tra.tot.v amounts for that hour and ilo
                                // the number of receipts.
                                double[] suma = new double[24];
                                for (int re = 0; re < suma.Length; re++)
                                {
                                    suma[re] = 0;
                                }
                                int[] ilo = new int[24];
                                for (int re = 0; re < ilo.Length; re++)
                                {
                                    ilo[re] = 0;
                                }

                                // Every header value (serial, report number, day begin and end,
                                // model, fiscal mode, NIP, currency, VAT rates) comes from the
                                // first Info element only.
                                uids = listaInfo.Item(0).Attributes.GetNamedItem("serial").InnerText;
                                nrRaportu = listaInfo.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
                                dataczas1 = listaInfo.Item(0).Attributes.GetNamedItem("end.date").InnerText;
                                datastr = listaInfo.Item(0).Attributes.GetNamedItem("end.time").InnerText;
                                dataczas0 = listaInfo.Item(0).Attributes.GetNamedItem("begin.date").InnerText;
                                timestr = listaInfo.Item(0).Attributes.GetNamedItem("begin.time").InnerText;
                                modeStr = listaInfo.Item(0).Attributes.GetNamedItem("model").InnerText;
                                string fiskalnyStr = listaInfo.Item(0).Attributes.GetNamedItem("fiscalmode").InnerText;
                                NIP = listaInfo.Item(0).Attributes.GetNamedItem("nip").InnerText;
                                // The first character of data.sign is dropped before the value is
                                // kept in SIGN.
                                SIGN = listaInfo.Item(0).Attributes.GetNamedItem("data.sign").InnerText.Substring(1);
                                waluta = listaInfo.Item(0).Attributes.GetNamedItem("currency").InnerText;
                                stawkaVATdozwolone = listaInfo.Item(0).Attributes.GetNamedItem("vat_rates").InnerText;
                                // vat_rates is a slash-separated list, each entry being a
                                // one-character code followed by the rate. An entry whose tail
                                // parses as an integer is rewritten as code, =, two digits, comma,
                                // the rest and %, so A2300 becomes A=23,00%. Entries with a
                                // non-numeric tail after the marker replacements are kept as they
                                // are, and the final ", " is cut off.
                                stawkaVATdozwolone = stawkaVATdozwolone.Replace("????", "=REZ.").Replace("====", "=ZW.");
                                string[] arrayStawkaVATdozwolone = stawkaVATdozwolone.Split('/');
                                stawkaVATdozwolone = "";
                                foreach (string stawka in arrayStawkaVATdozwolone)
                                {
                                    string pomStaw = stawka.Substring(1);
                                    int pomStawInt = 0;
                                    if (Int32.TryParse(pomStaw, out pomStawInt))
                                        stawkaVATdozwolone += stawka.Substring(0, 1) + "=" + stawka.Substring(1, 2) + "," + stawka.Substring(3) + "%, ";
                                    else
                                        stawkaVATdozwolone += stawka + ", ";
                                }
                                if(stawkaVATdozwolone.Length>2)
                                    stawkaVATdozwolone = stawkaVATdozwolone.Substring(0, stawkaVATdozwolone.Length-2);


                                #region opcjeFiltrowania


                                // controllaladata is given the end and begin dates of the day, and
                                // later each report and receipt date, but only while vuoleBR is
                                // off.
                                if (!vuoleBR)
                                {
                                    controllaladata(dataczas1);
                                    controllaladata(dataczas0);
                                }

                                // NIP is normalised to start with NIP followed by a tab, then
                                // colons and spaces are removed: the value NIP: 123-45 ends as
                                // NIP, a tab, 123-45. The analysis later strips these first four
                                // characters to get the bare number for daneEtykiety.
                                if (NIP.IndexOf("NIP") < 0)
                                    NIP = "NIP\t" + NIP;
                                else
                                    NIP = NIP.Replace("NIP", "NIP\t");
                                NIP = NIP.Replace(":", "").Replace(" ", "");

                                if (!rCalosc.Checked)
                                {
                                    //User ustawił filtr wybrania plików w zależności od dat lub numerów
                                    if (rDaty.Checked)
                                    {
                                        // Date filter: both picker dates are written as yyyyMMdd.
                                        // The day's end date, read as day.month.year, is
                                        // rearranged into the same form so that plain string
                                        // comparison orders them: 05.03.2021 becomes 20210305.
                                        // Reports ending outside data1..data2 inclusive are
                                        // skipped.
                                        ddata1 = data1.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                                        ddata2 = data2.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                                        ddata1 = ddata1.Replace("-", "");
                                        ddata2 = ddata2.Replace("-", "");

                                        String[] tablica = dataczas1.Split('.');
                                        String dkontrDate = tablica[2] + tablica[1] + tablica[0];
                                        if (dkontrDate.CompareTo(ddata1) < 0 || dkontrDate.CompareTo(ddata2) > 0)
                                            continue;
                                    }
                                    else if (rNumery.Checked)
                                    {
                                       
                                        // Number filter: the daynumber value must lie within
                                        // numer1..numer2 inclusive. A non-numeric value throws,
                                        // and the file is reported by the per-file catch.
                                        int nrOperacji = Int32.Parse(nrRaportu);
                                        if (nrOperacji < numer1.Value || nrOperacji > numer2.Value)
                                            continue;
                                    }
                                }
                                #endregion

                                // sumaWartosci collects the daily report totals and
                                // iloscAnulowanychPozycji the void items of this file; both
                                // restart from zero for each file.
                                sumaWartosci = 0;
                                iloscAnulowanychPozycji = 0;
                                string godzinaTransakcji = null;
                                string godzinaTransakcjiDozwolone = null;

                                // Update and DoEvents let the form repaint and handle pending
                                // messages during the long loop, which runs on the UI thread.
                                this.Update();
                                Application.DoEvents();

                                bool passOption = false;     //czy odwiedził choćby 1 pozycję

                                foreach (XmlNode xItem in lista)
                                {
                                    bool czyAnulPozycja = false;
                                    string printName = xItem.Attributes.GetNamedItem("PrintoutName").InnerText;
                                    if (printName == "rep.day") //raport fiskalny dobowy
                                    {
                                        #region lista_RAPORT

                                        // Only the children of the daily report are read here.
                                        // day_n.rcpt_clos and day_n.rcpt_canc go to
                                        // numerCzkOstatniego and numerCzkPierwszego, which are
                                        // later shown and summed as receipt counts. The cancelled
                                        // total loses a leading plus sign.
                                        XmlNodeList listaRaportu = xItem.ChildNodes;
                                        foreach (XmlNode xq in listaRaportu)
                                        {
                                            if (!vuoleBR)
                                            {
                                                if (xq.Name == "po.date")
                                                {
                                                    controllaladata(xq.InnerText);
                                                }
                                            }
                                            if (xq.Name == "day_n.rcpt_clos")
                                                numerCzkOstatniego = xq.InnerText;
                                            if (xq.Name == "day_n.rcpt_canc")
                                                numerCzkPierwszego = xq.InnerText;
                                            if (xq.Name == "day.rcpt_tot_canc")
                                            {
                                                SumaAnulowanychWarty = xq.InnerText;
                                                if (SumaAnulowanychWarty.StartsWith("+"))
                                                    SumaAnulowanychWarty = SumaAnulowanychWarty.Substring(1);
                                            }

                                            if (xq.Name == "day.rcpt_tot.v" || xq.Name == "day.inv_tot.v")
                                            {
                                                // A total may hold several slash-separated amounts.
                                                // Each has its dot turned into a comma and is parsed
                                                // with the pl-PL culture, so 12.50/3.00 adds 15.5 to
                                                // sumaWartosci.
                                                string[] vals = xq.InnerText.Split('/');
                                                foreach (string val in vals)
                                                {
                                                    sumaWartosci += double.Parse(val.Replace('.', ','), System.Globalization.NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL"));
                                                }
                                            }
                                        }
                                        #endregion
                                    }

                                    // Receipts, packaging printouts and invoices are all handled
                                    // by the same code.
                                    if (printName == "rcpt" || printName == "package" || printName == "inv")
                                    {
                                        #region lista parangony
                                        // A receipt with Canceled set to Y is skipped entirely
                                        // unless cancelled receipts are included. When they are
                                        // included, czyAnulPozycja keeps its void items out of
                                        // iloscAnulowanychPozycji.
                                        if (xItem.Attributes.GetNamedItem("Canceled").InnerText == "Y")
                                        {
                                            czyAnulPozycja = true;

                                            if (!uwzgledniajAnulowane)
                                            {
                                                continue;   //anulowany paragon - nie wyswietlaj / nie analizuj
                                            }
                                        }

                                        int linieStart = int.Parse(xItem.Attributes.GetNamedItem("BeginPosition").InnerText);
                                        int linieEnd = int.Parse(xItem.Attributes.GetNamedItem("EndPosition").InnerText);
                                        XmlNodeList listaParagonu = xItem.ChildNodes;
                                        String nazwa = null, typ = null, vat = null;
                                        godzinaTransakcji = null;
                                        // Hour filter: only the first po.time child decides. A
                                        // receipt inside godzOd..godzDo inclusive is kept and one
                                        // outside is skipped; a receipt with no po.time is kept
                                        // because isOption starts true.
                                        if (jestFiltrGodzinowy)
                                        {
                                            bool isOption = true;
                                            foreach (XmlNode x5 in listaParagonu)
                                            {
                                                if (x5.Name == "po.time")
                                                {
                                                    string porownyw = x5.InnerText;

                                                    if (porownaj(godzOd, porownyw) <= 0
                                                        && porownaj(godzDo, porownyw) >= 0)
                                                    {
                                                        isOption = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        isOption = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!isOption)
                                                continue;
                                        }
                                        // Children are read in document order. nazwa, typ and vat
                                        // are gathered until all three are set. Each po.date and
                                        // po.time moves the last-seen date and time forward, while
                                        // the first ones stay fixed for the whole file.
                                        foreach (XmlNode x5 in listaParagonu)
                                        {
                                            if (x5.Name == "itmname")
                                            {
                                                nazwa = convert(bezCudzyslowu(x5.InnerText));
                                            }
                                            else if (x5.Name == "itmtype")
                                                typ = x5.InnerText;
                                            else if (x5.Name == "itmvat")
                                                vat = x5.InnerText;
                                            else if (x5.Name == "po.date")
                                            {
                                                dataDo = x5.InnerText;
                                                if (dataOd == "")
                                                    dataOd = dataDo;
                                                if (!vuoleBR)
                                                {
                                                    controllaladata(x5.InnerText);
                                                }
                                            }
                                            else if (x5.Name == "po.time")
                                            {
                                                godzinaDo = godzinaTransakcji = x5.InnerText;
                                                if (godzina == "")
                                                    godzina = godzinaDo;
                                            }
                                            else if (x5.Name == "tra.tot.v")
                                            {
                                                godzinaTransakcjiDozwolone = x5.InnerText;
                                            }

                                            // A void item with a VAT rate in a receipt that is not
                                            // cancelled raises iloscAnulowanychPozycji before any
                                            // filter is applied, so it is counted even if the
                                            // filters reject the item.
                                            if (nazwa != null && vat != null && typ != null)
                                            {
                                                if (vat != "" && typ == "void" && !czyAnulPozycja)
                                                    iloscAnulowanychPozycji++;
                                                // The VAT code must equal stawkaVAT exactly, and the
                                                // name must contain the tNazwa text, ignoring case.
                                                // On a mismatch only nazwa and vat are cleared, and
                                                // the item is not recorded.
                                                if (stawkaVAT != "" && stawkaVAT != vat)
                                                {
                                                    vat = null;
                                                    nazwa = null;
                                                }
                                                else if (tNazwa.Text != "" && nazwa.IndexOf(tNazwa.Text, StringComparison.InvariantCultureIgnoreCase) < 0)
                                                {
                                                    vat = null;
                                                    nazwa = null;
                                                }
                                                else
                                                {
                                                    //tu udaje oputki w celu unikniecia powtorne nazwy
                                                    if (nazwa.StartsWith("OPAK. ZW. #"))
                                                    {
                                                        // Names starting with OPAK. ZW. # go to the
                                                        // packaging list and all others to the product list.
                                                        // Each list keeps one entry per name, in first-seen
                                                        // order, until wszystkieNazwy is sorted after the
                                                        // loop.
                                                        if (!wszystkieOpakowania.Contains(nazwa))
                                                            wszystkieOpakowania.Add(nazwa);
                                                    }
                                                    else
                                                    {
                                                        if (!wszystkieNazwy.Contains(nazwa))
                                                            wszystkieNazwy.Add(nazwa);
                                                    }
                                                    // A recorded item marks the file as passing the
                                                    // filters and clears all three fields for the next
                                                    // item.
                                                    passOption = true;
                                                    typ = null;
                                                    vat = null;
                                                    nazwa = null;
                                                }
                                            }
                                        }
                                        // godzinaTransakcjiDozwolone holds the receipt's tra.tot.v
                                        // text. Its slash-separated amounts are added to the
                                        // bucket for the hour of the receipt time: 14:05:33 with
                                        // 10.00/2.30 adds 12.3 to suma[14] and 1 to ilo[14]. Both
                                        // strings are then reset so the next receipt starts clean.
                                        if (godzinaTransakcjiDozwolone != null)
                                        {
                                            string[] paragonyVatWartosci = godzinaTransakcjiDozwolone.Split('/');
                                            int x = int.Parse(godzinaTransakcji.Split(':')[0]);
                                            foreach (string pojStawka in paragonyVatWartosci)
                                            {
                                                suma[x] += double.Parse(pojStawka.Replace('.', ','), System.Globalization.NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL"));
                                            }
                                            ilo[x]++;
                                        }
                                        godzinaTransakcji = null;
                                        godzinaTransakcjiDozwolone = null;
                                        #endregion
                                    }
                                }

                                // A day with no closed receipts passes when no name, VAT or hour
                                // filter is set, so empty days stay listed under date, number or
                                // label filters.
                                if (numerCzkOstatniego == "0" && tNazwa.Text == "" && !cStawka.Checked && !jestFiltrGodzinowy)
                                {
                                    passOption = true;
                                }

                                if (isInfoOption && !passOption) //  jestfiltr bez przejscia
                                    continue;

                                // fiscalmode "true" is shown as tak and any other value as nie.
                                string fiskalnyStr2 = (fiskalnyStr == "true" ? "tak" : "nie");

                                // Files without a label are grouped under Nieznana etykieta, and
                                // that text also becomes their daneDlaEtykiet key.
                                string idKasy = etykietyPlikow[i - 1];
                                if (idKasy == null)
                                    idKasy = "Nieznana etykieta";

                                // RAM is the first receipt number shown in the info text: 1
                                // normally, 0 when the day closed no receipts.
                                if (numerCzkOstatniego == "0")
                                    RAM = "0";


                                #region dane_wiersza
                                // wiersz is kept in column 7 of the row and read back as itemTags
                                // during analysis, so the indices must stay in step: 0 label, 1
                                // NIP, 2 serial, 3 model, 4 fiscal tak/nie, 5-6 day begin date and
                                // time, 7-8 day end date and time, 9 currency, 10 cancelled
                                // receipts, 11 RAM, 12 report number, 13-14 first receipt date and
                                // time, 15 closed receipts, 16-17 last receipt date and time, 18
                                // void items (int), 19 hourly sums, 20 hourly counts, 21 SIGN.
                                object[] wiersz = new object[22];
                                wiersz[0] = idKasy;
                                wiersz[1] = NIP;
                                wiersz[2] = uids;
                                wiersz[3] = modeStr;
                                wiersz[4] = fiskalnyStr2;
                                wiersz[5] = dataczas0;
                                wiersz[6] = timestr;
                                wiersz[7] = dataczas1;
                                wiersz[8] = datastr;
                                wiersz[9] = waluta;
                                wiersz[10] = numerCzkPierwszego;
                                wiersz[11] = RAM;
                                wiersz[12] = nrRaportu;
                                wiersz[13] = dataOd;
                                wiersz[14] = godzina;
                                wiersz[15] = numerCzkOstatniego;
                                wiersz[16] = dataDo;
                                wiersz[17] = godzinaDo;
                                wiersz[18] = iloscAnulowanychPozycji;
                                wiersz[19] = suma;
                                wiersz[20] = ilo;
                                wiersz[21] = SIGN;
                                // dobaDoInfo is the tab-separated label and value text later shown
                                // by wpiszInfo. A receipt reference is the receipt number, a slash
                                // and the report number padded to four digits, so receipt 57 of
                                // report 12 reads 57/0012. A day without closed receipts shows
                                // only the closed and cancelled counts.
                                string dobaDoInfo = "";
                                if (numerCzkOstatniego.Equals("0"))
                                {
                                    dobaDoInfo += "Zakończonych paragonów\t0" +
                                                "\nAnulowanych paragonów\t" + numerCzkPierwszego;
                                }
                                else
                                {
                                    dobaDoInfo += "Pierwszy paragon\t" + RAM + "/" + nrRaportu.PadLeft(4, '0') +
                                                                " (" + dataOd + "r, g. " + godzina + ")" +
                                                "\nOstatni paragon:\t" + numerCzkOstatniego + "/" + nrRaportu.PadLeft(4, '0') +
                                                                " (" + dataDo + "r, g. " + godzinaDo + ")" +
                                                "\nAnulowanych paragonów\t" + numerCzkPierwszego + (numerCzkPierwszego == "0" ? "" : " (na sumę " + SumaAnulowanychWarty + ")")
                                                + "\nAnulowanych pozycji w zakończonych paragonach\t" + iloscAnulowanychPozycji;
                                }

                                dobaDoInfo += "\nEtykieta karty\t" + idKasy +
                                           "\n" + NIP +
                                           "\nNumer unikatowy\t" + uids +
                                           "\nModel\t" + modeStr +
                                           "\nTryb fiskalny\t" + fiskalnyStr2 +
                                           "\nPoczątek doby\t" + dataczas0 + "r, g. " + timestr +
                                           "\nKoniec doby\t" + dataczas1 + "r, g. " + datastr +
                                           "\nWaluta\t" + waluta +
                                           "\nStawki VAT\t" + stawkaVATdozwolone;

                                // Receipt counts are summed for the whole period. A value that is
                                // not a non-negative integer makes ulong.Parse throw, and the file
                                // is then reported by the per-file catch without adding a row.
                                calkowitaIloscParagonow += ulong.Parse(numerCzkOstatniego);
                                calkowitaIloscAnulowanychParagonow += ulong.Parse(numerCzkPierwszego);

                                // Row columns: 0 report number, 1 day end date, 2 serial, 3 data
                                // file path, 4 info text, 5 sumaWartosci, 6 a placeholder replaced
                                // by the daneDni index during analysis, 7 wiersz, 8 model, 9 an
                                // indeterminate check state.
                                listaDob.Rows.Add(nrRaportu, dataczas1, uids, dataFile, dobaDoInfo, sumaWartosci, 0, wiersz, modeStr, CheckState.Indeterminate);
                                #endregion

                                #endregion

                                #endregion

                            }
                            #region second_catch
                            catch (Exception ex)
                            {
                                // Any other error in a file is logged and reported, as the full
                                // text in debug mode or otherwise as one line with the path, and
                                // the loop moves on to the next file.
                                fileFunctions.loguj(ex.ToString());
                                if (infoDebug)
                                    infoBledy += dataFile + ":\n" + ex.ToString();
                                else
                                    infoBledy += "Błąd w pliku " + dataFile + "\r\n";
                            }
                            #endregion

                        }




                        // The list is sorted by report number before analysis, so daneDni entries
                        // are made in display order. wszystkieNazwy is sorted because the product
                        // totals below are indexed by its order.
                        listaDob.Sort(listaDob.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                        wszystkieNazwy.Sort();

                        sprzedazLaczna.Rows.Clear();
                        cFiltAktywny.Checked = false;

                        #region analiza_doby
                        {
                            // These arrays hold the period totals per product (value and quantity)
                            // and per packaging name (sold and returned quantity and value),
                            // indexed in step with wszystkieNazwy and wszystkieOpakowania.
                            double[] wartosci = new double[wszystkieNazwy.Count];
                            double[] ilosci = new double[wszystkieNazwy.Count];

                            double[] sprzedaneOpakowania = new double[wszystkieOpakowania.Count];
                            double[] zwroconeOpakowania = new double[wszystkieOpakowania.Count];
                            double[] sprzedaneOpakowaniaWartosci = new double[wszystkieOpakowania.Count];
                            double[] zwroconeOpakowaniaWartosci = new double[wszystkieOpakowania.Count];

                            Thread.Sleep(500);

                            ustawSplash("Czekaj, trwa analiza...", 0, listaDob.RowCount);

                            // daneDni gets one entry per listed row, while daneDlaEtykiet gathers
                            // one daneEtykiety per card label across all rows.
                            daneDni = new doba[listaDob.RowCount];
                            daneDlaEtykiet.Clear();


                            #region petla
                            for (int qq = 0; qq < listaDob.RowCount; qq++)
                            {
                                // The per-day tables are emptied before each row, so what is read
                                // after analizaDanych(qq) belongs to row qq only.
                                linieParagonowe.Clear();
                                dane.Clear();
                                daneOpakowan.Clear();
                                linieOpakowan.Clear();
                                platnosci.Clear();
                                liniePlatnosci.Clear();



                                analizaDanych(qq);

                                this.Update();
                                Application.DoEvents();

                                // wartoscParagonow is the row's sales value, summed from element 2
                                // of each dane entry. Column 5 keeps the total read from the daily
                                // report, and the two are carried separately into the label and
                                // period totals.
                                object[] itemTags = (object[])listaDob.Rows[qq].Cells[7].Value;
                                double wartoscParagonow = 0;
                                foreach (object[] war in dane.Values)
                                {
                                    wartoscParagonow += (double)war[2];
                                }


                                //trzeba dodac dla etykiet:
                                #region daneDlaEtykiet
                                if (daneDlaEtykiet.Contains((string)itemTags[0]))
                                {
                                    // For a label already seen, the row is merged into its entry.
                                    // Dates are rebuilt from day.month.year to year.month.day, a
                                    // bar and the time, so string comparison follows time order:
                                    // 05.03.2021 at 18:30 becomes 2021.03.05|18:30. kDoby keeps
                                    // the latest day end and pDoby the earliest day start.
                                    daneEtykiety daneEt = (daneEtykiety)daneDlaEtykiet[(string)itemTags[0]];
                                    string[] aa;
                                    string kons1;

                                    kons1 = (aa = ((string)itemTags[7]).Split('.'))[2] + "." + aa[1] + "." + aa[0] + "|" + (string)itemTags[8];
                                    if (kons1.CompareTo(daneEt.kDoby) > 0)
                                    {
                                        daneEt.kDoby = kons1;
                                    }

                                    // First and last receipt dates are merged only when they split
                                    // into three parts; a day without receipts has an empty date
                                    // and is skipped. oParagon keeps the latest and pParagon the
                                    // earliest, each with the receipt number and padded report
                                    // number after a second bar.
                                    if ((aa = ((string)itemTags[16]).Split('.')).Length == 3)
                                    {
                                        kons1 = aa[2] + "." + aa[1] + "." + aa[0] + "|" + (string)itemTags[17]
                                                        + "|" + (string)itemTags[15] + "/" + listaDob.Rows[qq].Cells[0].Value.ToString().PadLeft(4, '0');
                                        if (kons1.CompareTo(daneEt.oParagon) > 0)
                                        {
                                            daneEt.oParagon = kons1;
                                        }
                                    }

                                    kons1 = (aa = ((string)itemTags[5]).Split('.'))[2] + "." + aa[1] + "." + aa[0] + "|" + (string)itemTags[6];
                                    if (kons1.CompareTo(daneEt.pDoby) < 0)
                                    {
                                        daneEt.pDoby = kons1;
                                    }

                                    if ((aa = ((string)itemTags[13]).Split('.')).Length == 3)
                                    {
                                        kons1 = aa[2] + "." + aa[1] + "." + aa[0] + "|" + (string)itemTags[14] + "|"
                                                                + (string)itemTags[11] + "/" + listaDob.Rows[qq].Cells[0].Value.ToString().PadLeft(4, '0');
                                        // The explicit test for "-" replaces the placeholder left
                                        // by an earlier row without receipts, whatever the string
                                        // comparison would decide.
                                        if (kons1.CompareTo(daneEt.pParagon) < 0 || daneEt.pParagon == "-")
                                        {
                                            daneEt.pParagon = kons1;
                                        }
                                    }

                                    // Currency and fiscal mode collect distinct values joined by
                                    // slashes, tested by substring: PLN then EUR gives PLN/EUR,
                                    // and a second PLN adds nothing.
                                    if (daneEt.waluta.IndexOf((string)itemTags[9]) < 0)
                                    {
                                        daneEt.waluta += "/" + (string)itemTags[9];
                                    }
                                    if (daneEt.fiskalna.IndexOf((string)itemTags[4]) < 0)
                                    {
                                        daneEt.fiskalna += "/" + (string)itemTags[4];
                                    }

                                    // Counts and amounts are added to the entry; column 5 goes
                                    // through ToString and back through double.Parse in the
                                    // current culture. The updated entry is then written back
                                    // under the same key.
                                    daneEt.iloscParagonow = int.Parse((string)itemTags[15]) + daneEt.iloscParagonow;
                                    daneEt.lacznaNaleznosc = double.Parse(listaDob.Rows[qq].Cells[5].Value.ToString(), System.Globalization.NumberStyles.Any) + daneEt.lacznaNaleznosc;
                                    daneEt.lacznaSumaDobowa += wartoscParagonow;
                                    daneEt.anulParagonow = int.Parse((string)itemTags[10]) + daneEt.anulParagonow;
                                    daneEt.anulPozycji += (int)itemTags[18];
                                    daneDlaEtykiet[(string)itemTags[0]] = daneEt;
                                }
                                else
                                {
                                    // A new label entry takes the device data from this row. The
                                    // NIP loses its first four characters, which are the
                                    // NIP-and-tab prefix added while reading. Receipt dates that
                                    // do not split into three parts are stored as "-".
                                    daneEtykiety daneEt = new daneEtykiety();
                                    daneEt.nip = ((string)itemTags[1]).Remove(0, 4);
                                    daneEt.numerUnikatowy = (string)itemTags[2];
                                    daneEt.model = (string)itemTags[3];
                                    daneEt.fiskalna = (string)itemTags[4];

                                    string[] pp;
                                    pp = ((string)itemTags[5]).Split('.');
                                    daneEt.pDoby = pp[2] + "." + pp[1] + "." + pp[0] + "|" + (string)itemTags[6];
                                    pp = ((string)itemTags[7]).Split('.');
                                    daneEt.kDoby = pp[2] + "." + pp[1] + "." + pp[0] + "|" + (string)itemTags[8];

                                    pp = ((string)itemTags[13]).Split('.');
                                    if (pp.Length == 3)
                                        daneEt.pParagon = pp[2] + "." + pp[1] + "." + pp[0] + "|" + (string)itemTags[14]
                                                + "|" + (string)itemTags[11] + "/" + listaDob.Rows[qq].Cells[0].Value.ToString().PadLeft(4, '0');
                                    else
                                        daneEt.pParagon = "-";

                                    pp = ((string)itemTags[16]).Split('.');
                                    if (pp.Length == 3)
                                        daneEt.oParagon = pp[2] + "." + pp[1] + "." + pp[0] + "|" + (string)itemTags[17]
                                                + "|" + (string)itemTags[15] + "/" + listaDob.Rows[qq].Cells[0].Value.ToString().PadLeft(4, '0');
                                    else
                                        daneEt.oParagon = "-";

                                    daneEt.waluta = (string)itemTags[9];
                                    daneEt.iloscParagonow = int.Parse((string)itemTags[15]);
                                    daneEt.lacznaNaleznosc = double.Parse(listaDob.Rows[qq].Cells[5].Value.ToString(), System.Globalization.NumberStyles.Any);
                                    daneEt.lacznaSumaDobowa = wartoscParagonow;
                                    daneEt.anulParagonow = int.Parse((string)itemTags[10], System.Globalization.NumberStyles.Any);
                                    daneEt.anulPozycji = (int)itemTags[18];
                                    daneDlaEtykiet.Add((string)itemTags[0], daneEt);
                                }
                                #endregion



                                // daneDni[qq] keeps the row's values as text. pDoby and kDoby are
                                // built from the first and last receipt date and time (indices 13,
                                // 14, 16 and 17), not from the day begin and end.
                                daneDni[qq].etykietaKarty = (string)itemTags[0];            //etykieta
                                daneDni[qq].NIP = (string)itemTags[1];                      //NIP
                                daneDni[qq].numerUnikatowy = (string)itemTags[2];           //numer unikatowy
                                daneDni[qq].typKasy = (string)itemTags[3];                  //Typ kasy
                                daneDni[qq].fiskalna = (string)itemTags[4];                 //Trb fiskalny

                                daneDni[qq].pDoby = (string)itemTags[13] + "r., g." + (string)itemTags[14];
                                daneDni[qq].kDoby = (string)itemTags[16] + "r., g." + (string)itemTags[17];
                                daneDni[qq].anulParagonow = (string)itemTags[10];
                                daneDni[qq].anulPozycji = ((int)itemTags[18]).ToString();

                                daneDni[qq].iloscParagonow = (string)itemTags[15];         //iloscParagonow
                                daneDni[qq].sumaWartosci = wartoscParagonow.ToString();           //calkowitaSumaWartosci
                                daneDni[qq].waluta = (string)itemTags[9];                  //waluta
                                daneDni[qq].naleznosc = listaDob.Rows[qq].Cells[5].Value.ToString();   //calkowitaNaleznosc

                                daneDni[qq].data = listaDob.Rows[qq].Cells[1].Value.ToString();        //data
                                daneDni[qq].numer = listaDob.Rows[qq].Cells[0].Value.ToString();       //nnumer


                                // Copies are taken because dane, daneOpakowan and platnosci are
                                // cleared at the start of the next row; the new tables copy the
                                // entries, not the value arrays they point to.
                                daneDni[qq].sprzedaz = new Hashtable(dane);
                                daneDni[qq].zwroty = new Hashtable(daneOpakowan);  //daneOpakowan
                                daneDni[qq].platnosci = new Hashtable(platnosci);

                                // The period totals grow by this row's sales value and report
                                // total, and column 6 records qq so the row keeps pointing at its
                                // daneDni entry.
                                calkowitaSumaWartosci += wartoscParagonow;

                                calkowitaSumaNaleznosci += double.Parse(listaDob.Rows[qq].Cells[5].Value.ToString(), System.Globalization.NumberStyles.Any);
                                listaDob.Rows[qq].Cells[6].Value = qq;


                                #region drukowanie

                                // Stopping during analysis returns here. The finally blocks still
                                // run, but the summary grids are not filled.
                                if (splash.koniec)
                                {
                                    infoBledy += "Odczyt został przerwany";
                                    return;
                                }
                                ustawSplash("", qq, 0);


                                #region dodawanie_kwot
                                // Product totals walk the sorted wszystkieNazwy with cc as the
                                // array index, and a name absent from this day's dane is skipped.
                                // Element 1 goes to wartosci and element 2 to ilosci.
                                int cc;
                                cc = -1;
                                foreach (string nazwa in wszystkieNazwy)
                                {
                                    cc++;
                                    object[] towar = (object[])dane[nazwa];
                                    if (towar != null && towar.Length != 0)
                                    {
                                        wartosci[cc] += (double)towar[1];
                                        ilosci[cc] += (double)towar[2];
                                    }
                                }

                                // If the packaging list's length no longer matches the arrays,
                                // they are resized. Array.Resize keeps the totals gathered so far
                                // and fills new slots with zero.
                                if (sprzedaneOpakowania.Length != wszystkieOpakowania.Count)
                                {
                                    Array.Resize<double>(ref sprzedaneOpakowania, wszystkieOpakowania.Count);
                                    Array.Resize<double>(ref zwroconeOpakowania, wszystkieOpakowania.Count);
                                    Array.Resize<double>(ref sprzedaneOpakowaniaWartosci, wszystkieOpakowania.Count);
                                    Array.Resize<double>(ref zwroconeOpakowaniaWartosci, wszystkieOpakowania.Count);
                                }
                                cc = -1;




                                // Each packaging entry adds element 0 to sold quantity, 1 to sold
                                // value, 2 to returned quantity and 3 to returned value.
                                foreach (string nazwa in wszystkieOpakowania)
                                {
                                    cc++;
                                    object[] towar = (object[])daneOpakowan[nazwa];
                                    if (towar != null && towar.Length != 0)
                                    {
                                        sprzedaneOpakowania[cc] += (double)towar[0];
                                        zwroconeOpakowania[cc] += (double)towar[2];
                                        sprzedaneOpakowaniaWartosci[cc] += (double)towar[1];
                                        zwroconeOpakowaniaWartosci[cc] += (double)towar[3];
                                    }
                                }
                                #endregion
                                #endregion
                            }  //koniec przetwarzania dokumentu
                            #endregion

                            #region sumowanie_calych_NIPOW
                            // The period summary is filled only when vuoleBR is off. The spaces in
                            // the format strings are literal group separators, and Trim drops any
                            // left in front of short numbers. wartosci show up to five decimals
                            // and ilosci exactly two.
                            if (!vuoleBR)
                            {
                                for (int x = 0; x < wszystkieNazwy.Count; x++)
                                {
                                    sprzedazLaczna.Rows.Add(wszystkieNazwy[x], "", string.Format("{0:# ### ### ##0.#####}", wartosci[x]).Trim(), string.Format("{0:# ### ### ##0.00}", ilosci[x]).Trim());
                                }

                                // The packaging totals for the period are reset and rebuilt from
                                // the sold and returned values; wierszDoby goes back to 0 once the
                                // summary is built.
                                calkowitaSprzedazOpakowan = 0;
                                calkowityZwrotOpakowan = 0;

                                for (int x = 0; x < wszystkieOpakowania.Count; x++)
                                {
                                    opakowaniaLacznie.Rows.Add(wszystkieOpakowania[x],
                                        string.Format("{0:# ### ### ##0.#####}", sprzedaneOpakowania[x]).Trim(),
                                        string.Format("{0:# ### ### ##0.00}", sprzedaneOpakowaniaWartosci[x]).Trim(),
                                        string.Format("{0:# ### ### ##0.#####}", zwroconeOpakowania[x]).Trim(),
                                        string.Format("{0:# ### ### ##0.00}", zwroconeOpakowaniaWartosci[x]).Trim());
                                    calkowitaSprzedazOpakowan += sprzedaneOpakowaniaWartosci[x];
                                    calkowityZwrotOpakowan += zwroconeOpakowaniaWartosci[x];
                                }

                                wierszDoby = 0;
                            }
                            #endregion
                            
                        }
                        #endregion
                    }
                    #region cakatchmess
                    catch (Exception ex)
                    {
                        // An error outside the per-file handling, for example in the analysis
                        // loop, is logged and added to infoBledy. The code after the try still
                        // runs and shows it.
                        fileFunctions.loguj(ex.ToString());
                        infoBledy += ex.ToString() + "\r\n";
                    }
                    #endregion
                    finally
                    {
#region zakonczenietlowejpreracowanie
                        // This finally runs on every path out of the try, including the early
                        // returns. It closes the splash if it was created and brings the form back
                        // to the front, enabled.
                        if (splash != null)
                        {
                            if (splash.Created)
                                zamknijSpl();
                        }

                        this.BringToFront();
                        this.Enabled = true;
                        Activate();
                        this.Refresh();
                        
#endregion

                        // Export and the selection filter checkbox are available only when the
                        // list has rows.
                        if (listaDob.RowCount > 0)
                        {
                            eksportujToolStripMenuItem.Enabled = true;
                            cFiltAktywny.Enabled = true;
                        }
                        else
                        {
                            eksportujToolStripMenuItem.Enabled = false;
                            cFiltAktywny.Enabled = false;
                        }
                    }

                    // This point is reached only when the inner try ended without a return. The
                    // sales tab is shown, and the first row, if there is one, is selected and its
                    // info text and data displayed through wpiszInfo and wpiszDane(0).
                    taby.SelectedTab = tabSprzedaz;
                    plusButton.Enabled = true;
                    if (listaDob.RowCount > 0)
                    {
                        listaDob.Rows[0].Cells[0].Selected = true;
                        listaDob.Rows[0].Selected = true;
                        wpiszInfo((string)listaDob.Rows[0].Cells[4].Value);
                        wpiszDane(0);
                    }
                    else
                    {
                        labelInfo.Visible = false;
                        labelOpakowania.Visible = false;
                    }

                    #region sortowanielaczne
                    // The rows were added afresh, so the summary grids are sorted again by the
                    // column and direction chosen before, or by name ascending when none was
                    // chosen.
                    if (sprzedazLaczna.SortedColumn == null)
                        sprzedazLaczna.Sort(sprzedazLaczna.Columns[0], ListSortDirection.Ascending);
                    else
                    {
                        ListSortDirection dir;
                        if (sprzedazLaczna.SortOrder == SortOrder.Descending)
                            dir = ListSortDirection.Descending;
                        else
                            dir = ListSortDirection.Ascending;
                        sprzedazLaczna.Sort(sprzedazLaczna.SortedColumn, dir);
                    }

                    if (opakowaniaLacznie.SortedColumn == null)
                        opakowaniaLacznie.Sort(opakowaniaLacznie.Columns[0], ListSortDirection.Ascending);
                    else
                    {
                        ListSortDirection dir2;
                        if (opakowaniaLacznie.SortOrder == SortOrder.Descending)
                            dir2 = ListSortDirection.Descending;
                        else
                            dir2 = ListSortDirection.Ascending;
                        opakowaniaLacznie.Sort(opakowaniaLacznie.SortedColumn, dir2);
                    }
                    #endregion

                    #region drukowaniePlatnosci
                    // The period payments menu gets one item per payment name. With more than one
                    // name, a separator and the combined platnosciLacznie item follow; with none,
                    // the menu is disabled.
                    if (wszystkiePlatnosci.Count > 0)
                    {
                        foreach (string p in wszystkiePlatnosci)
                        {
                            planosciWCalymOkresieMenuItem.DropDownItems.Add(p);
                        }
                        if (wszystkiePlatnosci.Count > 1)
                        {
                            planosciWCalymOkresieMenuItem.DropDownItems.Add(new ToolStripSeparator());
                            planosciWCalymOkresieMenuItem.DropDownItems.Add(platnosciLacznie);
                        }
                    }
                    else
                    {
                        planosciWCalymOkresieMenuItem.Enabled = false;
                    }
                    #endregion

                    // tabFiltr is added only while the tab control has fewer than five tabs.
                    if (taby.TabCount < 5) taby.TabPages.Add(tabFiltr);

                    // When repeatCheck equals "1", zaznaczDoby runs on the new list.
                    if (opcjeProgramu.repeatCheck == "1") zaznaczDoby();
                    Activate();
                    // Errors take priority over the success message, and infoN adds the number of
                    // load errors left out of the text. Otherwise the user sees the row count or
                    // that nothing matched.
                    if (infoBledy != "")
                    {
                        if (infoN > 0)
                            infoBledy += "i innych: " + infoN;
                        blad("Podczas odczytu pojawiły się błędy:\r\n" + infoBledy);
                    }
                    else if (listaDob.RowCount > 0)
                    {
                        info("Odczytano " + listaDob.RowCount + " poz.");
                    }
                    else
                        info("Nie znaleziono pozycji spełniających podane wymagania");

                    // The report selected before the read is made current again by matching column
                    // 0, and the first match wins. If that report is no longer listed, the first
                    // row stays selected.
                    if (numerDobyNaLiscie != null)
                    {
                        foreach (DataGridViewRow row in listaDob.Rows)
                        {
                            if (row.Cells[0].Value.ToString() == numerDobyNaLiscie)
                            {
                                listaDob.CurrentCell = row.Cells[0];
                                break;
                            }
                        }
                    }

                    // vuoleBR is read again after the list is rebuilt; if it is now set, mostraBR
                    // is shown as well.
                    if (vuoleBR)
                    {
                        mostraBR();
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the vuoleBR branch and all the returns above, so
                // the filter groups and the list are re-enabled whichever way the method ends.
                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
                listaDob.Enabled = true;
            }
        }
        #endregion
    }
}
