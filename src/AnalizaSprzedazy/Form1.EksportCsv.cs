/*
 * Builds export files from the form's grids and per-day records: one HTML table of time services,
 * and several semicolon-separated text layouts covering goods, total sales with per-label
 * summaries, packaging, receipt lines and time services. docsvToolStripMenuItem_Click shows the
 * option dialog and passes its choice and comment to the matching writer. Each writer asks
 * zapiszPlik for a target name, starts the splash thread t1, builds the whole file content in one
 * string while reporting progress through ustawSplash, then writes it with a StreamWriter.
 * Failures are logged and collected in a local text. A finally block re-enables the form and
 * closes the splash before a single error or success message is shown. taby_SelectedIndexChanged
 * refreshes the info panel and status bar from the shared totals and option texts whenever the
 * user changes tab.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Threading;
using System.Management;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes every time service of every loaded day to an HTML file: a title, the comment, a
        /// two-column options table, then one row per service. Services come from receipts of days
        /// whose nazwyUslugCzasowych is set; other days are skipped.
        /// </summary>
        private void zapiszHTMLUCTotal(string komentarz)
        {
            // The splash thread is created here but started only after a file name is chosen, so
            // cancelling never shows a splash.
            t1 = new Thread(pokazSplash);
            string blad = "";
            string nazwaPliku = "";
            try
            {
                // An empty name means the save dialog was cancelled. The return still runs the
                // finally block, which re-enables the form, but it skips the message code after
                // it, so cancelling shows nothing.
                nazwaPliku = zapiszPlik(html);
                if (nazwaPliku == "")
                {
                    return;
                }
                t1.Start();
                // Pauses 100 ms after starting the splash thread, before the first ustawSplash
                // call. finally closes the splash only if it exists and has been created.
                Thread.Sleep(100);
                // The meta charset uses Lang.windows, the same encoding the StreamWriter below is
                // given, so the declared and actual encodings match. Ampersands are stripped from
                // the heading text.
                string doWpisania = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@vendor.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>" + Lang.uslugaCzasowa.Replace("&", "") + "</h1><br><br>";
                // Comment line breaks become <br> tags. The two extra breaks are added only when a
                // comment exists, so an empty comment leaves no gap.
                doWpisania += komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                {
                    doWpisania += "<br><br>";
                }
                // The progress maximum is the number of day rows. Progress is later reported with
                // the day index i, once for each receipt.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string[] opcje = opcjeWyboru.Split('\n');
                doWpisania += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string opcja in opcje)
                {
                    // Each line of opcjeWyboru is a label and an optional value separated by a
                    // tab. For example, "Mode\tAll" gives two cells, while a line without a tab
                    // gives one cell. Text after a second tab is dropped.
                    string[] czesci = opcja.Split('\t');
                    doWpisania += "<tr><td>" + czesci[0] + "</td>";
                    if (czesci.Length > 1)
                    {
                        doWpisania += "<td>" + czesci[1] + "</td>";
                    }
                    doWpisania += "</tr>";
                }
                doWpisania += "</table><br><br>";
                doWpisania += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                doWpisania += "<tr><th>" + Lang.exportPoczatekUslugiCzasowej + "</th>" + "<th>" + Lang.exportKoniecUslugiCzasowej + "</th>" + "<th>" + Lang.exportNumerUslugiCzasowej + "</th>" + "<th>" + Lang.exportLinieParagonoweNumerParagonu + "</th>" + "<th>" + Lang.exportLinieParagonoweNumerDoby + "</th>" + "<th>" + Lang.exportLinieParagonoweData + "</th>" + "<th>" + Lang.exportLinieParagonoweCzas + "</th>" + "<th>" + Lang.exportLinieParagonoweNumerUnikatowy + "</th></tr>";
                // licznik counts written service rows across all days, not per day, so the row
                // colours keep alternating over day boundaries. Row 0 uses the first colour, row 1
                // the second, row 2 the first again.
                int licznik = 0;
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // The day object is stored in the hidden column addressed by
                    // kolumnyDoby.daneDoby. A cell holding something other than DaneDoby throws
                    // here and ends up in the catch block.
                    DaneDoby doba = (DaneDoby)(listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value);
                    if (doba.nazwyUslugCzasowych != null)
                    {
                        for (int j = 0; j < doba.listaParagonow.Count; j++)
                        {
                            Paragon paragon = doba.listaParagonow[j];
                            if (paragon.uslugiCzasowe != null)
                            {
                                for (int k = 0; k < paragon.uslugiCzasowe.Count; k++)
                                {
                                    UslugaCzasowa usl = paragon.uslugiCzasowe[k];
                                    if (licznik % 2 == 0)
                                    {
                                        doWpisania += "<tr bgcolor=#E3CDBF align=right>";
                                    }
                                    else
                                    {
                                        doWpisania += "<tr bgcolor=#E6BDDF align=right>";
                                    }
                                    // Values are inserted as they are, without HTML escaping, so
                                    // the texts returned by the receipt and service objects appear
                                    // verbatim in the markup.
                                    doWpisania += "<td align=left>" + usl.getPoczatekUslugi() + "</td>" + "<td>" + usl.getKoniecUslugi() + "</td>" + "<td>" + usl.numerCennika + "</td>" + "<td>" + paragon.getNumer() + "</td>" + "<td>" + doba.numerDoby + "</td>" + "<td>" + paragon.data + "</td>" + "<td>" + paragon.czas + "</td>" + "<td>" + doba.numerUnikatowy + "</td></tr>";
                                    licznik++;
                                }
                            }
                            ustawSplash("", i);
                        }
                    }
                }
                doWpisania += "</table></body></html>";
                // The whole document is written at once. A failure here or earlier is caught
                // below, so the file may be missing or partly written while the error is reported.
                StreamWriter sw = new StreamWriter(nazwaPliku, false, Encoding.GetEncoding(Lang.windows));
                sw.Write(doWpisania);
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                // Each exception is logged and its full text is appended to blad. After the
                // finally block, the user sees either all collected error texts or the success
                // message, never both.
                fileFunctions.loguj(ex.ToString());
                blad += ex.ToString() + "\r\n";
            }
            finally
            {
                // Restores the form after the export, whatever the outcome: it is enabled, raised
                // and activated again. The splash is closed only when it was actually created,
                // which the early return on cancel never does.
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
        /// Fills the info panel and status bar for the tab just selected. When vuoleBR is set, the
        /// selection is locked to tabSprzedaz and mostraBR handles the display instead.
        /// </summary>
        private void taby_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                // Setting SelectedTab raises this handler again with tabSprzedaz selected, and
                // that second call reaches mostraBR. Returning here keeps mostraBR from running
                // twice for one change.
                if (taby.SelectedTab != tabSprzedaz)
                {
                    taby.SelectedTab = tabSprzedaz;
                    return;
                }
                mostraBR();
                return;
            }
            DataGridViewSelectedRowCollection zaznaczone = listaDob.SelectedRows;
            // With no day row selected, nothing is refreshed, and the status keeps its previous
            // text and styling.
            if (zaznaczone.Count == 0)
            {
                return;
            }
            // Resets the colour and font of the status label, which other code can change, before
            // new status text is shown.
            status.ForeColor = Color.Black;
            status.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            if (taby.SelectedTab == tabFiltr)
            {
                wpiszInfo(opcjeFiltrowania);
                ustawStatus("");
                plusButton.Enabled = false;
            }
            else if (taby.SelectedTab == tabLaczna)
            {
                wpiszInfo(opcjeWyboru);
                // The numeric formats treat spaces as literal group separators. For example,
                // 1234.5 under {0:# ### ### ##0.00} yields 1 234.50 with the current culture's
                // decimal mark, plus leading spaces for the unused positions.
                string stat = Lang._Sprzedaz_calkowita + ": {0:# ### ### ##0.00}".Trim() + ". " + Lang.Suma_wartosci + ": {1:# ### ### ##0.00} | " + Lang.Paragonow + ": {2:# ### ### ##0} | " + Lang._Anulowanych_paragonow + ": {3:# ### ##0}".Trim();
                ustawStatus(String.Format(stat, calkowitaSumaNaleznosci, calkowitaSumaWartosci, calkowitaIloscParagonow, calkowitaIloscAnulowanychParagonow));
                plusButton.Enabled = false;
            }
            else if (taby.SelectedTab == tabOpakowaniaLacznie)
            {
                wpiszInfo(opcjeWyboru);
                // Trim removes the leading literal spaces that the format leaves for small values.
                // For example, 5 is shown as 5.00 rather than a space-padded string.
                ustawStatus(Lang.Wartosc_sp_opakowan + ": " + String.Format("{0:# ### ### ##0.00}", calkowitaSprzedazOpakowan).Trim() + ". " + Lang._Wartosc_zwrotow_opakowan + ": " + String.Format("{0:# ### ### ##0.00}", calkowityZwrotOpakowan).Trim());
                plusButton.Enabled = false;
            }
            else if (taby.SelectedTab == tabSprzedaz || taby.SelectedTab == tabOpakowania)
            {
                // Column 4 of the selected day row holds the header text for that day. The plus
                // button is enabled only on the per-day sales and packaging tabs.
                wpiszInfo(listaDob.Rows[zaznaczone[0].Index].Cells[4].Value.ToString());
                wpiszStatus();
                plusButton.Enabled = true;
            }
            else
            {
                // Any tab not listed above gets the packaging status and a disabled plus button.
                wpiszStatusOpakowan();
                plusButton.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the export options dialog for CSV and routes its numeric choice to one writer.
        /// Each writer receives the comment typed in the dialog.
        /// </summary>
        private void docsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            // The export menu item's Enabled state doubles as a guard, so this handler does
            // nothing while exporting is disabled.
            if (eksportujToolStripMenuItem.Enabled == false)
            {
                return;
            }
            pytanieXLS dialogOpcje = new pytanieXLS(csv);
            dialogOpcje.ShowDialog(this);
            // -1 is the dialog's cancel value. Choices outside 0 to 10 fall through the switch and
            // do nothing.
            if (dialogOpcje.wybor == -1)
            {
                return;
            }
            switch (dialogOpcje.wybor)
            {
                case 0:
                    zapiszCSV1(dialogOpcje.komentarz);
                    return;
                case 1:
                    zapiszCSVW(dialogOpcje.komentarz);
                    return;
                case 3:
                    zapiszZOCSV(dialogOpcje.komentarz);
                    return;
                case 2:
                    zapiszCSVLS(dialogOpcje.komentarz);
                    return;
                case 4:
                    zapiszCSVOp(dialogOpcje.komentarz);
                    return;
                case 5:
                    zapiszCSVLP1(dialogOpcje.komentarz);
                    return;
                case 6:
                    zapiszCSVLPDpD(dialogOpcje.komentarz);
                    return;
                case 7:
                    zapiszCSVLPTotal(dialogOpcje.komentarz);
                    return;
                case 8:
                    zapiszCSVUC1(dialogOpcje.komentarz);
                    return;
                case 9:
                    zapiszCSVUCDpD(dialogOpcje.komentarz);
                    return;
                case 10:
                    zapiszCSVUCTotal(dialogOpcje.komentarz);
                    return;
            }
            return;
        }

        /// <summary>
        /// Exports the goods grid daneTowarow for the selected day: the comment, the day header,
        /// the options, then one line per goods row with the last grid column left out.
        /// </summary>
        private void zapiszCSV1(string komentarz)
        {
            // Refuses to export when the day list is empty or the current day has no sales data.
            // The error is shown before any file dialog opens.
            if (listaDob.RowCount == 0 || ((DaneDoby)(listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value)).sprzedaz == null)
            {
                this.blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            t1 = new Thread(pokazSplash);
            string blad = "";
            string nazwaPliku = "";
            try
            {
                nazwaPliku = zapiszPlik(csv);
                if (nazwaPliku == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(100);
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    // A non-empty comment becomes the first line, ending with a separator so it
                    // occupies its own cell.
                    doWpisania += ";\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);
                FileInfo fi = new FileInfo(nazwaPliku);
                // Assumes at least one row is selected. With none, the indexer throws and the
                // exception is reported through blad.
                int indice = listaDob.SelectedRows[0].Index;
                // Tabs in the options text become semicolons and lines are rejoined with CRLF. For
                // example, "A\tB\nC" becomes "A;B\r\nC", so label and value land in separate
                // cells.
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ';');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                // The tab-separated day header from column 4 is rewritten as one
                // semicolon-separated line, followed by blank lines separating it from the
                // options.
                string[] data = listaDob.Rows[indice].Cells[4].Value.ToString().Split('\t');
                doWpisania += String.Join(";", data) + "\r\n\r\n" + opcjeCrLf + "\r\n\r\n";
                doWpisania += Lang.__Nazwa_towaru + ";" + Lang.__Stawka_VAT + ";" + Lang.__Ilosc + ";" + Lang.Wartosc + "\r\n";
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    // ColumnCount - 1 leaves out the last grid column. Each remaining cell is
                    // trimmed and followed by a semicolon, so every line ends with a trailing
                    // separator.
                    for (int j = 0; j < daneTowarow.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cella = daneTowarow[j, i];
                        doWpisania += cella.Value.ToString().Trim() + ";";
                    }
                    doWpisania += "\r\n";
                    ustawSplash("", i);
                }
                // Encoding.Default is the system's default code page, unlike the HTML writer,
                // which uses Lang.windows.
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
        /// Exports total sales: first a block of summary lines for each entry in daneDlaEtykiet,
        /// then the options, then every row of sprzedazLaczna with its last column left out.
        /// Progress is measured in sprzedazLaczna rows.
        /// </summary>
        private void zapiszCSVLS(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string blad = "";
            string nazwaPliku = "";
            try
            {
                nazwaPliku = zapiszPlik(csv);
                if (nazwaPliku == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(100);
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);
                FileInfo fi = new FileInfo(nazwaPliku);
                // Yields -1 instead of throwing when no day row is selected.
                int indice = listaDob.SelectedRows.Count > 0 ? listaDob.SelectedRows[0].Index : -1;
                foreach (string etykieta in daneDlaEtykiet.Keys)
                {
                    // Each value in daneDlaEtykiet is cast to daneEtykiety, and a different type
                    // throws into the catch block. Entries appear in the dictionary's enumeration
                    // order.
                    daneEtykiety daneEtyk = (daneEtykiety)daneDlaEtykiet[etykieta];
                    doWpisania += Lang._Etykieta_karty + ";" + etykieta + ";\n";
                    doWpisania += Lang.NIP + ";" + daneEtyk.nip + ";\n";
                    doWpisania += Lang.____Numer_unikatowy + ";" + daneEtyk.numerUnikatowy + ";\n";
                    doWpisania += Lang.Model + ";" + daneEtyk.model + ";\n";
                    doWpisania += Lang.Tryb_fiskalny + ";" + daneEtyk.fiskalna + ";\n";
                    // pDoby is expected as two parts split by '|'. "X|Y" becomes X + Lang.r_g + Y,
                    // while any other number of parts, including an empty string, becomes "-".
                    // kDoby below follows the same rule.
                    string[] poczatekOkresuCzesci = daneEtyk.pDoby.Split('|');
                    string poczatekOkresu;
                    if (poczatekOkresuCzesci.Length == 2)
                    {
                        poczatekOkresu = poczatekOkresuCzesci[0] + Lang.r_g + poczatekOkresuCzesci[1];
                    }
                    else
                    {
                        poczatekOkresu = "-";
                    }
                    doWpisania += Lang.Poczatek_okresu + ";" + poczatekOkresu + ";\n";
                    string[] koniecOkresuCzesci = daneEtyk.kDoby.Split('|');
                    string koniecOkresu;
                    if (koniecOkresuCzesci.Length == 2)
                    {
                        koniecOkresu = koniecOkresuCzesci[0] + Lang.r_g + koniecOkresuCzesci[1];
                    }
                    else
                    {
                        koniecOkresu = "-";
                    }
                    doWpisania += Lang.Koniec_okresu + ";" + koniecOkresu + ";\n";
                    // Receipt markers are expected as three '|' parts, with the third shown first.
                    // "a|b|c" becomes "c (a" + Lang.r_g + "b)", while any other part count gives
                    // "-".
                    string[] parData = daneEtyk.pParagon.Split('|');
                    string par;
                    if (parData.Length == 3)
                    {
                        par = parData[2] + " (" + parData[0] + Lang.r_g + parData[1] + ")";
                    }
                    else
                    {
                        par = "-";
                    }
                    doWpisania += Lang._Pierwszy_paragon + ";" + par + ";\n";
                    string[] oparData = daneEtyk.oParagon.Split('|');
                    string opar;
                    if (oparData.Length == 3)
                    {
                        opar = oparData[2] + " (" + oparData[0] + Lang.r_g + oparData[1] + ")";
                    }
                    else
                    {
                        opar = "-";
                    }
                    doWpisania += Lang.Ostatni_paragon + ";" + opar + ";\n";
                    doWpisania += Lang.Waluta + ";" + daneEtyk.waluta + ";\n";
                    doWpisania += Lang._Zakonczonych_paragonow + ";" + daneEtyk.iloscParagonow + ";\n";
                    // Formatted totals are trimmed so that the leading literal spaces from the
                    // format do not end up inside the cell.
                    doWpisania += Lang.Laczna_naleznosc_raportow_dobowych + ";" + String.Format("{0:# ### ##0.00}", daneEtyk.lacznaNaleznosc).Trim() + ";\n";
                    // The label may span several lines. Each of its line breaks gets a semicolon
                    // in front, and the value follows a semicolon padded with 39 spaces.
                    doWpisania += Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n", ";\n") + ";".PadRight(40) + String.Format("{0:# ### ##0.00}", daneEtyk.lacznaSumaDobowa).Trim() + ";\n";
                    doWpisania += Lang.__Anulowanych_paragonow + ";" + daneEtyk.anulParagonow + ";\n";
                    doWpisania += Lang.Anulowanych_pozycji + ";" + daneEtyk.anulPozycji + ";\n;\n";
                }
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ';');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                // After the label blocks come the options (tabs as semicolons) and a header with
                // an empty second column, which lines up with the grid columns written below.
                doWpisania += opcjeCrLf + "\n" + Lang.Nazwa_towaru + ";;" + Lang.Ilosc + ";" + Lang.__Wartosc + "\n";
                for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                {
                    for (int j = 0; j < sprzedazLaczna.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cella = sprzedazLaczna[j, i];
                        // Unlike zapiszCSV1, cell values are written untrimmed.
                        doWpisania += cella.Value.ToString() + ";";
                    }
                    doWpisania += "\n";
                    ustawSplash("", i);
                }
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
        /// Exports the total packaging grid opakowaniaLacznie after the comment and options. It
        /// writes all of its columns, so the header here has five named columns and a trailing
        /// separator.
        /// </summary>
        private void zapiszCSVOp(string komentarz)
        {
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
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ';');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                doWpisania += opcjeCrLf + "\n" + Lang.Nazwa + ";" + Lang.Ilosc_sp + ";" + Lang.Wartosc_sp + ";" + Lang.Ilosc_zw + ";" + Lang.Wartosc_zw + ";\n";
                for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                {
                    // The loop runs to ColumnCount, so every column is included, unlike the goods
                    // and total-sales exports, which stop one column short.
                    for (int j = 0; j < opakowaniaLacznie.ColumnCount; j++)
                    {
                        DataGridViewCell cella = opakowaniaLacznie[j, i];
                        doWpisania += cella.Value.ToString() + ";";
                    }
                    doWpisania += "\n";
                    ustawSplash("", i);
                }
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
        /// Exports every sale line and return line of the current day's receipts, with the receipt
        /// number, day number, date and time repeated on each line.
        /// </summary>
        private void zapiszCSVLP1(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string blad = "";
            try
            {
                string nazwaPliku = zapiszPlik(csv);
                if (nazwaPliku == "")
                {
                    return;
                }
                DaneDoby doba;
                // The day is read before the splash starts. A null CurrentRow throws here and is
                // reported through the catch block.
                doba = (DaneDoby)(listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value);
                t1.Start();
                Thread.Sleep(100);
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                // The progress maximum is this day's receipt count, and progress advances once per
                // receipt.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, doba.listaParagonow.Count);
                // Tabs in the options become spaces rather than semicolons, so each option line
                // stays in a single cell in this layout.
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ' ');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                // Appends a three-line day block with the day number, the day's end and the unique
                // number, followed by a blank line, before the column header.
                opcjeCrLf += "\n" + Lang.exportLinieParagonoweNumerDoby + ";" + doba.numerDoby + "\n" + Lang.exportLinieParagonoweData + ";" + doba.koniecDoby + "\n" + Lang.exportLinieParagonoweNumerUnikatowy + ";" + doba.numerUnikatowy + "\n\n";
                doWpisania += opcjeCrLf + "\n" + Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" + Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";\n";
                for (int i = 0; i < doba.listaParagonow.Count; i++)
                {
                    Paragon paragon = doba.listaParagonow[i];
                    // Sale lines of a receipt come first, then its returns, with identical
                    // columns. A return is told apart only by the values in its own fields.
                    for (int j = 0; j < paragon.listaPozycji.Count; j++)
                    {
                        LiniaParagonowa pozycja = paragon.listaPozycji[j];
                        doWpisania += pozycja.nazwa + ";" + pozycja.ilosc + ";" + pozycja.cena + ";" + pozycja.wartosc + ";" + pozycja.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";\n";
                    }
                    for (int j = 0; j < paragon.listaZwrotow.Count; j++)
                    {
                        LiniaParagonowa pozycja = paragon.listaZwrotow[j];
                        doWpisania += pozycja.nazwa + ";" + pozycja.ilosc + ";" + pozycja.cena + ";" + pozycja.wartosc + ";" + pozycja.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";\n";
                    }
                    ustawSplash("", i);
                }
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
        /// Like zapiszCSVLP1, but covers every loaded day. Each day gets its own day block and a
        /// repeated column header before its receipt lines.
        /// </summary>
        private void zapiszCSVLPDpD(string komentarz)
        {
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
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                // The maximum is the day count, and progress is reported with the day index, once
                // per receipt of that day. A day without receipts reports nothing.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ' ');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                doWpisania += opcjeCrLf;
                for (int indeksDoby = 0; indeksDoby < listaDob.RowCount; indeksDoby++)
                {
                    // The options appear once at the top. Every day then starts with a newline, so
                    // its block follows the previous day's last line directly.
                    DaneDoby doba = (DaneDoby)(listaDob.Rows[indeksDoby].Cells[(int)kolumnyDoby.daneDoby].Value);
                    string naglowekDoby = "\n" + Lang.exportLinieParagonoweNumerDoby + ";" + doba.numerDoby + "\n" + Lang.exportLinieParagonoweData + ";" + doba.koniecDoby + "\n" + Lang.exportLinieParagonoweNumerUnikatowy + ";" + doba.numerUnikatowy + "\n\n";
                    doWpisania += naglowekDoby + "\n" + Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" + Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";\n";
                    for (int i = 0; i < doba.listaParagonow.Count; i++)
                    {
                        Paragon paragon = doba.listaParagonow[i];
                        for (int j = 0; j < paragon.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa pozycja = paragon.listaPozycji[j];
                            doWpisania += pozycja.nazwa + ";" + pozycja.ilosc + ";" + pozycja.cena + ";" + pozycja.wartosc + ";" + pozycja.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";\n";
                        }
                        for (int j = 0; j < paragon.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa pozycja = paragon.listaZwrotow[j];
                            doWpisania += pozycja.nazwa + ";" + pozycja.ilosc + ";" + pozycja.cena + ";" + pozycja.wartosc + ";" + pozycja.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";\n";
                        }
                        ustawSplash("", indeksDoby);
                    }
                }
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
        /// Writes receipt lines of all days as one continuous table with a single header. A
        /// trailing unique-number column identifies the day's source, since day numbers alone may
        /// repeat across sources.
        /// </summary>
        private void zapiszCSVLPTotal(string komentarz)
        {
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
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ' ');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                doWpisania += opcjeCrLf;
                // The header has ten named columns to match the ten values written per line below,
                // each line ending with a separator.
                doWpisania += "\n" + Lang.exportLinieParagonoweNazwa + ";" + Lang.exportLinieParagonoweIlość + ";" + Lang.exportLinieParagonoweCena + ";" + Lang.exportLinieParagonoweWartość + ";" + Lang.exportLinieParagonoweStawka + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";" + Lang.exportLinieParagonoweNumerUnikatowy + ";\n";
                for (int indeksDoby = 0; indeksDoby < listaDob.RowCount; indeksDoby++)
                {
                    DaneDoby doba = (DaneDoby)(listaDob.Rows[indeksDoby].Cells[(int)kolumnyDoby.daneDoby].Value);
                    for (int i = 0; i < doba.listaParagonow.Count; i++)
                    {
                        Paragon paragon = doba.listaParagonow[i];
                        for (int j = 0; j < paragon.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa pozycja = paragon.listaPozycji[j];
                            doWpisania += pozycja.nazwa + ";" + pozycja.ilosc + ";" + pozycja.cena + ";" + pozycja.wartosc + ";" + pozycja.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + doba.numerUnikatowy + ";\n";
                        }
                        for (int j = 0; j < paragon.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa pozycja = paragon.listaZwrotow[j];
                            doWpisania += pozycja.nazwa + ";" + pozycja.ilosc + ";" + pozycja.cena + ";" + pozycja.wartosc + ";" + pozycja.stawka + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";" + doba.numerUnikatowy + ";\n";
                        }
                        // Progress uses the day index, so during one day's receipts the bar
                        // repeats the same position.
                        ustawSplash("", indeksDoby);
                    }
                }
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
        /// Exports the time services of the current day's receipts, one line per service, with
        /// receipt, day, date and time columns.
        /// </summary>
        private void zapiszCSVUC1(string komentarz)
        {
            t1 = new Thread(pokazSplash);
            string blad = "";
            try
            {
                DaneDoby doba;
                doba = (DaneDoby)(listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value);
                // When the day has no time services, the user is told so before any file dialog.
                // The return runs finally, which re-enables the form, and skips the success
                // message.
                if (doba.nazwyUslugCzasowych == null)
                {
                    info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                    return;
                }
                string nazwaPliku = zapiszPlik(csv);
                if (nazwaPliku == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(100);
                string doWpisania = komentarz;
                if (doWpisania != "")
                {
                    doWpisania += ";\r\n";
                }
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, doba.listaParagonow.Count);
                string opcjeBezTabulatorow = opcjeWyboru.Replace('\t', ' ');
                string[] wierszeOpcji = opcjeBezTabulatorow.Split('\n');
                string opcjeCrLf = String.Join("\r\n", wierszeOpcji);
                opcjeCrLf += "\n" + Lang.exportLinieParagonoweNumerDoby + ";" + doba.numerDoby + "\n" + Lang.exportLinieParagonoweData + ";" + doba.koniecDoby + "\n" + Lang.exportLinieParagonoweNumerUnikatowy + ";" + doba.numerUnikatowy + "\n\n";
                doWpisania += opcjeCrLf + "\n" + Lang.exportPoczatekUslugiCzasowej + ";" + Lang.exportKoniecUslugiCzasowej + ";" + Lang.exportNumerUslugiCzasowej + ";" + Lang.exportLinieParagonoweNumerParagonu + ";" + Lang.exportLinieParagonoweNumerDoby + ";" + Lang.exportLinieParagonoweData + ";" + Lang.exportLinieParagonoweCzas + ";\n";
                for (int i = 0; i < doba.listaParagonow.Count; i++)
                {
                    Paragon paragon = doba.listaParagonow[i];
                    // Receipts without a service list are skipped, but progress still advances for
                    // them, so the bar reaches the receipt count.
                    if (paragon.uslugiCzasowe != null)
                    {
                        for (int j = 0; j < paragon.uslugiCzasowe.Count; j++)
                        {
                            UslugaCzasowa usl = paragon.uslugiCzasowe[j];
                            // Start and end come from the service's own getters and the third
                            // column is its price-list number, in the same order as the header
                            // above.
                            doWpisania += usl.getPoczatekUslugi() + ";" + usl.getKoniecUslugi() + ";" + usl.numerCennika + ";" + paragon.getNumer() + ";" + doba.numerDoby + ";" + paragon.data + ";" + paragon.czas + ";\n";
                        }
                    }
                    ustawSplash("", i);
                }
                // The content is held in memory until this single write. On any earlier exception,
                // the file is not created or overwritten by this method.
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
    }
}
