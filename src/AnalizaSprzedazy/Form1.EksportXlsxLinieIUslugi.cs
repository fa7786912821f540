/*
 * Exports the loaded daily data to xlsx workbooks through OfficeOpenXml, in four layouts: receipt
 * lines and returns with one sheet per day, the same lines on a single sheet, timed services of
 * the selected day, and timed services with one sheet per day. Each method takes the same path: it
 * refuses to run when listaDob or sprzedazLaczna has no rows, then asks zapiszPlik for a target
 * name and starts the splash thread. It then fills worksheets from the DaneDoby objects stored in
 * the listaDob grid and saves the package. Exceptions are logged and gathered into bledy, the
 * finally block restores the form and closes the splash, and only after that is the error or
 * success message shown.
 */
using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ionic.Zip;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.XPath;
using OfficeOpenXml;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes every receipt line and return to a workbook with one sheet per day, named 1, 2, 3
        /// and so on in listaDob row order; a non-empty komentarz goes into A1 on each sheet and
        /// moves the column headers and data down one row.
        /// </summary>
        private void zapiszXLSLPDPD(string komentarz)
        {
            // Both grids must have rows; an empty sprzedazLaczna stops the export even when days
            // were read.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            // Row offset for the table: 1 without a comment, 2 with one, so the column headers
            // land on row r + 3, that is row 4 or row 5.
            int r = 1;
            // The thread is created here but started only after a file name is chosen, so
            // cancelling the dialog never shows the splash.
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(xlsx);
                // An empty name ends the export; the return still passes through finally, which
                // re-enables the form, but neither the error nor the success message is shown.
                if (fileName == "")
                {
                    return;
                }
                t1.Start();
                // Short pause so the splash thread can get going before ustawSplash is called on
                // it.
                Thread.Sleep(300);
                // Progress is counted in days, from 0 to the number of listaDob rows.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo newStyleExcelFile = new FileInfo(fileName);
                using (ExcelPackage pck = new ExcelPackage(newStyleExcelFile))
                {
                    // The style sheet is loaded before any StyleName is assigned, so the names c1,
                    // c5 and c6 used below refer to styles from this file in the startup folder.
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Company = "TELNELIX S.A.";
                    // Replace removes every '&' from the localized title text.
                    pck.Workbook.Properties.Title = Lang.linieParagonoweZwrotowDzienPoDniu.Replace("&", "");
                    for (int dd = 0; dd < listaDob.RowCount; dd++)
                    {
                        // r must be reset for each sheet because the comment branch increments it
                        // per sheet; without the reset the second sheet would start its headers at
                        // row 6 instead of row 5.
                        r = 1;
                        ExcelWorksheet ws = pck.Workbook.Worksheets.Add((dd + 1).ToString());

                        // The grid cell holds the DaneDoby object itself; a cell holding another
                        // type throws on this cast, and the catch below reports it.
                        DaneDoby doba = (DaneDoby)listaDob.Rows[dd].Cells[(int)kolumnyDoby.daneDoby].Value;
                        // The day info row is fixed at row 3 whatever r is, so with a comment the
                        // layout is: comment in row 1, day info in row 3, headers in row 5, data
                        // from row 6.
                        ws.Cells[3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[3, 2].Value = doba.numerDoby;
                        ws.Cells[3, 3].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[3, 4].Value = doba.koniecDoby;
                        ws.Cells[3, 5].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                        ws.Cells[3, 6].Value = doba.numerUnikatowy;
                        if (komentarz != "")
                        {
                            ws.Cells[1, 1].Value = komentarz;
                            ws.Cells[1, 1].Style.WrapText = true;
                            r++;
                        }

                        ws.Cells[r + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                        ws.Cells[r + 3, 2].Value = Lang.exportLinieParagonoweIlość;
                        ws.Cells[r + 3, 3].Value = Lang.exportLinieParagonoweCena;
                        ws.Cells[r + 3, 4].Value = Lang.exportLinieParagonoweWartość;
                        ws.Cells[r + 3, 5].Value = Lang.exportLinieParagonoweStawka;
                        ws.Cells[r + 3, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                        ws.Cells[r + 3, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[r + 3, 8].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[r + 3, 9].Value = Lang.exportLinieParagonoweCzas;

                        // Tabs become spaces and the text is split on '\n', one line per row in
                        // column 13 from row 1 down; column 13 lies clear of the nine table
                        // columns, so the two never overwrite each other.
                        string[] opcje = opcjeWyboru.Replace('\t', ' ').Split('\n');
                        for (int i = 0; i < opcje.Length; i++)
                        {
                            ws.Cells[i + 1, 13].Value = opcje[i];
                            ws.Cells[i + 1, 13].StyleName = "c6";
                        }
                        ws.Column(13).Width = 50;


                        // First data row, directly below the headers.
                        int l = r + 4;

                        for (int p = 0; p < doba.listaParagonow.Count; p++)
                        {
                            Paragon paragon = doba.listaParagonow[p];
                            // One range covers all rows of this receipt, positions plus returns;
                            // for example l = 6 with 3 positions and 1 return gives rows 6 to 9.
                            // Math.Max keeps the range at row l when the receipt has no lines,
                            // since the sum 0 would otherwise give l - 1.
                            ExcelRange wiersz = ws.Cells[l, 1, Math.Max(l, l + paragon.listaZwrotow.Count + paragon.listaPozycji.Count - 1), 9];
                            // The colour alternates by receipt index, not by row, so each receipt
                            // shows as one band: receipt 0 in c1, receipt 1 in c5, receipt 2 in c1
                            // again.
                            wiersz.StyleName = (p % 2 == 0 ? "c1" : "c5");

                            // Positions come first and returns after them, and l keeps advancing
                            // so the next receipt starts on the row right after this one's last
                            // line.
                            for (int q = 0; q < doba.listaParagonow[p].listaPozycji.Count; q++)
                            {
                                LiniaParagonowa lp = paragon.listaPozycji[q];
                                ws.Cells[l, 1].Value = lp.nazwa;
                                ws.Cells[l, 2].Value = lp.ilosc;
                                ws.Cells[l, 3].Value = lp.cena;
                                ws.Cells[l, 4].Value = lp.wartosc;
                                ws.Cells[l, 5].Value = lp.stawka;
                                ws.Cells[l, 6].Value = paragon.getNumer();
                                ws.Cells[l, 7].Value = doba.numerDoby;
                                ws.Cells[l, 8].Value = paragon.data;
                                ws.Cells[l, 9].Value = paragon.czas;

                                l++;
                            }
                            // A return row has the same nine columns as a position row; only its
                            // place after the positions inside the receipt block sets it apart.
                            for (int q = 0; q < doba.listaParagonow[p].listaZwrotow.Count; q++)
                            {
                                LiniaParagonowa lp = paragon.listaZwrotow[q];
                                ws.Cells[l, 1].Value = lp.nazwa;
                                ws.Cells[l, 2].Value = lp.ilosc;
                                ws.Cells[l, 3].Value = lp.cena;
                                ws.Cells[l, 4].Value = lp.wartosc;
                                ws.Cells[l, 5].Value = lp.stawka;
                                ws.Cells[l, 6].Value = paragon.getNumer();
                                ws.Cells[l, 7].Value = doba.numerDoby;
                                ws.Cells[l, 8].Value = paragon.data;
                                ws.Cells[l, 9].Value = paragon.czas;

                                l++;
                            }
                        }

                        // Autofit runs after the sheet is filled, because it sizes each column to
                        // the contents already written.
                        ws.Column(1).AutoFit();
                        ws.Column(2).AutoFit();
                        ws.Column(3).AutoFit();
                        ws.Column(4).AutoFit();
                        ws.Column(5).AutoFit();
                        ws.Column(6).AutoFit();
                        ws.Column(7).AutoFit();
                        ws.Column(8).AutoFit();
                        ws.Column(9).AutoFit();
                        // Moves the progress to the index of the day just finished.
                        ustawSplash("", dd, 0);
                    }

                    // Save is the only write call, so an exception anywhere above it skips the
                    // save.
                    pck.Save();
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged and kept for the message after finally; it is
                // not rethrown, so the user sees the error text instead of an unhandled exception.
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                // Runs after success, after a caught error and after the early return, so the form
                // is always enabled and brought forward again.
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                // The splash is closed only when its window exists; if the thread was never
                // started, nothing is closed.
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            // The message comes after finally so that it appears once the splash is gone and the
            // form has been activated.
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Writes the lines and returns of all days one after another on a single sheet; with no
        /// per-day header, column 10 carries the day's unique number on every row.
        /// </summary>
        private void zapiszXLSLPTotal(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int r = 1;
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(xlsx);
                if (fileName == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo newStyleExcelFile = new FileInfo(fileName);
                using (ExcelPackage pck = new ExcelPackage(newStyleExcelFile))
                {
                    // The sheet name is the localized text with every '&' removed, the same text
                    // as the title.
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add(Lang.linieParagonoweZwrotowTotal.Replace("&", ""));
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Company = "TELNELIX S.A.";
                    pck.Workbook.Properties.Title = Lang.linieParagonoweZwrotowTotal.Replace("&", "");
                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        r++;
                    }

                    ws.Cells[r + 3, 1].Value = Lang.exportLinieParagonoweNazwa;
                    ws.Cells[r + 3, 2].Value = Lang.exportLinieParagonoweIlość;
                    ws.Cells[r + 3, 3].Value = Lang.exportLinieParagonoweCena;
                    ws.Cells[r + 3, 4].Value = Lang.exportLinieParagonoweWartość;
                    ws.Cells[r + 3, 5].Value = Lang.exportLinieParagonoweStawka;
                    ws.Cells[r + 3, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                    ws.Cells[r + 3, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                    ws.Cells[r + 3, 8].Value = Lang.exportLinieParagonoweData;
                    ws.Cells[r + 3, 9].Value = Lang.exportLinieParagonoweCzas;
                    ws.Cells[r + 3, 10].Value = Lang.exportLinieParagonoweNumerUnikatowy;

                    string[] opcje = opcjeWyboru.Replace('\t', ' ').Split('\n');
                    for (int i = 0; i < opcje.Length; i++)
                    {
                        ws.Cells[i + 1, 13].Value = opcje[i];
                        ws.Cells[i + 1, 13].StyleName = "c6";
                    }
                    ws.Column(13).Width = 50;

                    // l is set once, before the day loop, so each day's rows continue right after
                    // the previous day's rows.
                    int l = r + 4;
                    for (int dd = 0; dd < listaDob.RowCount; dd++)
                    {
                        DaneDoby doba = (DaneDoby)listaDob.Rows[dd].Cells[(int)kolumnyDoby.daneDoby].Value;
                        for (int p = 0; p < doba.listaParagonow.Count; p++)
                        {
                            Paragon paragon = doba.listaParagonow[p];

                            for (int q = 0; q < doba.listaParagonow[p].listaPozycji.Count; q++)
                            {
                                // Here the colour alternates by sheet row: even rows get c1 and
                                // odd rows c5. With a comment the first data row is 6 and gets c1;
                                // without one it is row 5 and gets c5.
                                ExcelRange wiersz = ws.Cells[l, 1, l, 10];
                                wiersz.StyleName = (l % 2 == 0 ? "c1" : "c5");
                                LiniaParagonowa lp = paragon.listaPozycji[q];
                                ws.Cells[l, 1].Value = lp.nazwa;
                                ws.Cells[l, 2].Value = lp.ilosc;
                                ws.Cells[l, 3].Value = lp.cena;
                                ws.Cells[l, 4].Value = lp.wartosc;
                                ws.Cells[l, 5].Value = lp.stawka;
                                ws.Cells[l, 6].Value = paragon.getNumer();
                                ws.Cells[l, 7].Value = doba.numerDoby;
                                ws.Cells[l, 8].Value = paragon.data;
                                ws.Cells[l, 9].Value = paragon.czas;
                                ws.Cells[l, 10].Value = doba.numerUnikatowy;

                                l++;
                            }
                            // Returns follow the receipt's positions with the same ten columns and
                            // the same row-parity colouring.
                            for (int q = 0; q < doba.listaParagonow[p].listaZwrotow.Count; q++)
                            {
                                ExcelRange wiersz = ws.Cells[l, 1, l, 10];
                                wiersz.StyleName = (l % 2 == 0 ? "c1" : "c5");
                                LiniaParagonowa lp = paragon.listaZwrotow[q];
                                ws.Cells[l, 1].Value = lp.nazwa;
                                ws.Cells[l, 2].Value = lp.ilosc;
                                ws.Cells[l, 3].Value = lp.cena;
                                ws.Cells[l, 4].Value = lp.wartosc;
                                ws.Cells[l, 5].Value = lp.stawka;
                                ws.Cells[l, 6].Value = paragon.getNumer();
                                ws.Cells[l, 7].Value = doba.numerDoby;
                                ws.Cells[l, 8].Value = paragon.data;
                                ws.Cells[l, 9].Value = paragon.czas;
                                ws.Cells[l, 10].Value = doba.numerUnikatowy;

                                l++;
                            }
                            // Called once per receipt with the day index, so the progress value
                            // stays the same across all receipts of one day.
                            ustawSplash("", dd, 0);
                        }

                        // These calls sit inside the day loop, so the columns are refitted after
                        // each day and the last pass measures every row written.
                        ws.Column(1).AutoFit();
                        ws.Column(2).AutoFit();
                        ws.Column(3).AutoFit();
                        ws.Column(4).AutoFit();
                        ws.Column(5).AutoFit();
                        ws.Column(6).AutoFit();
                        ws.Column(7).AutoFit();
                        ws.Column(8).AutoFit();
                        ws.Column(9).AutoFit();
                        ws.Column(10).AutoFit();
                    }
                    // Saved once, after all days are on the sheet.
                    pck.Save();
                }
            }
            catch (Exception ex)
            {
                // Logged and collected for the closing message, the same way as in the other
                // exports.
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Exports the timed services of the day selected in listaDob to one sheet, one row per
        /// service, with receipt, day and unique number beside each.
        /// </summary>
        private void zapiszXLSUC1(string komentarz)
        {
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int r = 1;
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string fileName = "";
            try
            {
                // CurrentRow is the selected grid row; only that day is exported, whatever other
                // days were read.
                DaneDoby dobaBiezaca = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                // A day with no timed service names is reported as information rather than an
                // error, and the return skips the file dialog; finally still runs.
                if (dobaBiezaca.nazwyUslugCzasowych == null || dobaBiezaca.nazwyUslugCzasowych.Count == 0)
                {
                    info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                    return;
                }

                fileName = zapiszPlik(xlsx);
                if (fileName == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(300);
                // Progress here counts the receipts of the selected day, not days.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dobaBiezaca.listaParagonow.Count);
                FileInfo newStyleExcelFile = new FileInfo(fileName);
                using (ExcelPackage pck = new ExcelPackage(newStyleExcelFile))
                {
                    // Lang.uslugaCzasowa is used as the sheet name and the title without removing
                    // '&'.
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add(Lang.uslugaCzasowa);
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Company = "TELNELIX S.A.";
                    pck.Workbook.Properties.Title = Lang.uslugaCzasowa;
                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        r++;
                    }

                    // Eight header columns: service start, service end, service number, receipt,
                    // day, date, time and unique number.
                    ws.Cells[r + 3, 1].Value = Lang.exportPoczatekUslugiCzasowej;
                    ws.Cells[r + 3, 2].Value = Lang.exportKoniecUslugiCzasowej;
                    ws.Cells[r + 3, 3].Value = Lang.exportNumerUslugiCzasowej;
                    ws.Cells[r + 3, 4].Value = Lang.exportLinieParagonoweNumerParagonu;
                    ws.Cells[r + 3, 5].Value = Lang.exportLinieParagonoweNumerDoby;
                    ws.Cells[r + 3, 6].Value = Lang.exportLinieParagonoweData;
                    ws.Cells[r + 3, 7].Value = Lang.exportLinieParagonoweCzas;
                    ws.Cells[r + 3, 8].Value = Lang.exportLinieParagonoweNumerUnikatowy;

                    // The options text goes to column 10 here, since the table ends at column 8.
                    string[] opcje = opcjeWyboru.Replace('\t', ' ').Split('\n');
                    for (int i = 0; i < opcje.Length; i++)
                    {
                        ws.Cells[i + 1, 10].Value = opcje[i];
                        ws.Cells[i + 1, 10].StyleName = "c6";
                    }
                    ws.Column(10).Width = 50;

                    int l = r + 4;

                    // Receipts are walked in list order, and each service gets one row.
                    for (int p = 0; p < dobaBiezaca.listaParagonow.Count; p++)
                    {
                        Paragon paragon = dobaBiezaca.listaParagonow[p];
                        // A receipt with a null service list adds no rows but still advances the
                        // progress below.
                        if (paragon.uslugiCzasowe != null)
                        {
                            for (int q = 0; q < paragon.uslugiCzasowe.Count; q++)
                            {
                                ExcelRange wiersz = ws.Cells[l, 1, l, 8];
                                // Row-parity colouring as in the single-sheet line export: even
                                // rows c1, odd rows c5.
                                wiersz.StyleName = (l % 2 == 0 ? "c1" : "c5");
                                UslugaCzasowa uc = paragon.uslugiCzasowe[q];
                                ws.Cells[l, 1].Value = uc.getPoczatekUslugi();
                                ws.Cells[l, 2].Value = uc.getKoniecUslugi();
                                // Column 3, headed as the service number, takes numerCennika from
                                // the service.
                                ws.Cells[l, 3].Value = uc.numerCennika;
                                ws.Cells[l, 4].Value = paragon.getNumer();
                                ws.Cells[l, 5].Value = dobaBiezaca.numerDoby;
                                ws.Cells[l, 6].Value = paragon.data;
                                ws.Cells[l, 7].Value = paragon.czas;
                                ws.Cells[l, 8].Value = dobaBiezaca.numerUnikatowy;

                                l++;
                            }
                        }
                        // Moves the progress to the receipt index, matching the range set from the
                        // receipt count.
                        ustawSplash("", p, 0);
                    }

                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(4).AutoFit();
                    ws.Column(5).AutoFit();
                    ws.Column(6).AutoFit();
                    ws.Column(7).AutoFit();
                    ws.Column(8).AutoFit();
                    // Autofit and save happen once, after every receipt of the day has been
                    // written.
                    pck.Save();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and collected; a null CurrentRow or cell value also ends up
                // here as an exception.
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        /// <summary>
        /// Writes timed services with one sheet per day, laid out like the per-day line export: day
        /// info in row 3, optional comment in A1, headers at r + 3 and data below.
        /// </summary>
        private void zapiszXLSUCDpD(string komentarz)
        {
            // Unlike the selected-day export, service names are not checked here, so a day without
            // timed services still gets a sheet with just its header rows.
            if (listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int r = 1;
            t1 = new Thread(pokazSplash);
            string bledy = "";
            string fileName = "";
            try
            {
                fileName = zapiszPlik(xlsx);
                if (fileName == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(300);
                // Progress is counted in days here, as in the per-day line export.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileInfo newStyleExcelFile = new FileInfo(fileName);
                using (ExcelPackage pck = new ExcelPackage(newStyleExcelFile))
                {
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Company = "TELNELIX S.A.";
                    pck.Workbook.Properties.Title = Lang.uslugaCzasowa;
                    for (int dd = 0; dd < listaDob.RowCount; dd++)
                    {
                        // Reset for each sheet so that the comment adds only one row on every
                        // sheet, not one more per sheet.
                        r = 1;
                        ExcelWorksheet ws = pck.Workbook.Worksheets.Add((dd + 1).ToString());

                        DaneDoby doba = (DaneDoby)listaDob.Rows[dd].Cells[(int)kolumnyDoby.daneDoby].Value;
                        // The unique number appears once in row 3, so the table needs only seven
                        // columns and has no unique-number column.
                        ws.Cells[3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[3, 2].Value = doba.numerDoby;
                        ws.Cells[3, 3].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[3, 4].Value = doba.koniecDoby;
                        ws.Cells[3, 5].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                        ws.Cells[3, 6].Value = doba.numerUnikatowy;
                        if (komentarz != "")
                        {
                            ws.Cells[1, 1].Value = komentarz;
                            ws.Cells[1, 1].Style.WrapText = true;
                            r++;
                        }

                        ws.Cells[r + 3, 1].Value = Lang.exportPoczatekUslugiCzasowej;
                        ws.Cells[r + 3, 2].Value = Lang.exportKoniecUslugiCzasowej;
                        ws.Cells[r + 3, 3].Value = Lang.exportNumerUslugiCzasowej;
                        ws.Cells[r + 3, 4].Value = Lang.exportLinieParagonoweNumerParagonu;
                        ws.Cells[r + 3, 5].Value = Lang.exportLinieParagonoweNumerDoby;
                        ws.Cells[r + 3, 6].Value = Lang.exportLinieParagonoweData;
                        ws.Cells[r + 3, 7].Value = Lang.exportLinieParagonoweCzas;

                        // Options text in column 10 from row 1 down, one line per row, with tabs
                        // turned into spaces.
                        string[] opcje = opcjeWyboru.Replace('\t', ' ').Split('\n');
                        for (int i = 0; i < opcje.Length; i++)
                        {
                            ws.Cells[i + 1, 10].Value = opcje[i];
                            ws.Cells[i + 1, 10].StyleName = "c6";
                        }
                        ws.Column(10).Width = 50;


                        // Data starts right below the headers: row 5 without a comment, row 6 with
                        // one.
                        int l = r + 4;

                        for (int p = 0; p < doba.listaParagonow.Count; p++)
                        {
                            Paragon paragon = doba.listaParagonow[p];
                            // Receipts without a service list are skipped and leave no empty rows.
                            if (paragon.uslugiCzasowe != null)
                            {
                                for (int q = 0; q < paragon.uslugiCzasowe.Count; q++)
                                {
                                    UslugaCzasowa uc = paragon.uslugiCzasowe[q];
                                    ExcelRange wiersz = ws.Cells[l, 1, l, 7];
                                    // The colour alternates by sheet row, as in the other service
                                    // export.
                                    wiersz.StyleName = (l % 2 == 0 ? "c1" : "c5");

                                    ws.Cells[l, 1].Value = uc.getPoczatekUslugi();
                                    ws.Cells[l, 2].Value = uc.getKoniecUslugi();
                                    ws.Cells[l, 3].Value = uc.numerCennika;
                                    ws.Cells[l, 4].Value = paragon.getNumer();
                                    ws.Cells[l, 5].Value = doba.numerDoby;
                                    ws.Cells[l, 6].Value = paragon.data;
                                    ws.Cells[l, 7].Value = paragon.czas;

                                    l++;
                                }
                            }
                        }

                        // Run once the day's sheet is filled, so the widths reflect the written
                        // contents.
                        ws.Column(1).AutoFit();
                        ws.Column(2).AutoFit();
                        ws.Column(3).AutoFit();
                        ws.Column(4).AutoFit();
                        ws.Column(5).AutoFit();
                        ws.Column(6).AutoFit();
                        ws.Column(7).AutoFit();
                        ws.Column(8).AutoFit();
                        ws.Column(9).AutoFit();
                        // Moves the progress to the index of the finished day.
                        ustawSplash("", dd, 0);
                    }

                    // One save for the whole workbook after every day's sheet is built.
                    pck.Save();
                }
            }
            catch (Exception ex)
            {
                // Logged and collected, then reported after the splash has closed.
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                Enabled = true;
                BringToFront();
                Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            // An error message replaces the success message whenever any exception was caught.
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }
    }
}
