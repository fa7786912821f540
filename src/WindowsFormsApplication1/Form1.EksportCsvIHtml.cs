/*
 * Exports the sales analysis on the form to CSV and HTML files, and keeps the status bar and plus
 * button in step with the selected tab. The two menu handlers stop early in the vuoleBR state or
 * when the export menu is disabled, ask pytanieXLS which view to write, and pass its comment to
 * one writer per view. Every writer asks zapiszPlik for a file name, starts the pokazSplash
 * thread, builds the whole file as one string from opcjeWyboru, a grid and, for some views, the
 * selected listaDob row or daneDlaEtykiet, then writes it in one call. The finally block always
 * re-enables and refocuses the form and closes the splash. Exceptions are logged through
 * fileFunctions.loguj, collected, and reported once with blad; otherwise info confirms the save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Management;
using System.IO;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Handles the CSV menu item by asking which view to export and calling the matching CSV
        /// writer with the comment typed in the dialog.
        /// </summary>
        private void docsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In the vuoleBR state no export happens; mostraBR is shown instead and the handler
            // stops.
            if (this.vuoleBR)
            {
                this.mostraBR();
                return;
            }
            // The handler also runs when the export menu is disabled, so it returns quietly rather
            // than exporting stale or empty data.
            if (!this.eksportujToolStripMenuItem.Enabled)
                return;
            // pytanieXLS gets 2 here and 3 in the PDF handler. Its modal ShowDialog blocks until
            // the user picks a view, so wybor and komentarz are final when read.
            pytanieXLS pxls = new pytanieXLS(2);
            pxls.ShowDialog(this);
            // A wybor of -1 means the dialog was cancelled, and nothing is written.
            if (pxls.wybor == -1)
                return;
            // Choices 0 to 4 map to the day, the W variant, the ZO variant, the combined-sales
            // view and the packaging totals. Any other value falls to default and does nothing.
            switch (pxls.wybor)
            {
                case 0:
                    this.zapiszCSV1(pxls.komentarz);
                    break;
                case 1:
                    this.zapiszCSVW(pxls.komentarz);
                    break;
                case 2:
                    this.zapiszZOCSV(pxls.komentarz);
                    break;
                case 3:
                    this.zapiszCSSCV(pxls.komentarz);
                    break;
                case 4:
                    this.zapiszCSVOp(pxls.komentarz);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the sales of the selected day as a semicolon-separated file: the optional
        /// comment, the day's summary row, the selection options, then every row of daneTowarow.
        /// </summary>
        private void zapiszCSV1(string komentarz)
        {
            // Refuses to export when no days were read or when the day under the current cell has
            // no sales. The data itself is later taken from SelectedRows[0].
            if ((daneDni == null) || (daneDni[listaDob.CurrentRow.Index].sprzedaz == null))
            {
                blad("Nie odczytano danych dla tej doby!");
                return;
            }
            // The splash thread is created up front but only started after a file name is chosen,
            // so a cancelled save dialog never shows it.
            this.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            string bledy = "";
            string nazwa = "";
            try
            {
                // An empty name means the save dialog was cancelled. The return still runs the
                // finally block, which re-enables the form, but it skips the final success or
                // error message.
                nazwa = zapiszPlik(2);
                if (nazwa == "")
                    return;
                // The 100 ms sleep gives the pokazSplash thread time to start before ustawSplash
                // is called from this thread.
                this.t1.Start();
                System.Threading.Thread.Sleep(100);

                // A non-empty comment becomes its own first line. The appended semicolon closes it
                // as a single cell.
                string poczatek = komentarz;
                if (poczatek != "")
                    poczatek += ";\r\n";
                // The first call passes the message and the row count of daneTowarow. Each row
                // later calls ustawSplash with an empty message, its index and zero.
                ustawSplash("Czekaj, trwa zapis...", 0, daneTowarow.RowCount);
                FileInfo nazwaPliku = new FileInfo(nazwa);
                int index = listaDob.SelectedRows[0].Index;
                // Tabs in opcjeWyboru become field separators and its lines are rejoined with
                // CRLF. For example, "A\tB\nC\tD" becomes "A;B\r\nC;D".
                string codo = opcjeWyboru.Replace('\t',';');
                string[] codop = codo.Split('\n');
                string opcje = String.Join("\r\n", codop);
                // Cell 4 of the selected day row holds tab-separated text. Replacing the tabs with
                // semicolons turns it into CSV fields on the line after the comment.
                string[] tmp = listaDob.Rows[index].Cells[4].Value.ToString().Split('\t');
                
                poczatek += string.Join(";", tmp);
                poczatek += "\r\n\r\n" + opcje + "\r\n\r\n";
                poczatek += "Nazwa towaru;VAT;Ilość;Wartość\r\n";
                // Every grid row becomes one CSV line. A value that is null makes ToString throw,
                // and the catch below then logs it and reports it as an error.
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    // The loop stops one short of ColumnCount, so the grid's last column is never
                    // exported. The four headers match the remaining columns.
                    for (int j = 0; j < daneTowarow.ColumnCount - 1; j++)
                    {
                        DataGridViewCell knt = daneTowarow[j, i];
                        // Values are trimmed and each, including the last, is followed by a
                        // semicolon, so every data line ends with an empty trailing field.
                        poczatek += knt.Value.ToString().Trim() + ";";
                    }
                    poczatek += "\r\n";
                    this.ustawSplash("", i, 0);
                }
                // The whole text is written at once in the system's default ANSI encoding,
                // overwriting any existing file because append is false.
                System.IO.StreamWriter stos = new StreamWriter(nazwa, false, Encoding.Default);
                stos.Write(poczatek);
                stos.Flush();
                stos.Close();
            }
            catch (Exception e)
            {
                // The full exception text, including its stack trace, is logged and also kept for
                // the message box shown after cleanup.
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                // This runs on success, on error and when the save dialog is cancelled, so the
                // form never stays disabled after an export attempt.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                // zamknijSpl is called only when the splash form exists and its handle was
                // created. This covers the cancelled case, where the thread never started.
                if ((splash != null) && (splash.Created))
                    this.zamknijSpl();
            }

            // The user sees exactly one message: all collected errors, or a confirmation. It is
            // shown only after the splash is closed.
            if (bledy != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes the combined-sales CSV: one block of fields for each key in daneDlaEtykiet, then
        /// the options, then all rows of sprzedazLaczna. Unlike zapiszCSV1, it needs no data for a
        /// single day.
        /// </summary>
        private void zapiszCSSCV(string komentarz)
        {
            // The splash, file-name and cancel handling follow zapiszCSV1: the thread starts only
            // once a name is chosen, and a cancel skips the final message.
            this.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            string bledy = "";
            string nazwa = "";
            try
            {
                nazwa = zapiszPlik(2);
                if (nazwa == "")
                    return;
                this.t1.Start();
                System.Threading.Thread.Sleep(100);

                string poczatek = komentarz;
                if (poczatek != "")
                    poczatek += ";\r\n";
                // The progress range here is the row count of sprzedazLaczna, the grid written in
                // the loop below.
                ustawSplash("Czekaj, trwa zapis...", 0, sprzedazLaczna.RowCount);
                FileInfo nazwaPliku = new FileInfo(nazwa);
                int index = listaDob.SelectedRows[0].Index;

                //pierwsza część to dane logiczne dla wszystkich kas
                foreach (string klucz in daneDlaEtykiet.Keys)
                {
                    // Entries in daneDlaEtykiet are cast to daneEtykiety, so any other value type
                    // would throw InvalidCastException and end up in the error list.
                    daneEtykiety de = (daneEtykiety)daneDlaEtykiet[klucz];
                    // Each block line is a label, a value and a trailing semicolon, ended by a
                    // bare LF. The comment and options use CRLF, so the file mixes line endings.
                    poczatek += "Etykieta karty;" + klucz + ";\n";
                    poczatek += "NIP;" + de.nip + ";\n";
                    poczatek += "Numer unikatowy;" + de.numerUnikatowy + ";\n";
                    poczatek += "Model;" + de.model + ";\n";
                    poczatek += "Tryb fiskalny;" + de.fiskalna + ";\n";
                    string[] tmp1;
                    string kolumna;
                    // pDoby is expected as two pipe-separated parts. "X|Y" is written as "X, g.Y",
                    // and any other number of parts gives "-".
                    tmp1 = de.pDoby.Split('|');
                    if (tmp1.Length == 2)
                        kolumna = tmp1[0] + ", g." + tmp1[1];
                    else
                        kolumna = "-";
                    poczatek += "Początek okresu;" + kolumna + ";\n";
                    // kDoby uses the same two-part rule as pDoby.
                    tmp1 = de.kDoby.Split('|');
                    if (tmp1.Length == 2)
                        kolumna = tmp1[0] + ", g." + tmp1[1];
                    else
                        kolumna = "-";
                    poczatek += "Koniec okresu;" + kolumna + ";\n";
                    // pParagon needs exactly three parts. "a|b|c" is written as "c (a, g.b)", with
                    // the third part first, and anything else gives "-".
                    tmp1 = de.pParagon.Split('|');
                    if (tmp1.Length == 3)
                        kolumna = tmp1[2] + " (" + tmp1[0] + ", g." + tmp1[1] + ")";
                    else
                        kolumna = "-";
                    poczatek += "Pierwszy paragon;" + kolumna + ";\n";
                    // oParagon follows the same three-part rule as pParagon.
                    tmp1 = de.oParagon.Split('|');
                    if (tmp1.Length == 3)
                        kolumna = tmp1[2] + " (" + tmp1[0] + ", g." + tmp1[1] + ")";
                    else
                        kolumna = "-";
                    poczatek += "Ostatni paragon;" + kolumna + ";\n";
                    poczatek += "Waluta;" + de.waluta + ";\n";
                    poczatek += "Zakończonych paragonów;" + de.iloscParagonow.ToString() + ";\n";
                    // In the custom format the spaces are literal group separators, which can
                    // leave leading blanks for small numbers, so Trim removes them. 1234.5 becomes
                    // "1 234" plus the culture's decimal separator and "50".
                    poczatek += "Łączna należność raportów dobowych;"
                                                + string.Format("{0:# ### ##0.00}", de.lacznaNaleznosc).Trim() + ";\n";
                    // The label takes two lines, and the second is padded to 40 characters after
                    // its semicolon, so the padding spaces lead the value cell.
                    poczatek += "Łączna należność pozycji paragonowych;\n"
                                                + "(bez uwzględniania rabatów i narzutów);".PadRight(40)
                                                + string.Format("{0:# ### ##0.00}", de.lacznaSumaDobowa).Trim() + ";\n";
                    poczatek += "Anulowanych paragonów;" + de.anulParagonow.ToString() + ";\n";
                    // The doubled ";\n" ends the block with an extra line holding one empty field,
                    // which separates one label's block from the next.
                    poczatek += "Anulowanych pozycji;" + de.anulPozycji.ToString() + ";\n;\n";
                }
                //teraz tabela towarów
                string codo = opcjeWyboru.Replace('\t', ';');
                string[] codop = codo.Split('\n');
                string opcje = String.Join("\r\n", codop);
                // The second header field is empty, but the grid's column 1 is still written
                // below, so its values appear under a blank heading.
                poczatek += opcje + "\n\nNazwa towaru;;Ilość;Wartość\n";
                for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                {
                    // As in zapiszCSV1, the last column is skipped. Unlike there, values are
                    // written untrimmed.
                    for (int j = 0; j < sprzedazLaczna.ColumnCount - 1; j++)
                    {
                        DataGridViewCell knt = sprzedazLaczna[j, i];
                        poczatek += knt.Value.ToString() + ";";
                    }
                    poczatek += "\n";
                    this.ustawSplash("", i, 0);
                }
                // The text is written in one call with the default ANSI encoding, overwriting any
                // existing file.
                System.IO.StreamWriter stos = new StreamWriter(nazwa, false, Encoding.Default);
                stos.Write(poczatek);
                stos.Flush();
                stos.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if ((splash != null) && (splash.Created))
                    this.zamknijSpl();
            }

            if (bledy != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes the packaging totals CSV: the optional comment, the selection options, a
        /// five-column header, then every row and column of opakowaniaLacznie.
        /// </summary>
        private void zapiszCSVOp(string komentarz)
        {
            this.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            string bledy = "";
            try
            {
                // nazwa is local to the try block here. Cancelling still goes through finally and
                // skips the final message, as in the other writers.
                string nazwa = zapiszPlik(2);
                if (nazwa == "")
                    return;
                this.t1.Start();
                System.Threading.Thread.Sleep(100);

                string poczatek = komentarz;
                if (poczatek != "")
                    poczatek += ";\r\n";
                ustawSplash("Czekaj, trwa zapis...", 0, opakowaniaLacznie.RowCount);

                string codo = opcjeWyboru.Replace('\t', ';');
                string[] codop = codo.Split('\n');
                string opcje = String.Join("\r\n", codop);
                // This header names five fields and ends with a semicolon, matching the data
                // lines, which also end with one.
                poczatek += opcje + "\n\nNazwa opakowania;Ilość sp.;Wartość sp.;Ilość zw.;Wartość zw.;\n";
                for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                {
                    // All columns are written here, unlike the sales exports, which drop the last
                    // grid column.
                    for (int j = 0; j < opakowaniaLacznie.ColumnCount; j++)
                    {
                        DataGridViewCell knt = opakowaniaLacznie[j, i];
                        poczatek += knt.Value.ToString() + ";";
                    }
                    poczatek += "\n";
                    this.ustawSplash("", i, 0);
                }
                System.IO.StreamWriter stos = new StreamWriter(nazwa, false, Encoding.Default);
                stos.Write(poczatek);
                stos.Flush();
                stos.Close();
            }
            catch (Exception e)
            {
                // Errors are handled as in the other writers: logged in full and shown after the
                // splash closes.
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if ((splash != null) && (splash.Created))
                    this.zamknijSpl();
            }

            if (bledy != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Handles the PDF menu item. It has the same guards as the CSV handler, plus a check that
        /// pdfw.dll exists next to the executable, and dispatches the dialog's choice to the PDF
        /// writers.
        /// </summary>
        private void dopdfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.vuoleBR)
            {
                this.mostraBR();
                return;
            }
            if (!this.eksportujToolStripMenuItem.Enabled)
                return;
            // Without pdfw.dll in the startup folder the export stops with a message before the
            // dialog opens.
            if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\pdfw.dll"))
            {
                this.blad("Brak pliku pdfw.dll!\r\nNie można zrobić eksportu do pdf");
                return;
            }
            // Argument 3 is passed to pytanieXLS here, against 2 in the CSV handler. The choice
            // values 0 to 4 map to the same five views.
            pytanieXLS pxls = new pytanieXLS(3);
            pxls.ShowDialog(this);
            if (pxls.wybor == -1)
                return;
            switch (pxls.wybor)
            {
                case 0:
                    this.zapiszPDF1(pxls.komentarz);
                    break;
                case 1:
                    this.zapiszPDFW(pxls.komentarz);
                    break;
                case 2:
                    this.zapiszZOPDF(pxls.komentarz);
                    break;
                case 3:
                    this.zapiszCSPDF(pxls.komentarz);
                    break;
                case 4:
                    this.zapiszPDFOp(pxls.komentarz);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Updates the info panel, the status bar and the plus button for the newly selected tab,
        /// using the row selected in listaDob.
        /// </summary>
        private void taby_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In the vuoleBR state only tabSprzedaz may be shown. Assigning SelectedTab changes
            // the index and raises this event again, and that second call reaches mostraBR.
            if (this.vuoleBR)
            {
                if (taby.SelectedTab != this.tabSprzedaz)
                    taby.SelectedTab = this.tabSprzedaz;
                else
                    this.mostraBR();
                return;
            }
            DataGridViewSelectedRowCollection dgvsrc = listaDob.SelectedRows;
            // With no day selected, nothing is updated and the status keeps its previous text and
            // style.
            if (dgvsrc.Count == 0)
                return;

            // The status label's colour and font are reset on every tab change, so any styling set
            // for one tab does not carry over to the next.
            this.status.ForeColor = System.Drawing.Color.Black;
            this.status.Font = new System.Drawing.Font("Tahoma", 8.0f, System.Drawing.FontStyle.Regular);

            if (taby.SelectedTab == this.tabFiltr)
            {
                // The filter tab shows opcjeFiltrowania and clears the status.
                wpiszInfo(opcjeFiltrowania);
                ustawStatus("");
                this.plusButton.Enabled = false;
            }
            else if (taby.SelectedTab == this.tabLaczna)
            {
                wpiszInfo(opcjeWyboru);
                // The combined-sales tab shows the total due, the total value, the receipt count
                // and the cancelled-receipt count, formatted with literal spaces as thousands
                // separators.
                ustawStatus(string.Format("Sprzedaż całkowita: {0:# ### ### ##0.00}".Trim()
                        + ". Suma wartości: {1:# ### ### ##0.00} | Paragonów: {2:# ### ### ##0} | Anulowanych paragonów: {3:# ### ##0}".Trim(),
                        this.calkowitaSumaNaleznosci, this.calkowitaSumaWartosci, this.calkowitaIloscParagonow, this.calkowitaIloscAnulowanychParagonow));
                this.plusButton.Enabled = false;
            }
            else if (taby.SelectedTab == this.tabOpakowaniaLacznie)
            {
                wpiszInfo(opcjeWyboru);
                // The packaging totals tab shows the total sales value and the total returns value
                // of packaging.
                ustawStatus(string.Format("Wartość sp. opakowań: {0:# ### ### ##0.00}".Trim()
                        + ". Wartość zwrotów opakowań: {1:# ### ### ##0.00}".Trim(),
                        this.calkowitaSprzedazOpakowan, this.calkowityZwrotOpakowan));
                this.plusButton.Enabled = false;
            }
            else if ((taby.SelectedTab == this.tabSprzedaz) || (taby.SelectedTab == this.tabOpakowania))
            {
                // Only the per-day sales and packaging tabs show cell 4 of the selected day and
                // enable plusButton.
                wpiszInfo(listaDob.Rows[dgvsrc[0].Index].Cells[4].Value.ToString());
                wpiszStatus();
                this.plusButton.Enabled = true;
            }
            else
            {
                // Every other tab gets wpiszStatusOpakowan and keeps plusButton disabled.
                wpiszStatusOpakowan();
                this.plusButton.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the selected day as an HTML page with four tables: the day summary, the selection
        /// options, the goods sold and the packaging.
        /// </summary>
        private void zapiszHTML1(string komentarz)
        {
            // The guard matches zapiszCSV1, checking the day under the current cell before any
            // file is chosen.
            if ((daneDni == null) || (daneDni[listaDob.CurrentRow.Index].sprzedaz == null))
            {
                blad("Nie odczytano danych dla tej doby!");
                return;
            }
            this.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            string bledy = "";
            string nazwa = "";
            try
            {
                // The file type comes from the constant Form1.html instead of the literal 2 used
                // for CSV.
                nazwa = zapiszPlik(Form1.html);
                if (nazwa == "")
                    return;
                this.t1.Start();
                System.Threading.Thread.Sleep(100);

                // The page declares the windows-1250 charset, and the writer below uses the same
                // encoding. Both must change together or Polish letters will display wrongly.
                string poczatek = "<html><head><title>Analiza sprzedaży</title><meta http-equiv=\"Content-Type\" " + 
                                            "content=\"text/html; charset=windows-1250\"/><meta name=\"Author\" " +
                                            "content=\"Sample Vendor S.A.\" /><meta http-equiv=\"Reply-To\" content=" +
                                            "\"help@vendor.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>Analiza sprzedaży " +
                                            "za wybrany dzień</h1><br><br>";
                // The comment is inserted as raw markup, and only its newlines are turned into
                // line breaks.
                poczatek += komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                    poczatek += "<br><br>";

                ustawSplash("Czekaj, trwa zapis...", 0, daneTowarow.RowCount);
                int index = listaDob.SelectedRows[0].Index;
                //pierwsza tabela
                string[] tmp = listaDob.Rows[index].Cells[4].Value.ToString().Split('\n');
                poczatek += "<table frame=border rules=all>";
                foreach (string s in tmp)
                {
                    string[] tmp2 = s.Split('\t');
                    poczatek += "<tr><td>" + tmp2[0] + "</td>";
                    if (tmp2.Length > 1)
                        poczatek += "<td>"+ tmp2[1] +"</td>";
                    poczatek += "</tr>";
                }
                poczatek += "</table><br>";

                //druga tabela
                tmp = opcjeWyboru.Split('\n');
                poczatek += "<br><table frame=border rules=all style=\"white-space:nowrap\">";
                foreach (string s in tmp)
                {
                    string[] tmp2 = s.Split('\t');
                    poczatek += "<tr><td>" + tmp2[0] + "</td>";
                    if (tmp2.Length > 1)
                        poczatek += "<td>" + tmp2[1] + "</td>";
                    poczatek += "</tr>";
                }
                poczatek += "</table><br>";

                //trzecia tabela
                poczatek += "<h2>Sprzedaż towarów</h2><table frame=border rules=all style=\"white-space:nowrap\">";
                //pierwsza linia z nazwami
                poczatek += "<tr><th>Nazwa towaru</th><th>VAT</th><th>Ilość</th><th>Wartość</th></tr>";
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    // Even rows get one background colour and odd rows the other, so rows 0, 2, 4
                    // share a colour.
                    if ((i % 2) == 0)
                        poczatek += "<tr bgcolor=#E3CDBF>";
                    else
                        poczatek += "<tr bgcolor=#E6BDDF>";

                    // The last grid column is omitted, as in the CSV export. The name column is
                    // left-aligned and the numbers right-aligned.
                    for (int j = 0; j < daneTowarow.ColumnCount - 1; j++)
                    {
                        DataGridViewCell knt = daneTowarow[j, i];
                        if (j == 0)
                            poczatek += "<td align=left>" + knt.Value.ToString() + "</td>";
                        else
                            poczatek += "<td align=right>" + knt.Value.ToString() + "</td>";
                    }
                    poczatek += "</tr>";
                    this.ustawSplash("", i, 0);
                }

                poczatek += "</table><br><h2>Opakowania</h2><table frame=border rules=all>";
                //pierwsza linia z nazwami
                poczatek += "<tr><th>Nazwa opakowania</th><th>Ilość sp.</th><th>Wartość sp.</th><th>Ilość zw.</th><th>Wartość zw.</th></tr>";
                // The per-day opakowania grid is written in full, right-aligned, without calls to
                // ustawSplash, so progress only covers the goods rows.
                for (int i = 0; i < opakowania.RowCount; i++)
                {
                    if ((i % 2) == 0)
                        poczatek += "<tr bgcolor=#E3CDBF>";
                    else
                        poczatek += "<tr bgcolor=#E6BDDF>";

                    for (int j = 0; j < opakowania.ColumnCount; j++)
                    {
                        DataGridViewCell knt = opakowania[j, i];
                        poczatek += "<td align=right>" + knt.Value.ToString() + "</td>";
                    }
                    poczatek += "</tr>";
                }
                poczatek += "</table></body></html>";

                //tworzymy plik
                System.IO.StreamWriter stos = new StreamWriter(nazwa, false, Encoding.GetEncoding("windows-1250"));
                stos.Write(poczatek);
                stos.Flush();
                stos.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if ((splash != null) && (splash.Created))
                    this.zamknijSpl();
            }

            if (bledy != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes the combined-sales HTML page: one label-and-value table covering every
        /// daneDlaEtykiet entry, the options table, and a three-column goods table from
        /// sprzedazLaczna.
        /// </summary>
        private void zapiszHTMLLS(string komentarz)
        {
            this.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            string bledy = "";
            string nazwa = "";
            try
            {
                nazwa = zapiszPlik(Form1.html);
                if (nazwa == "")
                    return;
                this.t1.Start();
                System.Threading.Thread.Sleep(100);

                string poczatek = "<html><head><title>Analiza sprzedaży</title><meta http-equiv=\"Content-Type\" " +
                                            "content=\"text/html; charset=windows-1250\"/><meta name=\"Author\" " +
                                            "content=\"Sample Vendor S.A.\" /><meta http-equiv=\"Reply-To\" content=" +
                                            "\"help@vendor.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>Analiza sprzedaży" +
                                            "<br>" + 
                                            "Sprzedaż łącznie</h1><br><br>";
                poczatek += komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                    poczatek += "<br><br>";

                ustawSplash("Czekaj, trwa zapis...", 0, sprzedazLaczna.RowCount);
                int index = listaDob.SelectedRows[0].Index;

                //pierwsza część to dane logiczne dla wszystkich kas
                poczatek += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // All labels share one table. Each key adds its rows in the same order and with
                // the same pipe-splitting rules as zapiszCSSCV.
                foreach(string klucz in daneDlaEtykiet.Keys)
                {
                    daneEtykiety de = (daneEtykiety)daneDlaEtykiet[klucz];
                    poczatek += "<tr><td>Etykieta karty</td><td>" + klucz + "</td></tr>";
                    poczatek += "<tr><td>NIP</td><td>" + de.nip + "</td></tr>";
                    poczatek += "<tr><td>Numer unikatowy</td><td>" + de.numerUnikatowy + "</td></tr>";
                    poczatek += "<tr><td>Model</td><td>" + de.model + "</td></tr>";
                    poczatek += "<tr><td>Tryb fiskalny</td><td>" + de.fiskalna + "</td></tr>";
                    string[] tmp1;
                    string kolumna;
                    // "X|Y" is shown as "X, g.Y"; any other number of parts shows "-".
                    tmp1 = de.pDoby.Split('|');
                    if (tmp1.Length == 2)
                        kolumna = tmp1[0] + ", g." + tmp1[1];
                    else
                        kolumna = "-";
                    poczatek += "<tr><td>Początek okresu</td><td>" + kolumna + "</td></tr>";
                    tmp1 = de.kDoby.Split('|');
                    if (tmp1.Length == 2)
                        kolumna = tmp1[0] + ", g." + tmp1[1];
                    else
                        kolumna = "-";
                    poczatek += "<tr><td>Koniec okresu</td><td>" + kolumna + "</td></tr>";
                    tmp1 = de.pParagon.Split('|');
                    // "a|b|c" is shown as "c (a, g.b)"; any other number of parts shows "-".
                    if (tmp1.Length == 3)
                        kolumna = tmp1[2] + " (" + tmp1[0] + ", g." + tmp1[1] + ")";
                    else
                        kolumna = "-";
                    poczatek += "<tr><td>Pierwszy paragon</td><td>" + kolumna + "</td></tr>";
                    tmp1 = de.oParagon.Split('|');
                    if (tmp1.Length == 3)
                        kolumna = tmp1[2] + " (" + tmp1[0] + ", g." + tmp1[1] + ")";
                    else
                        kolumna = "-";
                    poczatek += "<tr><td>Ostatni paragon</td><td>" + kolumna + "</td></tr>";
                    poczatek += "<tr><td>Waluta</td><td>" + de.waluta + "</td></tr>";
                    poczatek += "<tr><td>Zakończonych paragonów</td><td>" + de.iloscParagonow.ToString() + "</td></tr>";
                    // The formatted amount is trimmed because the literal spaces in the pattern
                    // can leave leading blanks.
                    poczatek += "<tr><td>Łączna należność raportów dobowych</td><td>"
                                                + string.Format("{0:# ### ##0.00}", de.lacznaNaleznosc).Trim() + "</td></tr>";
                    poczatek += "<tr><td>Łączna należność pozycji paragonowych<br>(bez uwzględniania rabatów i narzutów)</td><td>"
                                                + string.Format("{0:# ### ##0.00}", de.lacznaSumaDobowa).Trim() + "</td></tr>";
                    poczatek += "<tr><td>Anulowanych paragonów</td><td>" + de.anulParagonow.ToString() + "</td></tr>";
                    poczatek += "<tr><td>Anulowanych pozycji</td><td>" + de.anulPozycji.ToString() + "</td></tr>";
                }           
                poczatek += "</table><br>";
                //druga tabela
                string[] tmp = opcjeWyboru.Split('\n');
                poczatek += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string s in tmp)
                {
                    string[] tmp2 = s.Split('\t');
                    poczatek += "<tr><td>" + tmp2[0] + "</td>";
                    if (tmp2.Length > 1)
                        poczatek += "<td>" + tmp2[1] + "</td>";
                    poczatek += "</tr>";
                }
                poczatek += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                //pierwsza linia z nazwami
                poczatek += "<tr><th>Nazwa towaru</th><th>Ilość</th><th>Wartość</th></tr>";
                for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                {
                    if ((i % 2) == 0)
                        poczatek += "<tr bgcolor=#E3CDBF>";
                    else
                        poczatek += "<tr bgcolor=#E6BDDF>";

                    // Column 1 and the last column are skipped, so the cells match the three
                    // headers. With five columns, j takes 0, 2 and 3.
                    for (int j = 0; j < sprzedazLaczna.ColumnCount - 1; j++)
                    {
                        if (j == 1)
                            continue;
                        DataGridViewCell knt = sprzedazLaczna[j, i];
                        if (j == 0)
                            poczatek += "<td align=left>" + knt.Value.ToString() + "</td>";
                        else
                            poczatek += "<td align=right>" + knt.Value.ToString() + "</td>";
                    }
                    poczatek += "</tr>";
                    this.ustawSplash("", i, 0);
                }

                poczatek += "</table></body></html>";
                //tworzymy plik
                System.IO.StreamWriter stos = new StreamWriter(nazwa, false, Encoding.GetEncoding("windows-1250"));
                stos.Write(poczatek);
                stos.Flush();
                stos.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if ((splash != null) && (splash.Created))
                    this.zamknijSpl();
            }

            if (bledy != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes the packaging totals as an HTML page: the options table, then every row and
        /// column of opakowaniaLacznie with a five-name header.
        /// </summary>
        private void zapisHTMLOp(string komentarz)
        {
            this.t1 = new System.Threading.Thread(new System.Threading.ThreadStart(this.pokazSplash));
            string bledy = "";
            string nazwa = "";
            try
            {
                nazwa = zapiszPlik(Form1.html);
                if (nazwa == "")
                    return;
                this.t1.Start();
                System.Threading.Thread.Sleep(100);

                string poczatek = "<html><head><title>Analiza sprzedaży</title><meta http-equiv=\"Content-Type\" " +
                                            "content=\"text/html; charset=windows-1250\"/><meta name=\"Author\" " +
                                            "content=\"Sample Vendor S.A.\" /><meta http-equiv=\"Reply-To\" content=" +
                                            "\"help@vendor.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>Analiza sprzedaży" +
                                            "<br>" +
                                            "Sprzedaż opakowań łącznie</h1><br><br>";
                poczatek += komentarz.Replace("\n", "<br>");
                if (komentarz != "")
                    poczatek += "<br><br>";

                // Progress runs over opakowaniaLacznie rows. Unlike the per-day page, this table
                // does call ustawSplash for each row.
                ustawSplash("Czekaj, trwa zapis...", 0, opakowaniaLacznie.RowCount);

                // Options lines become rows of at most two cells, split on the first tab.
                string []tmp = opcjeWyboru.Split('\n');
                poczatek += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                foreach (string s in tmp)
                {
                    string[] tmp2 = s.Split('\t');
                    poczatek += "<tr><td>" + tmp2[0] + "</td>";
                    if (tmp2.Length > 1)
                        poczatek += "<td>" + tmp2[1] + "</td>";
                    poczatek += "</tr>";
                }
                poczatek += "</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                //pierwsza linia z nazwami
                poczatek += "<tr><th>Nazwa opakowania</th><th>Ilość sp.</th><th>Wartość sp.</th><th>Ilość zw.</th><th>Wartość zw.</th></tr>";

                for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                {
                    if ((i % 2) == 0)
                        poczatek += "<tr bgcolor=#E3CDBF>";
                    else
                        poczatek += "<tr bgcolor=#E6BDDF>";

                    // Every column is written. The first, the packaging name, is left-aligned and
                    // the quantities and values are right-aligned.
                    for (int j = 0; j < opakowaniaLacznie.ColumnCount; j++)
                    {
                        DataGridViewCell knt = opakowaniaLacznie[j, i];
                        if (j == 0)
                            poczatek += "<td align=left>" + knt.Value.ToString() + "</td>";
                        else
                            poczatek += "<td align=right>" + knt.Value.ToString() + "</td>";
                    }
                    poczatek += "</tr>";
                    this.ustawSplash("", i, 0);
                }

                poczatek += "</table></body></html>";
                //tworzymy plik
                System.IO.StreamWriter stos = new StreamWriter(nazwa, false, Encoding.GetEncoding("windows-1250"));
                stos.Write(poczatek);
                stos.Flush();
                stos.Close();
            }
            catch (Exception e)
            {
                // The failure is logged and collected. The finally block still restores the form
                // before the error box appears.
                fileFunctions.loguj(e.ToString());
                bledy += e.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if ((splash != null) && (splash.Created))
                    this.zamknijSpl();
            }

            if (bledy != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
            else
                info("Dane zostały zapisane");
        }
    }
}
