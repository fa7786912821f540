/*
 * Turns the loaded list of days into receipt copies, printed or saved as a PDF, and into monospace
 * text reports, and also handles the per-day context actions: deleting a day file, opening a day's
 * printout viewer and drawing hourly or per-period sales charts. Receipt copies are rebuilt from
 * each day file's text using the Action offsets in the matching XML file. The register's embedded
 * control bytes become styled segments, which turn into fonts in the PDF or control values for the
 * printer. Both print paths hand their lines to prints through its static printOuts list, which
 * each one overwrites. Long loops run while a splash window on another thread shows progress, and
 * its koniec flag lets the user cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Text;

namespace WindowsFormsApplication1
{
	public partial class Form1 : Form
	{
		#region Wydruki
		/// <summary>
		/// Copies the stored printouts of every day in listaDob, keeping only the printout types
		/// chosen in dataPrintForm, and writes them to the PDF named by nazwaPliku when pdf is true
		/// or sends them to the printer when it is false.
		/// </summary>
		void drukowanieZFiltrem(bool pdf)
		{
			// When set, days with no matching printout are skipped instead of getting a
			// placeholder line. cokolwiekUleglo records whether any day was emitted, which decides
			// after the loop between printing and reporting that nothing matched.
			bool drukujTylkoNiepusteDoby = false;
			bool cokolwiekUleglo = false;
			List<string> listaWydrukow = new List<string>();

			dataPrintForm dP = new dataPrintForm();
			DialogResult dr = dP.ShowDialog(this);
			// No cancels, Yes sets the list to null (no filtering) and OK takes the chosen names.
			// Any other result keeps the empty list, so the filter at the Action loop skips every
			// action.
			if (dr == DialogResult.No) return;
			if (dr == DialogResult.Yes)
				listaWydrukow = null;
			else if (dr == DialogResult.OK)
			{
				listaWydrukow = dP.dane;
				drukujTylkoNiepusteDoby = dP.drukujTylkoNiepusteDoby;
			}

			bool czyNieDecydowano = false;
			// Column 9 holds each day's verification CheckState, and Indeterminate means it was
			// never checked against the device.
			for (int y = 0; y < listaDob.RowCount; y++)
				if ((CheckState) listaDob.Rows[y].Cells[9].Value == CheckState.Indeterminate) 
					czyNieDecydowano = true;
			if (czyNieDecydowano)
				if (pytanie("Czy chcesz przed wydrukiem zweryfikować dane z urządzeniem?") == DialogResult.Yes)
					this.weryfikacjaKartyToolStripMenuItem.PerformClick();

			List<X10Line> linie = new List<X10Line>();
			List<X10Line> X10printOut = new List<X10Line>();

			// Registering the system font folder lets FontFactory find the named families, and
			// CP1250 with embedding keeps Polish characters in the PDF. Note that the variable
			// Courier uses the "Courier New" family, while the Courier* variables use "Courier".
			FontFactory.RegisterDirectory("c:\\windows\\Fonts");
			iTextSharp.text.Font Times = FontFactory.GetFont("Times New Roman", BaseFont.CP1250, true, 14, 1, BaseColor.BLACK);
			iTextSharp.text.Font Courier = FontFactory.GetFont("Courier New", BaseFont.CP1250, true, 9, iTextSharp.text.Font.NORMAL, BaseColor.BLACK);
			iTextSharp.text.Font CourierNew = FontFactory.GetFont("Courier", BaseFont.CP1250, true, 9, iTextSharp.text.Font.NORMAL, BaseColor.BLACK);
			iTextSharp.text.Font CourierNewPodwojona = FontFactory.GetFont("Courier", BaseFont.CP1250, true, 12.1f, iTextSharp.text.Font.BOLD, BaseColor.BLACK);
			iTextSharp.text.Font CourierNewKursynaPodwojona = FontFactory.GetFont("Courier", BaseFont.CP1250, true, 9.9f, iTextSharp.text.Font.BOLD, BaseColor.BLACK);
			iTextSharp.text.Font CourierNewPodwojonaPowiekszona = FontFactory.GetFont("Courier", BaseFont.CP1250, true, 15.15f, iTextSharp.text.Font.BOLD, BaseColor.BLACK);
			Document document = new Document();
			// Day files are read in ISO 8859-2, and the XML BeginPosition/EndPosition values are
			// used as character offsets into that decoded text.
			Encoding enc = Encoding.GetEncoding("ISO8859-2");
			// The filter text joins the chosen names, each followed by "; ", so two names A and B
			// give "A; B; ".
			string txtFiltr = "wszystkie wydruki";
			if (listaWydrukow != null)
			{
				txtFiltr = "";
				foreach (string s in dP.nazwy)
					txtFiltr += s + "; ";
			}

			FileStream fs = null;
			PdfWriter writer = null;
			Paragraph tytulPdf = null;
			if (pdf)
			{
				// FileMode.Create overwrites any existing file with this name.
				fs = new FileStream(nazwaPliku, FileMode.Create);
				writer = PdfWriter.GetInstance(document, fs);
				writer.SetPdfVersion(PdfWriter.PDF_VERSION_1_4);
				writer.PageEvent = new numeracjaStron();

				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject("Analiza karty pamięci");
				document.AddTitle("Kopie wydruków");
				document.AddCreationDate();

				document.Open();
				tytulPdf = new Paragraph("KOPIE WYDRUKÓW\nFiltr:" + txtFiltr + "\n", Times);
				tytulPdf.Alignment = Element.ALIGN_CENTER;
				document.Add(tytulPdf);
			}

			t1 = new Thread(new ThreadStart(pokazSplash));
			string bdWydruku = "";
			try
			{
				t1.Start();
				// This short pause gives the splash thread time to start before ustawSplash is
				// first called.
				Thread.Sleep(100);
				ustawSplash("Czekaj, trwa drukowanie...", 0, listaDob.RowCount);

				for (int i = 0; i < listaDob.RowCount; i++)
				{
					// On cancel, the unfinished PDF is closed and deleted. Returning inside try
					// still runs the finally block, which re-enables the form and closes the
					// splash.
					if(splash.koniec)
					{
						if(pdf)
						{
							document.Close();
							fileFunctions.skasujPlik(nazwaPliku, false);
						}
						info("Przerwano wydruk");
						return;
					}
								
					linie.Clear();

					// Column 3 holds the path of the day's text file, and its XML index has the
					// same name with an .xml extension.
					string name = listaDob.Rows[i].Cells[3].Value.ToString();
					DataGridViewRow row = listaDob.Rows[i];

					string fileName = "";
					XmlDocument doc;
					try
					{
						fileName = System.IO.Path.ChangeExtension(name, "xml");
						doc = new XmlDocument();
						doc.Load(fileName);
					}
					catch(Exception e)
					{
						fileFunctions.loguj(e.ToString());
						// A day whose XML cannot be loaded is logged and skipped, and the rest
						// still print.
						continue;
					}

					XmlNodeList nodes = doc.GetElementsByTagName("Action");
					XmlNodeList nodesInfo = doc.GetElementsByTagName("Info");
					int pos = 0;
					int pos2 = 0;
					// The Info element must carry all these attributes. A missing one throws into
					// the outer catch, which ends the whole run rather than just this day.
					string serial = nodesInfo.Item(0).Attributes.GetNamedItem("serial").InnerText;
					string dayNumber = nodesInfo.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
					string endDate = nodesInfo.Item(0).Attributes.GetNamedItem("end.date").InnerText;
					string model = nodesInfo.Item(0).Attributes.GetNamedItem("model").InnerText;
					string nip = nodesInfo.Item(0).Attributes.GetNamedItem("nip").InnerText;
					string data = File.ReadAllText(name, enc);
					string dodatekTresciWydruku = "";
					CheckState stan = (CheckState) ((DataGridViewCheckBoxCell) row.Cells[9]).Value;
					if (stan == CheckState.Indeterminate)
						dodatekTresciWydruku = " (nie weryfikowano z urządzeniem)";
					else if (stan == CheckState.Checked)
						dodatekTresciWydruku = " (zweryfikowano z urządzeniem)";
					else
						dodatekTresciWydruku = " (błąd weryfikacji danych)";

					// Only printer output puts two header lines into linie. This is why the
					// empty-day test below compares against 2 for printing and 0 for PDF.
					if(!pdf)
					{
						X10Line xline = new X10Line();
						xline.addLine("Numer unikatowy: " + serial + "; data: " + endDate + "; numer: " + dayNumber + dodatekTresciWydruku, 240);
						linie.Add(xline);
						xline = new X10Line();
						xline.addLine("Filtr:"+txtFiltr, 241);
						linie.Add(xline);
					}
					foreach (XmlNode node in nodes)
					{
						string printoutname = node.Attributes.GetNamedItem("PrintoutName").InnerText;
                        // An action is kept only if its PrintoutName appears in the chosen list,
                        // and a null list keeps everything.
                        if (listaWydrukow != null && listaWydrukow.IndexOf(printoutname) < 0) continue;

						pos = int.Parse(node.Attributes.GetNamedItem("BeginPosition").InnerText);
						pos2 = int.Parse(node.Attributes.GetNamedItem("EndPosition").InnerText);
						// The end offset is exclusive, so BeginPosition 100 and EndPosition 250
						// take 150 characters.
						string print = data.Substring(pos, pos2 - pos);
						String[] sPrn = print.Split('\n');
						foreach (string st in sPrn)
						{
							X10Line xLine = new X10Line();
							// Only models for which kopiaK10 is true have control sequences
							// parsed. Other models send each line whole under control value 0x22.
							if (kopiaK10(model))
							{
								// The control value starts at 34, the same value used for plain
								// lines.
								byte bX10control = 34;
								string txtFinal = "";
								// The loop indexes both the byte array and st with licznik2, so
								// each character must encode to exactly one byte in
								// Encoding.Default.
								byte[] array = System.Text.Encoding.Default.GetBytes(st);
								int licznik2 = -1;
								try
								{
									// licznik2 starts at -1 because every read pre-increments it.
									while (licznik2 < array.Length - 1)
									{
										byte b2 = array[++licznik2];
										// A byte of 27 starts a sequence whose next byte selects
										// the handling below. None of the sequence bytes are
										// copied into the text.
										if (b2 == 27)
										{
											b2 = array[++licznik2];
											switch (b2)
											{
												// Code 32 is dropped with nothing else consumed.
												case 32:
													continue;
												// Code 33 closes the text gathered so far as a
												// segment under the old control value. The byte
												// after it becomes the control value for the text
												// that follows.
												case 33:
													{
														if (txtFinal != "")
															xLine.addLine(txtFinal,
																		  bX10control);
														txtFinal = "";
														byte b3 = array[++licznik2];
														bX10control = b3;
														continue;
													}
												// Code 34 skips the two bytes that follow it.
												case 34:
													licznik2++;
													licznik2++;
													continue;
												// Code 37 reads a count byte minus 0x20 and repeats
												// the character at the next position. For example, a
												// count byte of 0x23 gives three copies.
												case 37:
													{
														byte byte121 = (byte)
																	   (array[
																		   ++
																		   licznik2
																	   ] -
																	    0x20
																	   );
														byte b4 = array[
																	  ++
																	  licznik2
																  ];
														char cReplace = st[
																			licznik2
																		];
														// When the repeated byte is 254, a '-' is repeated
														// instead of that character.
														if (b4 == 254)
															cReplace =
																'-';
														while (
														   byte121-- >
														   0)
															txtFinal +=
																cReplace
																;
														continue;
													}
												// Any other code drops only itself, and the
												// following bytes are read normally.
												default:
													continue;
											}
										}
										txtFinal += st[licznik2];
									}
								}
								catch(Exception e)
								{
									fileFunctions.loguj(e.ToString());
								}
								if (txtFinal != "")
									xLine.addLine(txtFinal, bX10control);
							}
							else
								xLine.addLine(st, (byte)(0x20 + 2));
							linie.Add(new X10Line(xLine));
						}
						X10Line xlineNew = new X10Line();
						// A line of tildes separates consecutive printouts of the same day.
						xlineNew.addLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", (byte)(0x20 + 2));
						linie.Add(xlineNew);

						// Progress is reported per action, using the day index as the position.
						ustawSplash("", i, 0);
						Application.DoEvents();
					}
					// No printout passed the filter for this day: with the non-empty-only flag the
					// day is skipped entirely, otherwise it gets a "no printouts" line.
					if((pdf && linie.Count == 0) || (!pdf && linie.Count == 2))
					{
						if(drukujTylkoNiepusteDoby)
							continue;
						X10Line xlineNew = new X10Line();
						xlineNew.addLine("Brak wydruków spełniających wybrane filtry", (byte)(0x20 + 2));
						linie.Add(xlineNew);
					}
					cokolwiekUleglo = true;
					if (pdf)
					{
						Paragraph p = new Paragraph("Numer unikatowy: " + serial + "; data raportu: " +
													endDate + "; numer raportu: " + dayNumber + "\n", Times);
						p.Add(dodatekTresciWydruku + "\n");
						document.Add(p);

						p = new Paragraph();
						p.Alignment = Element.ALIGN_LEFT;
						// The leading is 0.1 pt fixed plus 1 times the font size, so the enlarged
						// bold lines get taller rows.
						p.SetLeading(0.1f, 1f);
						foreach (X10Line xlineNew in linie)
						{
							Phrase ph = new Phrase();
							foreach(X10Line.lineChunk l in xlineNew.printLine)
							{
								iTextSharp.text.Font fontX10;
								// The control value of each segment picks its font: 0x21 uses bold
								// 15.15 pt, 0x23 and 0x29 use bold 12.1 pt, 0x28 uses bold 9.9 pt,
								// and everything else uses 9 pt regular.
								switch (l.generator)
								{
									case 0x21:
										fontX10 = CourierNewPodwojonaPowiekszona;
										break;
									case 0x23:
									case 0x29:
										fontX10 = CourierNewPodwojona;
										break;
									case 0x28:
										fontX10 = CourierNewKursynaPodwojona;
										break;
									default:
										fontX10 = Courier;
										break;
								}
								ph.Add(new Chunk(l.txt, fontX10));
							}
							ph.Add(Chunk.NEWLINE);
							p.Add(ph);
						}
						MultiColumnText mct = new MultiColumnText();
						// The page gets two columns between 36 pt side margins with a 24 pt gap,
						// and each day starts on a new page.
						mct.AddRegularColumns(36, document.PageSize.Width - 36, 24, 2);
						mct.AddElement(p);
						document.Add(mct);
						document.NewPage();
					}
					else
					{
						X10Line xLine = new X10Line();
						// A line with control value 0xff closes each day in the printer stream.
						xLine.addLine("", 0xff);
						linie.Add(xLine);
						X10printOut.AddRange(linie);
					}
				}
				// The printer is skipped only when the non-empty-only flag was set and no day
				// qualified.
				if (pdf)
					document.Close();
				else if (!drukujTylkoNiepusteDoby || cokolwiekUleglo)
				{
					// printOuts is static, so this replaces whatever an earlier report left there.
					prints.printOuts = X10printOut;
					prints drukuj = new prints(2);
					drukuj.drukujSzybko();
				}
			}
			catch (Exception er)
			{
				fileFunctions.loguj(er.ToString());
				// Errors are collected here and shown only after the finally block has restored
				// the form.
				bdWydruku += er.ToString() + "\r\n";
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
			// When nothing matched under the non-empty-only flag, the already created PDF is
			// deleted so no title-only file remains.
			if (drukujTylkoNiepusteDoby && !cokolwiekUleglo)
			{
				if (pdf)
					fileFunctions.skasujPlik(nazwaPliku, false);
				blad("Brak dokumentów spełniających podane filtry");
				return;
			}
			if(bdWydruku != "")
			{
				blad("Podczas wydruku pojawiły się błędy:\r\n" + bdWydruku);
				return;
			}
			if(!pdf)
				info("Dane zostały wydrukowane");
			else
				info("Dane zostały zapisane w pliku pdf");
		}      

		/// <summary>
		/// Builds a text report from the option chosen in pytanieXLS and prints it. Option 0 covers
		/// the selected day's products and packaging, 1 and 2 list sales or returns per day, and 3
		/// and 4 give the totals.
		/// </summary>
		private void drukowanieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (vuoleBR)
			{
				mostraBR();
				return;
			}
			// The report is only available while the export item is enabled.
			if (!eksportujToolStripMenuItem.Enabled)
				return;

			pytanieXLS dXls = new pytanieXLS(drukowanie);
			dXls.ShowDialog(this);
			if (dXls.wybor == -1) return;
			Application.DoEvents();

			bool DrukujTylkoNiepusteDoby = false;
			// The non-empty-only question is asked only for the per-day reports, options 1 and 2.
			if (dXls.wybor == 1 && pytanie("Drukować tylko doby, w których była sprzedaż?") == DialogResult.Yes)
				DrukujTylkoNiepusteDoby = true;
			if (dXls.wybor == 2 && pytanie("Drukować tylko doby, w których były operacje na opakowaniach?") == DialogResult.Yes)
				DrukujTylkoNiepusteDoby = true;

			t1 = new Thread(new ThreadStart(pokazSplash));
			t1.Start();
			Thread.Sleep(300);
			string tekstyProtoc = "";
			if (dXls.komentarz != "")
				tekstyProtoc += dXls.komentarz + "\n\n";

			switch (dXls.wybor)
			{
				case 0:
					ustawSplash("Czekaj...", 0, daneTowarow.RowCount + opakowania.RowCount);
					// This option needs a selected row in listaDob, otherwise SelectedRows[0]
					// throws.
					int wiersz = listaDob.SelectedRows[0].Index;

					// Column 4 holds newline-separated label/value pairs joined by a tab. A line
					// without a tab makes pola[1] throw.
					foreach (string s in listaDob.Rows[wiersz].Cells[4].Value.ToString().Split('\n'))
					{
						string[] pola = s.Split('\t');
						tekstyProtoc += String.Format("{0,-40} {1}\n", pola[0], pola[1]);
					}
					tekstyProtoc += "\n\n";
					// k keeps counting across both tables, so progress matches the combined total
					// given to ustawSplash.
					int k = 0;
					for (int i = 0; i < daneTowarow.RowCount; i++)
					{
						DataGridViewRow w = daneTowarow.Rows[i];
						tekstyProtoc += String.Format("{0})\t{1,-40} | {2} | {3,10} | {4,10}\n", (i + 1),
													  w.Cells[0].Value.ToString(), w.Cells[1].Value, w.Cells[2].Value,
													  w.Cells[3].Value);
						ustawSplash("", k++, 0);
						if (splash.koniec) break;
					}
					if (opakowania.RowCount > 0)
					{
						tekstyProtoc += "\n\nOPAKOWANIA\n\n";
						for (int i = 0; i < opakowania.RowCount; i++)
						{
							DataGridViewRow w = opakowania.Rows[i];
							tekstyProtoc += String.Format("{0})\t{1,-30} | {2,5} | {3,5} | {4,5} | {5,5}\n", (i + 1),
														  w.Cells[0].Value.ToString(), w.Cells[1].Value, w.Cells[2].Value,
														  w.Cells[3].Value, w.Cells[4].Value);
							ustawSplash("", k++, 0);
						}
					}
					break;
				case 1:
					ustawSplash("Czekaj...", 0, listaDob.RowCount);
					for (int j = 0; j <= listaDob.RowCount - 1; j++)
					{
						dane.Clear();
						int dobaZwrotna = (int) listaDob.Rows[j].Cells[6].Value;
						// Days without sales data are always skipped, while days with empty sales
						// data are skipped only under the flag.
						if (daneDni[dobaZwrotna].sprzedaz == null) continue;
						// dane is a field. It is rebuilt from the day's table and then copied into
						// a SortedList, so items print in key order.
						dane = new Hashtable(daneDni[dobaZwrotna].sprzedaz);
						if(dane.Keys.Count == 0 && DrukujTylkoNiepusteDoby) continue;
						SortedList<string, object> sorted = new SortedList<string, object>();
						foreach (string key in dane.Keys)
							sorted.Add(key, dane[key]);

						tekstyProtoc += daneDni[dobaZwrotna].numerUnikatowy + "; doba numer " + daneDni[dobaZwrotna].numer + " z dnia " + daneDni[dobaZwrotna].data + "\n\n";
						int i = 1;
						foreach (string key in sorted.Keys)
						{
							// Each sales entry is an object array whose first three elements fill
							// the columns.
							object[] ob = ((object[])(sorted[key]));
							tekstyProtoc += String.Format("{0})\t{1,-42} | {2,5} | {3,5} | {4,5} \n", i++,
														  key, ob[0], ob[1], ob[2]);
						}
						if (splash.koniec) break;
						// A form feed separates the days in the report text.
						tekstyProtoc += "\f"; ;
						ustawSplash("", j, 0);
					}
					break;
				case 2:
					// Both packaging reports require the packaging totals grid to have rows.
					// Otherwise the splash is closed and an error is shown without printing.
					if (opakowaniaLacznie.RowCount > 0)
					{
						ustawSplash("Czekaj...", 0, listaDob.RowCount);
						for (int j = 0; j <= listaDob.RowCount - 1; j++)
						{
							dane.Clear();
							int dobaZwrotna = (int) listaDob.Rows[j].Cells[6].Value;
							if (daneDni[dobaZwrotna].zwroty == null)
								continue;
							dane = new Hashtable(daneDni[dobaZwrotna].zwroty);
							if (dane.Keys.Count == 0 && DrukujTylkoNiepusteDoby) continue;
							SortedList<string, object> sorted = new SortedList<string, object>();
							foreach (string key in dane.Keys)
								sorted.Add(key, dane[key]);

							tekstyProtoc += daneDni[dobaZwrotna].numerUnikatowy + "; doba numer " + daneDni[dobaZwrotna].numer + " z dnia " + daneDni[dobaZwrotna].data + "\n\n";
							int i = 1;
							foreach (string key in sorted.Keys)
							{
								object[] ob = ((object[])(sorted[key]));
								tekstyProtoc += String.Format("{0})\t{1,-32} | {2,5} | {3,5} | {4,5} | {5,5}\n",
															  i++, key, ob[0], ob[1], ob[2], ob[3]);
							}
							if (splash.koniec) break;
							tekstyProtoc += "\f"; ;
							ustawSplash("", j, 0);
						}
					}
					else
					{
						zamknijSpl();
						blad("Brak danych o sprzedaży opakowań zwrotnych");
						return;
					}
					break;
				case 3:
					// Only columns 0, 2 and 3 of the total sales grid are printed.
					ustawSplash("Czekaj...", 0, sprzedazLaczna.RowCount);
					tekstyProtoc += "SPRZEDAŻ ŁĄCZNA\n\n";
					for (int i = 0; i < sprzedazLaczna.RowCount; i++)
					{
						DataGridViewRow w = sprzedazLaczna.Rows[i];
						tekstyProtoc += String.Format("{0})\t{1,-40} | {2,10} | {3,10}\n", (i + 1),
													  w.Cells[0].Value.ToString(), w.Cells[2].Value, w.Cells[3].Value);
						if (splash.koniec) break;
						ustawSplash("", i, 0);
					}
					break;
				case 4:
					if (opakowaniaLacznie.RowCount > 0)
					{
						ustawSplash("Czekaj...", 0, opakowaniaLacznie.RowCount);
						tekstyProtoc += "OPAKOWANIA ZWROTNE ŁĄCZNIE\n\n";
						for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
						{
							DataGridViewRow w = opakowaniaLacznie.Rows[i];
							tekstyProtoc += String.Format("{0})\t{1,-30} | {2,5} | {3,5} | {4,5} | {5,5}\n", (i + 1),
														  w.Cells[0].Value.ToString(), w.Cells[1].Value, w.Cells[2].Value,
														  w.Cells[3].Value, w.Cells[4].Value);
							if (splash.koniec) break;
							ustawSplash("", i, 0);
						}
					}
					else
					{
						zamknijSpl();
						blad("Brak danych o sprzedaży opakowań zwrotnych");
						return;
					}
					break;
			}
			// The cancel state is read before the splash is closed, so a cancelled report is still
			// converted into lines but never printed.
			bool przerwano = splash.koniec;
			RichTextBox rtb = new RichTextBox();
			rtb.LanguageOption = RichTextBoxLanguageOptions.AutoKeyboard;
			rtb.Font = new System.Drawing.Font("Courier New", 9.0f, FontStyle.Regular);
			// Clearing the shared list first stops lines from an earlier print from being mixed
			// into this one.
			prints.printOuts.Clear();
			string[] lines = tekstyProtoc.Split('\n');
			foreach (string s in lines)
				prints.wydrukTekstu(s, rtb, false);
			if (!splash.koniec)
				zamknijSpl();
			Activate();
			if (!przerwano)
			{
				prints drukuj = new prints(1);
				drukuj.drukuj();
			}
		}
		#endregion
		#region filtry i ComboBox
		#endregion
	}
}
