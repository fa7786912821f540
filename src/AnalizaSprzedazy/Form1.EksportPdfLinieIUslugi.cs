/*
 * Builds PDF reports from the day records held in the listaDob grid. One report lists every sales
 * and return line across all days, one lists the timed services of the selected day, and one lists
 * timed services day by day. Each method asks for a target path through zapiszPlik and starts the
 * splash thread only once a path is chosen. It then writes the document with iTextSharp while
 * reporting progress through ustawSplash, and in finally re-enables and refocuses the form and
 * closes the splash. Exceptions are logged and collected into a text that decides between the
 * error and the success message shown after finally.
 */
namespace AnalizaSprzedazy
{
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using System;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	public partial class Form1 : Form
	{
		/// <summary>
		/// Writes one ten-column table holding the sales lines and then the return lines of every
		/// receipt of every day in listaDob, in grid order, receipt by receipt; komentarz is
		/// printed under the heading only when it is not empty.
		/// </summary>
		private void zapiszPDFLPTotal(string komentarz)
		{
			// The thread is created up front but started only after a file is chosen, so
			// cancelling the dialog never shows the splash.
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string plik = "";
			try
			{
				// An empty path ends the export; the return still runs finally, which re-enables
				// the form, but skips the success message because the code after finally is not
				// reached.
				plik = zapiszPlik(pdf);
				if (plik == "")
				{
					return;
				}
				t1.Start();
				// The short pause gives the splash thread time to start before ustawSplash is
				// first called.
				Thread.Sleep(100);
				// Progress is set up against the number of day rows; the loop below reports the
				// day index after each day.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				FileStream fileStream = new FileStream(plik, FileMode.Create);
				Document document = new Document();
				PdfWriter instance = PdfWriter.GetInstance(document, fileStream);
				// Output is fixed at PDF version 1.4, and numeracjaStron is attached as the
				// writer's page-event handler before the document is opened, so it is in place for
				// the first page.
				instance.SetPdfVersion(PdfWriter.PdfVersion14);
				instance.PageEvent = new numeracjaStron();
				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject(Lang.Analiza_sprzedazy);
				// '&' characters are removed from the localized texts before they go into the
				// metadata and headings.
				document.AddTitle(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""));
				document.AddCreationDate();
				document.Open();
				// Registering the system font folder lets FontFactory find the font by family
				// name; Cp1250 is the Windows Central European code page, so Polish letters
				// render, and the font is embedded in the file.
				FontFactory.RegisterDirectory("c:\\windows\\Fonts");
				Font font = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 12f, iTextSharp.text.Font.BOLD, BaseColor.Black);
				_ = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 14f, iTextSharp.text.Font.BOLD, BaseColor.Black);
				Font font2 = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 8f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
				document.Add(new Paragraph(Lang.linieParagonoweZwrotowTotal.Replace("&", ""), font)
				{
					Alignment = Element.ALIGN_CENTER
				});
				// An empty comment adds nothing; otherwise it becomes its own paragraph ending in
				// a line break.
				if (komentarz != "")
				{
					Paragraph element = new Paragraph(komentarz + "\r\n");
					document.Add(element);
				}
				Paragraph paragraph = new Paragraph("", font);
				// opcjeWyboru is read as lines: the first becomes the bold caption, and every
				// later line must contain a tab separating a label from its value, which fill the
				// two columns of the table. For "Opcje\nA\tx\nB\ty" the table gets the rows A|x
				// and B|y. A line without a tab, including an empty last line after a trailing
				// '\n', makes kawalki[1] throw, and the export ends in the catch.
				string[] opcje = opcjeWyboru.Split('\n');
				paragraph = new Paragraph(opcje[0], font);
				PdfPTable pdfPTable = new PdfPTable(2);
				for (int i = 1; i < opcje.Length; i++)
				{
					string[] kawalki = opcje[i].Split('\t');
					pdfPTable.AddCell(new Phrase(kawalki[0], font2));
					pdfPTable.AddCell(new Phrase(kawalki[1], font2));
				}
				paragraph.Add(pdfPTable);
				paragraph.Add(new Chunk(Chunk.Newline));
				document.Add(paragraph);
				// The parameter block stays alone on the first page; the data table starts on the
				// next.
				document.NewPage();
				BaseColor color = new BaseColor(192, 250, 92);
				BaseColor color2 = new BaseColor(192, 250, 250);
				// Widths are relative and add up to 175, so the name column takes 40/175, about
				// 23% of the table, and the other columns about 7–10% each.
				pdfPTable = new PdfPTable(new float[10]
				{
					40f,
					15f,
					15f,
					15f,
					13f,
					15f,
					12f,
					18f,
					15f,
					17f
				});
				// These header cells go in through AddCell and fill the first row; the data rows
				// below are appended as whole PdfPRow objects.
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNazwa, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweIlość, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCena, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweWartość, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweStawka, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, font2)));
				// Running count of data rows across all days and receipts, used only for striping,
				// so colours alternate on every printed line regardless of the receipt it belongs
				// to.
				int numerWiersza = 0;
				for (int j = 0; j < listaDob.RowCount; j++)
				{
					// Each grid row carries its DaneDoby object in the daneDoby column; if the
					// cell holds anything else, the cast throws and the export stops in the catch.
					DaneDoby daneDoby = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
					for (int k = 0; k < daneDoby.listaParagonow.Count; k++)
					{
						Paragon paragon = daneDoby.listaParagonow[k];
						for (int l = 0; l < paragon.listaPozycji.Count; l++)
						{
							LiniaParagonowa liniaParagonowa = paragon.listaPozycji[l];
							// Cell order must match the header above: name, quantity, price,
							// value, rate, receipt number, day number, date, time, unique number;
							// exactly ten cells, so the row fits the table's column count.
							PdfPCell[] komorki = new PdfPCell[10];
							komorki[0] = new PdfPCell(new Phrase(liniaParagonowa.nazwa, font2));
							komorki[1] = new PdfPCell(new Phrase(liniaParagonowa.ilosc.ToString(), font2));
							komorki[2] = new PdfPCell(new Phrase(liniaParagonowa.cena.ToString(), font2));
							komorki[3] = new PdfPCell(new Phrase(liniaParagonowa.wartosc.ToString(), font2));
							komorki[4] = new PdfPCell(new Phrase(liniaParagonowa.stawka, font2));
							komorki[5] = new PdfPCell(new Phrase(paragon.getNumer(), font2));
							komorki[6] = new PdfPCell(new Phrase(daneDoby.numerDoby, font2));
							komorki[7] = new PdfPCell(new Phrase(paragon.data, font2));
							komorki[8] = new PdfPCell(new Phrase(paragon.czas, font2));
							komorki[9] = new PdfPCell(new Phrase(daneDoby.numerUnikatowy, font2));
							foreach (PdfPCell pdfPCell in komorki)
							{
								// Even row numbers get color and odd ones color2, so rows 0 and 2
								// are green-tinted and row 1 is cyan-tinted, continuing across
								// receipt and day boundaries.
								pdfPCell.BackgroundColor = ((numerWiersza % 2 != 0) ? color2 : color);
							}
							pdfPTable.Rows.Add(new PdfPRow(komorki));
							numerWiersza++;
						}
						// Return lines of the same receipt are written right after its sale lines,
						// with the same ten columns, and continue the same stripe counter.
						for (int m = 0; m < paragon.listaZwrotow.Count; m++)
						{
							LiniaParagonowa liniaParagonowa2 = paragon.listaZwrotow[m];
							PdfPCell[] komorkiZwrotu = new PdfPCell[10];
							komorkiZwrotu[0] = new PdfPCell(new Phrase(liniaParagonowa2.nazwa, font2));
							komorkiZwrotu[1] = new PdfPCell(new Phrase(liniaParagonowa2.ilosc.ToString(), font2));
							komorkiZwrotu[2] = new PdfPCell(new Phrase(liniaParagonowa2.cena.ToString(), font2));
							komorkiZwrotu[3] = new PdfPCell(new Phrase(liniaParagonowa2.wartosc.ToString(), font2));
							komorkiZwrotu[4] = new PdfPCell(new Phrase(liniaParagonowa2.stawka, font2));
							komorkiZwrotu[5] = new PdfPCell(new Phrase(paragon.getNumer(), font2));
							komorkiZwrotu[6] = new PdfPCell(new Phrase(daneDoby.numerDoby, font2));
							komorkiZwrotu[7] = new PdfPCell(new Phrase(paragon.data, font2));
							komorkiZwrotu[8] = new PdfPCell(new Phrase(paragon.czas, font2));
							komorkiZwrotu[9] = new PdfPCell(new Phrase(daneDoby.numerUnikatowy, font2));
							foreach (PdfPCell pdfPCell2 in komorkiZwrotu)
							{
								pdfPCell2.BackgroundColor = ((numerWiersza % 2 != 0) ? color2 : color);
							}
							pdfPTable.Rows.Add(new PdfPRow(komorkiZwrotu));
							numerWiersza++;
						}
					}
					// Progress moves once per day, after all of that day's receipts.
					ustawSplash("", j, 0);
				}
				// The whole table is added in one piece after the loops, so none of it reaches the
				// document until every day has been processed.
				document.Add(pdfPTable);
				document.Close();
			}
			catch (Exception ex)
			{
				// The full exception text is logged and also appended to bledy, whose non-empty
				// value later selects the error message.
				fileFunctions.loguj(ex.ToString());
				bledy = bledy + ex.ToString() + "\r\n";
			}
			finally
			{
				// This block runs on success, on failure and on the early return, so the form is
				// always re-enabled and brought forward.
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
				// The splash is closed only when it exists and has been created; on the early
				// return it was never shown.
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

		/// <summary>
		/// Writes the timed services of the day row currently selected in listaDob: a header with
		/// the day's number, closing date and unique number, then one seven-column row per timed
		/// service of each receipt.
		/// </summary>
		private void zapiszPDFUC1(string komentarz)
		{
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string plik = "";
			try
			{
				// CurrentRow is the selected day; with no current row the access throws and is
				// reported through the catch.
				DaneDoby daneDoby = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
				// A day without nazwyUslugCzasowych gets an information message and no file
				// prompt; finally still runs.
				if (daneDoby.nazwyUslugCzasowych == null)
				{
					info(Lang.exportBrakUslugCzasowychDlaTejDoby);
					return;
				}
				plik = zapiszPlik(pdf);
				if (plik == "")
				{
					return;
				}
				t1.Start();
				Thread.Sleep(100);
				// Progress is measured in the receipts of this one day.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneDoby.listaParagonow.Count);
				FileStream fileStream = new FileStream(plik, FileMode.Create);
				Document document = new Document();
				PdfWriter instance = PdfWriter.GetInstance(document, fileStream);
				instance.SetPdfVersion(PdfWriter.PdfVersion14);
				instance.PageEvent = new numeracjaStron();
				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject(Lang.Analiza_sprzedazy);
				document.AddTitle(Lang.uslugaCzasowa.Replace("&", ""));
				document.AddCreationDate();
				document.Open();
				FontFactory.RegisterDirectory("c:\\windows\\Fonts");
				Font font = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 14f, iTextSharp.text.Font.BOLD, BaseColor.Black);
				_ = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 14f, iTextSharp.text.Font.BOLD, BaseColor.Black);
				Font font2 = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 10f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
				document.Add(new Paragraph(Lang.linieParagonoweZwrotowDziennie.Replace("&", ""), font)
				{
					Alignment = Element.ALIGN_CENTER
				});
				if (komentarz != "")
				{
					Paragraph element = new Paragraph(komentarz + "\r\n");
					document.Add(element);
				}
				Paragraph paragraph = new Paragraph("", font);
				string[] opcje = opcjeWyboru.Split('\n');
				paragraph = new Paragraph(opcje[0], font);
				PdfPTable pdfPTable = new PdfPTable(2);
				for (int i = 1; i < opcje.Length; i++)
				{
					string[] kawalki = opcje[i].Split('\t');
					pdfPTable.AddCell(new Phrase(kawalki[0], font2));
					pdfPTable.AddCell(new Phrase(kawalki[1], font2));
				}
				paragraph.Add(pdfPTable);
				paragraph.Add(new Chunk(Chunk.Newline));
				// A second two-column table, in the same paragraph as the parameters, identifies
				// the day by number, closing date (koniecDoby) and unique number.
				pdfPTable = new PdfPTable(2);
				pdfPTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, font2));
				pdfPTable.AddCell(new Phrase(daneDoby.numerDoby, font2));
				pdfPTable.AddCell(new Phrase(Lang.exportLinieParagonoweData, font2));
				pdfPTable.AddCell(new Phrase(daneDoby.koniecDoby, font2));
				pdfPTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, font2));
				pdfPTable.AddCell(new Phrase(daneDoby.numerUnikatowy, font2));
				paragraph.Add(pdfPTable);
				document.Add(paragraph);
				document.NewPage();
				paragraph = new Paragraph("", font);
				paragraph.Add(new Chunk(Lang.uslugaCzasowa.Replace("&", "")));
				paragraph.Add(new Chunk(Chunk.Newline));
				// Seven relative widths add up to 135, so the start and end columns get 30/135
				// each, about 22%.
				pdfPTable = new PdfPTable(new float[7]
				{
					30f,
					30f,
					15f,
					15f,
					12f,
					18f,
					15f
				});
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportPoczatekUslugiCzasowej, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportKoniecUslugiCzasowej, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerUslugiCzasowej, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, font2)));
				pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, font2)));
				BaseColor color = new BaseColor(192, 250, 92);
				BaseColor color2 = new BaseColor(192, 250, 250);
				for (int j = 0; j < daneDoby.listaParagonow.Count; j++)
				{
					Paragon paragon = daneDoby.listaParagonow[j];
					// Receipts with no uslugiCzasowe list are skipped, but they still count toward
					// progress and striping.
					if (paragon.uslugiCzasowe != null)
					{
						for (int k = 0; k < paragon.uslugiCzasowe.Count; k++)
						{
							UslugaCzasowa uslugaCzasowa = paragon.uslugiCzasowe[k];
							PdfPCell[] komorki = new PdfPCell[7];
							komorki[0] = new PdfPCell(new Phrase(uslugaCzasowa.getPoczatekUslugi(), font2));
							komorki[1] = new PdfPCell(new Phrase(uslugaCzasowa.getKoniecUslugi(), font2));
							komorki[2] = new PdfPCell(new Phrase(uslugaCzasowa.numerCennika.ToString(), font2));
							komorki[3] = new PdfPCell(new Phrase(paragon.getNumer(), font2));
							komorki[4] = new PdfPCell(new Phrase(daneDoby.numerDoby, font2));
							komorki[5] = new PdfPCell(new Phrase(paragon.data, font2));
							komorki[6] = new PdfPCell(new Phrase(paragon.czas, font2));
							foreach (PdfPCell pdfPCell in komorki)
							{
								// Striping follows the receipt index j, not the row, so all
								// services of one receipt share a colour. The colour flips between
								// consecutive receipts, and receipts without services still flip
								// the parity.
								pdfPCell.BackgroundColor = ((j % 2 != 0) ? color2 : color);
							}
							pdfPTable.Rows.Add(new PdfPRow(komorki));
						}
					}
					ustawSplash("", j, 0);
				}
				// The services table goes inside the paragraph that carries the section caption,
				// and the paragraph is then added as a whole.
				paragraph.Add(pdfPTable);
				document.Add(paragraph);
				document.Close();
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy = bledy + ex.ToString() + "\r\n";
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
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		/// <summary>
		/// Writes the timed services of every day in listaDob; each day gets its own header table,
		/// a services table and a blank line.
		/// </summary>
		private void zapiszPDFUCDpD(string komentarz)
		{
			t1 = new Thread(pokazSplash);
			string bledy = "";
			string plik = "";
			try
			{
				plik = zapiszPlik(pdf);
				if (plik == "")
				{
					return;
				}
				t1.Start();
				Thread.Sleep(100);
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				FileStream fileStream = new FileStream(plik, FileMode.Create);
				Document document = new Document();
				PdfWriter instance = PdfWriter.GetInstance(document, fileStream);
				instance.SetPdfVersion(PdfWriter.PdfVersion14);
				instance.PageEvent = new numeracjaStron();
				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject(Lang.Analiza_sprzedazy);
				document.AddTitle(Lang.uslugaCzasowa.Replace("&", ""));
				document.AddCreationDate();
				document.Open();
				FontFactory.RegisterDirectory("c:\\windows\\Fonts");
				Font font = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 14f, iTextSharp.text.Font.BOLD, BaseColor.Black);
				_ = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 14f, iTextSharp.text.Font.BOLD, BaseColor.Black);
				Font font2 = FontFactory.GetFont("Times New Roman", "Cp1250", embedded: true, 10f, iTextSharp.text.Font.NORMAL, BaseColor.Black);
				document.Add(new Paragraph(Lang.uslugaCzasowa.Replace("&", ""), font)
				{
					Alignment = Element.ALIGN_CENTER
				});
				if (komentarz != "")
				{
					Paragraph element = new Paragraph(komentarz + "\r\n");
					document.Add(element);
				}
				Paragraph paragraph = new Paragraph("", font);
				string[] opcje = opcjeWyboru.Split('\n');
				paragraph = new Paragraph(opcje[0], font);
				PdfPTable pdfPTable = new PdfPTable(2);
				for (int i = 1; i < opcje.Length; i++)
				{
					string[] kawalki = opcje[i].Split('\t');
					pdfPTable.AddCell(new Phrase(kawalki[0], font2));
					pdfPTable.AddCell(new Phrase(kawalki[1], font2));
				}
				paragraph.Add(pdfPTable);
				paragraph.Add(new Chunk(Chunk.Newline));
				document.Add(paragraph);
				document.NewPage();
				BaseColor color = new BaseColor(192, 250, 92);
				BaseColor color2 = new BaseColor(192, 250, 250);
				// Unlike zapiszPDFUC1, there is no early exit for days without timed services;
				// such days still get their header and a services table holding only the column
				// headings.
				for (int j = 0; j < listaDob.RowCount; j++)
				{
					DaneDoby daneDoby = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
					pdfPTable = new PdfPTable(2);
					pdfPTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, font2));
					pdfPTable.AddCell(new Phrase(daneDoby.numerDoby, font2));
					pdfPTable.AddCell(new Phrase(Lang.exportLinieParagonoweData, font2));
					pdfPTable.AddCell(new Phrase(daneDoby.koniecDoby, font2));
					pdfPTable.AddCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, font2));
					pdfPTable.AddCell(new Phrase(daneDoby.numerUnikatowy, font2));
					document.Add(pdfPTable);
					// Same seven columns and widths as in zapiszPDFUC1, rebuilt for each day so
					// every day's table starts with its own heading row.
					pdfPTable = new PdfPTable(new float[7]
					{
						30f,
						30f,
						15f,
						15f,
						12f,
						18f,
						15f
					});
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportPoczatekUslugiCzasowej, font2)));
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportKoniecUslugiCzasowej, font2)));
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerUslugiCzasowej, font2)));
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, font2)));
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, font2)));
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, font2)));
					pdfPTable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, font2)));
					if (daneDoby.nazwyUslugCzasowych != null)
					{
						for (int k = 0; k < daneDoby.listaParagonow.Count; k++)
						{
							Paragon paragon = daneDoby.listaParagonow[k];
							if (paragon.uslugiCzasowe != null)
							{
								for (int l = 0; l < paragon.uslugiCzasowe.Count; l++)
								{
									UslugaCzasowa uslugaCzasowa = paragon.uslugiCzasowe[l];
									PdfPCell[] komorki = new PdfPCell[7];
									komorki[0] = new PdfPCell(new Phrase(uslugaCzasowa.getPoczatekUslugi(), font2));
									komorki[1] = new PdfPCell(new Phrase(uslugaCzasowa.getKoniecUslugi(), font2));
									komorki[2] = new PdfPCell(new Phrase(uslugaCzasowa.numerCennika.ToString(), font2));
									komorki[3] = new PdfPCell(new Phrase(paragon.getNumer(), font2));
									komorki[4] = new PdfPCell(new Phrase(daneDoby.numerDoby, font2));
									komorki[5] = new PdfPCell(new Phrase(paragon.data, font2));
									komorki[6] = new PdfPCell(new Phrase(paragon.czas, font2));
									foreach (PdfPCell pdfPCell in komorki)
									{
										// Striping follows the receipt index k within the day, so
										// it restarts with color at each new day.
										pdfPCell.BackgroundColor = ((k % 2 != 0) ? color2 : color);
									}
									pdfPTable.Rows.Add(new PdfPRow(komorki));
								}
							}
							// Progress is reported with the day index j from inside the receipt
							// loop, so the same value is sent once per receipt; days without
							// nazwyUslugCzasowych report nothing.
							ustawSplash("", j, 0);
						}
					}
					document.Add(pdfPTable);
					// A blank line separates one day's tables from the next day's header.
					document.Add(new Chunk(Chunk.Newline));
				}
				document.Close();
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				bledy = bledy + ex.ToString() + "\r\n";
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
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}
	}
}
