/*
 * Builds PDF reports with iTextSharp from the form's grids and loaded day data, and also holds the
 * shared save-file prompt and the handler that stores window layout on close. zapiszPDF1,
 * zapiszCSPDF and zapiszPDFOp share one path: optional data guard, a target path from zapiszPlik,
 * a splash thread started only after a path is chosen, then a Document bound to a FileStream
 * through PdfWriter. They add a header, the optional comment and the opcjeWyboru selection table,
 * then copy grid rows into striped tables while moving the splash progress. Exceptions are logged
 * and gathered into bledy; finally re-enables the form and closes the splash before one result
 * message is shown.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Xml.XPath;

namespace WindowsFormsApplication1
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		//***************************
		//** PDF ZAPIS DANYCH DOBY **
		//***************************
		private void zapiszPDF1(string komentarz)
		{

			// The day is taken from listaDob.CurrentRow and used as an index into daneDni. When
			// nothing is loaded, or that day has no sales table, the user gets an error and the
			// method returns before any dialog opens or any thread is created.
			if (daneDni == null || daneDni[listaDob.CurrentRow.Index].sprzedaz == null)
			{
				blad("Nie odczytano danych dla tej doby!");
				return;
			}

            // The splash thread is only created here and is started after the user has picked a
            // file. If the dialog is cancelled, no thread runs and no splash window exists to
            // close.
            t1 = new Thread(pokazSplash);
			// fs is declared outside the try so that catch can close the stream when writing fails
			// partway. Closing it releases the file handle; the partly written file stays on disk.
			System.IO.FileStream fs = null;

			// bledy collects exception text. After finally it decides whether the error dialog or
			// the success message is shown.
			string bledy = "";
			string plik = "";
			try
			{
				// An empty path means the dialog was cancelled, the overwrite was refused or the
				// old file could not be deleted. The return still runs finally, but it skips the
				// message code at the end, so a cancel shows nothing.
				plik = zapiszPlik(pdf);
				if (plik == "")
					return;

                t1.Start();
				// The short pause gives the splash thread time to create its window before
				// ustawSplash is called. Progress then runs from 0 to the number of goods rows.
				System.Threading.Thread.Sleep(100);
				ustawSplash("Czekaj, trwa zapis...", 0, daneTowarow.RowCount);


				iTextSharp.text.Document doc = new iTextSharp.text.Document();
				// FileMode.Create truncates or creates the file. By this point zapiszPlik has
				// already removed any existing file the user agreed to overwrite.
				iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs = new System.IO.FileStream(plik, System.IO.FileMode.Create));
				writer.SetPdfVersion(iTextSharp.text.pdf.PdfWriter.PDF_VERSION_1_4);
				// The numeracjaStron object is registered as the writer's page event handler, so
				// iTextSharp calls it as pages are produced.
				writer.PageEvent = new numeracjaStron();

				doc.AddAuthor("TELNELIX S.A.");
				doc.AddSubject("Analiza karty pamięci");
				doc.AddTitle("Analiza dnia");
				// Metadata is set before doc.Open() because iTextSharp accepts these Meta entries
				// only while the document is still closed.
				doc.AddCreationDate();

				doc.Open();

				// Registering the system font folder lets GetFont find Times New Roman by name.
				// The Cp1250 encoding with embedding turned on is what lets Polish diacritics in
				// the headings and data render.
				iTextSharp.text.FontFactory.RegisterDirectory(@"c:\windows\Fonts");
				iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, (int)iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
				iTextSharp.text.Font czcionkaSub = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, (int)iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
				iTextSharp.text.Font czcionkaMini = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, (int)iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                // The selected row index is used only to read the day description in column 4 of
                // listaDob.
                int i = listaDob.SelectedRows[0].Index;

				iTextSharp.text.Paragraph naglowek = new iTextSharp.text.Paragraph("ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH Z NOŚNIKA KOPII ELEKTRONICZNEJ\r\n", czcionka);
				naglowek.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
				doc.Add(naglowek);
				iTextSharp.text.Paragraph wstep;
                if (komentarz != "")
                {
                    wstep = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    doc.Add(wstep);
                }

				iTextSharp.text.Paragraph infoPodst = new iTextSharp.text.Paragraph("Informacja podstawowe:", czcionka);

				iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(new float[] { 30, 80 });
                // The description holds lines of the form label, tab, value, separated by '\n'.
                // Each line becomes two cells in a two-column table with a 30:80 width ratio. A
                // line without a tab makes dane[1] throw IndexOutOfRangeException, which the catch
                // below reports.
                string[] linie1 = listaDob.Rows[i].Cells[4].Value.ToString().Split('\n');
                foreach (string linia in linie1)
                {
                    string[] dane = linia.Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(dane[0], czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane[1], czcionkaMini));
                }
				
				infoPodst.Add(table);
				infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
				doc.Add(infoPodst);

                // The first line of opcjeWyboru becomes the section heading. Every following line
                // is split on a tab into a label cell and a value cell, exactly as the day
                // description above.
                string[] linie = opcjeWyboru.Split('\n');
                infoPodst = new iTextSharp.text.Paragraph(linie[0], czcionka);
                table = new iTextSharp.text.pdf.PdfPTable(2);

                for (int x = 1; x < linie.Length; x++)
                {
                    string[] dane = linie[x].Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(dane[0], czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane[1], czcionkaMini));
                }

                infoPodst.Add(table);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                doc.Add(infoPodst);


                // The goods table always begins on a fresh page, after the summary sections.
                doc.NewPage();

                infoPodst = new iTextSharp.text.Paragraph("", czcionka);
                infoPodst.Add("Informacja o sprzedaży:");
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));

				// The four relative widths match the four header cells. PdfPTable fills cells row
				// by row, so each grid row lines up only when daneTowarow.ColumnCount - 1 equals
				// 4; the grid's last column is never written.
				table = new iTextSharp.text.pdf.PdfPTable(new float[] {50, 10, 20, 30});
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Nazwa towaru", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("VAT", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Ilość", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Wartość", czcionka)));
                for (int r = 0; r < daneTowarow.RowCount; r++)
				{
					for (int c = 0; c < daneTowarow.ColumnCount - 1; c++)
					{
						DataGridViewCell komorka = daneTowarow[c, r];
                        iTextSharp.text.pdf.PdfPCell cel = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(komorka.Value.ToString(), czcionkaMini));
                        // Rows are striped by index: even rows such as r=0 get the green tint
                        // (192,250,192), odd rows the blue one (192,192,250).
                        if (r % 2 == 0)
                            cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else
                            cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
						table.AddCell(cel);

					}
					// Progress moves after each goods row, and DoEvents lets the form repaint
					// while a long table is built.
					ustawSplash("", r, 0);
                    Application.DoEvents();
				}

                infoPodst.Add(table);

                // The day's totals are stored as strings and parsed with the current culture. The
                // custom pattern groups digits with literal spaces; placeholders that are not
                // filled leave leading spaces, so Trim is needed. For example, 1234567.5 becomes
                // "1 234 567.50" (decimal separator from the culture), while 12.3 becomes "12.30"
                // after trimming.
                string wartosc = string.Format("{0:# ### ##0.00}", double.Parse(daneDni[listaDob.CurrentRow.Index].sumaWartosci)).Trim();
                string naleznosc = string.Format("{0:# ### ##0.00}", double.Parse(daneDni[listaDob.CurrentRow.Index].naleznosc)).Trim();

                doc.Add(infoPodst);

                infoPodst = new iTextSharp.text.Paragraph("", czcionka);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                infoPodst.Add("Suma wartości: " + string.Format("{0:# ### ### ##0.00}", wartosc).Trim());
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                infoPodst.Add("Należność: " + string.Format("{0:# ### ### ##0.00}", naleznosc).Trim());
                doc.Add(infoPodst);

                // Returnable packaging goes on its own page in a five-column table, with one
                // header cell per column.
                doc.NewPage();
                infoPodst = new iTextSharp.text.Paragraph("Informacja o opakowaniach zwrotnych", czcionka);
                table = new iTextSharp.text.pdf.PdfPTable(new float[] { 30, 20, 20, 20, 20 });
                table.AddCell(new iTextSharp.text.Phrase("Nazwa opakowania", czcionka));
                table.AddCell(new iTextSharp.text.Phrase("Ilość sprzedana", czcionka));
                table.AddCell(new iTextSharp.text.Phrase("Wartość sprzedaży", czcionka));
                table.AddCell(new iTextSharp.text.Phrase("Ilość zwrócona", czcionka));
                table.AddCell(new iTextSharp.text.Phrase("Wartość zwrotów", czcionka));
                for (int r = 0; r <= opakowania.RowCount - 1; r = r + 1)
				{
					// Unlike the goods loop, every column of opakowania is written here, so the
					// grid must have five columns for its rows to line up with the headers.
					for (int c = 0; c <= opakowania.ColumnCount - 1; c = c + 1)
					{
						DataGridViewCell komorka = opakowania[c, r];
                        iTextSharp.text.pdf.PdfPCell cel = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(komorka.Value.ToString(), czcionkaMini));
                        if (r % 2 == 0)
                            cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else
                            cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
						table.AddCell(cel);
					}
				}
                infoPodst.Add(table);
				doc.Add(infoPodst);

				// Closing the document writes the remaining pages and ends the PDF. Without it,
				// the file on disk is incomplete.
				doc.Close();
			}
			catch (Exception ex)
			{
				// The full exception goes to the log and to bledy, and the stream is closed so the
				// file is not left locked. No partial file is deleted.
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
				if (fs != null) fs.Close();
			}
			finally
			{
				// finally runs on success, on error and on the early return after a cancelled
				// dialog. It restores the form's enabled state and focus, and closes the splash
				// only when its window was actually created.
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				if (splash != null && splash.Created)
					zamknijSpl();
			}

			// This point is reached only when the try block ran to its end or an exception was
			// caught. A cancelled dialog returned earlier and shows no message.
			if (bledy != "")
				blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
			else
				info("Dane zostały zapisane");
		}

		//*******************************
		//** PDF ZAPIS WSZYSTKICH DANYCH**
		//*******************************
		private void zapiszPDFW(string komentarz)
		{
		}

		//***************************
		//** PDF ZAPIS OPAKOWAŃ    **
		//***************************
		private void zapiszZOPDF(string komentarz)
		{
		}

		//***************************
		//** PDF ZAPIS CAŁEGO ŁĄCZNIE**
		//***************************
		private void zapiszCSPDF(string komentarz)
		{

            // Same export path as zapiszPDF1, but without a day-data guard; progress is sized by
            // the sprzedazLaczna grid.
            t1 = new Thread(pokazSplash);
			System.IO.FileStream fs = null;

			string bledy = "";
			string plik = "";
			try
			{
				plik = zapiszPlik(pdf);
				if (plik == "")
					return;

                t1.Start();
				System.Threading.Thread.Sleep(100);
                ustawSplash("Czekaj, trwa zapis...", 0, sprzedazLaczna.RowCount);


				iTextSharp.text.Document doc = new iTextSharp.text.Document();
				iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs = new System.IO.FileStream(plik, System.IO.FileMode.Create));
				writer.SetPdfVersion(iTextSharp.text.pdf.PdfWriter.PDF_VERSION_1_4);
				writer.PageEvent = new numeracjaStron();

				doc.AddAuthor("TELNELIX S.A.");
				doc.AddSubject("Analiza karty pamięci");
                doc.AddTitle("Analiza całości");
				doc.AddCreationDate();

				doc.Open();

				iTextSharp.text.FontFactory.RegisterDirectory(@"c:\windows\Fonts");
				iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, (int)iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
				iTextSharp.text.Font czcionkaSub = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, (int)iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
				iTextSharp.text.Font czcionkaMini = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, (int)iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                int i = listaDob.SelectedRows.Count > 0 ? listaDob.SelectedRows[0].Index : -1;

				iTextSharp.text.Paragraph naglowek = new iTextSharp.text.Paragraph("ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH Z NOŚNIKA KOPII ELEKTRONICZNEJ\r\n", czcionka);
				naglowek.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
				doc.Add(naglowek);
				iTextSharp.text.Paragraph wstep;
                if (komentarz != "")
                {
                    wstep = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    doc.Add(wstep);
                }

                // The centred heading is followed by two NEWLINE chunks, which leave blank space
                // before the first card table.
                iTextSharp.text.Paragraph infoPodst = new iTextSharp.text.Paragraph("Dane etykiet kart", czcionka);
                infoPodst.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                infoPodst.Add(iTextSharp.text.Chunk.NEWLINE);
                infoPodst.Add(iTextSharp.text.Chunk.NEWLINE);
                doc.Add(infoPodst);

                iTextSharp.text.pdf.PdfPTable table;
                // One two-column table is built for each key of daneDlaEtykiet. The cards follow
                // the collection's key enumeration order, which this code does not sort. Each
                // value is cast to daneEtykiety, so any other value type throws and is reported.
                foreach (string etykieta in daneDlaEtykiet.Keys)
                {
                    infoPodst = new iTextSharp.text.Paragraph();
                    daneEtykiety dane = (daneEtykiety)daneDlaEtykiet[etykieta];

                    table = new iTextSharp.text.pdf.PdfPTable(2);

                    table.AddCell(new iTextSharp.text.Phrase("Etykieta karty", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(etykieta, czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase("NIP", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane.nip, czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase("Numer unikatowy", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane.numerUnikatowy, czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase("Model", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane.model, czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase("Tryb fiskalny", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane.fiskalna, czcionkaMini));

                    string[] dateAndTimeStrings;
                    string dateOnly;
                    // pDoby is expected as date|time. With exactly two parts, "D|T" becomes "D,
                    // g.T"; any other shape, including an empty string, prints "-". kDoby below
                    // follows the same rule.
                    dateAndTimeStrings = dane.pDoby.Split('|');
                    if (dateAndTimeStrings.Length == 2)
                        dateOnly = dateAndTimeStrings[0] + ", g." + dateAndTimeStrings[1];
                    else
                        dateOnly = "-";
                    table.AddCell(new iTextSharp.text.Phrase("Początek okresu", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dateOnly, czcionkaMini));

                    dateAndTimeStrings = dane.kDoby.Split('|');
                    if (dateAndTimeStrings.Length == 2)
                        dateOnly = dateAndTimeStrings[0] + ", g." + dateAndTimeStrings[1];
                    else
                        dateOnly = "-";
                    table.AddCell(new iTextSharp.text.Phrase("Koniec okresu", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dateOnly, czcionkaMini));


                    // Receipt fields are expected as date|time|number. With exactly three parts,
                    // "D|T|N" becomes "N (D, g.T)"; any other part count prints "-".
                    dateAndTimeStrings = dane.pParagon.Split('|');
                    if (dateAndTimeStrings.Length == 3)
                        dateOnly = dateAndTimeStrings[2] + " (" + dateAndTimeStrings[0] + ", g." + dateAndTimeStrings[1] + ")";
                    else
                        dateOnly = "-";
                    table.AddCell(new iTextSharp.text.Phrase("Pierwszy paragon", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dateOnly, czcionkaMini));

                    dateAndTimeStrings = dane.oParagon.Split('|');
                    if (dateAndTimeStrings.Length == 3)
                        dateOnly = dateAndTimeStrings[2] + " (" + dateAndTimeStrings[0] + ", g." + dateAndTimeStrings[1] + ")";
                    else
                        dateOnly = "-";
                    table.AddCell(new iTextSharp.text.Phrase("Ostatni paragon", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dateOnly, czcionkaMini));

                    table.AddCell(new iTextSharp.text.Phrase("Waluta", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane.waluta, czcionkaMini));

                    table.AddCell(new iTextSharp.text.Phrase("Zakończonych paragonów", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane.iloscParagonow.ToString(), czcionkaMini));

                    // Both totals use the same space-grouped pattern as the single-day export and
                    // are trimmed of leftover leading spaces.
                    string naleznosc = string.Format("{0:# ### ##0.00}", dane.lacznaNaleznosc).Trim(); ;
                    table.AddCell(new iTextSharp.text.Phrase("Łączna należność raportów dobowych", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(naleznosc, czcionkaMini));

                    string sumaWartosci = string.Format("{0:# ### ##0.00}", dane.lacznaSumaDobowa).Trim();
                    table.AddCell(new iTextSharp.text.Phrase("Łączna należność pozycji paragonowych (bez uwzględniania rabatów i narzutów)", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(sumaWartosci, czcionkaMini));

                    string anulParagonow = dane.anulParagonow.ToString();
                    table.AddCell(new iTextSharp.text.Phrase("Anulowanych paragonów", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(anulParagonow, czcionkaMini));

                    string anulPozycji = dane.anulPozycji.ToString();
                    table.AddCell(new iTextSharp.text.Phrase("Anulowanych pozycji", czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(anulPozycji, czcionkaMini));


                    infoPodst.Add(table);
                    infoPodst.Add(iTextSharp.text.Chunk.NEWLINE);
                    doc.Add(infoPodst);

                }


                // The selection block matches the one in zapiszPDF1: the first line is the heading
                // and each later tab-separated line is one label/value row.
                string[] linie = opcjeWyboru.Split('\n');
                infoPodst = new iTextSharp.text.Paragraph(linie[0], czcionka);
                table = new iTextSharp.text.pdf.PdfPTable(2);

                for (int x = 1; x < linie.Length; x++)
                {
                    string[] dane = linie[x].Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(dane[0], czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane[1], czcionkaMini));
                }

                infoPodst.Add(table);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                doc.Add(infoPodst);


                doc.NewPage();
													
                infoPodst = new iTextSharp.text.Paragraph("Informacja o sprzedaży:", czcionka);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));

                // Three headers against a grid row loop: column 1 is skipped and the last column
                // is never reached. A five-column grid therefore writes columns 0, 2 and 3, which
                // fill the three cells of one table row.
                table = new iTextSharp.text.pdf.PdfPTable(new float[] { 50, 20, 30 });
                table.AddCell(new iTextSharp.text.Phrase("Nazwa towaru", czcionka));
                table.AddCell(new iTextSharp.text.Phrase("Ilość", czcionka));
                table.AddCell(new iTextSharp.text.Phrase("Wartość", czcionka));
                for (int r = 0; r < sprzedazLaczna.RowCount; r++)
                {
                    for (int c = 0; c < sprzedazLaczna.ColumnCount - 1; c++)
                    {
                        if (c != 1)
                        {
                            DataGridViewCell komorka = sprzedazLaczna[c, r];
                            iTextSharp.text.pdf.PdfPCell cel = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(komorka.Value.ToString().Trim(), czcionkaMini));
                            if (r % 2 == 0)
                                cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                            else
                                cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                            table.AddCell(cel);
                        }
                    }
                    // Progress moves per summary row, with DoEvents keeping the form responsive.
                    ustawSplash("", r, 0);
                    Application.DoEvents();
                }

                infoPodst.Add(table);

                doc.Add(infoPodst);


                infoPodst = new iTextSharp.text.Paragraph("", czcionka);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                // The grand totals come from form fields rather than from summing the table rows
                // written above.
                infoPodst.Add("Łączna suma wartości: " + string.Format("{0:# ### ### ##0.00}", calkowitaSumaWartosci).Trim());
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                infoPodst.Add("Łączna suma należności: " + string.Format("{0:# ### ### ##0.00}", calkowitaSumaNaleznosci).Trim());
                doc.Add(infoPodst);

                doc.Close();
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
				if (fs != null) fs.Close();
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

			if (bledy != "")
				blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
			else
				info("Dane zostały zapisane");
		}

		//***************************
		//** PDF ZAPIS OPAKOWAŃ  ŁĄCZNIE**
		//***************************
		private void zapiszPDFOp(string komentarz)
		{
            // Packaging export needs daneOpakowan; when it is null the user is told there is no
            // data and no dialog opens.
            if (daneOpakowan == null)
            {
                blad("Brak danych o opakowaniach!");
                return;
            }

            t1 = new Thread(pokazSplash);
			System.IO.FileStream fs = null;

			string bledy = "";
			string plik = "";
			try
			{
				plik = zapiszPlik(pdf);
				if (plik == "")
					return;

                t1.Start();
				System.Threading.Thread.Sleep(100);
                ustawSplash("Czekaj, trwa zapis...", 0, opakowaniaLacznie.RowCount);


				iTextSharp.text.Document doc = new iTextSharp.text.Document();
				iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs = new System.IO.FileStream(plik, System.IO.FileMode.Create));
				writer.SetPdfVersion(iTextSharp.text.pdf.PdfWriter.PDF_VERSION_1_4);
				writer.PageEvent = new numeracjaStron();

				doc.AddAuthor("TELNELIX S.A.");
				doc.AddSubject("Analiza karty pamięci");
                doc.AddTitle("Sprzedaż/zwrot opakowań");
				doc.AddCreationDate();

				doc.Open();

				iTextSharp.text.FontFactory.RegisterDirectory(@"c:\windows\Fonts");
				iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, (int)iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
				iTextSharp.text.Font czcionkaSub = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, (int)iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
				iTextSharp.text.Font czcionkaMini = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, (int)iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
                int i = listaDob.SelectedRows.Count > 0 ? listaDob.SelectedRows[0].Index : -1;

				iTextSharp.text.Paragraph naglowek = new iTextSharp.text.Paragraph("ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH Z NOŚNIKA KOPII ELEKTRONICZNEJ\r\n", czcionka);
				naglowek.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
				doc.Add(naglowek);
				iTextSharp.text.Paragraph wstep;
                if (komentarz != "")
                {
                    wstep = new iTextSharp.text.Paragraph(komentarz + "\r\n");
                    doc.Add(wstep);
                }

                iTextSharp.text.Paragraph infoPodst = new iTextSharp.text.Paragraph("", czcionka);

                string[] linie = opcjeWyboru.Split('\n');
                // Only the opcjeWyboru selection table precedes the packaging table, which then
                // starts on a new page.
                infoPodst = new iTextSharp.text.Paragraph(linie[0], czcionka);
                iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(2);
                for (int x = 1; x < linie.Length; x++)
                {
                    string[] dane = linie[x].Split('\t');
                    table.AddCell(new iTextSharp.text.Phrase(dane[0], czcionkaMini));
                    table.AddCell(new iTextSharp.text.Phrase(dane[1], czcionkaMini));
                }

                infoPodst.Add(table);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                doc.Add(infoPodst);
                doc.NewPage();

                infoPodst = new iTextSharp.text.Paragraph("", czcionka);
                infoPodst.Add("Informacja o sprzedaży/zwrocie opakowań");
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));

				// Five width ratios (40:15:15:15:15) match the five headers, and every column of
				// opakowaniaLacznie is written, so that grid must have five columns.
				table = new iTextSharp.text.pdf.PdfPTable(new float[] { 40, 15, 15, 15, 15 });
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Nazwa towaru", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Ilość sp.", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Wartość sp.", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Ilość zw.", czcionka)));
                table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase("Wartość zw.", czcionka)));
                for (int r = 0; r < opakowaniaLacznie.RowCount; r++)
                {
                    for (int c = 0; c < opakowaniaLacznie.ColumnCount; c++)
                    {
                        DataGridViewCell komorka = opakowaniaLacznie[c, r];
                        iTextSharp.text.pdf.PdfPCell cel = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(komorka.Value.ToString().Trim(), czcionkaMini));
                        if (r % 2 == 0)
                            cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 250, 192);
                        else
                            cel.BackgroundColor = new iTextSharp.text.BaseColor(192, 192, 250);
                        table.AddCell(cel);
                    }
                    ustawSplash("", r, 0);
                }

                infoPodst.Add(table);
                doc.Add(infoPodst);

                infoPodst = new iTextSharp.text.Paragraph("", czcionka);
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                // The sale and return totals are taken from form fields, not summed from the rows
                // above.
                infoPodst.Add("Łączna suma sprzedaży opakowań: " + string.Format("{0:# ### ### ##0.00}", calkowitaSprzedazOpakowan).Trim());
                infoPodst.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.NEWLINE));
                infoPodst.Add("Łączna suma zwrotów opakowań: " + string.Format("{0:# ### ### ##0.00}", calkowityZwrotOpakowan).Trim());
                doc.Add(infoPodst);

                doc.Close();
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
				if (fs != null) fs.Close();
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

			if (bledy != "")
				blad("Podczas zapisu pojawiły się błędy:\r\n" + bledy);
			else
				info("Dane zostały zapisane");
		}



		/// <summary>
		/// Sets the shared SaveFileDialog filter from the type constant, shows the dialog and
		/// returns the chosen path. It returns "" when the dialog is cancelled, when the user
		/// refuses to overwrite, or when deleting the old file fails. A typ matching no case keeps
		/// whatever filter was set last.
		/// </summary>
		private string zapiszPlik(int typ)
		{
			switch (typ)
			{
				case xlsx:
					sfd.Filter = "Pliki Excela (*.xlsx)|*.xlsx";
					break;
				case txt:
					sfd.Filter = "Pliki tekstowe (*.txt)|*.txt";
					break;
                case csv:
                    sfd.Filter = "CSV (rozdzielany średnikami)(*.csv)|*.csv";
                    break;
                case pdf:
                    sfd.Filter = "Adobe Acrobat PDF (*.pdf)|*.pdf";
                    break;
                case html:
                    sfd.Filter = "Pliki HTML (*.html)|*.html";
                    break;
			}

			// Clearing FileName stops the dialog from offering the previously chosen path.
			sfd.FileName = "";
			if (sfd.ShowDialog(this) != DialogResult.OK)
				return "";
			string plik = sfd.FileName;

			try
			{
				if (File.Exists(plik))
				{
					if (pytanie("Plik " + plik + " już istnieje.\r\nSkasować?") == DialogResult.Yes)
					{
						// Attributes are reset to Normal first because File.Delete throws
						// UnauthorizedAccessException on a read-only file.
						File.SetAttributes(plik, FileAttributes.Normal);
						File.Delete(plik);
					}
					else
						return "";
				}
			}
			catch (Exception ex)
			{
				// Any I/O or permission failure is logged and reported as no access. The empty
				// return tells the caller to stop.
				fileFunctions.loguj(ex.ToString());
				blad("Brak dostępu do pliku");
				return "";
			}
			return plik;
		}



		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Stores the current path text and the splitter layout as
			// "panelHeight|containerHeight" through rejestr.
			rejestr.zapisRejestru("sciezka", tSciezka.Text);

            rejestr.zapisRejestru("sdist", splitContainer1.Panel1.Height + "|" + splitContainer1.Height);

            // Size and position are stored only for a normal window. A maximized window reports
            // its maximized bounds, so the earlier normal values are kept and only the state "max"
            // is written.
            if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
				rejestr.zapisRejestru("stanOkna", "max");
			else
			{
				rejestr.zapisRejestru("stanOkna", "normal");
                rejestr.zapisRejestru("x", Size.Width.ToString());
                rejestr.zapisRejestru("y", Size.Height.ToString());
                rejestr.zapisRejestru("px", Location.X.ToString());
                rejestr.zapisRejestru("py", Location.Y.ToString());                
			}

            // koniecZamykania is set only after all registry writes have been issued.
            koniecZamykania = true;
		}
	}
}
