/*
 * Reads a chosen folder of journal data files, gives each file a journal label, then hides or
 * shows rows of the sales and returned-packaging grids by name, quantity, value and cancelled
 * state. preanaliza clears every grid and scans each .dat file with its .xml sibling. It takes the
 * register serial and day number from the XML and matches them against every metryka.txt below the
 * folder to label the file; the labels fill the etykiety combo. pFiltruj_Click checks the filter
 * fields and stores them in shared fields that zastosujFiltr and sprawdzNazwe read, and
 * cFiltAktywny_CheckedChanged shows every row again. The double-click handlers gather one
 * product's entries from the DaneDoby objects in listaDob column 7, open a detail window and jump
 * to the chosen day.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Management;
using Microsoft.Win32;
using Ionic.Zip;

namespace AnalizaSprzedazy {
    public partial class Form1 : Form {
        /// <summary>
        /// Returns false only when the folder is missing or the user stops the splash; any other
        /// failure, even an exception, still ends in true after the collected messages are shown.
        /// On both the stop path and the normal path the finally block re-enables the form, closes
        /// the splash and restarts the file watcher on this path.
        /// </summary>
        private bool preanaliza(string sciezka) {
            // The grids are cleared before the folder check, so a wrong path leaves empty tables
            // rather than data from the previous folder.
            daneTowarow.Rows.Clear();
            opakowania.Rows.Clear();
            sprzedazLaczna.Rows.Clear();
            opakowaniaLacznie.Rows.Clear();
            ustawStatus("");

            labelInfo.Visible = false;
            labelOpakowania.Visible = false;

            poleInfo.Rows.Clear();
            tSciezka.ForeColor = Color.Black;
            eksportujToolStripMenuItem.Enabled = false;

            if (!Directory.Exists(sciezka)) {
                blad(Lang.Podana_sciezka_nie_istniejeNie_mozna_zrobic_odczytu);
                return false;
            }

            // The watcher is switched off for the whole scan so that file changes during reading
            // raise no events; the finally block turns it back on, pointed at the new folder.
            poKasowaniu = false;
            fileWatcher.EnableRaisingEvents = false;

            string komunikaty = "";            
            try {
                // The splash thread is created here but started only after the file list is known,
                // so the progress maximum can be set to the file count; the 300 ms pause comes
                // before the first ustawSplash call, giving that thread time to start.
                t1 = new Thread(new ThreadStart(pokazSplash));
                listaDob.Visible = false;

                sprzedazLaczna.Rows.Clear();
                daneTowarow.Rows.Clear();
                opakowania.Rows.Clear();
                opakowaniaLacznie.Rows.Clear();
                etykietyLista.Clear();
                etykiety.Items.Clear();

                // Subfolders are searched too. etykietyPlikow runs parallel to pliki by index: an
                // entry stays null when processing threw or no metryka matched, becomes "" for an
                // empty .dat or .xml, and otherwise holds the label.
                pliki = Directory.GetFiles(sciezka, "*.dat", SearchOption.AllDirectories);
                etykietyPlikow = new string[pliki.Length];
                
                t1.Start();
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_analiza_etykiet, 0, pliki.Length);
                // The metryka files are listed once, but every one of them is read again for each
                // data file.
                string[] pliki_metryka = Directory.GetFiles(sciezka, "metryka.txt", SearchOption.AllDirectories);
                for (int indeksPliku = 0; indeksPliku < pliki.Length; indeksPliku++) {
                    string sciezkaPliku = pliki[indeksPliku];
                    string plik = "";
                    // Checked once per file, so a stop takes effect between files, not in the
                    // middle of one.
                    if (splash.koniec) {
                        komunikaty += Lang._Odczyt_zostal_przerwany;
                        return false;
                    }
                    // The loop runs on the UI thread, so the progress update, Update and DoEvents
                    // are what keep the window painting and the splash stop button answering.
                    ustawSplash("", indeksPliku, 0);
                    this.Update();
                    Application.DoEvents();

                    try {
                        // Each .dat file needs a sibling with the same name and an .xml extension.
                        // If that sibling is missing, FileInfo.Length throws
                        // FileNotFoundException; the per-file catch logs it and leaves the label
                        // entry null.
                        plik = Path.ChangeExtension(sciezkaPliku, "xml");
                        FileInfo fi = new FileInfo(sciezkaPliku);
                        // An empty .dat or .xml gets the label "", which counts neither as a real
                        // label nor as a missing one in the combo built below.
                        if (fi.Length == 0) {
                            etykietyPlikow[indeksPliku] = "";
                            continue;
                        }
                        fi = new FileInfo(plik);
                        if (fi.Length == 0) {
                            etykietyPlikow[indeksPliku] = "";
                            continue;
                        }
                        XmlDocument dokumentXml = new XmlDocument();
                        dokumentXml.Load(plik);
                        // Only the first Info element is used. A missing element or missing serial
                        // or daynumber attribute throws NullReferenceException, which the per-file
                        // catch handles.
                        XmlNodeList nodes = dokumentXml.GetElementsByTagName("Info");
                        string numerKasy = nodes.Item(0).Attributes.GetNamedItem("serial").InnerText;
                        string numerDoby = nodes.Item(0).Attributes.GetNamedItem("daynumber").InnerText;

                        foreach (string pliki_metryka_pojedynczy in pliki_metryka) {
                            // Metryka files are decoded as ISO-8859-2 text.
                            StreamReader sr = new StreamReader(pliki_metryka_pojedynczy, Encoding.GetEncoding("ISO8859-2"));
                            string zawartosc;
                            try {
                                zawartosc = sr.ReadToEnd();
							    sr.Close();
						    } finally {
							    if (sr != null) {
								    ((IDisposable)sr).Dispose();
                                }
						    }
						    // Splitting on '\n' leaves a trailing '\r' on lines from CRLF files;
						    // the label is trimmed and the serial search trims each line, so this
						    // does not affect matching.
						    string[] wierszeMetryki = zawartosc.Split('\n');
                            string etykieta = "";
                            // licznik lives outside the loops so that each search continues from
                            // where the previous one stopped: label line first, then the serial
                            // line after it, then the '|' rows after that.
                            int licznik;
                            for (licznik = 0; licznik < wierszeMetryki.Length; licznik++) {
							    string wiersz = wierszeMetryki[licznik];
							    // Only the first line that starts with Lang.etykieta is used as
							    // the label line of a metryka file.
							    if (wiersz.StartsWith(Lang.etykieta)) {
								    try {
									    // When the line contains "EJ_", the label is the text from
									    // there to the end. When it does not, IndexOf returns -1
									    // and Substring(-1) throws ArgumentOutOfRangeException, so
									    // the catch falls back to the text after the first colon.
									    etykieta = wiersz.Substring(wiersz.IndexOf("EJ_")).Trim();
									    break;
								    }
								    catch {
									    etykieta = wiersz.Substring(wiersz.IndexOf(":") + 1).Trim();
									    break;
								    }
							    }
						    }
                            // A metryka without a label line is skipped for this file.
                            if (etykieta != "") {

							    // Searches from the label line onward for the first trimmed line
							    // that starts with the serial read from the XML.
							    for (; licznik < wierszeMetryki.Length; licznik++) {
								    string wiersz = wierszeMetryki[licznik].Trim();
								    if (wiersz.StartsWith(numerKasy))
									    break;
							    }
                                // licznik equal to the line count means no serial line was found
                                // after the label.
                                if (licznik < wierszeMetryki.Length) {
								    // Starting at the serial line itself, consecutive lines that
								    // split on '|' into exactly four fields are read, and the
								    // first line with any other field count ends the block.
								    // Example: with daynumber 57, a serial line "S1|57|a|b"
								    // matches at once; "S1|56|a|b" followed by "x|57|c|d" matches
								    // on the second line.
								    for (; licznik < wierszeMetryki.Length; licznik++) {
									    string[] seria = wierszeMetryki[licznik].Split('|');
									    if (seria.Length != 4) {
										    break;
									    }
									    int dobaPliku;
									    // int.Parse(numerDoby) throws FormatException when
									    // daynumber is not an integer; the per-file catch handles
									    // it. A second field that is not a number is simply
									    // skipped.
									    if (int.TryParse(seria[1], out dobaPliku) && dobaPliku == int.Parse(numerDoby)) {
										    // etykietyLista keeps each label once, in the order it
										    // was first found, and that order is the order of the
										    // combo.
										    if (!etykietyLista.Contains(etykieta)) {
                                                etykietyLista.Add(etykieta);
                                            }
										    // The break leaves only this metryka; the foreach goes
										    // on to the remaining metryka files, and a later match
										    // overwrites this label.
										    etykietyPlikow[indeksPliku] = etykieta;
										    break;
									    }
								    }
							    }
                            }
                        }
                    } catch (Exception ex) {
                        // A failing file is skipped and logged. It is added to the shown messages
                        // only when infoDebug is set, so normally such failures are silent.
                        fileFunctions.loguj(ex.ToString());
                        if (infoDebug) { komunikaty += sciezkaPliku + ":\n" + ex.ToString() + "\n"; }
                    }
                }

                // A single brakEtykiety entry goes at the top of the combo when at least one file
                // has a null label; files labelled "" do not trigger it.
                foreach (string et in etykietyPlikow) {
                    if (et == null) {
                        etykiety.Items.Add(brakEtykiety);
                        break;
                    }
                }
                etykiety.Items.AddRange(etykietyLista.ToArray());
                // When a label was remembered and cEtykieta is checked, it is put back as the
                // combo text; a changed text raises etykiety_TextChanged.
                if (cEtykieta.Checked && metrykaPoOdczycie != null) {
                    etykiety.Text = metrykaPoOdczycie;
                }

            } catch (Exception ex) {
                fileFunctions.loguj(ex.ToString());
                komunikaty += "\r\n" + ex.ToString();
            } finally {
                // The finally block also runs on the stop path's return false, so the form is
                // never left disabled.
                this.Enabled = true;
                if (splash != null && splash.Created) { zamknijSpl(); }
                this.BringToFront(); this.Refresh(); Activate();
                // Filtering cannot be switched on until rows are loaded; Enter and Escape go back
                // to the read and clear buttons.
                cFiltAktywny.Enabled = false;
                AcceptButton = pOdczyt;
                CancelButton = pWyczysc;
                fileWatcher.Path = sciezka;
                fileWatcher.EnableRaisingEvents = true;
            }

            // Messages longer than 3000 characters are cut and end with "...". The read button and
            // the filter group are enabled only when there were no messages.
            if (komunikaty != "") {
                if (komunikaty.Length > 3000) {
                    komunikaty = komunikaty.Substring(0, 3000) + "...";
                }
                blad(komunikaty);
            } else {
                pOdczyt.Enabled = true;
                grupaParametryFiltrowania.Enabled = true;

                listaDob.Visible = false;
                listaDob.Rows.Clear();
            }

            return true;
        }
        
        /// <summary>
        /// Any change to the combo text, typed or set in code, marks the list as already opened;
        /// cEtykieta_CheckedChanged then does not drop it down again.
        /// </summary>
        private void etykiety_TextChanged(object sender, EventArgs e) {
            etykietaOtwarta = true;
            cEtykieta.Checked = true;
        }

        /// <summary>
        /// The tooltip appears next to the cursor for 1000 ms, and only when the grid has rows.
        /// </summary>
        private void daneTowarow_MouseHover_1(object sender, EventArgs e) {
            if (daneTowarow.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlW, this, this.PointToClient(System.Windows.Forms.Cursor.Position).X + 15, this.PointToClient(System.Windows.Forms.Cursor.Position).Y + 50, 1000);
            }
        }

        private void listaDob_MouseHover(object sender, EventArgs e) {
            if (listaDob.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlFRaport_dobowy_CtrlR, this, this.PointToClient(System.Windows.Forms.Cursor.Position).X + 15, this.PointToClient(System.Windows.Forms.Cursor.Position).Y + 15, 1000);
            }
        }

        private void opakowania_MouseHover(object sender, EventArgs e) {
            if (opakowania.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_wydruki_CtrlZ, this, this.PointToClient(System.Windows.Forms.Cursor.Position).X + 15, this.PointToClient(System.Windows.Forms.Cursor.Position).Y + 50, 1000);
            }
        }

        /// <summary>
        /// Empties the name and range fields and sets the match mode back to index 0, the
        /// "contains" case in sprawdzNazwe; the cancelled-items checkbox is left as it is.
        /// </summary>
        private void button2_Click(object sender, EventArgs e) {
            fNazwa.Text = "";
            cFiltr.SelectedIndex = 0;
            fIlosc1.Text = fIlosc2.Text = fWartosc1.Text = fWartosc2.Text = "";
        }

        /// <summary>
        /// Whenever vuoleBR is set, mostraBR runs instead and nothing else on the form changes.
        /// </summary>
        private void cFiltAktywny_CheckedChanged(object sender, EventArgs e) {
            if (vuoleBR) {
                mostraBR();
                return;
            }
            // Checking only makes the filter controls editable and maps Enter and Escape to them.
            // Unchecking clears filtrAktywny and pozycjeAnulowane, removes the "*" that
            // zastosujFiltr adds to the tab titles, shows every row in all four grids and closes
            // the filter window.
            if (cFiltAktywny.Checked) {
                fNazwa.Enabled = true;
                labelFiltrNazwy.Enabled = labelFiltrowanyTekst.Enabled = labelFiltrowanyTekst.Enabled =
                labelIlosc.Enabled = 
                labelWartosc.Enabled =
    labelDo1.Enabled = labelOd1.Enabled = labelOd2.Enabled = labelDo2.Enabled = true;
                cFiltr.Enabled = true;
                fIlosc1.Enabled = fIlosc2.Enabled = fWartosc1.Enabled = fWartosc2.Enabled = true;
                pFiltruj.Enabled = pWyczyscPola.Enabled = true;
                cPokazAnulowane.Enabled = true;

                AcceptButton = pFiltruj;
                CancelButton = pWyczyscPola;
            } else {
                filtrAktywny = false;
                fNazwa.Enabled = false;
                labelFiltrNazwy.Enabled = labelFiltrowanyTekst.Enabled = labelFiltrowanyTekst.Enabled =
                labelIlosc.Enabled =
                labelWartosc.Enabled =
    labelDo1.Enabled = labelOd1.Enabled = labelOd2.Enabled = labelDo2.Enabled = false;
                cFiltr.Enabled = false;
                fIlosc1.Enabled = fIlosc2.Enabled = fWartosc1.Enabled = fWartosc2.Enabled = false;
                pFiltruj.Enabled = pWyczyscPola.Enabled = false;
                tabFiltr.ForeColor = Color.Black;
                cPokazAnulowane.Enabled = false;               
                pozycjeAnulowane = false;


                tabSprzedaz.Text = Lang.__Sprzedaz;
                tabOpakowania.Text = Lang.Opak_zwr;
                tabLaczna.Text = Lang._Sprzedaz_calkowita;
                tabOpakowaniaLacznie.Text = Lang.Opak_zwr_lacznie;
                AcceptButton = pOdczyt;
                CancelButton = pWyczysc;
                pokazDanewTabelach(true);

                opcjeFiltrowania = Lang.Brak_filtrowania_podgladu;
                // The info pane is rewritten only while the filter tab is on screen.
                if (taby.SelectedTab == tabFiltr) {
                    wpiszInfo(opcjeFiltrowania);
                }

                // tbFiltr is enabled again only by a successful pFiltruj_Click.
                tbFiltr.Enabled = false;
                zamknijOknoFiltra();
            }
        }

        /// <summary>
        /// zastosujFiltr only hides rows, so this reset runs first. The day grids are always
        /// unhidden, while the two totals grids are unhidden only when czyWszystko is true.
        /// </summary>
        private void pokazDanewTabelach(bool czyWszystko) {
            // Lets pending window messages run before the grids are walked.
            Application.DoEvents();
            for (int i = 0; i < daneTowarow.RowCount; i++) {
                daneTowarow.Rows[i].Visible = true;
            }
            for (int i = 0; i < opakowania.RowCount; i++) {
                opakowania.Rows[i].Visible = true;
            }

            if (czyWszystko) {

                for (int i = 0; i < sprzedazLaczna.RowCount; i++) {
                    sprzedazLaczna.Rows[i].Visible = true;
                }
                for (int i = 0; i < opakowaniaLacznie.RowCount; i++) {
                    opakowaniaLacznie.Rows[i].Visible = true;
                }
            }
        }
        
        /// <summary>
        /// Matches against the live text of fNazwa, not against the stored nazwaFiltrowana, using a
        /// case-insensitive comparison in the current culture; a mode index outside 0 to 3 returns
        /// false. Example: for filter "ol" and name "Olej", mode 0 gives true, 1 false, 2 true, 3
        /// false. An empty filter passes mode 0 and fails mode 1, which is why callers skip this
        /// call when the name filter is empty.
        /// </summary>
        private bool sprawdzNazwe(string nazwaTowaru) {
            string filtrowana = fNazwa.Text;
            bool zwroc = false;

            switch (cFiltr.SelectedIndex) { // zawiera,nie zawiera,poczatek,koniec
                case 0:
                    if (nazwaTowaru.IndexOf(filtrowana, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                        zwroc = true;
                    }
                    break;

                case 1:
                    if (nazwaTowaru.IndexOf(filtrowana, StringComparison.CurrentCultureIgnoreCase) < 0) {
                        zwroc = true;
                    }
                    break;

                case 2:
                    if (nazwaTowaru.StartsWith(filtrowana, StringComparison.CurrentCultureIgnoreCase)) {
                        zwroc = true;
                    }
                    break;

                case 3:
                    if (nazwaTowaru.EndsWith(filtrowana, StringComparison.CurrentCultureIgnoreCase)) {
                        zwroc = true;
                    }
                    break;
            }
            return zwroc;
        }

        /// <summary>
        /// Rejects a run with every field empty and the cancelled box unchecked. An empty minimum
        /// becomes 0, and an empty or 0 maximum means no upper bound; a typed 0 in a maximum field
        /// is erased from the box to show that.
        /// </summary>
        private void pFiltruj_Click(object sender, EventArgs e) {
            if (fNazwa.Text == "" &&
                fIlosc1.Text == "" && fIlosc2.Text == "" && fWartosc1.Text == "" && fWartosc2.Text == "" && !cPokazAnulowane.Checked) {
                blad(Lang.Wybierz_opcje_filtrowania);
                return;
            }

            nazwaFiltrowana = fNazwa.Text;
            sposobFiltrowania = cFiltr.SelectedIndex;

            if (fIlosc1.Text != "") {
                // TryParse uses the current culture, so the decimal separator follows the system
                // settings.
                if (!double.TryParse(fIlosc1.Text ,out iloscMin)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fIlosc1.Focus();
                    fIlosc1.SelectAll();
                    return;
                }
            } else {
                iloscMin = 0;
            }
            if (fIlosc2.Text != "") {
                if (!double.TryParse(fIlosc2.Text, out iloscMax)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fIlosc2.Focus();
                    fIlosc2.SelectAll();
                    return;
                }
                if (iloscMax == 0) {
                    fIlosc2.Text = "";
                }
            } else {
                iloscMax = 0;
            }

            if (fWartosc1.Text != "") {
                if (!double.TryParse(fWartosc1.Text, out wartoscMin)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fWartosc1.Focus();
                    fWartosc1.SelectAll();
                    return;
                }
            } else {
                wartoscMin = 0;
            }
            if (fWartosc2.Text != "") {
                if (!double.TryParse(fWartosc2.Text, out wartoscMax)) {
                    blad(Lang.Bledna_wartosc_w_polu);
                    fWartosc2.Focus();
                    fWartosc2.SelectAll();
                    return;
                }
                if (wartoscMax == 0) {
                    fWartosc2.Text = "";
                }
            } else {
                wartoscMax = 0;
            }

            // The min-over-max check applies only when a maximum is set. Example: from 5 to 2 is
            // refused, while from 5 to empty means 5 and above.
            if (iloscMax > 0 && iloscMin > iloscMax) {
                blad(Lang.Bledne_dane_dla_pol_ilosci);
                return;
            }

            if (wartoscMax > 0 && wartoscMin > wartoscMax) {
                blad(Lang.Bledne_dane_dla_pol_wartosci);
                return;
            }

            // filtrAktywny is set only after every field passed; tabFiltr_Leave relies on it to
            // keep the filter on when the tab is left.
            filtrAktywny = true;

            // Builds a tab-separated summary that is shown in the info pane; a maximum of 0 is
            // written with the "no limit" text.
            opcjeFiltrowania  = Lang.Filtr_podgladu_danych + "\n" + Lang._Filtr_nazwy+"\t";
            opcjeFiltrowania += nazwaFiltrowana + "\n" + Lang.Sposob_wyboru + "\t" + (string)cFiltr.SelectedItem;
            opcjeFiltrowania += "\n" + Lang._____Ilosc + "\t"+ Lang.____od + " " + (iloscMin) + " " + Lang.___do + " " + (iloscMax == 0 ? Lang.bez_ograniczen : iloscMax.ToString());
            opcjeFiltrowania += "\n" + Lang._Wartosc + "\t" + Lang.____od + " " + (wartoscMin) + " " + Lang.___do + " " + (wartoscMax == 0 ? Lang.bez_ograniczen : wartoscMax.ToString());
            opcjeFiltrowania += "\n" + Lang.Pokazywac_pozycje_anulowane + "\t";
            if (cPokazAnulowane.Checked) {
                pozycjeAnulowane = true;
                opcjeFiltrowania += Lang.tak;
            } else {
                pozycjeAnulowane = false;
                opcjeFiltrowania += Lang.nie;
            }


            zastosujFiltr(true);


            wpiszInfo(opcjeFiltrowania);
            tbFiltr.Enabled = true;
            // The separate filter window opens only when the program option filterActiveWindow is
            // "1".
            if (opcjeProgramu.filterActiveWindow=="1") {
                pokazOknoFiltra();
            }
        }
        
        /// <summary>
        /// First shows every row, then hides each row that fails any active check, in this order:
        /// cancelled, name, quantity, value. daneTowarow and sprzedazLaczna hold the name in column
        /// 0, quantity in column 2, value in column 3 and a bool cancelled flag in column 4. The
        /// totals grids are filtered only when czyWszystko is true.
        /// </summary>
        private void zastosujFiltr(bool czyWszystko) {
            Application.DoEvents();
            pokazDanewTabelach(czyWszystko);

            // The "*" in the tab titles marks that a filter is active; cFiltAktywny_CheckedChanged
            // restores the plain titles.
            tabSprzedaz.Text = Lang.__Sprzedaz + "*";
            tabOpakowania.Text = Lang.Opak_zwr + "*";
            tabLaczna.Text = Lang._Sprzedaz_calkowita + "*";
            tabOpakowaniaLacznie.Text = Lang.Opak_zwr_lacznie + "*";

            for (int indCol = 0; indCol < daneTowarow.ColumnCount; indCol++) {
                for (int indRow = 0; indRow < daneTowarow.RowCount; indRow++) {
                    DataGridViewRow wierzRow = daneTowarow.Rows[indRow];

                    // In cancelled-only mode a row stays only if column 4 holds true, and the
                    // other checks still apply to it.
                    if (pozycjeAnulowane && (bool)wierzRow.Cells[4].Value == false) {
                        wierzRow.Visible = false;
                        continue;
                    }

                    string nazwaTowaru = wierzRow.Cells[0].Value.ToString();
                    if (nazwaFiltrowana != "") {
                        if(!sprawdzNazwe(nazwaTowaru)) {
                                wierzRow.Visible = false;
                            continue;
                        }
                    }

                    // Cell text is parsed in the current culture, the same culture used for the
                    // filter bounds.
                    double obecna_ilosc = double.Parse(wierzRow.Cells[2].Value.ToString());
                    double obecna_wartosc = double.Parse(wierzRow.Cells[3].Value.ToString());

                    // A maximum of 0 disables the upper check, while the lower check always runs
                    // with 0 as the default. Example: with minimum 2, no maximum and quantity 10,
                    // the row is kept; with quantity 1 it is hidden.
                    if (iloscMax > 0 && obecna_ilosc > iloscMax) {
                        wierzRow.Visible = false;
                        continue;
                    }
                    if (obecna_ilosc < iloscMin) {
                        wierzRow.Visible = false;
                        continue;
                    }

                    if (wartoscMax > 0 && obecna_wartosc > wartoscMax) {
                        wierzRow.Visible = false;
                        continue;
                    }
                    if (obecna_wartosc < wartoscMin) {
                        wierzRow.Visible = false;
                        continue;
                    }
                }
            }

            // Packaging rows have no cancelled flag, so cancelled-only mode hides the whole
            // packaging grid.
            if (pozycjeAnulowane) {
                for (int i = 0; i < opakowania.RowCount; i++) {
                    opakowania.Rows[i].Visible = false;
                }
            } else {
                for (int indCol = 0; indCol < opakowania.ColumnCount; indCol++) {
                    for (int indRow = 0; indRow < opakowania.RowCount; indRow++) {
                        DataGridViewRow wierzRow = opakowania.Rows[indRow];
                        string nazwaTowaru = wierzRow.Cells[0].Value.ToString();
                        if (nazwaFiltrowana != "") {
                            if (!sprawdzNazwe(nazwaTowaru)) {
                                wierzRow.Visible = false;
                                continue;
                            }
                        }

                        // Packaging columns: 1 issued quantity, 2 issued value, 3 received
                        // quantity, 4 received value.
                        double ilosc_wydano = double.Parse(wierzRow.Cells[1].Value.ToString());
                        double ilosc_odebrano = double.Parse(wierzRow.Cells[3].Value.ToString());
                        double wartosc_wydano = double.Parse(wierzRow.Cells[2].Value.ToString());
                        double wartosc_odebrano = double.Parse(wierzRow.Cells[4].Value.ToString());

                        // The row passes when either the issued or the received quantity lies in
                        // the range. With no maximum, the upper bound becomes issued plus received
                        // plus 1, which is above both for non-negative quantities. Example:
                        // minimum 3, issued 1, received 4 gives a bound of 6; issued fails,
                        // received passes, and the row is shown.
                        if (iloscMin != 0 || iloscMax != 0) {
                            bool ilosci_ok = false;
                            double gornaGranica = iloscMax;
                            if (gornaGranica == 0) {
                                gornaGranica = ilosc_wydano + ilosc_odebrano + 1;
                            }
                            if (ilosc_wydano >= iloscMin && ilosc_wydano <= gornaGranica) {
                                ilosci_ok = true;
                            } else {
                                wierzRow.Visible = false;
                            }


                            if (ilosci_ok == false) {
                                if (ilosc_odebrano >= iloscMin && ilosc_odebrano <= gornaGranica) {
                                    wierzRow.Visible = true;
                                } else {
                                    wierzRow.Visible = false;
                                    continue;
                                }
                            }
                        }

                        // The value test uses the same either-side rule. As the last test it needs
                        // no continue, and the row ends visible only if one side falls in the
                        // value range.
                        if (wartoscMin != 0 || wartoscMax != 0) {
                            bool wartosci_ok = false;
                            double gornaGranica = wartoscMax;
                            if (gornaGranica == 0) {
                                gornaGranica = wartosc_wydano + wartosc_odebrano + 1;
                            }

                            if (wartosc_wydano >= wartoscMin && wartosc_wydano <= gornaGranica) {
                                wartosci_ok = true;
                            } else {
                                wierzRow.Visible = false;
                            }

                            if (wartosci_ok == false) {
                                if (wartosc_odebrano >= wartoscMin && wartosc_odebrano <= gornaGranica) {
                                    wierzRow.Visible = true;
                                } else {
                                    wierzRow.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
            // The totals grids use the same rules as the day grids, and their columns are laid out
            // the same way.
            if (czyWszystko) {
                for (int indCol = 0; indCol < sprzedazLaczna.ColumnCount; indCol++) {
                    for (int indRow = 0; indRow < sprzedazLaczna.RowCount; indRow++) {
                        DataGridViewRow wierzRow = sprzedazLaczna.Rows[indRow];
                        string nazwaTowaru = wierzRow.Cells[0].Value.ToString();

                        if (pozycjeAnulowane && (bool)wierzRow.Cells[4].Value == false) {
                            wierzRow.Visible = false;
                            continue;
                        }

                        if (nazwaFiltrowana != "") {
                            if (!sprawdzNazwe(nazwaTowaru)) {
                                wierzRow.Visible = false;
                                continue;
                            }
                        }

                        double obecna_ilosc = double.Parse(wierzRow.Cells[2].Value.ToString());
                        double obecna_wartosc = double.Parse(wierzRow.Cells[3].Value.ToString());
                        if (iloscMax > 0 && obecna_ilosc > iloscMax) {
                            wierzRow.Visible = false;
                            continue;
                        }
                        if (obecna_ilosc < iloscMin) {
                            wierzRow.Visible = false;
                            continue;
                        }
                        if (wartoscMax > 0 && obecna_wartosc > wartoscMax) {
                            wierzRow.Visible = false;
                            continue;
                        }
                        if (obecna_wartosc < wartoscMin) {
                            wierzRow.Visible = false;
                            continue;
                        }

                    }
                }

                // After filtering, the totals grid is sorted by name ascending if it was never
                // sorted; otherwise the column and direction the user chose are applied again.
                if (sprzedazLaczna.SortedColumn == null) {
                    sprzedazLaczna.Sort(sprzedazLaczna.Columns[0], ListSortDirection.Ascending);
                } else {
                    ListSortDirection lsd;
                    if (sprzedazLaczna.SortOrder == SortOrder.Descending) {
                        lsd = ListSortDirection.Descending;
                    } else {
                        lsd = ListSortDirection.Ascending;
                    }
                    sprzedazLaczna.Sort(sprzedazLaczna.SortedColumn, lsd);
                }

                if (pozycjeAnulowane) {
                    for (int indRow = 0; indRow < opakowaniaLacznie.RowCount; indRow++) {
                        opakowaniaLacznie.Rows[indRow].Visible = false;
                    }
                } else {
                    for (int indCol = 0; indCol < opakowaniaLacznie.ColumnCount; indCol++) {
                        for (int indRow = 0; indRow < opakowaniaLacznie.RowCount; indRow++) {
                            DataGridViewRow wierzRow = opakowaniaLacznie.Rows[indRow];
                            string nazwaTowaru = wierzRow.Cells[0].Value.ToString();
                            if (nazwaFiltrowana != "") {
                                if (!sprawdzNazwe(nazwaTowaru)) {
                                    wierzRow.Visible = false;
                                    continue;
                                }
                            }

                            double ilosc_wydano = double.Parse(wierzRow.Cells[1].Value.ToString());
                            double ilosc_odebrano = double.Parse(wierzRow.Cells[3].Value.ToString());
                            double wartosc_wydano = double.Parse(wierzRow.Cells[2].Value.ToString());
                            double wartosc_odebrano = double.Parse(wierzRow.Cells[4].Value.ToString());

                            if (iloscMin != 0 || iloscMax != 0) {
                                bool ilosci_ok = false;
                                double gornaGranica = iloscMax;
                                if (gornaGranica == 0) {
                                    gornaGranica = ilosc_wydano + ilosc_odebrano + 1;
                                }
                                if (ilosc_wydano >= iloscMin && ilosc_wydano <= gornaGranica) {
                                    ilosci_ok = true;
                                } else {
                                    wierzRow.Visible = false;
                                }


                                if (ilosci_ok == false) {
                                    if (ilosc_odebrano >= iloscMin && ilosc_odebrano <= gornaGranica) {
                                        wierzRow.Visible = true;
                                    } else {
                                        wierzRow.Visible = false;
                                        continue;
                                    }
                                }
                            }

                            if (wartoscMin != 0 || wartoscMax != 0) {
                                bool wartosci_ok = false;
                                double gornaGranica = wartoscMax;
                                if (gornaGranica == 0) {
                                    gornaGranica = wartosc_wydano + wartosc_odebrano + 1;
                                }

                                if (wartosc_wydano >= wartoscMin && wartosc_wydano <= gornaGranica) {
                                    wartosci_ok = true;
                                } else {
                                    wierzRow.Visible = false;
                                }

                                if (wartosci_ok == false) {
                                    if (wartosc_odebrano >= wartoscMin && wartosc_odebrano <= gornaGranica) {
                                        wierzRow.Visible = true;
                                    } else {
                                        wierzRow.Visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the shared cyfra flag in KeyDown; the KeyPress that follows reads it. Allowed keys
        /// are top-row and keypad digits, Backspace, and Decimal or Oemcomma while the box has no
        /// ','. KeyData includes modifier flags, so for example Shift+1 falls outside D0 to D9 and
        /// is refused. Enter is refused as a character and runs the filter instead.
        /// </summary>
        private void czyCyfra(object sender, Keys znak) {
            cyfra = true;
            if (znak < Keys.D0 || znak > Keys.D9) {
                if (znak < Keys.NumPad0 || znak > Keys.NumPad9) {
                    cyfra = false;
                }
            }
            if (znak == Keys.Back) {
                cyfra = true;
            }
            if (((TextBox)sender).Text.IndexOf(',') < 0) {
                if (znak == Keys.Decimal || znak == Keys.Oemcomma) {
                    cyfra = true;
                }
            }
            if (znak == Keys.Return) {
                cyfra = false;
                pFiltruj_Click(sender, null);
            }
        }

        private void fIlosc1_KeyDown(object sender, KeyEventArgs e) {
            czyCyfra(sender, e.KeyData);
        }

        /// <summary>
        /// The flag is reset after every KeyPress, so each character must be approved by its own
        /// KeyDown.
        /// </summary>
        private void fIlosc1_KeyPress(object sender, KeyPressEventArgs e) {
            if (!cyfra) {
                e.Handled = true;
            }
            cyfra = false;
        }

        /// <summary>
        /// Leaving the filter tab without a successful filter run unchecks the box, and its
        /// CheckedChanged handler then shows every row again.
        /// </summary>
        private void tabFiltr_Leave(object sender, EventArgs e) {
            if(!filtrAktywny) {
                cFiltAktywny.Checked = false;
            }
        }

        /// <summary>
        /// Keeps the toolbar in step with the export menu item, which preanaliza disables while
        /// reading.
        /// </summary>
        private void eksportujToolStripMenuItem_EnabledChanged(object sender, EventArgs e) {
            toolStrip1.Enabled = eksportujToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// Turns filtering off through cFiltAktywny_CheckedChanged, which restores all rows.
        /// </summary>
        private void toolStripButton10_Click(object sender, EventArgs e) {
            cFiltAktywny.Checked = false;
        }

        /// <summary>
        /// Checking the box drops the label list down, unless the check came from
        /// etykiety_TextChanged, which sets etykietaOtwarta first; unchecking clears that flag so
        /// the next check drops the list again.
        /// </summary>
        private void cEtykieta_CheckedChanged(object sender, EventArgs e) {
            if (cEtykieta.Checked) {
                if (!etykietaOtwarta) {
                    etykiety.DroppedDown = true;
                }
            } else {
                etykietaOtwarta = false;
            }
        }

        /// <summary>
        /// Follows the same pattern as the label box, with stawkaOtwarta and the wStawka combo.
        /// </summary>
        private void cStawka_CheckedChanged(object sender, EventArgs e) {
            if (cStawka.Checked) {
                if (!stawkaOtwarta) {
                    wStawka.DroppedDown = true;
                }
            } else {
                stawkaOtwarta = false;
            }
        }

        /// <summary>
        /// Sorts columns 1 to 4 by number instead of by text, after removing the spaces that the
        /// grouped number formats insert; column 0 falls through to the default text sort. Example:
        /// "1 234.5" against "987" compares 1234.5 with 987 and puts it after, whereas a text sort
        /// would put it first.
        /// </summary>
        private void opakowaniaLacznie_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            int indeks = 0;
            if (e.Column == opakowaniaLacznie.Columns[1]) { indeks = 1; }
            if (e.Column == opakowaniaLacznie.Columns[3]) { indeks = 3; }
            if (e.Column == opakowaniaLacznie.Columns[2]) { indeks = 2; }
            if (e.Column == opakowaniaLacznie.Columns[4]) { indeks = 4; }
            if (indeks == 0) { return; }

            double val1 = 0;
            double val2 = 0;
            val1 = double.Parse(opakowaniaLacznie.Rows[e.RowIndex1].Cells[indeks].Value.ToString().Replace(" ", ""));
            val2 = double.Parse(opakowaniaLacznie.Rows[e.RowIndex2].Cells[indeks].Value.ToString().Replace(" ", ""));
            if (val1 < val2) {
                e.SortResult = -1;
            } else if (val1 == val2) {
                e.SortResult = 0;
            } else {
                e.SortResult = 1;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Uses the grid's current row rather than the clicked cell's index. Each DaneDoby in
        /// listaDob column 7 has a sprzedaz Hashtable keyed by product name, whose values hold a
        /// text field, quantity, value and a cancelled flag. In cancelled-only mode, only cancelled
        /// entries are collected.
        /// </summary>
        private void sprzedazLaczna_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (vuoleBR) {
                mostraBR();
                return;
            }
            DataGridViewRow wierzRow = sprzedazLaczna.CurrentRow;
            if (wierzRow == null) {
                return;
            }
            string nazwaTowaru = wierzRow.Cells[0].Value.ToString();

            List<string[]> dane = new List<string[]>();

            for (int indRow = 0; indRow < listaDob.RowCount; indRow++) {
                DaneDoby dd = (DaneDoby)listaDob.Rows[indRow].Cells[(int)kolumnyDoby.daneDoby].Value;
                if (dd == null) {
                    continue;
                }
                Hashtable sprzedaz = dd.sprzedaz;
                if (sprzedaz != null) {
                    if (sprzedaz.Contains(nazwaTowaru)) {
                        object[] pozycja = (object[])sprzedaz[nazwaTowaru];
                        if (!pozycjeAnulowane || (bool)pozycja[3]) {
                            // Each entry row holds the day end, the day number, the text field,
                            // the space-grouped quantity with up to five decimals, the value with
                            // two decimals, the listaDob row index as text, and "t" for cancelled.
                            dane.Add(new string[] { dd.koniecDoby, dd.numerDoby, (string)pozycja[0], string.Format("{0:# ### ##0.#####}", (double)pozycja[1]), string.Format("{0:# ### ##0.00}", (double)pozycja[2]), indRow.ToString(), (bool)pozycja[3] ?  "t" : "" });
                        }
                    }
                }
            }

            if (dane.Count == 0) {
                blad(Lang.Brak_danych);
                return;
            }

            // A non-null wybranyWiersz from the window is parsed as a listaDob row index, the same kind
            // of value each row carries in position 5.
            oknoSprzedazy o = new oknoSprzedazy(nazwaTowaru, dane, opcjeProgramu.cancelCheck == "1", kolorAnulowany, kolorPodswietlony);
            o.ShowDialog(this);
            if (o.wybranyWiersz != null) {
                wpisanoNazwy = false;
                int indRow = int.Parse(o.wybranyWiersz);
                try {
                    // toJaWpisuje is raised only while CurrentCell changes and is lowered in
                    // finally even if that throws; the day's data is then loaded by calling
                    // wpiszDane directly.
                    toJaWpisuje = true;
                    listaDob.CurrentCell = listaDob.Rows[indRow].Cells[(int)kolumnyDoby.numerDoby];
                } finally {
                    toJaWpisuje = false;
                }

                wpiszDane(indRow);

                // Waits at most 50 times 20 ms, about one second, and stops early once
                // wpisanoNazwy is true.
                for (int i = 0; i < 50; i++) {
                    if (wpisanoNazwy) { break; }
                    Thread.Sleep(20);
                }

                // Looks up the product in the day grid by exact name. If its row is hidden, the
                // user is asked whether to drop the filter, and answering No leaves without
                // selecting anything. Otherwise the row is selected and the sales tab is shown.
                for (int indRowTw = 0; indRowTw < daneTowarow.RowCount; indRowTw++) {
                    DataGridViewRow wierzRowTw = daneTowarow.Rows[indRowTw];
                    string nazwa = wierzRowTw.Cells[0].Value.ToString();
                    if (nazwaTowaru == nazwa) {
                        if (!wierzRowTw.Visible) {
                            if (pytanie(Lang.Dane_wybranego_towaru_sa_ukryte_przez_filtrUsunac_fitrowanie) == DialogResult.No) {
                                return;
                            }
                            cFiltAktywny.Checked = false;
                            do {
                            } while (!wierzRowTw.Visible);
                        }
                        daneTowarow.CurrentCell = wierzRowTw.Cells[0];
                        daneTowarow.CurrentCell.Selected = true;
                        taby.SelectedTab = tabSprzedaz;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the row at the old index wybranyRzad again; after sorting, that index may hold a
        /// different day.
        /// </summary>
        private void listaDob_Sorted(object sender, EventArgs e) {
            if (listaDob.RowCount > 0) {
                if (wybranyRzad < listaDob.RowCount) {
                    listaDob.CurrentCell = listaDob.Rows[wybranyRzad].Cells[(int)kolumnyDoby.numerDoby];
                }
            }
        }

        /// <summary>
        /// Packaging version of the sales double-click. A zwroty value holds four numbers, issued
        /// quantity and value, then received quantity and value, and there is no cancelled filter.
        /// Unlike the sales version, it only moves the current cell and waits for
        /// wpisanoOpakowania, without setting toJaWpisuje or calling wpiszDane.
        /// </summary>
        private void opakowaniaLacznie_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (vuoleBR) {
                mostraBR();
                return;
            }
            DataGridViewRow wierzRow = opakowaniaLacznie.CurrentRow;
            if (wierzRow == null) {
                return;
            }
            string nazwaTowaru = wierzRow.Cells[0].Value.ToString();
            List<string[]> dane = new List<string[]>();
            for (int indRow = 0; indRow < listaDob.RowCount; indRow++) {
                DaneDoby dd = (DaneDoby)listaDob.Rows[indRow].Cells[(int)kolumnyDoby.daneDoby].Value;
                if (dd == null) {
                    continue;
                }
                Hashtable zwroty = dd.zwroty;
                if (zwroty != null) {
                    if (zwroty.Contains(nazwaTowaru)) {
                        object[] pozycja = (object[])zwroty[nazwaTowaru];
                        // Quantities are formatted with up to five decimals and values with two,
                        // followed by the listaDob row index that the window can return.
                        dane.Add(new string[] { dd.koniecDoby, dd.numerDoby, string.Format("{0:# ### ##0.#####}", (double)pozycja[0]), string.Format("{0:# ### ##0.00}", (double)pozycja[1]), string.Format("{0:# ### ##0.#####}", (double)pozycja[2]), string.Format("{0:# ### ##0.00}", (double)pozycja[3]), indRow.ToString() });
                    }
                }
            }

            if (dane.Count == 0) {
                blad(Lang.Brak_danych);
                return;
            }

            oknoZwrotow o = new oknoZwrotow(nazwaTowaru, dane);
            o.ShowDialog(this);
            if (o.wybranyWiersz != null) {
                wpisanoOpakowania = false;
                int indRow = int.Parse(o.wybranyWiersz);
                listaDob.CurrentCell = listaDob.Rows[indRow].Cells[(int)kolumnyDoby.numerDoby];

                // Waits at most about one second, in 20 ms steps, for wpisanoOpakowania.
                for (int i = 0; i < 50; i++) {
                    if (wpisanoOpakowania) { break; }
                    Thread.Sleep(20);
                }

                for (int indRowTw = 0; indRowTw < opakowania.RowCount; indRowTw++) {
                    DataGridViewRow wierzRowTw = opakowania.Rows[indRowTw];
                    string nazwa = wierzRowTw.Cells[0].Value.ToString();
                    if (nazwaTowaru == nazwa) {
                        if (!wierzRowTw.Visible) {
                            if (pytanie(Lang.Dane_tego_opakowania_sa_ukryte_przez_filtrUsunac_fitrowanie) == DialogResult.No) {
                                return;
                            }
                            cFiltAktywny.Checked = false;
                            do {
                            } while (!wierzRowTw.Visible);
                        }
                        opakowania.CurrentCell = wierzRowTw.Cells[0];
                        opakowania.CurrentCell.Selected = true;
                        taby.SelectedTab = tabOpakowania;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same tooltip as the other grids, with the Ctrl-W shortcut added to the text.
        /// </summary>
        private void sprzedazLaczna_MouseHover(object sender, EventArgs e) {
            if (sprzedazLaczna.RowCount > 0) {
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_sprzedaz + " [Ctrl-W]", this, this.PointToClient(System.Windows.Forms.Cursor.Position).X + 15, this.PointToClient(System.Windows.Forms.Cursor.Position).Y + 50, 1000);
            }
        }
    }
}
