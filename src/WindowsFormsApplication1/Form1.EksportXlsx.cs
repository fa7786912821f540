/*
 * Exports loaded sales and packaging data to Excel workbooks with EPPlus (OfficeOpenXml).
 * zapiszXLS1 writes one day's goods and packaging on two sheets. zapiszXLSW lays every day of
 * listaDob side by side in three-column blocks and adds per-product totals, and zapiszZO does the
 * same for packaging in four-column blocks. All three get a path from zapiszPlik, start the splash
 * thread, load named styles from styles.xml and save the package. Errors are gathered and shown
 * after finally restores the form. The multi-day exports check splash.koniec and save a partial
 * workbook when it is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using System.IO;
using Ionic.Zip;
using System.Threading;
using System.Collections;
using OfficeOpenXml;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        private void zapiszXLS1(string komentarz)
        {
            // The selected day's sales table must exist; the check uses CurrentRow, while the
            // description is later read from SelectedRows[0].
            if (daneDni == null || daneDni[listaDob.CurrentRow.Index].sprzedaz == null)
            {
                blad("Nie odczytano danych dla tej doby!");
                return;
            }
            // offset is the header row: 1 without a comment, or 3 when the comment takes row 1.
            // Goods data starts on the row after the header, for example row 4 when a comment is
            // present.
            int offset = 1;
            t1 = new Thread(new ThreadStart(pokazSplash));
            String wyjscie = "";
            String plik = "";
            try
            {
                //tu zapiszemy plik w formacie XLS!
                plik = zapiszPlik(0);
                if (plik == "")
                {
                    return;
                }
                t1.Start();
                // A longer pause than in the PDF exports lets the splash window appear before the
                // first progress update.
                Thread.Sleep(0300);
                ustawSplash("Czekaj, trwa zapis...", 0, daneTowarow.RowCount);
                // zapiszPlik has already deleted any existing file, so the package starts empty
                // and Save writes a fresh workbook.
                FileInfo newFile = new FileInfo(plik);
                using (ExcelPackage pck = new OfficeOpenXml.ExcelPackage(newFile))
                {
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Statystyki doby");
                    // styles.xml from the application folder is loaded into the workbook's style
                    // XML so that the names c1 to c7 used below resolve. A missing or invalid file
                    // throws, and the error is reported.
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Title = "Analiza sprzedaży";
                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        offset = 3;
                    }
                    ws.Cells[offset, 1].Value = "Nazwa towaru";
                    ws.Cells[offset, 2].Value = "Stawka VAT";
                    ws.Cells[offset, 3].Value = "Ilość";
                    ws.Cells[offset, 4].Value = "Wartość";
                    int indeks = listaDob.SelectedRows[0].Index;
                    String dane = listaDob.Rows[indeks].Cells[4].Value.ToString();
                    dane = dane.Replace("\t", " ");
                    // The day description has its tabs turned into spaces and is written one line
                    // per cell in column 7, starting at row 2.
                    string[] linie = dane.Split('\n');
                    for (int i = 0; i < linie.Length; i++)
                    {
                        ws.Cells[i + 2, 7].Value = linie[i];
                        ws.Cells[i + 2, 7].StyleName = "c7";
                    }
                    ws.Column(7).AutoFit();
                    //wypisanie opcji wyboru
                    string opcje = opcjeWyboru.Replace('\t', ' ');
                    string[] liniy = opcje.Split('\n');
                    for (int i = 0; i < liniy.Length; i++)
                    {
                        // The selection lines continue directly under the description: with 5
                        // description lines in rows 2 to 6, i=0 gives 0+5+2 = row 7.
                        ws.Cells[i + linie.Length + 2, 7].Value = liniy[i];
                        ws.Cells[i + linie.Length + 2, 7].StyleName = "c6";
                    }
                    for (int i = 0; i <= daneTowarow.RowCount - 1; i++)
                    {
                        // Each goods row gets an alternating named style, c1 for even and c3 for
                        // odd, across columns 1 to ColumnCount-1, the same columns that are filled
                        // below.
                        ExcelRange ranga = ws.Cells[i + offset + 1, 1, i + offset+1, daneTowarow.ColumnCount - 1];
                        ranga.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        for (int j = 0; j < daneTowarow.ColumnCount - 1; j++)
                        {
                            DataGridViewCell pole = daneTowarow[j, i];
                            // Columns from index 2 onward are parsed with the current culture and
                            // stored as numbers so Excel can calculate with them. Text that is not
                            // a number throws FormatException and aborts the export through the
                            // catch.
                            if (j >= 2)
                            {
                                ws.Cells[i + offset + 1, j + 1].Value = double.Parse(pole.Value.ToString());
                            }
                            else
                            {
                                ws.Cells[i + offset + 1, j + 1].Value = pole.Value.ToString();
                            }
                        }
                        ustawSplash("",i,0);
                    }
                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(4).AutoFit();
                    //odczyt opakowań
                    ws = pck.Workbook.Worksheets.Add("Opakowania");
                    ws.Cells[1, 1].Value = "Nazwa opakowania";
                    ws.Cells[1, 2].Value = "Ilość sprzedana";
                    ws.Cells[1, 3].Value = "Wartość sprzedaży";
                    ws.Cells[1, 4].Value = "Ilość zwrócona";
                    ws.Cells[1, 5].Value = "Wartość zwrotów";
                    // The packaging sheet has its header in row 1 and data from row 2. The first
                    // two columns are stored as trimmed text and the rest as numbers.
                    for (int i = 0; i <= opakowania.RowCount - 1; i++)
                    {
                        ExcelRange ranga = ws.Cells[i + 2, 1, i + 2, opakowania.ColumnCount];
                        ranga.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        for (int j = 0; j <= opakowania.ColumnCount - 1; j++)
                        {
                            DataGridViewCell pole = opakowania[j, i];
                            if (j < 2)
                            {
                                ws.Cells[i + 2, j + 1].Value = pole.Value.ToString().Trim();
                            }
                            else
                            {
                                ws.Cells[i + 2, j + 1].Value = double.Parse(pole.Value.ToString());
                            }
                        }
                    }
                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(4).AutoFit();
                    ws.Column(5).AutoFit();
                    // Saving inside the using block writes the file before the package is
                    // disposed.
                    pck.Save();
                }

            }
            catch (Exception g)
            {
                fileFunctions.loguj(g.ToString());
                wyjscie += g.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null)
                {
                    if (splash.Created == true)
                    {
                        zamknijSpl();
                    }
                }


            }
            if (wyjscie != "")
            {
                blad("Podczas zapisu pojawiły się błędy:\r\n" + wyjscie);
                return;
            }
            info("Dane zostały zapisane");
        }

        private void zapiszXLSW(string komentarz)
        {
            // Only daneDni must exist; days without a sales table are skipped inside the loop.
            if (daneDni == null)
            {
                blad("Nie odczytano danych!");
                return;
            }
            t1 = new Thread(new ThreadStart(pokazSplash));
            String wyjscie = "";
            String plik = "";
            try
            { //tu zapiszemy plik w formacie XLS!
                plik = zapiszPlik(0);
                if (plik == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(0100); //uśpimy się aby utworzył się obiekt splasha tj. okienko informacyjne
                ustawSplash("Czekaj, eksport nazw...", 0, wszystkieNazwy.Count);
                FileInfo newFile = new FileInfo(plik);
                using (ExcelPackage pck = new OfficeOpenXml.ExcelPackage(newFile))
                {
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Dane całości sprzedaży");
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Company = "TELNELIX S.A.";
                    pck.Workbook.Properties.Title = "Analiza sprzedaży";
                    // The product grid uses fixed rows: day titles in row 18, column headers in
                    // row 19, and product names from row 21 because of the pre-increment of
                    // wierz_offs. Descriptions and selection text sit from row 2 upward of that
                    // area.
                    int wierz_offs = 20;
                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                    }
                    //dodajmi opcje wyboru
                    wszystkieNazwy.Sort();
                    string opcje = opcjeWyboru.Replace('\t', ' ');
                    string[] liniy = opcje.Split('\n');
                    for (int i = 0; i < liniy.Length; i++)
                    {
                        ws.Cells[i + 2, 1].Value = liniy[i];
                        ws.Cells[i + 2, 1].StyleName = "c6";
                    }

                    int postep = 0;
                    foreach (String nazwa in wszystkieNazwy)
                    {
                        ws.Cells[++wierz_offs, 1].Value = nazwa;
                        ustawSplash("", postep++, 0);
                        // When the user stops the export, the partial package is saved and the
                        // name loop ends. The day loop then sees the same flag on its first pass
                        // and stops, but the totals block after it is still written and saved.
                        if (splash.koniec == true)
                        {
                            wyjscie = "Zapis został przerwany\n";
                            pck.Save();
                            break;
                        }

                    }
                    // Per-product accumulators, indexed like the sorted name list, that collect
                    // quantity and value across all days.
                    double[] ilosci = new double[wszystkieNazwy.Count];
                    double[] wartosci = new double[wszystkieNazwy.Count];
                    double sumanaleznos = 0;
                    double sumaWsuma = 0;
                    ws.Cells[19, 1].Value = "Nazwa towaru";

                    ustawSplash("Czekaj, trwa zapis...", 1, listaDob.RowCount);
                    // Day r of listaDob occupies columns r*3+2 to r*3+4, so r=0 uses B to D and
                    // r=1 uses E to G. Cell 6 of the row gives the daneDni index a.
                    for (int r = 0; r <= listaDob.RowCount - 1; r++)
                    {
                        //ustawmy kolor wierszy
                        int a = (int)listaDob.Rows[r].Cells[6].Value;
                        using (ExcelRange ranga = ws.Cells[18, r * 3 + 2, wszystkieNazwy.Count + 20, r * 3 + 4])
                        {
                            ranga.StyleName = (r % 2 == 0) ? "c1" : "c3";
                        }
                        if (splash.koniec == true)
                        {
                            wyjscie = "Zapis został przerwany\n";
                            pck.Save();
                            break;
                        }
                        // The shared collections are cleared first. dane is then rebuilt as a new
                        // Hashtable copy of the day's sales, so the next day's Clear never empties
                        // daneDni itself.
                        linieParagonowe.Clear();
                        dane.Clear();
                        this.Update();
                        Application.DoEvents();
                        if (daneDni[a].sprzedaz != null)
                        {
                            //kopiujemy dane
                            dane = new Hashtable(daneDni[a].sprzedaz);
                            ws.Cells[18, r * 3 + 2].Value = "Raport dobowy nr " + listaDob.Rows[r].Cells[0].Value.ToString();
                            using (ExcelRange ranga = ws.Cells[18, r * 3 + 2, 18, r * 3 + 4])
                            {
                                ranga.Merge = true;
                            }
                            ws.Cells[19, r * 3 + 2].Value = "Stawka VAT";
                            ws.Cells[19, r * 3 + 3].Value = "Ilość";
                            ws.Cells[19, r * 3 + 4].Value = "Wartość";
                            //wkladamy dane
                            String opisDoby = listaDob.Rows[r].Cells[4].Value.ToString();
                            opisDoby = opisDoby.Replace("\t", " ");
                            string[] linie = opisDoby.Split('\n');
                            // Each description line is merged across the day's three columns, and
                            // its style alternates by day: c7 for even days, c2 for odd.
                            for (int i = 0; i < linie.Length; i++)
                            {
                                ws.Cells[i + 2, r * 3 + 2].Value = linie[i];
                                using (ExcelRange ranga = ws.Cells[i + 2, r * 3 + 2, i + 2, r * 3 + 4])
                                {
                                    ranga.Merge = true;

                                }
                                if (r % 2 == 0)
                                {

                                    ws.Cells[i + 2, r * 3 + 2].StyleName = "c7";
                                }
                                else
                                {
                                    ws.Cells[i + 2, r * 3 + 2].StyleName = "c2";
                                }
                            }
                            double naleznosc = double.Parse(daneDni[a].naleznosc);
                            double wsuma = double.Parse(daneDni[a].sumaWartosci);
                            ws.Cells[linie.Length, r * 3 + 2].Value = "Należność: " + String.Format("{0:# ### ### ##0.00}", naleznosc).Trim();
                            ws.Cells[linie.Length, r * 3 + 2].StyleName = "c4";
                            ws.Cells[linie.Length + 1, r * 3 + 2].Value = "Łączna suma: " + String.Format("{0:# ### ### ##0.00}", wsuma).Trim();
                            ws.Cells[linie.Length + 1, r * 3 + 2].StyleName = "c4";
                            // The due amount and total of each exported day add into sheet-wide
                            // sums, written at rows 15 and 16 after the loop.
                            sumanaleznos += naleznosc;
                            sumaWsuma += wsuma;
                            int i2 = 20;
                            foreach (String nazwic in wszystkieNazwy)
                            {
                                i2++;
                                // Each sales entry is an object array: index 0 is the VAT text, 1
                                // the quantity and 2 the value, cast to string and double. A
                                // product missing on that day leaves its three cells empty. For
                                // the first name, i2=21 gives array index 0.
                                Object[] szukane = (Object[])dane[nazwic];
                                if (szukane != null && szukane.Length != 0)
                                {
                                    ws.Cells[i2, r * 3 + 2].Value = (String)szukane[0];
                                    ws.Cells[i2, r * 3 + 3].Value = (double)szukane[1];
                                    ws.Cells[i2, r * 3 + 4].Value = (double)szukane[2];
                                    ilosci[i2 - 20 - 1] += (double)szukane[1];
                                    wartosci[i2 - 20 - 1] += (double)szukane[2];
                                }
                            }
                            ustawSplash("",r,0);
                            Application.DoEvents();
                        }
                    }
                    // The totals block sits at columns 3*RowCount+6 and +8. For 4 days the last
                    // day block ends at column 13 and the totals go in columns 18 and 20.
                    using (ExcelRange ranga = ws.Cells[19, 3 * listaDob.RowCount + 6, wszystkieNazwy.Count + 20, 3 * listaDob.RowCount + 6])
                    {
                        ranga.StyleName = "c5";
                    }
                    using (ExcelRange ranga = ws.Cells[19, 3 * listaDob.RowCount + 8, wszystkieNazwy.Count + 20, 3 * listaDob.RowCount + 8])
                    {
                        ranga.StyleName = "c4";
                    }
                    ws.Cells[15, 3 * listaDob.RowCount + 6].Value = "Łaczna należność";
                    ws.Cells[15, 3 * listaDob.RowCount + 8].Value = sumanaleznos;
                    ws.Cells[16, 3 * listaDob.RowCount + 6].Value = "Łaczna suma";
                    ws.Cells[16, 3 * listaDob.RowCount + 8].Value = sumaWsuma;
                    ws.Cells[19, 3 * listaDob.RowCount + 6].Value = "Ilość całkowita";
                    ws.Cells[19, 3 * listaDob.RowCount + 8].Value = "Wartość całkowita";
                    // Rows 21 to Count+20 receive the accumulated quantity and value of the
                    // product in the same row.
                    for (int e = 20 + 1; e <= wszystkieNazwy.Count + 20; e++)
                    {
                        ws.Cells[e, 3 * listaDob.RowCount + 6].Value = ilosci[e - 20 - 1];
                        ws.Cells[e, 3 * listaDob.RowCount + 8].Value = wartosci[e - 20 - 1];
                    }
                    // Every used column, up to 3*RowCount+9, is auto-fitted after all values are
                    // in place.
                    for (int r = 1; r < 3 * listaDob.RowCount + 10; r++)
                    {
                        ws.Column(r).AutoFit();
                    }
                    pck.Save();
                }

            }
            catch (Exception h)
            {
                fileFunctions.loguj(h.ToString());
                wyjscie += "Błąd: " + h.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.Refresh();
                if (splash != null)
                {
                    if (splash.Created == true)
                    {
                        zamknijSpl();
                    }
                }
                this.BringToFront();
                Activate();
            }
            if (wyjscie != "")
            {
                blad("Podczas zapisu pojawiły się błędy:\r\n" + wyjscie);
                return;
            }
            info("Dane zostały zapisane");

        }

        private void zapiszZO(string komentarz)
        {
            if (daneDni == null)
            {
                blad("Nie odczytano danych!");
                return;
            }
            // offsetWierz is the layout anchor: 8 without a comment, 9 with one. It places the
            // column headers at offsetWierz+1, the title row at offsetWierz+2 and packaging rows
            // from offsetWierz+3.
            int offsetWierz = 8;
            t1 = new Thread(new ThreadStart(pokazSplash));
            String wyjscie = "";
            String plik = "";
            try
            { //tu zapiszemy plik w formacie XLS!
                plik = zapiszPlik(0);
                if (plik == "")
                {
                    return;
                }
                t1.Start();
                Thread.Sleep(0100); //uśpimy się aby utworzył się obiekt splasha tj. okienko informacyjne
                ustawSplash("Czekaj, trwa zapis...", 0, listaDob.RowCount);
                FileInfo newFile = new FileInfo(plik);
                using (ExcelPackage pck = new OfficeOpenXml.ExcelPackage(newFile))
                {
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Zwroty opakowań");
                    pck.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    pck.Workbook.Properties.Author = "TELNELIX S.A.";
                    pck.Workbook.Properties.Company = "TELNELIX S.A.";
                    pck.Workbook.Properties.Title = "Analiza sprzedaży";
                    wszystkieOpakowania.Sort(); //puśćmy sortowanie

                    if (komentarz != "")
                    {
                        ws.Cells[1, 1].Value = komentarz;
                        ws.Cells[1, 1].Style.WrapText = true;
                        offsetWierz++;
                    }
                    //wypisz opcje wyboru
                    int lola = offsetWierz; //zapamietamy
                    string opcje = opcjeWyboru.Replace('\t', ' ');
                    string[] liniy = opcje.Split('\n');
                    for (int i = 0; i < liniy.Length; i++)
                    {
                        ws.Cells[lola+i-6, 1].Value = liniy[i];
                        ws.Cells[lola+i-6, 1].StyleName = "c6";
                    }
                    foreach (String nazwa in wszystkieOpakowania)
                    {
                        ws.Cells[3+lola++, 1].Value = nazwa;
                    }
                    double[] ilosci = new double[wszystkieOpakowania.Count];
                    double[] wartosci = new double[wszystkieOpakowania.Count];
                    double[] zilosci = new double[wszystkieOpakowania.Count];
                    double[] zwartosci = new double[wszystkieOpakowania.Count];
                    ws.Cells[offsetWierz + 2, 1].Value = "Nazwa opakowania";
                    // Day r fills columns 4r+2 to 4r+5, so r=0 uses B to E. The splash flag is
                    // checked before each day, and a stop saves what has been written so far.
                    for (int r = 0; r <= listaDob.RowCount - 1; r++)
                    {
                        if (splash.koniec == true)
                        {
                            wyjscie = "Zapis został przerwany\n";
                            pck.Save();
                            break;
                        }
                        linieOpakowan.Clear();
                        daneOpakowan.Clear();
                        int a = (int)listaDob.Rows[r].Cells[6].Value;
                        if (daneDni[a].zwroty != null)
                        {
                            // A fresh copy of the day's returns table is taken, so clearing
                            // daneOpakowan on the next day leaves daneDni untouched.
                            daneOpakowan = new Hashtable(daneDni[a].zwroty);
                            // lola is reset to the title row for every day, so each day's data
                            // rows line up with the name rows written once in column 1.
                            lola = offsetWierz + 2;
                            ws.Cells[lola, 4 * r + 2].Value = "Raport dobowy " + listaDob.Rows[r].Cells[0].Value.ToString() + " (" + listaDob.Rows[r].Cells[1].Value.ToString() + ")";
                            using (ExcelRange ranga = ws.Cells[lola, 4 * r + 2, lola, 4 * r + 5])
                            {
                                ranga.Merge = true;
                            }
                            ExcelRange naglowek = ws.Cells[lola - 1, 4 * r + 2, lola, 4 * r + 5];
                            if (r % 2 == 0)
                            {
                                naglowek.StyleName = "c1";
                            }
                            else
                            {
                                naglowek.StyleName = "c3";
                            }
                            ws.Cells[lola - 1, 4 * r + 2].Value = "Ilość sprzedana";
                            ws.Cells[lola - 1, 4 * r + 3].Value = "Wartość sprzedaży";
                            ws.Cells[lola - 1, 4 * r + 4].Value = "Ilość zwrócona";
                            ws.Cells[lola - 1, 4 * r + 5].Value = "Wartość zwrotów";
                            ws.Column(4 * r + 2).AutoFit();
                            ws.Column(4 * r + 3).AutoFit();
                            ws.Column(4 * r + 4).AutoFit();
                            ws.Column(4 * r + 5).AutoFit();
                            foreach (String nazwic in wszystkieOpakowania)
                            {
                                lola++;
                                ExcelRange ranga = ws.Cells[lola, 4 * r + 2, lola, 4 * r + 5];
                                if (r % 2 == 0)
                                {
                                    ranga.StyleName = "c1";
                                }
                                else
                                {
                                    ranga.StyleName = "c3";
                                }
                                // Each packaging entry holds four doubles in the order of the four
                                // headers: quantity sold, sales value, quantity returned, return
                                // value. Row lola maps to array index lola-offsetWierz-3, so the
                                // first packaging row gives index 0.
                                Object[] szukane = (Object[])daneOpakowan[nazwic];
                                if (szukane != null && szukane.Length != 0)
                                {

                                    ws.Cells[lola, 4 * r + 2].Value = (double)szukane[0];
                                    ws.Cells[lola, 4 * r + 3].Value = (double)szukane[1];
                                    ws.Cells[lola, 4 * r + 4].Value = (double)szukane[2];
                                    ws.Cells[lola, 4 * r + 5].Value = (double)szukane[3];

                                    ilosci[lola - offsetWierz - 3] += (double)szukane[0];
                                    wartosci[lola - offsetWierz - 3] += (double)szukane[1];
                                    zilosci[lola - offsetWierz - 3] += (double)szukane[2];
                                    zwartosci[lola - offsetWierz - 3] += (double)szukane[3];
                                }
                            }
                            ustawSplash("", r, 0);
                            Application.DoEvents();
                        }
                    }
                    // The totals block follows the last day block directly. With 3 days the last
                    // block ends at column 13 and the totals take columns 14 to 17, with styles c5
                    // and c4 alternating.
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 2].Value = "Ilość całkowita";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 2].StyleName = "c5";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 3].Value = "Wartość całkowita";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 3].StyleName = "c4";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 4].Value = "Ilość całk. zwrotów";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 4].StyleName = "c5";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 5].Value = "Wartość całk. zwrotów";
                    ws.Cells[offsetWierz + 2, 4 * listaDob.RowCount + 5].StyleName = "c4";
                    // Each row from offsetWierz+3 carries the summed values of the packaging name
                    // in the same row of column 1.
                    for (int e = offsetWierz + 3; e < wszystkieOpakowania.Count + offsetWierz + 3; e++)
                    {
                        ws.Cells[e, 4 * listaDob.RowCount + 2].Value = ilosci[e - offsetWierz - 3];
                        ws.Cells[e, 4 * listaDob.RowCount + 2].StyleName = "c5";
                        ws.Cells[e, 4 * listaDob.RowCount + 3].Value = wartosci[e - offsetWierz - 3];
                        ws.Cells[e, 4 * listaDob.RowCount + 3].StyleName = "c4";
                        ws.Cells[e, 4 * listaDob.RowCount + 4].Value = zilosci[e - offsetWierz - 3];
                        ws.Cells[e, 4 * listaDob.RowCount + 4].StyleName = "c5";
                        ws.Cells[e, 4 * listaDob.RowCount + 5].Value = zwartosci[e - offsetWierz - 3];
                        ws.Cells[e, 4 * listaDob.RowCount + 5].StyleName = "c4";
                    }
                    ws.Column(4 * listaDob.RowCount + 2).AutoFit();
                    ws.Column(4 * listaDob.RowCount + 3).AutoFit();
                    ws.Column(4 * listaDob.RowCount + 4).AutoFit();
                    ws.Column(4 * listaDob.RowCount + 5).AutoFit();
                    ws.Column(1).AutoFit();
                    ws.Column(2).AutoFit();
                    ws.Column(3).AutoFit();
                    ws.Column(4).AutoFit();
                    // The single save after the totals writes the complete workbook; the early
                    // saves happen only when the user stops the export.
                    pck.Save();
                }

            }
            catch (Exception g)
            {
                fileFunctions.loguj(g.ToString());
                wyjscie = wyjscie + "Błąd: " + g.ToString() + "\r\n";
            }
            finally
            {
                // The splash is closed before the form is brought to the front, so the main window
                // ends up on top once the export finishes.
                this.Enabled = true;
                this.Refresh();
                if (splash != null)
                {
                    if (splash.Created == true)
                    {
                        zamknijSpl();
                    }
                }
                this.BringToFront();
                Activate();
            }
            if (wyjscie != "")
            {
                blad("Podczas zapisu pojawiły się błędy:\r\n" + wyjscie);
                return;
            }
            info("Dane zostały zapisane");
        }        
    }
}
