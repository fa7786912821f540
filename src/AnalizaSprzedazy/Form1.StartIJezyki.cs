/*
 * Exports time-based service records to a PDF, asks the user for a save path, saves window and
 * path settings to the registry on closing, and on load restores those settings, lists the
 * language files and applies the saved language. Language state is shared through plikiLngJezykow,
 * which maps a display name to a .lng file name (Polski maps to "" and is built in), plus
 * wybranyJezyk (the requested name) and aktywnyJezyk (the name in use). A menu click sets
 * wybranyJezyk before fLanguageChange runs, and zmienJezyk reads and clears it, so that order must
 * hold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace AnalizaSprzedazy
{
	public partial class Form1 :
		Form
	{
		/// <summary>
		/// Writes a title page built from opcjeWyboru and then one table row per time service of
		/// each receipt of each day in listaDob. On any exception the partial file is deleted and
		/// the error text is shown after the splash is closed.
		/// </summary>
		private void zapiszPDFUCTotal(string komentarz)
		{
			// The thread runs pokazSplash, which blocks in ShowDialog, so it is created here but
			// started only after a file name has been chosen.
			t1 = new Thread(pokazSplash);
			string bl = "";
			string plik = "";
			FileStream fs = null;
			iTextSharp.text.Document document = null;
			try
			{
				plik = zapiszPlik(pdf);
				if (plik == "")
				{
					// This early return still runs the finally block below, but skips the result
					// dialog at the end.
					return;
				}
				t1.Start();
				// Gives the splash thread a moment to start before ustawSplash is called.
				Thread.Sleep(100);
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				fs = new FileStream(plik, FileMode.Create);
				document = new iTextSharp.text.Document();
				PdfWriter w = PdfWriter.GetInstance(document, fs);
				w.SetPdfVersion(PdfWriter.PdfVersion14);
				w.PageEvent = new numeracjaStron();
				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject(Lang.Analiza_sprzedazy);
				document.AddTitle(Lang.uslugaCzasowa.Replace("&",""));
				document.AddCreationDate();
				document.Open();
				// Registering the Windows font folder lets GetFont find Times New Roman; the
				// Cp1250 encoding with embedding set to true is what lets Polish characters appear
				// in the PDF.
				FontFactory.RegisterDirectory(@"c:\windows\Fonts");
				iTextSharp.text.Font f = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
				FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
				iTextSharp.text.Font fp = FontFactory.GetFont("Times New Roman", "Cp1250", true, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
				Paragraph tytul = new Paragraph(Lang.uslugaCzasowa.Replace("&",""), f);
				tytul.Alignment = Element.ALIGN_CENTER;
				document.Add(tytul);
				if (komentarz != "")
				{
					Paragraph komentarzP = new Paragraph(komentarz + "\r\n");
					document.Add(komentarzP);
				}
				Paragraph ptekst = new Paragraph("", f);
				PdfPTable ntable;
				// The first line of opcjeWyboru becomes the heading; each later line must hold at
				// least two tab-separated fields, which fill the two cells of one table row.
				string[] opcjeWyboru = this.opcjeWyboru.Split(new[] { '\n' });
				ptekst = new Paragraph(opcjeWyboru[0], f);
				ntable = new PdfPTable(2);
				for (int j = 1; j < opcjeWyboru.Length; j++)
				{
					string[] kawale = opcjeWyboru[j].Split(new[] { '\t' });
					ntable.AddCell(new Phrase(kawale[0], fp));
					ntable.AddCell(new Phrase(kawale[1], fp));
				}
				ptekst.Add(ntable);
				ptekst.Add(new Chunk(Chunk.Newline));
				document.Add(ptekst);

				// Rows alternate between these two colours by numerWiersza, which counts across
				// all days, so the striping does not restart at each day.
				iTextSharp.text.BaseColor b1 = new iTextSharp.text.BaseColor(192, 250, 92);
				iTextSharp.text.BaseColor b2 = new iTextSharp.text.BaseColor(192, 250, 250);
				document.NewPage();
				// Relative widths for the eight columns; they sum to 152, so each of the first two
				// columns gets 30/152, about 20% of the table width.
				ntable = new PdfPTable(new float[] { 30, 30, 15, 15, 12, 18, 15, 17 });
				// These eight AddCell calls make the header row; the data rows below are appended
				// as whole PdfPRow objects.
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportPoczatekUslugiCzasowej, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportKoniecUslugiCzasowej, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportNumerUslugiCzasowej, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerParagonu, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerDoby, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweData, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweCzas, fp)));
				ntable.AddCell(new PdfPCell(new Phrase(Lang.exportLinieParagonoweNumerUnikatowy, fp)));
				int numerWiersza = 0;
				for (int i = 0; i < listaDob.RowCount; i++)
				{
					DaneDoby doba = (DaneDoby)listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
					// Days without time-service names and receipts without a service list add no
					// rows; each service found adds exactly one row.
					if (doba.nazwyUslugCzasowych != null)
					{
						for (int j = 0; j < doba.listaParagonow.Count; j++)
						{
							Paragon par = doba.listaParagonow[j];
							if (par.uslugiCzasowe != null)
							{
								for (int l = 0; l < par.uslugiCzasowe.Count; l++)
								{
									UslugaCzasowa usl = par.uslugiCzasowe[l];
									PdfPCell[] ptab = new PdfPCell[8];
									ptab[0] = new PdfPCell(new Phrase(usl.getPoczatekUslugi(), fp));
									ptab[1] = new PdfPCell(new Phrase(usl.getKoniecUslugi(), fp));
									ptab[2] = new PdfPCell(new Phrase(usl.numerCennika.ToString(), fp));
									ptab[3] = new PdfPCell(new Phrase(par.getNumer(), fp));
									ptab[4] = new PdfPCell(new Phrase(doba.numerDoby, fp));
									ptab[5] = new PdfPCell(new Phrase(par.data, fp));
									ptab[6] = new PdfPCell(new Phrase(par.czas, fp));
									ptab[7] = new PdfPCell(new Phrase(doba.numerUnikatowy, fp));
									foreach (PdfPCell npdfpc in ptab)
									{
										npdfpc.BackgroundColor = numerWiersza % 2 == 0 ? b1 : b2;
									}
									ntable.Rows.Add(new PdfPRow(ptab));
									numerWiersza++;
								}
							}
						}
					}
					// Progress advances once per day, whether or not that day added any rows.
					ustawSplash("", i, 0);
				}
				document.Add(ntable);
				document.Close();
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				// Errors are gathered in bl so that one dialog can report them after the finally
				// block has run.
				bl += e.ToString() + "\r\n";
				try
				{
					// The document is closed first so the writer finishes with the stream before
					// the stream is closed and the file deleted; a failure here is only logged.
					if (document != null && document.IsOpen())
					{
						document.Close();
					}
				}
				catch (Exception e2)
				{
					fileFunctions.loguj(e2.ToString());
				}
				// fs is non-null only if the file was already created, so a failure before that
				// point deletes nothing.
				if (fs != null)
				{
					fs.Close();
					File.Delete(plik);
				}
			}
			finally
			{
				Enabled = true;
				BringToFront();
				Refresh();
				Activate();
        // zamknijSpl only sets the splash's koniec flag on the splash's thread; the poller started
        // by pokazSplash then closes it.
        if (
          splash != null
          && splash.Created
          )
        {
          zamknijSpl();
        }

			}
			if (bl!="")
			{
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bl);
			}
			else
			{
				info(Lang.Dane_zostaly_zapisane);
			}
		}
		/// <summary>
		/// Sets the dialog filter for the given export type and returns the chosen path, or "" when
		/// the user cancels, refuses to overwrite, or the existing file cannot be deleted.
		/// </summary>
		private string zapiszPlik(int typ)
		{
			switch (typ)
			{
				case xlsx:
					sfd.Filter = Lang.Pliki_Excela + " (*.xlsx)|*.xlsx";
					break;
				case txt:
					sfd.Filter = Lang.Pliki_tekstowe + " (*.txt)|*.txt";
					break;
				case csv:
					sfd.Filter = Lang.CSV_rozdzielany_srednikami + " (*.csv)|*.csv";
					break;
				case pdf:
					sfd.Filter = Lang.Adobe_Acrobat_PDF + " (*.pdf)|*.pdf";
					break;
				case html:
					sfd.Filter = Lang.Pliki_HTML + " (*.html)|*.html";
					break;
			}
			sfd.FileName = "";
			if (sfd.ShowDialog(this) != DialogResult.OK)
			{
				return "";
			}
			string plik = sfd.FileName;
			try
			{
				if (File.Exists(plik))
				{
					if (pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac,
																		plik)) == DialogResult.Yes)
					{
						// Resetting attributes to Normal lets a read-only file be deleted; the old
						// file is removed now, before any export writes to the path.
						File.SetAttributes(plik, FileAttributes.Normal);
						File.Delete(plik);
					}
					else
					{
						return "";
					}
				}
			}
			catch (Exception e)
			{
				fileFunctions.loguj(e.ToString());
				blad(Lang.Brak_dostepu_do_pliku);
				return "";
			}
			return plik;
		}
		/// <summary>
		/// Size and position are saved only when the window is not maximized, so a maximized close
		/// keeps the normal bounds from an earlier session.
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			rejestr.zapisRejestru("sciezka", tSciezka.Text);
			// Saved as "panelHeight|totalHeight"; Form1_Load reads this pair back into the
			// splitter.
			rejestr.zapisRejestru("sdist", splitContainer1.Panel1.Height + "|" + splitContainer1.Height);
			if (WindowState == FormWindowState.Maximized)
			{
				rejestr.zapisRejestru("stanOkna", "max");
			}
			else
			{
				rejestr.zapisRejestru("stanOkna", "normal");
				rejestr.zapisRejestru("x", Size.Width.ToString());
				rejestr.zapisRejestru("y", Size.Height.ToString());
				rejestr.zapisRejestru("px", Location.X.ToString());
				rejestr.zapisRejestru("py", Location.Y.ToString());
			}
			comm.closeSocket();
			koniecZamykania = true;
		}
		private void Form1_Load(object sender, EventArgs e)
		{
			// Removes leftover files named "!!!!" with any extension from the program folder
			// before anything else loads.
			string[] c = Directory.GetFiles(Application.StartupPath, "!!!!.*");
			foreach (string n in c)
			{
				fileFunctions.skasujPlik(n, false);
			}
			plikiLngJezykow.Add("Polski", "");
			Directory.SetCurrentDirectory(Application.StartupPath);
			// Each .lng file is loaded and kept only if it belongs to this program; its display
			// name comes from the file's language field, not from the file name.
			string[] plikiLng = Directory.GetFiles(Application.StartupPath, "*.lng", SearchOption.TopDirectoryOnly);
			foreach (string npl in plikiLng)
			{
				string plik = Path.GetFileName(npl);
				try
				{
					ASLangClass ncl = Lang.wczytajJezyk(npl, true);
					if (ncl == null)
					{
						continue;
					}
					if (ncl.__programOwnerExportName != "AnalizaSprzedazy")
					{
						continue;
					}
					string nazwaJezykaNaPodstawieZawartosci = ncl.language;
					if (plikiLngJezykow.ContainsKey(nazwaJezykaNaPodstawieZawartosci))
					{
						// Duplicate names get numeric suffixes: a second "English" is tried as
						// "English2", and if that is taken, ++zz makes it "English3", and so on.
						string nazwa = nazwaJezykaNaPodstawieZawartosci + "2";
						int zz = 2;
						while (plikiLngJezykow.ContainsKey(nazwa))
						{
							nazwa = nazwaJezykaNaPodstawieZawartosci + ++zz;
						}
						plikiLngJezykow.Add(nazwa, plik);
					}
					else
					{
						plikiLngJezykow.Add(nazwaJezykaNaPodstawieZawartosci, plik);
					}
				}
				catch (Exception ex)
				{
					if (loguj)
					{
						fileFunctions.loguj(ex.ToString());
					}
				}
			}
			// The language menu is added only when at least one file besides the built-in Polski
			// was found.
			if (plikiLngJezykow.Count > 1)
			{
				menuJezyki.Text = Lang.Jezyk;
				List<string> skroLng = new List<string>();
				foreach (string jez in plikiLngJezykow.Keys)
				{
					skroLng.Add(jez);
				}
				skroLng.Sort();
				foreach (string jez in skroLng)
				{
					ToolStripMenuItem tj = new ToolStripMenuItem();
					tj.Text = jez;
					tj.Click += tj_Click;
					menuJezyki.DropDownItems.Add(tj);
				}
				ProgramToolStripMenuItem.DropDownItems.Add("-");
				ProgramToolStripMenuItem.DropDownItems.Add(menuJezyki);
			}
			// The time filter starts at the full day range, 0:00 to 23:59.
			godzminOd.ustaw(Lang.___od, 0, 0);
			godzminDo.ustaw(Lang._do, 23, 59);
			// The registry settings below are restored only when uruchamiajNormalnie is false.
			if (!uruchamiajNormalnie)
			{
				string sss = rejestr.odczytRejestru("checkNewVersion");
				// Only an empty value or "0" disables the update check; any other stored value
				// enables it.
				if (sss == "" || sss == "0")
				{
					opcjeProgramu.checkNewVersion = "0";
				}
				else
				{
					opcjeProgramu.checkNewVersion = "1";
				}

				sss = rejestr.odczytRejestru("autoRead");
				// The flags that follow accept only "0" or "1"; anything else, including a missing
				// value, becomes "0".
				if (sss == "0" || sss == "1")
				{
					opcjeProgramu.autoRead = sss;
				}
				else
				{
					opcjeProgramu.autoRead = "0";
				}
				sss = rejestr.odczytRejestru("autoSRestore");
				if (sss == "0" || sss == "1")
				{
					opcjeProgramu.autoSRestore = sss;
				}
				else
				{
					opcjeProgramu.autoSRestore = "0";
				}
				sss = rejestr.odczytRejestru("autoWRestore");
				if (sss == "0" || sss == "1")
				{
					opcjeProgramu.autoWRestore = sss;
				}
				else
				{
					opcjeProgramu.autoWRestore = "0";
				}
				sss = rejestr.odczytRejestru("cancelCheck");
				if (sss == "0" || sss == "1")
				{
					opcjeProgramu.cancelCheck = sss;
				}
				else
				{
					opcjeProgramu.cancelCheck = "0";
				}
				// Colours are stored as "R|G|B" bytes, e.g. "255|200|0"; a value with three parts
				// that fail to parse falls back to a default colour, while a non-empty value
				// without exactly three parts changes neither the option nor the colour.
				sss = rejestr.odczytRejestru("cancelActiveColor");
				if (sss != "")
				{
					string[] kolor = sss.Split(new[] { '|' });
					if (kolor.Length == 3)
					{
						opcjeProgramu.cancelActiveColor = sss;
						try
						{
							kolorPodswietlony = Color.FromArgb(byte.Parse(kolor[0]), byte.Parse(kolor[1]), byte.Parse(kolor[2]));
						}
						catch (Exception ex)
						{
							fileFunctions.loguj(ex.ToString());
							kolorPodswietlony = Color.YellowGreen;
							opcjeProgramu.cancelActiveColor = kolorPodswietlony.R + "|"
																							+ kolorPodswietlony.G + "|"
																							+ kolorPodswietlony.B;
						}
					}
				}
				else
				{
					kolorPodswietlony = Color.YellowGreen;
					opcjeProgramu.cancelActiveColor = kolorPodswietlony.R + "|"
																					+ kolorPodswietlony.G + "|"
																					+ kolorPodswietlony.B;
				}
				sss = rejestr.odczytRejestru("cancelColor");
				if (sss != "")
				{
					string[] kolor = sss.Split(new[] { '|' });
					if (kolor.Length == 3)
					{
						opcjeProgramu.cancelColor = sss;
						try
						{
							kolorAnulowany = Color.FromArgb(byte.Parse(kolor[0]), byte.Parse(kolor[1]), byte.Parse(kolor[2]));
						}
						catch (Exception ex)
						{
							fileFunctions.loguj(ex.ToString());
							kolorAnulowany = Color.Yellow;
							opcjeProgramu.cancelColor = kolorAnulowany.R + "|"
																							+ kolorAnulowany.G + "|"
																							+ kolorAnulowany.B;
						}
					}
				}
				else
				{
					kolorAnulowany = Color.Yellow;
					opcjeProgramu.cancelColor = kolorAnulowany.R + "|"
																					+ kolorAnulowany.G + "|"
																					+ kolorAnulowany.B;
				}
				sss = rejestr.odczytRejestru("filterActiveWindow");
				if (sss != "")
				{
					// Any non-empty value other than "1" turns this filter off.
					if (sss == "1")
					{
						opcjeProgramu.filterActiveWindow = "1";
					}
					else
					{
						opcjeProgramu.filterActiveWindow = "0";
					}
				}
				else
				{
					opcjeProgramu.filterActiveWindow = "0";
				}
				sss = rejestr.odczytRejestru("repeatCheck");
				if (sss == "0" || sss == "1")
				{
					opcjeProgramu.repeatCheck = sss;
				}
				else
				{
					opcjeProgramu.repeatCheck = "0";
				}
				sss = rejestr.odczytRejestru("repeatedDColor");
				if (sss != "")
				{
					string[] kolor = sss.Split(new[] { '|' });
					if (kolor.Length == 3)
					{
						opcjeProgramu.repeatedDColor = sss;
						try
						{
							kolorPowtorzony = Color.FromArgb(byte.Parse(kolor[0]), byte.Parse(kolor[1]), byte.Parse(kolor[2]));
						}
						catch (Exception ex)
						{
							fileFunctions.loguj(ex.ToString());
							kolorPowtorzony = Color.OrangeRed;
							opcjeProgramu.repeatedDColor = kolorPowtorzony.R + "|"
																							+ kolorPowtorzony.G + "|"
																							+ kolorPowtorzony.B;
						}
					}
				}
				else
				{
					kolorPowtorzony = Color.OrangeRed;
					opcjeProgramu.repeatedDColor = kolorPowtorzony.R + "|"
																					+ kolorPowtorzony.G + "|"
																					+ kolorPowtorzony.B;
				}
				sss = rejestr.odczytRejestru("repeatedActiveDColor");
				if (sss != "")
				{
					string[] kolor = sss.Split(new[] { '|' });
					if (kolor.Length == 3)
					{
						opcjeProgramu.repeatedActiveDColor = sss;
						try
						{
							kolorAktywnyPowtorzony = Color.FromArgb(byte.Parse(kolor[0]), byte.Parse(kolor[1]), byte.Parse(kolor[2]));
						}
						catch (Exception ex)
						{
							fileFunctions.loguj(ex.ToString());
							kolorAktywnyPowtorzony = Color.OrangeRed;
							opcjeProgramu.repeatedActiveDColor = kolorAktywnyPowtorzony.R + "|"
																							+ kolorAktywnyPowtorzony.G + "|"
																							+ kolorAktywnyPowtorzony.B;
						}
					}
				}
				else
				{
					kolorAktywnyPowtorzony = Color.IndianRed;
					opcjeProgramu.repeatedActiveDColor = kolorAktywnyPowtorzony.R + "|"
																					+ kolorAktywnyPowtorzony.G + "|"
																					+ kolorAktywnyPowtorzony.B;
				}
				sss = rejestr.odczytRejestru("optionPath");
				// optionPath chooses the starting folder: "1" uses the last saved path, "0" uses
				// openPath, and "2" (the default) leaves tSciezka as it is.
				if (sss == "0" || sss == "1" || sss == "2")
				{
					opcjeProgramu.optionPath = sss;
				}
				else
				{
					opcjeProgramu.optionPath = "2";
				}
				sss = rejestr.odczytRejestru("openPath");
				opcjeProgramu.openPath = sss;
				sss = rejestr.odczytRejestru("sciezka");
				opcjeProgramu.sciezka = sss;
				if (opcjeProgramu.optionPath == "1")
				{
					tSciezka.Text = opcjeProgramu.sciezka;
				}
				else if (opcjeProgramu.optionPath == "0")
				{
					tSciezka.Text = opcjeProgramu.openPath;
				}
				tSciezka.BackColor = tSciezka.BackColor;
				tSciezka.ForeColor = Color.DimGray;
				cAnulowane.Checked = "1" == (sss = rejestr.odczytRejestru("chkAnul"));
				sss = rejestr.odczytRejestru("stanOkna");
				opcjeProgramu.stanOkna = sss;
				sss = rejestr.odczytRejestru("px");
				opcjeProgramu.px = sss;
				sss = rejestr.odczytRejestru("py");
				opcjeProgramu.py = sss;
				sss = rejestr.odczytRejestru("x");
				opcjeProgramu.x = sss;
				sss = rejestr.odczytRejestru("y");
				opcjeProgramu.y = sss;
				sss = rejestr.odczytRejestru("sdist");
				opcjeProgramu.sdist = sss;
				// A saved "max" state maximizes only when autoSRestore is "1"; otherwise the
				// stored size is applied only if it is at least MinimumSize.
				if (opcjeProgramu.stanOkna == "max")
				{
					if (opcjeProgramu.autoSRestore == "1")
					{
						WindowState = FormWindowState.Maximized;
					}
				}
				else
				{
					WindowState = FormWindowState.Normal;
					try
					{
						int x, y;
						// A parse failure here is logged and also skips the position restore,
						// since both are in the same try.
						x = int.Parse(opcjeProgramu.x);
						y = int.Parse(opcjeProgramu.y);
						if (opcjeProgramu.autoSRestore == "1")
						{

							if (x >= MinimumSize.Width && y >= MinimumSize.Height)
							{
								Size = new Size(x, y);
							}
						}
						int px, py;
						px = int.Parse(opcjeProgramu.px);
						py = int.Parse(opcjeProgramu.py);
						if (opcjeProgramu.autoWRestore == "1")
						{
							// Mono centres a CenterScreen form after Load, over the restored position
							StartPosition = FormStartPosition.Manual;
							Location = new Point(px, py);
						}
					}
					catch (Exception ex)
					{
						fileFunctions.loguj(ex.ToString());
					}
				}
				try
				{
					sss = opcjeProgramu.sdist;
					string[] podzial = sss.Split(new[] { '|' });
					int wys, szer;
					// The splitter is moved only if the panel is at least 100 pixels shorter than
					// the saved total height, so "300|500" applies 300 but "450|500" is ignored; a
					// value with no "|" throws on podzial[1] and is only logged.
					if (int.TryParse(podzial[0], out wys) && int.TryParse(podzial[1], out szer))
					{
						if (wys + 100 < szer)
						{
							splitContainer1.SplitterDistance = wys;
						}
					}
				}
				catch (Exception ex)
				{
					fileFunctions.loguj(ex.ToString());
				}
			}
			cFiltr.SelectedIndex = 0;
			// The filter tab is removed from the tab control at startup.
			taby.TabPages.Remove(tabFiltr);
			// A command-line argument is either a folder, used directly with quotes stripped, or a
			// file whose first line names the folder; an empty file means its own folder, and a
			// missing file or folder shows an error and returns, skipping the update check and the
			// language restore.
			if (!string.IsNullOrEmpty(plikZLiniiPolecen))
			{
				if (Directory.Exists(bezCudzyslowu(plikZLiniiPolecen)))
				{
					tSciezka.Text = bezCudzyslowu(plikZLiniiPolecen);
					sciezkaZLiniiOK = true;
				}
				else if (!File.Exists(plikZLiniiPolecen))
				{
					blad(Lang.Brak_pliku + " " + plikZLiniiPolecen);
					return;
				}
				else
				{
					string[] linie = File.ReadAllLines(plikZLiniiPolecen);
					if (linie.Length == 0)
					{
						tSciezka.Text = Path.GetDirectoryName(plikZLiniiPolecen);
						sciezkaZLiniiOK = true;
					}
					else if (!Directory.Exists(linie[0]))
					{
						blad(string.Format(Lang.Katalog__nie_istnieje, linie[0]));
						return;
					}
					else
					{
						tSciezka.Text = linie[0];
						sciezkaZLiniiOK = true;
					}
				}
			}
			if (opcjeProgramu.checkNewVersion == "1")
			{
				string mdata = rejestr.ostatnieSprawdzenie();
				DateTime po = DateTime.Today;
				// The update check runs at most once per month: the month number stored in the
				// registry is compared with the current month, and the check runs on a separate
				// thread.
				if (po.Month.ToString() != mdata)
				{

					Thread x = new Thread(sprawdzAktualizacjeWTle);
					x.Start();
				}
			}
			{
				// languageKey holds a .lng file name; the matching display name is looked up and
				// both the requested and active names are set to it before zmienJezyk runs. An
				// empty key, which is what Polski saves, leaves the built-in language.
				string sprawdzajJezyk = rejestr.odczytRejestru("languageKey");
				if (sprawdzajJezyk != "")
				{
					foreach (string dd in plikiLngJezykow.Keys)
					{
						if ((string)plikiLngJezykow[dd] == sprawdzajJezyk)
						{
							wybranyJezyk = aktywnyJezyk = dd;
							zmienJezyk();
							break;
						}
					}
				}
				zaznaczAktywnyJezyk();
			}
		}
		/// <summary>
		/// Clears wybranyJezyk at once, so each request is used a single time even if the method
		/// returns early.
		/// </summary>
		private void zmienJezyk()
		{
			string naTenJezyk = wybranyJezyk;
			wybranyJezyk = "";
			if (naTenJezyk.Equals("polski", StringComparison.InvariantCultureIgnoreCase))
			{
				Lang.jezykPodstawowy = true;
			}
			else
			{
				string plikLng = (string)plikiLngJezykow[naTenJezyk];
				if (!File.Exists(plikLng))
				{
					blad(Lang.Brak_pliku_jezyka + plikLng);
					return;
				}
				ASLangClass nowyJezyk = Lang.wczytajJezyk(plikLng, false);
				string wersjaPliku = nowyJezyk.version;
				// Both versions are turned into Polish decimals before they are compared; e.g. a
				// program version "2.5" becomes "2,5" and is read as 2.5, and a file version "2.4"
				// then counts as older and prompts the user.
				string wersjaProgramu = wersja.Replace('.', ',').Replace("x64", "");
				wersjaProgramu = Regex.Replace(wersjaProgramu, "[^0-9,]", "");
				if (float.Parse(wersjaPliku.Replace('.', ','), NumberStyles.Any, new CultureInfo("pl-PL")) < float.Parse(wersjaProgramu, NumberStyles.Any, new CultureInfo("pl-PL")))
				{
					if (pytanie(Lang.Wybrany_plik_jezyka_jest_przeznaczony_do_starszej_wersji_programuMoga_pojawic_sie_nieprawidlowosci_w_dzialaniuNa_pewno_zmienic) == DialogResult.No)
					{
						// If the user declines, aktywnyJezyk is set to "Polski", while Lang, the
						// registry and the interface are left as they were.
						aktywnyJezyk = "Polski";
						return;
					}
				}
				Lang.klasaJezyka = nowyJezyk;
				Lang.jezykPodstawowy = false;
			}
			// Saves the file name, or "" for Polski, which is the value Form1_Load later matches.
			rejestr.zapisRejestru("languageKey", (string)plikiLngJezykow[naTenJezyk]);
			aktywnyJezyk = naTenJezyk;
			zaznaczAktywnyJezyk();
			ustawInterfejs();
		}
		private void zaznaczAktywnyJezyk()
		{
			if (menuJezyki != null)
			{
				// Checks the one item whose text equals aktywnyJezyk; every item added to this
				// menu is a ToolStripMenuItem.
				foreach (ToolStripMenuItem tsmi in menuJezyki.DropDownItems)
				{
					tsmi.Checked = tsmi.Text == aktywnyJezyk;
				}
			}
		}

		void tj_Click(object sender,
			EventArgs e)
		{
			// The item's text is the same key used in plikiLngJezykow, so zmienJezyk can look up
			// its file.
			wybranyJezyk = (sender as ToolStripMenuItem).Text;
			fLanguageChange(null);
		}
		void fLanguageChange(object o)
		{
			// Asking for the active language again only shows a message; otherwise the change
			// happens only after the user confirms.
			if (wybranyJezyk == aktywnyJezyk)
			{
				info(Lang.Wybrany_jezyk_jest_juz_aktywny);
				return;
			}
			if (pytanie(Lang.Czy_na_pewno_zmienic_jezyk_na + wybranyJezyk + "?")
						== DialogResult.Yes)
			{
				zmienJezyk();
			}
		}
	}
}
