/*
 * Builds three more PDF reports from the form's data. The first is a packaging sale and return
 * summary copied from the opakowaniaLacznie grid, with two totals. The second lists the sales and
 * return lines of the selected day, and the third lists the same lines for every day in listaDob,
 * each under its own header. All three ask for a path through zapiszPlik, start the splash thread,
 * write with iTextSharp while calling ustawSplash, and in finally restore the form and close the
 * splash. Caught exceptions are logged via fileFunctions.loguj and collected in wyjatki; when that
 * text is not empty, blad reports it instead of the success message from info.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.VisualStyles;
using System.Management;
using System.Security.Cryptography;

using iTextSharp.text.pdf;

using iTextSharp.text;


namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        #region zapis
        /// <summary>
        /// Writes the packaging report: a cell-by-cell copy of the opakowaniaLacznie grid, followed
        /// by the totals calkowitaSprzedazOpakowan and calkowityZwrotOpakowan.
        /// </summary>
        void zapiszPDFOp(string komentarz)
        {
            // Without packaging data the method reports an error and stops before any file prompt
            // or splash thread; this return is outside try, so finally does not run here.
            if (daneOpakowan == null)
            {
                blad(Lang.Brak_danych_o_opakowaniach);
                return;
            }

            // As in the other exports, the splash thread is created here but started only after a
            // file has been chosen.
            t1 = new Thread(new ThreadStart(pokazSplash));
            string wyjatki = "";
            string plik = "";
            // Declared outside try so the catch can close the stream when writing fails part way.
            FileStream wyjscie = null;

            try
            {
                // An empty path returns from inside try; finally still restores the form, but the
                // success message is skipped.
                plik = zapiszPlik(pdf);
                if (plik == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                // The progress range is the number of grid rows; the loop reports each row index
                // as it is copied.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
                wyjscie = new FileStream(plik, FileMode.Create);
                Document pdfDoc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(pdfDoc, wyjscie);
                writer.SetPdfVersion(PdfWriter.PdfVersion14);
                // The writer targets PDF 1.4 and gets numeracjaStron as its page-event handler
                // before the document is opened, so the handler is in place for the first page.
                writer.PageEvent = new numeracjaStron();



                pdfDoc.AddAuthor("TELNELIX S.A.");
                pdfDoc.AddSubject(Lang.Analiza_sprzedazy);
                pdfDoc.AddTitle(Lang._Sprzedazzwrot_opakowan);
                pdfDoc.AddCreationDate();
                pdfDoc.Open();

                // Same font set-up as the other exports: the system font folder is registered,
                // Cp1250 is used so Polish letters render, and the font is embedded. Headings use
                // the 14-point bold font and table text the 10-point one.
                FontFactory.RegisterDirectory("c:\\windows\\Fonts");
                Font czcionkaAkapit = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font czcionkaNaglowek = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font czcionkaTabeli = FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                int wywolany = listaDob.SelectedRows.Count > 0 ? listaDob.SelectedRows[0].Index : -1;
                Paragraph naglowek;
                // Unlike the line reports, the heading here uses the 14-point czcionkaNaglowek.
                naglowek = new Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ, czcionkaNaglowek);
                naglowek.Alignment = Element.ALIGN_CENTER;
                pdfDoc.Add(naglowek);
                Paragraph par;
                if (komentarz != "")
                {
                    par = new Paragraph(komentarz + "\r\n");
                    pdfDoc.Add(par);
                }
                par = new Paragraph("", czcionkaNaglowek);
                // The first line of opcjeWyboru is the caption. Each following line is split at a
                // tab into a label and a value for the two-column table, and a line without a tab
                // throws and is reported through the catch.
                string[] wierszeTxtParametrow = opcjeWyboru.Split('\n');
                par = new Paragraph(wierszeTxtParametrow[0], czcionkaNaglowek);
                PdfPTable tabelaP = new PdfPTable(2);
                for (int i = 1; i < wierszeTxtParametrow.Length; i++)
                {
                    string[] dane = wierszeTxtParametrow[i].Split('\t');
                    tabelaP.AddCell(new Phrase(dane[0], czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(dane[1], czcionkaTabeli));
                }
                par.Add(tabelaP);
                par.Add(new Chunk(Chunk.Newline));
                pdfDoc.Add(par);

                // The packaging section starts on a new page; its caption and table share one
                // paragraph.
                pdfDoc.NewPage();
                par = new Paragraph("", czcionkaNaglowek);
                par.Add(new Chunk(Lang.Informacja_o_sprzedazyzwrocie_opakowan));
                par.Add(new Chunk(Chunk.Newline));


                // Five relative widths add up to 100, so the name column gets 40% and each
                // quantity or value column 15%.
                tabelaP = new PdfPTable(new float[] { 40, 15, 15,15,15});

                // Header cells use the bold 14-point font, unlike the 10-point data cells.
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.Nazwa_opakowania, czcionkaNaglowek)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.Ilosc_sprzedana, czcionkaNaglowek)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.Wartosc_sprzedazy, czcionkaNaglowek)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang._Ilosc_zwrocona, czcionkaNaglowek)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang._Wartosc_zwrotow, czcionkaNaglowek)));

                // Walks the grid row by row and column by column, so cells enter the table in
                // reading order.
                for (int y = 0; y < opakowaniaLacznie.RowCount; y++)
                {
                    for (int x = 0; x < opakowaniaLacznie.ColumnCount; x++)
                    {
                        // The DataGridView indexer takes the column first, then the row.
                        DataGridViewCell komorka = opakowaniaLacznie[x, y];
                        // Values are written as trimmed text; a cell whose Value is null makes
                        // ToString throw, and the export ends in the catch.
                        PdfPCell pdfPCell1 = new PdfPCell(new Phrase(komorka.Value.ToString().Trim(), czcionkaTabeli));
                        // Stripes by grid row: row 0 is green-tinted (192,250,192), row 1
                        // blue-tinted (192,192,250), row 2 green again.
                        if (y % 2 == 0)
                            pdfPCell1.BackgroundColor = new BaseColor(192, 250, 192);
                        else
                            pdfPCell1.BackgroundColor = new BaseColor(192, 192, 250);
                        // AddCell fills the five columns left to right and wraps to a new row, so
                        // grid rows map one to one onto table rows only when the grid has five
                        // columns.
                        tabelaP.AddCell(pdfPCell1);
                    }
                    ustawSplash("", y, 0);
                }
                par.Add(tabelaP);
                pdfDoc.Add(par);
                par = new Paragraph("", czcionkaNaglowek);
                par.Add(new Chunk(Chunk.Newline));
                // The custom format puts a literal space before each group of three digits, and
                // Trim removes any leading spaces left by unused # positions. For 1234.5 the text
                // is "1 234", then the current culture's decimal separator, then "50".
                par.Add(new Chunk(Lang.Laczna_suma_sprzedazy_opakowan+": " + string.Format("{0:# ### ### ##0.00}", calkowitaSprzedazOpakowan).Trim()));
                par.Add(new Chunk(Chunk.Newline));
                // The return total uses the same format and trimming as the sales total above.
                par.Add(new Chunk(Lang.Laczna_suma_zwrotow_opakowan+": " + string.Format("{0:# ### ### ##0.00}", calkowityZwrotOpakowan).Trim()));
                pdfDoc.Add(par);
                pdfDoc.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                wyjatki += ex.ToString() + "\r\n";
                // Closes the output stream when the failure came after it was opened; it is still
                // null if the failure happened before the FileStream was created.
                if (wyjscie != null) wyjscie.Close();
            }
            finally
            {
                // Runs on every path through try, including the empty-path return, so the form is
                // enabled and brought forward again.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            // The return after blad keeps the success message from also appearing.
            if (wyjatki != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }
       
        /// <summary>
        /// Writes the sales and return lines of the day row currently selected in listaDob in a
        /// nine-column table, preceded by the day's number, closing date and unique number.
        /// </summary>
        void zapiszPDFLP1(string komentarz)
        {

            t1 = new Thread(new ThreadStart(pokazSplash));
            string wyjatki = "";
            string plik = "";

            try
            {

                // The selected day is read before the file prompt. A missing current row, or a
                // cell that does not hold DaneDoby, therefore fails before any dialog opens, and
                // the failure is reported through the catch.
                DaneDoby dobaDane = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                plik = zapiszPlik(pdf);
                if (plik == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                // Progress counts the receipts of the selected day; the loop reports each receipt
                // index once that receipt is done.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, dobaDane.listaParagonow.Count);
                FileStream wyjscie = new FileStream(plik, FileMode.Create);
                Document pdfDoc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(pdfDoc, wyjscie);
                writer.SetPdfVersion(PdfWriter.PdfVersion14);
                writer.PageEvent = new numeracjaStron();



                pdfDoc.AddAuthor("TELNELIX S.A.");
                pdfDoc.AddSubject(Lang.Analiza_sprzedazy);
                // The title, the heading and the section caption all use the same localized text
                // with '&' characters removed.
                pdfDoc.AddTitle(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                pdfDoc.AddCreationDate();
                pdfDoc.Open();

                FontFactory.RegisterDirectory("c:\\windows\\Fonts");
                Font czcionkaAkapit = FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font czcionkaNaglowek = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font czcionkaTabeli = FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph naglowek;
                naglowek = new Paragraph(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""), czcionkaAkapit);
                naglowek.Alignment = Element.ALIGN_CENTER;
                pdfDoc.Add(naglowek);
                Paragraph par;
                if (komentarz != "")
                {
                    par = new Paragraph(komentarz + "\r\n");
                    pdfDoc.Add(par);
                }
                par = new Paragraph("", czcionkaAkapit);
                // The parameter block is parsed exactly as in zapiszPDFOp: caption line first,
                // then tab-separated label and value pairs.
                string[] wierszeTxtParametrow = opcjeWyboru.Split('\n');
                par = new Paragraph(wierszeTxtParametrow[0], czcionkaAkapit);
                PdfPTable tabelaP = new PdfPTable(2);
                for (int i = 1; i < wierszeTxtParametrow.Length; i++)
                {
                    string[] dane = wierszeTxtParametrow[i].Split('\t');
                    tabelaP.AddCell(new Phrase(dane[0], czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(dane[1], czcionkaTabeli));
                }
                par.Add(tabelaP);
                par.Add(new Chunk(Chunk.Newline));

                // A second two-column table in the same paragraph as the parameters, so the day's
                // number, closing date and unique number appear with them on the first page.
                tabelaP = new PdfPTable(2);
                tabelaP.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaTabeli));
                tabelaP.AddCell(new Phrase(dobaDane.numerDoby, czcionkaTabeli));
                tabelaP.AddCell(new Phrase(Lang.exportLinieParagonoweData, czcionkaTabeli));
                tabelaP.AddCell(new Phrase(dobaDane.koniecDoby, czcionkaTabeli));
                tabelaP.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, czcionkaTabeli));
                tabelaP.AddCell(new Phrase(dobaDane.numerUnikatowy, czcionkaTabeli));

                par.Add(tabelaP);
                pdfDoc.Add(par);
                pdfDoc.NewPage();
                par = new Paragraph("", czcionkaAkapit);
                par.Add(new Chunk(Lang.linieParagonoweZwrotowDziennie.Replace("&", "")));
                par.Add(new Chunk(Chunk.Newline));

                // Nine relative widths add up to 160, so the name column gets 40/160 = 25% and the
                // rest 7.5–11% each. There is no unique-number column; that value is shown once in
                // the day table above.
                tabelaP = new PdfPTable(new float[] { 40, 15, 15,15,15,15,12,18,15 });

                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNazwa, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweIlość, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCena, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweWartość, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweStawka, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, czcionkaTabeli)));
                tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, czcionkaTabeli)));
                BaseColor c1 = new BaseColor(192, 250, 92);
                BaseColor c2 = new BaseColor(192, 250, 250);
                // For each receipt, its sale lines are written first, then its return lines, both
                // with the same nine columns.
                for (int i = 0; i < dobaDane.listaParagonow.Count; i++)
                {
                    Paragon oParagonie = dobaDane.listaParagonow[i];
                    for (int j = 0; j < oParagonie.listaPozycji.Count; j++)
                    {
                        LiniaParagonowa oPozycji = oParagonie.listaPozycji[j];
                        
                        // Order must match the header: name, quantity, price, value, rate, receipt
                        // number, day number, date, time; exactly nine cells, so the PdfPRow fits
                        // the column count.
                        PdfPCell[] cells = new PdfPCell[9];
                        
                        cells[0] = new PdfPCell(new Phrase(oPozycji.nazwa, czcionkaTabeli));
                        cells[1] = new PdfPCell(new Phrase(oPozycji.ilosc.ToString(), czcionkaTabeli));
                        cells[2] = new PdfPCell(new Phrase(oPozycji.cena.ToString(), czcionkaTabeli));
                        cells[3] = new PdfPCell(new Phrase(oPozycji.wartosc.ToString(), czcionkaTabeli));
                        cells[4] = new PdfPCell(new Phrase(oPozycji.stawka, czcionkaTabeli));
                        cells[5] = new PdfPCell(new Phrase(oParagonie.getNumer(), czcionkaTabeli));
                        cells[6] = new PdfPCell(new Phrase(dobaDane.numerDoby, czcionkaTabeli));
                        cells[7] = new PdfPCell(new Phrase(oParagonie.data, czcionkaTabeli));
                        cells[8] = new PdfPCell(new Phrase(oParagonie.czas, czcionkaTabeli));
                        foreach(PdfPCell cell in cells)                         {
                            // Stripes by receipt index i, so all sale and return lines of one
                            // receipt share one colour, which changes with each receipt: receipt 0
                            // gets c1, receipt 1 c2, receipt 2 c1.
                            if (i % 2 == 0)
                                cell.BackgroundColor = c1;
                            else
                                cell.BackgroundColor = c2;
                        }
                                    
                        // Rows.Add appends a finished row in one step instead of cell by cell
                        // through AddCell.
                        tabelaP.Rows.Add(new PdfPRow(cells));
                        
                    }

                    // Return lines reuse the receipt's number, date, time and stripe colour, so
                    // they sit directly under that receipt's sale lines.
                    for (int j = 0; j < oParagonie.listaZwrotow.Count; j++)
                    {
                        LiniaParagonowa oZwrotu = oParagonie.listaZwrotow[j];
                        
                        PdfPCell[] cells = new PdfPCell[9];
                        
                        cells[0] = new PdfPCell(new Phrase(oZwrotu.nazwa, czcionkaTabeli));
                        cells[1] = new PdfPCell(new Phrase(oZwrotu.ilosc.ToString(), czcionkaTabeli));
                        cells[2] = new PdfPCell(new Phrase(oZwrotu.cena.ToString(), czcionkaTabeli));
                        cells[3] = new PdfPCell(new Phrase(oZwrotu.wartosc.ToString(), czcionkaTabeli));
                        cells[4] = new PdfPCell(new Phrase(oZwrotu.stawka, czcionkaTabeli));
                        cells[5] = new PdfPCell(new Phrase(oParagonie.getNumer(), czcionkaTabeli));
                        cells[6] = new PdfPCell(new Phrase(dobaDane.numerDoby, czcionkaTabeli));
                        cells[7] = new PdfPCell(new Phrase(oParagonie.data, czcionkaTabeli));
                        cells[8] = new PdfPCell(new Phrase(oParagonie.czas, czcionkaTabeli));
                        foreach (PdfPCell cell in cells)
                        {
                            if (i % 2 == 0)
                                cell.BackgroundColor = c1;
                            else
                                cell.BackgroundColor = c2;
                        }
                                                                   
                        tabelaP.Rows.Add(new PdfPRow(cells));
                        
                    }
                    // After each receipt, progress moves to its index.
                    ustawSplash("", i, 0);
                }
                par.Add(tabelaP);
                pdfDoc.Add(par);
                pdfDoc.Close();
            }
            catch (Exception ex)
            {
                // The exception is logged and its text collected, so the error is reported after
                // finally.
                fileFunctions.loguj(ex.ToString());
                wyjatki += ex.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            // A non-empty wyjatki shows the collected errors and returns before the success
            // message.
            if (wyjatki != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }
        /// <summary>
        /// Writes the sales and return lines of every day in listaDob; each day gets its own header
        /// table, a nine-column lines table and a blank line.
        /// </summary>
        void zapiszPDFLPDpD(string komentarz)
        {

            t1 = new Thread(new ThreadStart(pokazSplash));
            string wyjatki = "";
            string plik = "";

            try
            {

                plik = zapiszPlik(pdf);
                if (plik == "")
                    return;

                t1.Start();
                Thread.Sleep(100);
                // The progress range is the number of day rows.
                ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
                FileStream wyjscie = new FileStream(plik, FileMode.Create);
                Document pdfDoc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(pdfDoc, wyjscie);
                writer.SetPdfVersion(PdfWriter.PdfVersion14);
                writer.PageEvent = new numeracjaStron();



                pdfDoc.AddAuthor("TELNELIX S.A.");
                pdfDoc.AddSubject(Lang.Analiza_sprzedazy);
                pdfDoc.AddTitle(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
                pdfDoc.AddCreationDate();
                pdfDoc.Open();

                FontFactory.RegisterDirectory("c:\\windows\\Fonts");
                Font czcionkaAkapit = FontFactory.GetFont("Times New Roman", "Cp1250", true, 12, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font czcionkaNaglowek = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font czcionkaTabeli = FontFactory.GetFont("Times New Roman", "Cp1250", true, 8, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                
                Paragraph naglowek;
                // The visible heading uses the day-by-day text, while the document title set above
                // keeps the daily one.
                naglowek = new Paragraph(Lang.linieParagonoweZwrotowDzienPoDniu.Replace("&", ""), czcionkaAkapit);
                naglowek.Alignment = Element.ALIGN_CENTER;
                pdfDoc.Add(naglowek);
                Paragraph par;
                if (komentarz != "")
                {
                    par = new Paragraph(komentarz + "\r\n");
                    pdfDoc.Add(par);
                }
                par = new Paragraph("", czcionkaAkapit);
                string[] wierszeTxtParametrow = opcjeWyboru.Split('\n');
                par = new Paragraph(wierszeTxtParametrow[0], czcionkaAkapit);
                PdfPTable tabelaP = new PdfPTable(2);
                for (int i = 1; i < wierszeTxtParametrow.Length; i++)
                {
                    string[] dane = wierszeTxtParametrow[i].Split('\t');
                    tabelaP.AddCell(new Phrase(dane[0], czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(dane[1], czcionkaTabeli));
                }
                par.Add(tabelaP);
                par.Add(new Chunk(Chunk.Newline));
                pdfDoc.Add(par);
     
                pdfDoc.NewPage();

                // The two stripe colours are shared by all days; striping restarts at c1 with each
                // day because it follows the receipt index within that day.
                BaseColor c1 = new BaseColor(192, 250, 92);
                BaseColor c2 = new BaseColor(192, 250, 250);
                for (int k = 0; k < listaDob.RowCount; k++)//Prześeitanie wszystkich doby
                {

                    // Each grid row must hold a DaneDoby in the daneDoby column; otherwise the
                    // cast throws and the export stops in the catch.
                    DaneDoby dobaDane = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;


                    // The day header table is added directly to the document, not inside a
                    // paragraph, so it appears just above that day's lines table.
                    tabelaP = new PdfPTable(2);
                    tabelaP.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(dobaDane.numerDoby, czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(Lang.exportLinieParagonoweData, czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(dobaDane.koniecDoby, czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, czcionkaTabeli));
                    tabelaP.AddCell(new Phrase(dobaDane.numerUnikatowy, czcionkaTabeli));

                    pdfDoc.Add(tabelaP);
                    // Same nine columns and widths as in zapiszPDFLP1, rebuilt for every day so
                    // each table has its own heading row.
                    tabelaP = new PdfPTable(new float[] { 40, 15, 15,15,15,15,12,18,15 });

                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNazwa, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweIlość, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCena, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweWartość, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweStawka, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, czcionkaTabeli)));
                    tabelaP.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, czcionkaTabeli)));

                   
                    // Same receipt loop as in zapiszPDFLP1: sale lines, then return lines, striped
                    // by the receipt index i.
                    for (int i = 0; i < dobaDane.listaParagonow.Count; i++)
                    {
                        
                        Paragon oParagonie = dobaDane.listaParagonow[i];
                        for (int j = 0; j < oParagonie.listaPozycji.Count; j++)
                        {
                            LiniaParagonowa oPozycji = oParagonie.listaPozycji[j];
                            
                            PdfPCell[] cells = new PdfPCell[9];

                            cells[0] = new PdfPCell(new Phrase(oPozycji.nazwa, czcionkaTabeli));
                            cells[1] = new PdfPCell(new Phrase(oPozycji.ilosc.ToString(), czcionkaTabeli));
                            cells[2] = new PdfPCell(new Phrase(oPozycji.cena.ToString(), czcionkaTabeli));
                            cells[3] = new PdfPCell(new Phrase(oPozycji.wartosc.ToString(), czcionkaTabeli));
                            cells[4] = new PdfPCell(new Phrase(oPozycji.stawka, czcionkaTabeli));
                            cells[5] = new PdfPCell(new Phrase(oParagonie.getNumer(), czcionkaTabeli));
                            cells[6] = new PdfPCell(new Phrase(dobaDane.numerDoby, czcionkaTabeli));
                            cells[7] = new PdfPCell(new Phrase(oParagonie.data, czcionkaTabeli));
                            cells[8] = new PdfPCell(new Phrase(oParagonie.czas, czcionkaTabeli));
                           
                            foreach (PdfPCell cell in cells)
                            {
                                if (i % 2 == 0)
                                    cell.BackgroundColor = c1;
                                else
                                    cell.BackgroundColor = c2;
                            }
                                    
                            tabelaP.Rows.Add(new PdfPRow(cells));
                            
                        }

                        // Return lines follow the receipt's sale lines with the same nine columns
                        // and the same stripe colour.
                        for (int j = 0; j < oParagonie.listaZwrotow.Count; j++)
                        {
                            LiniaParagonowa oZwrotu = oParagonie.listaZwrotow[j];
 
                            PdfPCell[] cells = new PdfPCell[9];

                            cells[0] = new PdfPCell(new Phrase(oZwrotu.nazwa, czcionkaTabeli));
                            cells[1] = new PdfPCell(new Phrase(oZwrotu.ilosc.ToString(), czcionkaTabeli));
                            cells[2] = new PdfPCell(new Phrase(oZwrotu.cena.ToString(), czcionkaTabeli));
                            cells[3] = new PdfPCell(new Phrase(oZwrotu.wartosc.ToString(), czcionkaTabeli));
                            cells[4] = new PdfPCell(new Phrase(oZwrotu.stawka, czcionkaTabeli));
                            cells[5] = new PdfPCell(new Phrase(oParagonie.getNumer(), czcionkaTabeli));
                            cells[6] = new PdfPCell(new Phrase(dobaDane.numerDoby, czcionkaTabeli));
                            cells[7] = new PdfPCell(new Phrase(oParagonie.data, czcionkaTabeli));
                            cells[8] = new PdfPCell(new Phrase(oParagonie.czas, czcionkaTabeli));
                            foreach (PdfPCell cell in cells)
	                            {
                                    if(i % 2 == 0)
                                        cell.BackgroundColor = c1;
                                    else
                                        cell.BackgroundColor = c2;
                                }
                                
                                   
                            tabelaP.Rows.Add(new PdfPRow(cells));
                            
                        }
                        // Progress is reported with the day index k from inside the receipt loop,
                        // so the same value repeats once per receipt, and a day without receipts
                        // reports nothing.
                        ustawSplash("", k, 0);
                    }
                    // Each day's table goes into the document once all its receipts are done,
                    // followed by a blank line before the next day's header.
                    pdfDoc.Add(tabelaP);
                    pdfDoc.Add(new Chunk(Chunk.Newline));
                }
                // Close completes the PDF after the last day has been added.
                pdfDoc.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                wyjatki += ex.ToString() + "\r\n";
            }
            finally
            {
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                Activate();
                if (splash != null && splash.Created)
                    zamknijSpl();
            }
            // Same ending as the other exports: collected errors go to blad; otherwise info
            // confirms the save.
            if (wyjatki != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wyjatki);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }
        #endregion
    }
}
