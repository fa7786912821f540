/*
 * Exports the form's loaded sales data to files: two methods build Excel workbooks through
 * OfficeOpenXml, three build fixed-width text reports, and two menu handlers ask the user which
 * export to run and dispatch to it. Each export method first checks its data, then asks zapiszPlik
 * for a target name and stops if it is empty. It then starts the splash thread t1, reports
 * progress per row through ustawSplash and writes the file. A finally block restores the form and
 * closes the splash, and any exception is logged through fileFunctions.loguj and collected into
 * ret, which decides between the blad error message and the info success message. The methods
 * share form state: the grids, opcjeWyboru, daneDlaEtykiet, t1 and splash.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using pdfmaker;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the period-wide sales grid sprzedazLaczna to one sheet, then adds one sheet per
        /// entry of daneDlaEtykiet with that label's fiscal summary. An optional komentarz goes
        /// into cell A1. It returns early with an error message when no data was read or the sales
        /// grid has no rows.
        /// </summary>
        private void zapiszCS(string komentarz)
        {
            if (daneDni == null)
            {
                blad("Nie odczytano żadnych danych");
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad("Brak danych o sprzedaży!");
                return;
            }
            // startRow is the 1-based Excel row of the column headers; a non-empty comment takes
            // row 1 and pushes headers to row 2, so the first data row becomes 3 instead of 2.
            int startRow = 1;

            // The thread is only created here; it is started after a file name is chosen, so
            // cancelling the save dialog never shows the splash.
            t1 = new Thread(new ThreadStart(pokazSplash));

            string ret = "";
            string fileName = "";
            try
            {
                // An empty name means no file was chosen; the return inside try still runs the
                // finally block, but skips the closing success or error message.
                fileName = zapiszPlik(0);
                if (fileName == "")
                    return;

                t1.Start();
                // Short pause between starting the splash thread and the first ustawSplash call.
                Thread.Sleep(300);
                // The first call passes the message and the row count; the per-row calls below
                // pass an empty message, the row index and 0.
                ustawSplash("Czekaj, trwa zapis...", 0, sprzedazLaczna.RowCount);
                var file =new FileInfo(fileName);
                // Save writes the package to this file; the using block disposes the package even
                // when an exception leaves the method before Save.
                using (OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage(file))
                {
                    //---------------  raport zbiorczy ------------------------------

                    var ws = pck.Workbook.Worksheets.Add("Łączny raport okresowy");

                    // Loads the styles XML from the application folder before any StyleName is
                    // set; the named styles c1, c3 and c6 assigned below are looked up in the
                    // workbook. A missing or unreadable file throws and ends up in ret.
                    pck.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");

                    pck.Workbook.Properties.Author = "TELNELIX S.A.";

                    pck.Workbook.Properties.Company = "TELNELIX S.A.";

                    pck.Workbook.Properties.Title = "Analiza sprzedaży";

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        startRow++;
                    }
                    // Column 2 gets no header text, but the grid's second column is still written
                    // there below.
                    ws.Cells[startRow, 1].Value = "Nazwa towaru";
                    ws.Cells[startRow, 3].Value = "Ilość";
                    ws.Cells[startRow, 4].Value = "Wartość";

                    // Tabs in the selection description become spaces and each line goes to column
                    // F, starting beside the first data row; with startRow 1 and three lines they
                    // land in F2, F3 and F4.
                    string losz = opcjeWyboru.Replace('\t',' ');
                    string[] r5 = losz.Split('\n');

                    for (int j = 0; j < r5.Length; j++)
                    {
                        ws.Cells[j + startRow + 1, 6].Value = r5[j];
                        ws.Cells[j + startRow + 1, 6].StyleName = "c6";
                    }
                    ws.Column(7).Width = 50;

                    // Grid row i maps to sheet row i + startRow + 1, and the grid's last column is
                    // never exported. The styles alternate, c1 for even i and c3 for odd i, so the
                    // first data row uses c1.
                    for (int i = 0; i <= sprzedazLaczna.RowCount - 1; i++)
                    {
                        OfficeOpenXml.ExcelRange rg3 = ws.Cells[i + startRow + 1, 1, i + startRow + 1, sprzedazLaczna.ColumnCount - 1];
                        rg3.StyleName = i % 2 == 0 ? "c1" : "c3";

                        for (int ii = 0; ii < sprzedazLaczna.ColumnCount - 1; ii++)
                        {
                            DataGridViewCell cell = sprzedazLaczna[ii, i];
                            // The first two grid columns are written as trimmed text, the others
                            // as numbers parsed with the current culture. A null cell value or
                            // text that does not parse throws, the catch records it and Save is
                            // never reached.
                            if (ii < 2)
                                ws.Cells[i + startRow + 1, ii + 1].Value = cell.Value.ToString().Trim();
                            else
                                ws.Cells[i + startRow + 1, ii + 1].Value = double.Parse(cell.Value.ToString());
                        }
                        ustawSplash("", i, 0);
                    }
                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(6).AutoFit();

                    // zapis raportów fiskalnych

                    foreach (string nc in daneDlaEtykiet.Keys)
                    {
                        ws = pck.Workbook.Worksheets.Add(nc);

                        daneEtykiety t = (daneEtykiety)daneDlaEtykiet[nc];

                        ws.Cells[1, 1].Value = "Etykieta karty";
                        ws.Cells[1, 2].Value = nc;

                        ws.Cells[2, 1].Value = "NIP";
                        ws.Cells[2, 2].Value = t.nip;

                        ws.Cells[3, 1].Value = "Numer unikatowy";
                        ws.Cells[3, 2].Value = t.numerUnikatowy;

                        ws.Cells[4, 1].Value = "Model";
                        ws.Cells[4, 2].Value = t.model;

                        ws.Cells[5, 1].Value = "Tryb fiskalny";
                        ws.Cells[5, 2].Value = t.fiskalna;

                        // pDoby is expected as two pipe-separated parts; "A|B" becomes "A, g.B",
                        // while any other part count, including a string without a pipe, prints
                        // "-".
                        string[] separ = t.pDoby.Split('|');

                        string d = "";
                        if (separ.Length == 2)
                            d = separ[0] + ", g." + separ[1];
                        else
                            d = "-";

                        ws.Cells[6, 1].Value = "Początek okresu";
                        ws.Cells[6, 2].Value = d;

                        separ = t.kDoby.Split('|');
                        if (separ.Length == 2)
                            d = separ[0] + ", g." + separ[1];
                        else
                            d = "-";

                        ws.Cells[7, 1].Value = "Koniec okresu";
                        ws.Cells[7, 2].Value = d;

                        // Receipt fields are expected as three parts; "X|Y|Z" is shown as "Z (X,
                        // g.Y)", otherwise "-".
                        separ = t.pParagon.Split('|');
                        if (separ.Length == 3)
                            d = separ[2] + " (" + separ[0] + ", g." + separ[1] + ")";
                        else
                            d = "-";

                        ws.Cells[8, 1].Value = "Pierwszy paragon";
                        ws.Cells[8, 2].Value = d;

                        separ = t.oParagon.Split('|');
                        if (separ.Length == 3)
                            d = separ[2] + " (" + separ[0] + ", g." + separ[1] + ")";
                        else
                            d = "-";

                        ws.Cells[9, 1].Value = "Ostatni paragon";
                        ws.Cells[9, 2].Value = d;
                        
                        ws.Cells[10, 1].Value = "Waluta";
                        ws.Cells[10, 2].Value = t.waluta;

                        // The counters and totals are written as their own values rather than text
                        // and centred in column B.
                        ws.Cells[11, 1].Value = "Zakończonych paragonów";
                        ws.Cells[11, 2].Value = t.iloscParagonow;
                        ws.Cells[11, 2].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

                        ws.Cells[12, 1].Value = "Łączna należność raportów dobowych";
                        ws.Cells[12, 2].Value = t.lacznaNaleznosc;
                        ws.Cells[12, 2].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

                        // The label contains a line break; WrapText makes the cell show it on two
                        // lines.
                        ws.Cells[13, 1].Value = "Łączna należność pozycji paragonowych\n(bez uwzględniania rabatów i narzutów)";
                        ws.Cells[13, 2].Value = t.lacznaSumaDobowa;
                        ws.Cells[13, 2].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        ws.Cells[13, 1].Style.WrapText = true;

                        ws.Cells[14, 1].Value = "Anulowanych paragonów";
                        ws.Cells[14, 2].Value = t.anulParagonow;
                        ws.Cells[14, 2].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

                        ws.Cells[15, 1].Value = "Anulowanych pozycji";
                        ws.Cells[15, 2].Value = t.anulPozycji;
                        ws.Cells[15, 2].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;

                        ws.Column(1).AutoFit();
                        ws.Column(2).AutoFit();
                    }

                    // One Save writes both the combined sheet and every label sheet.
                    pck.Save();
                }
            }
            catch (Exception r)
            {
                // The full exception text is both logged and appended to ret, which is shown to
                // the user after the finally block.
                fileFunctions.loguj(r.ToString());
                ret += r.ToString()+"\r\n" ;
            }
            finally
            {
                // Runs on success, on error and on the early return after a cancelled file choice,
                // so the form is always re-enabled and brought back to the front.
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();

                // splash may be null or not yet created when the thread never started or had no
                // time to open it, so it is only closed when it exists.
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            // An empty ret means no exception was caught, so the success message is shown.
            if (ret != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n"+ret);
            else
                info ("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes the period-wide packaging grid opakowaniaLacznie, with sold and returned
        /// quantities and values, to a single sheet. It has the same checks, splash handling and
        /// error reporting as zapiszCS.
        /// </summary>
        private void zapiszOPxls(string komentarz)
        {
            if (daneDni == null)
            {
                blad("Nie odczytano żadnych danych");
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad("Brak danych o sprzedaży!");
                return;
            }
            int startRow = 1;

            t1 = new Thread(new ThreadStart(pokazSplash));

            string ret = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(0);
                if (fileName == "")
                    return;

                t1.Start();
                Thread.Sleep(300);
                ustawSplash("Czekaj, trwa zapis...", 0, opakowaniaLacznie.RowCount);
                var file =new FileInfo(fileName);
                using (OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage(file))
                {
                    //---------------  raport zbiorczy ------------------------------

                    var ws = pck.Workbook.Worksheets.Add("Łączna sprzedaż/zwrot opakowań");

                    pck.Workbook.StylesXml.Load(Application.StartupPath + @"\styles.xml");

                    pck.Workbook.Properties.Author = "TELNELIX S.A.";

                    pck.Workbook.Properties.Company = "TELNELIX S.A.";

                    pck.Workbook.Properties.Title = "Analiza sprzedaży/zwrotów opakowań";

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        startRow++;
                    }
                    // Headers sit three rows below startRow, so in row 4, or in row 5 when a
                    // comment is present.
                    ws.Cells[startRow + 3, 1].Value = "Nazwa towaru";
                    ws.Cells[startRow + 3, 2].Value = "Ilość sprzedana";
                    ws.Cells[startRow + 3, 3].Value = "Wartość sprzedaży";
                    ws.Cells[startRow + 3, 4].Value = "Ilość zwrócona";
                    ws.Cells[startRow + 3, 5].Value = "Wartość zwrotów";

                    string losz = opcjeWyboru.Replace('\t', ' ');
                    string[] r5 = losz.Split('\n');

                    // Here the selection lines go to column G from row 1 regardless of the
                    // comment, so a comment in A1 and the first line in G1 share row 1.
                    for (int j = 0; j < r5.Length; j++)
                    {
                        ws.Cells[j + 1, 7].Value = r5[j];
                        ws.Cells[j + 1, 7].StyleName = "c6";
                    }
                    ws.Column(7).Width = 50;

                    // Data rows start at fixed sheet row 6 (grid row i goes to row i + 6), and the
                    // styled range covers all ColumnCount columns, unlike zapiszCS which leaves
                    // out the last one.
                    for (int i = 0; i <= opakowaniaLacznie.RowCount - 1; i++)
                    {
                        OfficeOpenXml.ExcelRange rg3 = ws.Cells[i + 6, 1, i + 6, opakowaniaLacznie.ColumnCount];
                        rg3.StyleName = i % 2 == 0 ? "c1" : "c3";

                        for (int ii = 0; ii <= opakowaniaLacznie.ColumnCount - 1; ii++)
                        {
                            DataGridViewCell cell = opakowaniaLacznie[ii, i];
                            // Only the first column is text; every other column, the last
                            // included, is parsed as a double.
                            if (ii < 1)
                                ws.Cells[i + 6, ii + 1].Value = cell.Value.ToString().Trim();
                            else
                                ws.Cells[i + 6, ii + 1].Value = double.Parse(cell.Value.ToString());
                        }
                        ustawSplash("", i, 0);
                    }
                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(4).AutoFit();
                    ws.Column(5).AutoFit();
                    pck.Save();
                }
            }
            catch (Exception r)
            {
                fileFunctions.loguj(r.ToString());
                ret += r.ToString()+"\r\n" ;
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();

                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (ret != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n"+ret);
            else
                info ("Dane zostały zapisane");
        }

        /// <summary>
        /// Text export menu entry. When vuoleBR is set, mostraBR is shown instead and nothing is
        /// exported; a disabled export menu also stops it. The pytanieXLS dialog, built with
        /// argument 1, returns the chosen report in wybor and the comment in komentarz.
        /// </summary>
        private void dotxtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (!eksportujToolStripMenuItem.Enabled)
                return;

            pytanieXLS pP = new pytanieXLS(1);
            pP.ShowDialog(this);

            // -1 means the dialog was cancelled; 0 to 4 select one export each, and any other
            // value does nothing.
            switch (pP.wybor)
            {
                case -1:  // anulowano
                    return;
                case 0:
                    zapiszTXT1(pP.komentarz);
                    break;
                case 1: // podsumowanie
                    zapiszTXTW(pP.komentarz);
                    break;
                case 2:
                    zapiszTXTZO(pP.komentarz);
                    break;
                case 3:
                    zapiszTXTLS(pP.komentarz);
                    break;
                case 4:
                    zapisTXTOp(pP.komentarz);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Writes a text report for the day selected in listaDob: the day description, the
        /// selection options, the product table from daneTowarow and the packaging table from
        /// opakowania.
        /// </summary>
        private void zapiszTXT1(string komentarz)
        {
            // Requires loaded data and a sales entry for the current day row; without it the user
            // only gets an error message.
            if (daneDni == null || daneDni[listaDob.CurrentRow.Index].sprzedaz == null)
            {
                blad("Nie odczytano danych dla tej doby!");
                return;
            }

            t1 = new Thread(new ThreadStart(pokazSplash));

            string ret = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(1);
                if (fileName == "")
                    return;
                
                t1.Start();

                Thread.Sleep(100);

                // Newlines in the comment become CRLF, and a non-empty comment is followed by one
                // empty line.
                string wydruk = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    wydruk += "\r\n\r\n";

                ustawSplash("Czekaj, trwa zapis...", 0, daneTowarow.RowCount);
                var file = new FileInfo(fileName);

                // The day description is read from column 4 of the selected day row as multi-line
                // text. Each "label\tvalue" line is printed with the label padded to 25
                // characters, so "Kasa\t5" becomes "Kasa", 21 spaces, then "5"; a line without a
                // tab prints only the padded label.
                int selectedRow = listaDob.SelectedRows[0].Index;

                string[] s = listaDob.Rows[selectedRow].Cells[4].Value.ToString().Split('\n');

                foreach (string a1 in s)
                {
                    string[] b1 = a1.Split('\t');

                    wydruk += b1[0].PadRight(25);
                    if (b1.Length > 1)
                        wydruk += b1[1];
                    wydruk += "\r\n";
                }
                wydruk += "\r\n";
                s = opcjeWyboru.Split('\n');

                foreach (string a1 in s)
                {
                    string[] b1 = a1.Split('\t');

                    wydruk += b1[0].PadRight(25);
                    if (b1.Length > 1)
                        wydruk += b1[1];
                    wydruk += "\r\n";
                }

                // Products skip the grid's last column. The name is padded right to 40 and
                // followed by "|", the second column is padded left to 6 with " |", and the rest
                // are padded to 11 with " |". For example "12.50" becomes six spaces, "12.50" and
                // " |".
                wydruk += "\r\nTOWARY\r\n  Nazwa towaru                          |  VAT  |   Ilość    |  Wartość   |\r\n";
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    for (int ii = 0; ii < daneTowarow.ColumnCount - 1; ii++)
                    {
                        DataGridViewCell cell = daneTowarow[ii, i];
                        if (ii == 0)
                            wydruk +=  cell.Value.ToString().PadRight(40) + "|";
                        else if (ii == 1)
                            wydruk += cell.Value.ToString().PadLeft(6) +" |";
                        else
                            wydruk += cell.Value.ToString().PadLeft(11) + " |";
                    }
                    wydruk += "\r\n";
                    ustawSplash("", i, 0);
                }
                
                // Packaging rows print every column: the name padded right to 40, and each other
                // value padded left to 15 and followed by " |".
                wydruk += "\r\nOPAKOWANIA\r\n  Nazwa opakowania                      |    Ilość sp.   |   Wartość sp.  |    Ilość zw.   |   Wartość zw.  |\r\n";
                for (int i = 0; i < opakowania.RowCount; i++)
                {
                    for (int ii = 0; ii < opakowania.ColumnCount; ii++)
                    {
                        DataGridViewCell cell = opakowania[ii, i];
                        if (ii == 0)
                            wydruk += cell.Value.ToString().PadRight(40) + "|";
                        else
                            wydruk += cell.Value.ToString().PadLeft(15) + " |";
                    }
                    wydruk += "\r\n";
                }

                // false overwrites any existing file; Encoding.Default writes in the system's
                // default code page rather than UTF-8.
                StreamWriter wf1 = new StreamWriter(fileName, false, Encoding.Default);
                wf1.Write(wydruk);
                wf1.Flush();
                wf1.Close();
            }
            catch (Exception r)
            {
                fileFunctions.loguj(r.ToString());
                ret += r.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();

                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (ret != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + ret);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes a period-wide text report: one block per entry of daneDlaEtykiet, then the
        /// selection options, then the combined sales table from sprzedazLaczna. Unlike zapiszTXT1
        /// it runs no data check before asking for the file.
        /// </summary>
        private void zapiszTXTLS(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));

            string ret = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(1);
                if (fileName == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string wydruk = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    wydruk += "\r\n\r\n";

                ustawSplash("Czekaj, trwa zapis...", 0, sprzedazLaczna.RowCount);
                var file = new FileInfo(fileName);

                int selectedRow = listaDob.SelectedRows.Count > 0 ? listaDob.SelectedRows[0].Index : -1;

                string nag1 = "";
                // Each label block is built as label/value lines with the label padded to 40
                // characters, and the blocks are separated by an empty line.
                foreach (string nc in daneDlaEtykiet.Keys)
                {
                    daneEtykiety t = (daneEtykiety)daneDlaEtykiet[nc];
                    nag1 += "Etykieta karty".PadRight(40) + nc + "\r\n";

                    nag1 += "NIP".PadRight(40) + t.nip + "\r\n";

                    nag1 += "Numer unikatowy".PadRight(40)  + t.numerUnikatowy + "\r\n";

                    nag1 += "Model".PadRight(40) + t.model + "\r\n";

                    nag1 += "Tryb fiskalny".PadRight(40) + t.fiskalna + "\r\n";

                    string[] separ = t.pDoby.Split('|');

                    string d = "";

                    if (separ.Length == 2)
                        d = separ[0] + ", g." + separ[1];
                    else
                        d = "-";

                    nag1 += "Początek okresu".PadRight(40)  + d + "\r\n";

                    separ = t.kDoby.Split('|');

                    if (separ.Length == 2)
                        d = separ[0] + ", g." + separ[1];
                    else
                        d = "-";

                    nag1 += "Koniec okresu".PadRight(40)  + d + "\r\n";

                    separ = t.pParagon.Split('|');

                    if (separ.Length == 3)
                        d = separ[2] + " (" + separ[0] + ", g." + separ[1] + ")";
                    else
                        d = "-";

                    nag1 += "Pierwszy paragon".PadRight(40)  + d + "\r\n";

                    separ = t.oParagon.Split('|');

                    if (separ.Length == 3)
                        d = separ[2] + " (" + separ[0] + ", g." + separ[1] + ")";
                    else
                        d = "-";

                    nag1 += "Ostatni paragon".PadRight(40)  + d + "\r\n";

                    nag1 += "Waluta".PadRight(40)  + t.waluta + "\r\n";

                    nag1 += "Zakończonych paragonów".PadRight(40)  + t.iloscParagonow.ToString() + "\r\n";

                    // Spaces in the custom format are literal, and they are written even before
                    // the first digit. 1234.5 gives " 1 234.50" and 5 gives "  5.00"; Trim removes
                    // the leading spaces, and the decimal separator follows the current culture.
                    nag1 += "Łączna należność raportów dobowych".PadRight(40)  + String.Format("{0:# ### ##0.00}", t.lacznaNaleznosc).Trim() + "\r\n";

                    // This label takes two lines; only its second line is padded to 40 so that the
                    // value lines up with the others.
                    nag1 += "Łączna należność pozycji paragonowych\r\n" + "(bez uwzględniania rabatów i narzutów)".PadRight(40)  + String.Format("{0:# ### ##0.00}", t.lacznaSumaDobowa).Trim()+ "\r\n";

                    nag1 += "Anulowanych paragonów".PadRight(40) + t.anulParagonow.ToString() + "\r\n";

                    nag1 += "Anulowanych pozycji".PadRight(40) + t.anulPozycji.ToString() + "\r\n\r\n";
                }
                wydruk += nag1;

                string[] s = opcjeWyboru.Split('\n');

                foreach (string a1 in s)
                {
                    string[] b1 = a1.Split('\t');

                    wydruk += b1[0].PadRight(25);
                    if (b1.Length > 1)
                        wydruk += b1[1];
                    wydruk += "\r\n";
                }

                // The sales table prints the name and the value columns, leaving out grid column 1
                // and the last column.
                wydruk += "\r\nNazwa towaru                            |      Ilość       |     Wartość      |\r\n";

                for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                {
                    for (int ii = 0; ii < sprzedazLaczna.ColumnCount - 1; ii++)
                    {
                        // Column 0 is padded right to 40 with "|"; every printed value is padded
                        // left to 16 and followed by "  |".
                        if (ii != 1)
                        {
                            DataGridViewCell cell = sprzedazLaczna[ii, i];
                            if (ii == 0)
                                wydruk += cell.Value.ToString().PadRight(40) + "|";
                            else
                                wydruk += cell.Value.ToString().PadLeft(16) + "  |";
                        }
                    }
                    wydruk += "\r\n";
                    ustawSplash("", i, 0);
                }

                StreamWriter wf1 = new StreamWriter(fileName, false, Encoding.Default);
                wf1.Write(wydruk);
                wf1.Flush();
                wf1.Close();

                
            }
            catch (Exception r)
            {
                fileFunctions.loguj(r.ToString());
                ret += r.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();

                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (ret != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + ret);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// Writes the period-wide packaging totals from opakowaniaLacznie as a text table after the
        /// comment and the selection options; all grid columns are printed.
        /// </summary>
        private void zapisTXTOp(string komentarz)
        {
            t1 = new Thread(new ThreadStart(pokazSplash));

            string ret = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(1);
                if (fileName == "")
                    return;

                t1.Start();

                Thread.Sleep(100);

                string wydruk = komentarz.Replace("\n", "\r\n");
                if (komentarz != "")
                    wydruk += "\r\n\r\n";

                ustawSplash("Czekaj, trwa zapis...", 0, opakowaniaLacznie.RowCount);

                string[] s = opcjeWyboru.Split('\n');

                foreach (string a1 in s)
                {
                    string[] b1 = a1.Split('\t');

                    wydruk += b1[0].PadRight(25);
                    if (b1.Length > 1)
                        wydruk += b1[1];
                    wydruk += "\r\n";
                }
                // The padding counts the leading CRLF, so the 18-character string padded to 30
                // leaves 28 visible characters, the same width as the names padded to 28 below.
                wydruk += "\r\nNazwa opakowania".PadRight(30) + "|";

                // Each header cell is 16 characters wide, the same as a value padded left to 13
                // plus "  |".
                wydruk += "   Ilość sp.   |  Wartość sp.  |   Ilość zw.   |  Wartość zw.  |\r\n";

                for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                {
                    for (int ii = 0; ii < opakowaniaLacznie.ColumnCount; ii++)
                    {

                            DataGridViewCell cell = opakowaniaLacznie[ii, i];
                            if (ii == 0)
                                wydruk += cell.Value.ToString().PadRight(28) + "|";
                            else
                                wydruk += cell.Value.ToString().PadLeft(13) + "  |";

                    }
                    wydruk += "\r\n";
                    ustawSplash("", i, 0);
                }

                StreamWriter wf1 = new StreamWriter(fileName, false, Encoding.Default);
                wf1.Write(wydruk);
                wf1.Flush();
                wf1.Close();
            }
            catch (Exception r)
            {
                fileFunctions.loguj(r.ToString());
                ret += r.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();

                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            if (ret != "")
                blad("Podczas zapisu pojawiły się błędy:\r\n" + ret);
            else
                info("Dane zostały zapisane");
        }

        /// <summary>
        /// HTML export menu entry with the same vuoleBR and menu-enabled checks as the text export.
        /// The dialog is built with argument 4, and choices 0 to 4 go to the matching HTML writers;
        /// -1 and any other value do nothing.
        /// </summary>
        private void dohtmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (!eksportujToolStripMenuItem.Enabled)
                return;

            pytanieXLS pP = new pytanieXLS(4);
            pP.ShowDialog(this);

            switch (pP.wybor)
            {
                case -1:  // anulowano
                    return;
                case 0:
                    zapiszHTML1(pP.komentarz);
                    break;
                case 1: // podsumowanie
                    zapiszHTMLW(pP.komentarz);
                    break;
                case 2:
                    zapiszHTMLZO(pP.komentarz);
                    break;
                case 3:
                    zapiszHTMLLS(pP.komentarz);
                    break;
                case 4:
                    zapisHTMLOp(pP.komentarz);
                    break;
                default:
                    return;
            }

        }
    }
}
