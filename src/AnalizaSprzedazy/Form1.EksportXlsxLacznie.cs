/*
 * Writes period-wide exports to new .xlsx workbooks through EPPlus: the summed product grid with
 * one extra sheet per entry of daneDlaEtykiet, the summed packaging grid, and the receipt lines of
 * the current day. Each method checks that listaDob and sprzedazLaczna have rows, asks
 * zapiszPlik(xlsx) for a path, starts pokazSplash on t1, and fills the sheet while reporting
 * progress through ustawSplash. Exceptions are logged and collected in bledy. The finally block
 * restores the form and closes the splash, after which blad or info reports the outcome;
 * cancelling the file choice returns without any message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;


using System.Management;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;


namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {

        void zapiszCS(string komentarz)
        {
            // Both the day list and the summed grid must have rows, otherwise the user gets an
            // error and nothing is written.
            if (this.listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            // Header row: 1, or 2 when a comment occupies row 1.
            int wierszStart = 1;
            t1 = new System.Threading.Thread(pokazSplash);
            string bledy = "";
            string f = "";
            try
            {
                
                // An empty path returns; the finally block still re-enables the form, but no
                // message follows.
                f = zapiszPlik(xlsx);
                if (f == "")
                {
                    return;
                }
                
                t1.Start();
                // Pauses this thread after the splash thread starts and before the first
                // ustawSplash call.
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);

                FileInfo newFile = new FileInfo(f);

                using (ExcelPackage xlPackage = new ExcelPackage(newFile))
                {
                    ExcelWorksheet arkusz1 = xlPackage.Workbook.Worksheets.Add(Lang.Laczny_raport_okresowy);

                    xlPackage.Workbook.StylesXml.Load(Application.StartupPath+"\\styles.xml");
                    xlPackage.Workbook.Properties.Author = "TELNELIX S.A.";
                    xlPackage.Workbook.Properties.Company = "TELNELIX S.A.";
                    xlPackage.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
                    if (komentarz != "")
                    {
                        arkusz1.Cells[1, 1].Value = komentarz;
                        arkusz1.Cells[1, 1].Style.WrapText = true;
                        wierszStart += 1;
                    }
                    // The header row leaves column 2 without a label, although data is written to
                    // it below.
                    arkusz1.Cells[wierszStart, 1].Value = Lang.__Nazwa_towaru.Replace("&","");
                    arkusz1.Cells[wierszStart, 3].Value = Lang.__Ilosc.Replace("&", "");
                    arkusz1.Cells[wierszStart, 4].Value = Lang.Wartosc.Replace("&", "");
                    // The selection option lines go to column F starting just below the header,
                    // and the column width is then set to 50 rather than auto-fitted.
                    string k1 = opcjeWyboru.Replace('\t',' ');
                    string[] ks1 = k1.Split('\n');
                    for (int i = 0; i < ks1.Length; i++)
                    {
                        arkusz1.Cells[i + wierszStart + 1, 6].Value = ks1[i];
                        arkusz1.Cells[i + wierszStart + 1, 6].StyleName = "c6";
                    }
                    arkusz1.Column(6).Width = 50;
                    // Grid row i goes to sheet row i+wierszStart+1, and the last grid column is
                    // not copied. The first two columns are trimmed text; the rest go through
                    // double.Parse, so text that does not parse aborts the export into bledy.
                    for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                    {
                        ExcelRange r = arkusz1.Cells[i + wierszStart + 1, 1, i + wierszStart + 1, sprzedazLaczna.ColumnCount-1];
                        r.StyleName = i % 2 == 0 ? "c1" : "c3";
                        for (int j = 0; j < sprzedazLaczna.ColumnCount-1; j++)
                        {
                            DataGridViewCell cell = sprzedazLaczna[j, i];
                            if (j < 2)
                            {
                                arkusz1.Cells[i + wierszStart + 1, j + 1].Value = sprzedazLaczna[j, i].Value.ToString().Trim();
                            }
                            else
                            {
                                arkusz1.Cells[i + wierszStart + 1, j + 1].Value = double.Parse(sprzedazLaczna[j, i].Value.ToString());
                            }

                        }
                        ustawSplash("", i, 0);
                    }
                    arkusz1.Column(1).AutoFit();
                    arkusz1.Column(2).AutoFit();
                    arkusz1.Column(3).AutoFit();
                    arkusz1.Column(4).AutoFit();
                    // Adds one sheet per key, named by that key. Add throws if the name is already
                    // used in the workbook (for example, the same text as the first sheet), and
                    // the whole export then fails.
                    foreach (string key in daneDlaEtykiet.Keys)
                    {
                        arkusz1 = xlPackage.Workbook.Worksheets.Add(key);

                        // Label and value pairs fill rows 1 to 15 in columns A and B.
                        daneEtykiety d = (daneEtykiety)daneDlaEtykiet[key];
                        arkusz1.Cells[1, 1].Value = Lang._Etykieta_karty;
                        arkusz1.Cells[1, 2].Value = key;

                        arkusz1.Cells[2, 1].Value = Lang.NIP;
                        arkusz1.Cells[2, 2].Value = d.nip;
                        arkusz1.Cells[3, 1].Value = Lang.____Numer_unikatowy;
                        arkusz1.Cells[3, 2].Value = d.numerUnikatowy;
                        arkusz1.Cells[4, 1].Value = Lang.Model;
                        arkusz1.Cells[4, 2].Value = d.model;
                        arkusz1.Cells[5, 1].Value = Lang.Tryb_fiskalny;
                        arkusz1.Cells[5, 2].Value = d.fiskalna;

                        // A period boundary is shown only when the field splits into exactly two
                        // '|' parts, joined by Lang.r_g; "x|y" becomes x + r_g + y, and any other
                        // shape becomes "-".
                        string[] pdh = d.pDoby.Split('|');
                        string pD = "";
                        if (pdh.Length == 2)
                        {
                            pD = pdh[0] + Lang.r_g + pdh[1];
                        }
                        else
                        {
                            pD = "-";
                        }
                        arkusz1.Cells[6, 1].Value = Lang.Poczatek_okresu;
                        arkusz1.Cells[6, 2].Value = pD;

                        pdh = d.kDoby.Split('|');
                        if (pdh.Length == 2)
                        {
                            pD = pdh[0] + Lang.r_g + pdh[1];
                        }
                        else
                        {
                            pD = "-";
                        }
                        arkusz1.Cells[7, 1].Value = Lang.Koniec_okresu;
                        arkusz1.Cells[7, 2].Value = pD;

                        // Receipt fields need three parts: "a|b|c" becomes "c (a" + r_g + "b)",
                        // and anything else becomes "-".
                        pdh = d.pParagon.Split('|');
                        if (pdh.Length == 3)
                        {
                            pD = pdh[2] + " (" + pdh[0] + Lang.r_g + pdh[1] + ")";
                        }
                        else
                        {
                            pD = "-";
                        }
                        arkusz1.Cells[8, 1].Value = Lang._Pierwszy_paragon;
                        arkusz1.Cells[8, 2].Value = pD;

                        pdh = d.oParagon.Split('|');
                        if (pdh.Length == 3)
                        {
                            pD = pdh[2] + " (" + pdh[0] + Lang.r_g + pdh[1] + ")";
                        }
                        else
                        {
                            pD = "-";
                        }
                        arkusz1.Cells[9, 1].Value = Lang.Ostatni_paragon;
                        arkusz1.Cells[9, 2].Value = pD;

                        arkusz1.Cells[10, 1].Value = Lang.Waluta;
                        arkusz1.Cells[10, 2].Value = d.waluta;
                        arkusz1.Cells[11, 1].Value = Lang._Zakonczonych_paragonow;
                        arkusz1.Cells[11, 2].Value = d.iloscParagonow;
                        // The count and amount values are centered in column B.
                        arkusz1.Cells[11, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        arkusz1.Cells[12, 1].Value = Lang.Laczna_naleznosc_raportow_dobowych;
                        arkusz1.Cells[12, 2].Value = d.lacznaNaleznosc;
                        arkusz1.Cells[12, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        arkusz1.Cells[13, 1].Value = Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow;
                        arkusz1.Cells[13, 2].Value = d.lacznaSumaDobowa;
                        arkusz1.Cells[13, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        // The long label wraps instead of widening column A.
                        arkusz1.Cells[13, 1].Style.WrapText = true;
                        arkusz1.Cells[14, 1].Value = Lang.__Anulowanych_paragonow;
                        arkusz1.Cells[14, 2].Value = d.anulParagonow;
                        arkusz1.Cells[14, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        arkusz1.Cells[15, 1].Value = Lang.Anulowanych_pozycji;
                        arkusz1.Cells[15, 2].Value = d.anulPozycji;
                        arkusz1.Cells[15, 2].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                        arkusz1.Column(1).AutoFit();
                        arkusz1.Column(2).AutoFit();
                    }
                    // Saved once, after the main sheet and all per-key sheets are written.
                    xlPackage.Save();
                }
            }
            catch (Exception ex)
            {
                // The stack trace is logged and also shown to the user in the error message.
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                // Runs on success, on failure and on the cancel return; zamknijSpl is called only
                // if the splash exists and was created.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        void zapiszOPxls(string komentarz)
        {
            if (this.listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            // This guard tests sprzedazLaczna while the rows come from opakowaniaLacznie, so an
            // empty opakowaniaLacznie still produces a sheet with headers only.
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int wierszStart = 1;
            t1 = new System.Threading.Thread(pokazSplash);
            string bledy = "";
            string f = "";
            try
            {

                f = zapiszPlik(xlsx);
                if (f == "")
                {
                    return;
                }

                t1.Start();
                System.Threading.Thread.Sleep(300);
                // Progress range is the number of packaging rows.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);

                FileInfo newFile = new FileInfo(f);

                using (ExcelPackage xlPackage = new ExcelPackage(newFile))
                {
                    // The '&' is removed from the sheet name and from the title.
                    ExcelWorksheet arkusz1 = xlPackage.Workbook.Worksheets.Add(Lang.Laczna_sprzedazzwrot_opakowan.Replace("&",""));

                    xlPackage.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    xlPackage.Workbook.Properties.Author = "TELNELIX S.A.";
                    xlPackage.Workbook.Properties.Company = "TELNELIX S.A.";
                    xlPackage.Workbook.Properties.Title = Lang.Laczna_sprzedazzwrot_opakowan.Replace("&", "");
                    if (komentarz != "")
                    {
                        arkusz1.Cells[1, 1].Value = komentarz;
                        arkusz1.Cells[1, 1].Style.WrapText = true;
                        wierszStart += 1;
                    }
                    // The headers sit three rows below the start row, leaving room above; without
                    // a comment they are on row 4.
                    arkusz1.Cells[wierszStart+3, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
                    arkusz1.Cells[wierszStart+3, 2].Value = Lang.Ilosc_sprzedana.Replace("&", "");
                    arkusz1.Cells[wierszStart+3, 3].Value = Lang.Wartosc_sprzedazy.Replace("&", "");
                    arkusz1.Cells[wierszStart+3, 4].Value = Lang._Ilosc_zwrocona.Replace("&", "");
                    arkusz1.Cells[wierszStart+3, 5].Value = Lang._Wartosc_zwrotow.Replace("&", "");

                    string k1 = opcjeWyboru.Replace('\t', ' ');
                    string[] ks1 = k1.Split('\n');
                    for (int i = 0; i < ks1.Length; i++)
                    {
                        // The option lines always start at row 1 of column G, whether or not a
                        // comment is present.
                        arkusz1.Cells[i + 1, 7].Value = ks1[i];
                        arkusz1.Cells[i + 1, 7].StyleName = "c6";
                    }
                    arkusz1.Column(7).Width = 50;
                    // Grid row i goes to sheet row i+wierszStart+4, so without a comment the data
                    // starts at row 5. All grid columns are copied; only the first is text and the
                    // rest are parsed as numbers.
                    for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                    {
                        ExcelRange r = arkusz1.Cells[i + wierszStart + 4, 1, i + wierszStart + 4, opakowaniaLacznie.ColumnCount];
                        r.StyleName = i % 2 == 0 ? "c1" : "c3";
                        for (int j = 0; j <=opakowaniaLacznie.ColumnCount-1; j++)
                        {
                            DataGridViewCell cell = opakowaniaLacznie[j, i];
                            if (j < 1)
                            {
                                arkusz1.Cells[i + wierszStart + 4, j + 1].Value = opakowaniaLacznie[j, i].Value.ToString().Trim();
                            }
                            else
                            {
                                arkusz1.Cells[i + wierszStart + 4, j + 1].Value = double.Parse(opakowaniaLacznie[j, i].Value.ToString());
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    arkusz1.Column(1).AutoFit();
                    arkusz1.Column(2).AutoFit();
                    arkusz1.Column(3).AutoFit();
                    arkusz1.Column(4).AutoFit();
                    arkusz1.Column(5).AutoFit();
                    xlPackage.Save();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        /// <summary>
        /// Although its guards test the summed grids, it exports only the receipts of the day in
        /// the current listaDob row.
        /// </summary>
        void zapiszXLSLinieparagonowe(string komentarz) {
            if (this.listaDob.RowCount == 0)
            {
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }
            if (sprzedazLaczna.RowCount == 0)
            {
                blad(Lang.Brak_danych_o_sprzedazy);
                return;
            }
            int wierszStart = 1;
            t1 = new System.Threading.Thread(pokazSplash);
            string bledy = "";
            string f = "";
            try
            {

                f = zapiszPlik(xlsx);
                if (f == "")
                {
                    return;
                }
                // Read after the path is chosen. A missing current row throws here and the
                // exception is reported as a save error; the splash range is the number of
                // receipts in that day.
                DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                t1.Start();
                System.Threading.Thread.Sleep(300);
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dd.listaParagonow.Count);

                FileInfo newFile = new FileInfo(f);

                using (ExcelPackage xlPackage = new ExcelPackage(newFile))
                {
                    ExcelWorksheet arkusz1 = xlPackage.Workbook.Worksheets.Add(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));

                    xlPackage.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    xlPackage.Workbook.Properties.Author = "TELNELIX S.A.";
                    xlPackage.Workbook.Properties.Company = "TELNELIX S.A.";
                    xlPackage.Workbook.Properties.Title = Lang.linieParagonoweZwrotowDziennie.Replace("&", "");
                    if (komentarz != "")
                    {
                        arkusz1.Cells[1, 1].Value = komentarz;
                        arkusz1.Cells[1, 1].Style.WrapText = true;
                        wierszStart += 1;
                    }
                    // Day number, end of day and unique number fill rows wierszStart+3 to +5; the
                    // column headers are on +7 and the receipt lines start on +8.
                    arkusz1.Cells[wierszStart + 3, 1].Value = Lang.exportLinieParagonoweNumerDoby;
                    arkusz1.Cells[wierszStart + 3, 2].Value = dd.numerDoby;
                    arkusz1.Cells[wierszStart + 4, 1].Value = Lang.exportLinieParagonoweData;
                    arkusz1.Cells[wierszStart + 4, 2].Value = dd.koniecDoby;
                    arkusz1.Cells[wierszStart + 5, 1].Value = Lang.exportLinieParagonoweNumerUnikatowy;
                    arkusz1.Cells[wierszStart + 5, 2].Value = dd.numerUnikatowy;

                    arkusz1.Cells[wierszStart + 7, 1].Value = Lang.exportLinieParagonoweNazwa;
                    arkusz1.Cells[wierszStart + 7, 2].Value = Lang.exportLinieParagonoweIlość;
                    arkusz1.Cells[wierszStart + 7, 3].Value = Lang.exportLinieParagonoweCena;
                    arkusz1.Cells[wierszStart + 7, 4].Value = Lang.exportLinieParagonoweWartość;
                    arkusz1.Cells[wierszStart + 7, 5].Value = Lang.exportLinieParagonoweStawka;
                    arkusz1.Cells[wierszStart + 7, 6].Value = Lang.exportLinieParagonoweNumerParagonu;
                    arkusz1.Cells[wierszStart + 7, 7].Value = Lang.exportLinieParagonoweNumerDoby;
                    arkusz1.Cells[wierszStart + 7, 8].Value = Lang.exportLinieParagonoweData;
                    arkusz1.Cells[wierszStart + 7, 9].Value = Lang.exportLinieParagonoweCzas;
                    string k1 = opcjeWyboru.Replace('\t', ' ');
                    string[] ks1 = k1.Split('\n');
                    for (int i = 0; i < ks1.Length; i++)
                    {
                        // The option lines go to column M from row 1, with the width fixed at 50.
                        arkusz1.Cells[i + 1, 13].Value = ks1[i];
                        arkusz1.Cells[i + 1, 13].StyleName = "c6";
                    }
                    arkusz1.Column(13).Width = 50;
                    int pocz = wierszStart + 8;
                    for (int i = 0; i < dd.listaParagonow.Count; i++)
                    {
                        Paragon p = dd.listaParagonow[i];
                        // The style block spans all of the receipt's item and return rows;
                        // Math.Max keeps at least one row for an empty receipt. A receipt with 2
                        // items and 1 return starting at row 9 styles rows 9 to 11, and the style
                        // alternates between c1 and c5.
                        ExcelRange s2 = arkusz1.Cells[pocz, 1, Math.Max(pocz, pocz + p.listaZwrotow.Count + p.listaPozycji.Count - 1),9];
                        s2.StyleName = i % 2 == 0 ? "c1" : "c5";
                        // Item lines come first, then return lines. pocz advances only on the last
                        // cell of each row, so the next receipt starts directly below.
                        for (int j = 0; j < dd.listaParagonow[i].listaPozycji.Count; j++)
                        {
                            LiniaParagonowa lp = p.listaPozycji[j];
                            arkusz1.Cells[pocz, 1].Value = lp.nazwa;
                            arkusz1.Cells[pocz, 2].Value = lp.ilosc;
                            arkusz1.Cells[pocz, 3].Value = lp.cena;
                            arkusz1.Cells[pocz, 4].Value = lp.wartosc;
                            arkusz1.Cells[pocz, 5].Value = lp.stawka;
                            arkusz1.Cells[pocz, 6].Value = p.getNumer();
                            arkusz1.Cells[pocz, 7].Value = dd.numerDoby;
                            arkusz1.Cells[pocz, 8].Value = p.data;
                            arkusz1.Cells[pocz++, 9].Value = p.czas;
                        }
                        // Return lines use the same nine columns and repeat the receipt's number,
                        // day, date and time.
                        for (int j = 0; j < dd.listaParagonow[i].listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa lp = p.listaZwrotow[j];
                            arkusz1.Cells[pocz, 1].Value = lp.nazwa;
                            arkusz1.Cells[pocz, 2].Value = lp.ilosc;
                            arkusz1.Cells[pocz, 3].Value = lp.cena;
                            arkusz1.Cells[pocz, 4].Value = lp.wartosc;
                            arkusz1.Cells[pocz, 5].Value = lp.stawka;
                            arkusz1.Cells[pocz, 6].Value = p.getNumer();
                            arkusz1.Cells[pocz, 7].Value = dd.numerDoby;
                            arkusz1.Cells[pocz, 8].Value = p.data;
                            arkusz1.Cells[pocz++, 9].Value = p.czas;
                        }
                        // Progress advances once per receipt, not once per line.
                        ustawSplash("", i, 0);
                    }
                    arkusz1.Column(1).AutoFit();
                    arkusz1.Column(2).AutoFit();
                    arkusz1.Column(3).AutoFit();
                    arkusz1.Column(4).AutoFit();
                    arkusz1.Column(5).AutoFit();
                    arkusz1.Column(6).AutoFit();
                    arkusz1.Column(7).AutoFit();
                    arkusz1.Column(8).AutoFit();
                    arkusz1.Column(9).AutoFit();
                    // All nine data columns are auto-fitted before the single save.
                    xlPackage.Save();
                }
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                bledy += ex.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                {
                    zamknijSpl();
                }
            }
            if (bledy != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
            }
            else
            {
                info(Lang.Dane_zostaly_zapisane);
            }
        }

    }
}
