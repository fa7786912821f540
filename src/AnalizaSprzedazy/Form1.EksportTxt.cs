/*
 * Exports the sales data held in the form's grids and per-day objects to a file: an Excel sheet of
 * timed services, or one of several fixed-width text reports. Each export gets a target path from
 * zapiszPlik and stops if it is empty, then starts the splash on a fresh thread and builds the
 * output. In finally it re-enables and activates the form and closes the splash if it was created.
 * Exceptions are logged through fileFunctions.loguj and gathered in bledy, then reported in one
 * message; with no errors a success message is shown instead. dotxtToolStripMenuItem_Click passes
 * the dialog's numeric choice and comment to the matching text writer.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using System.Threading;
using OfficeOpenXml;
using Ionic.Zip;
using System.Windows.Forms.DataVisualization.Charting;
namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// When true, the text export menu item calls mostraBR and exports nothing.
		/// </summary>
		bool vuoleBR = false;
		/// <summary>
		/// Checked for null and Created in every finally block before zamknijSpl is called.
		/// </summary>
		Splash splash;
		/// <summary>
		/// Assigned a new Thread on each export, because a .NET Thread object can be started only
		/// once.
		/// </summary>
		Thread t1 = null;
		/// <summary>
		/// Writes a single worksheet with one row per timed service on every receipt of every
		/// loaded day, in grid order.
		/// </summary>
		private void zapiszXLSUCTotal(string komentarz)
		{
			// Both checks run before any thread or file exists, so an empty list only shows a
			// message.
			if (listaDob.RowCount == 0) {
				blad (Lang.Nie_odczytano_zadnych_danych);
				return;
			}
			
			if (sprzedazLaczna.RowCount == 0) {
				blad(Lang.Brak_danych_o_sprzedazy);
				return;
			}
			
			// Offset for the header row: without a comment the headers go in row 4 and data starts
			// in row 5; with a comment in A1 both move down one row.
			int pluskomentarz = 1;
			t1 = new Thread(pokazSplash);
			string bledy = "", sc = "";
			try {
				// An empty path ends the method. The finally block still runs, but no result
				// message follows because the return skips it.
				sc = zapiszPlik(xlsx);
				if (sc == "")
					return;
				t1.Start() ;
				// The pause lets the splash thread run before the first ustawSplash call, whose
				// maximum here is the number of days.
				Thread.Sleep(300);
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				FileInfo excelFile = new FileInfo(sc);
				using (ExcelPackage package = new ExcelPackage(excelFile)) {
					// The sheet name and title come from a localized menu string with its '&'
					// markers removed.
					ExcelWorksheet ws = package.Workbook.Worksheets.Add(Lang.uslugiCzasoweExportTotal.Replace("&", ""));
					package.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
					package.Workbook.Properties.Author = "TELNELIX S.A.";
					package.Workbook.Properties.Company = "TELNELIX S.A.";
					package.Workbook.Properties.Title = Lang.uslugiCzasoweExportTotal.Replace("&", "");
					
					// A non-empty comment goes in A1 with wrapping on and pushes the table down
					// one row.
					if (komentarz != "")
					{
						ws.Cells[1,1].Value  = komentarz;
						ws.Cells[1,1].Style.WrapText = true;
						pluskomentarz++;
					}
				
					// Header cells for columns 1 to 8, matching the order in which each data row
					// is filled below.
					ws.Cells[pluskomentarz+3,1].Value  = Lang.exportPoczatekUslugiCzasowej;
					ws.Cells[pluskomentarz+3,2].Value  = Lang.exportKoniecUslugiCzasowej;
					ws.Cells[pluskomentarz+3,3].Value  = Lang.exportNumerUslugiCzasowej;
					ws.Cells[pluskomentarz+3,4].Value  = Lang.exportLinieParagonoweNumerParagonu;
					ws.Cells[pluskomentarz+3,5].Value  = Lang.exportLinieParagonoweNumerDoby;
					ws.Cells[pluskomentarz+3,6].Value  = Lang.exportLinieParagonoweData;
					ws.Cells[pluskomentarz+3,7].Value  = Lang.exportLinieParagonoweCzas;
					ws.Cells[pluskomentarz+3,8].Value  = Lang.exportLinieParagonoweNumerUnikatowy;
					
					// Each line of opcjeWyboru goes in its own row of column 10 from row 1, with
					// tabs shown as spaces, so the options sit beside the table instead of above
					// it.
					String opc = opcjeWyboru.Replace('\t', ' ');
					string[] tmpop = opc.Split('\n');
					for (int i = 0 ; i < tmpop.Length ; i++)
					{
						ws.Cells[1+i,10].Value = tmpop[i];
						ws.Cells[1+i,10].StyleName = "c6";
					}
					
					ws.Column(10).Width = 50;
					
					// The first data row sits right under the headers: 1 + 4 = 5 without a
					// comment, 6 with one.
					int ii = pluskomentarz + 4;
					for (int i = 0; i < listaDob.RowCount ; i++)
					{
						DaneDoby dd = (DaneDoby)listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
						// Days with no timed-service names are skipped whole, even if their
						// receipts carry services.
						if (dd.nazwyUslugCzasowych != null && dd.nazwyUslugCzasowych.Count > 0)
						{
							for (int j = 0 ; j < dd.listaParagonow.Count ; j++)
							{
								Paragon pa = dd.listaParagonow[j];
								if (pa.uslugiCzasowe != null) {
									for (int k = 0 ; k < pa.uslugiCzasowe.Count ; k++)
									{
										// Columns 1 to 10 of the row get style c1 on even rows and
										// c5 on odd rows. Row 5 gets c5 and row 6 gets c1.
										var rr = ws.Cells[ii, 1,ii, 10];
										rr.StyleName = (ii%2 == 0) ? "c1" : "c5";
										UslugaCzasowa us = pa.uslugiCzasowe[k];
										ws.Cells[ii,1].Value = us.getPoczatekUslugi();
										ws.Cells[ii,2].Value = us.getKoniecUslugi();
										ws.Cells[ii,3].Value = us.numerCennika;
										ws.Cells[ii,4].Value = pa.getNumer();
										ws.Cells[ii,5].Value = dd.numerDoby;
										ws.Cells[ii,6].Value = pa.data;
										ws.Cells[ii,7].Value = pa.czas;
										ws.Cells[ii,8].Value = dd.numerUnikatowy;
										ii++;
									}
								}
								// Progress is reported once per receipt, with the day index as the
								// position.
								ustawSplash("", i, 0);
							}
						}
						// Columns 1 to 8 are resized to fit their content after each day, skipped
						// days included.
						ws.Column(1).AutoFit();
						ws.Column(2).AutoFit();
						ws.Column(3).AutoFit();
						ws.Column(4).AutoFit();
						ws.Column(5).AutoFit();
						ws.Column(6).AutoFit();
						ws.Column(7).AutoFit();
						ws.Column(8).AutoFit();
					}
					package.Save();
				}
			} catch (Exception ex) {
				// The failure is logged, and its text is kept for the message shown after the
				// splash closes.
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
			} finally {
				// Runs on success, failure and cancel alike, returning focus to the main form.
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				Activate();
				if (splash != null && splash.Created)
				{
					zamknijSpl();
				}
			}
			
			// One message covers the whole export: the collected exception texts, or the success
			// notice.
			if (bledy != "")
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
		}
		
		/// <summary>
		/// Asks through pytanieXLS which text report to write and with what comment, then calls
		/// that writer.
		/// </summary>
		private void dotxtToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (vuoleBR) {
				mostraBR();
				return;
			}
			
			// Does nothing while the export menu is disabled.
			if (!eksportujToolStripMenuItem.Enabled)
				return;
			
			pytanieXLS pxls = new pytanieXLS(txt);
			pxls.ShowDialog(this);
			
			// A choice of -1 means the dialog was closed without picking a report.
			if (pxls.wybor == -1)
				return;
			
			// Codes 2 and 3 call zapiszTXTLS and zapiszTXTZO respectively, not in call order; any
			// value outside 0 to 10 does nothing.
			switch (pxls.wybor) {
				case 0:
					zapiszTXT1(pxls.komentarz);
					break;
				case 1:
					zapiszTXTW(pxls.komentarz);
					break;
				case 3:
					zapiszTXTZO(pxls.komentarz);
					break;
				case 2:
					zapiszTXTLS(pxls.komentarz);
					break;
				case 4:
					zapisTXTOp(pxls.komentarz);
					break;
				case 5:
					zapisTXTLP1(pxls.komentarz);
					break;
				case 6:
					zapisTXTLPDpD(pxls.komentarz);
					break;
				case 7:
					zapisTXTLPTotal(pxls.komentarz);
					break;
				case 8:
					zapisTXTUC1(pxls.komentarz);
					break;
				case 9:
					zapisTXTUCDpD(pxls.komentarz);
					break;
				case 10:
					zapisTXTUCTotal(pxls.komentarz);
					break;
				default:
					break;
			}
			
		}
		
		/// <summary>
		/// Writes a text report for one day: the day's header lines, the selection options, then
		/// its goods and packaging tables.
		/// </summary>
		private void zapiszTXT1(string komentarz) {
			// The || short-circuits, so the current row is read only when the list has rows; a day
			// with null sprzedaz is refused.
			if (listaDob.RowCount == 0 || ((DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).sprzedaz == null) {
				blad(Lang.Nie_odczytano_danych_dla_tej_doby);
				return;
			}
			
			t1 = new Thread(pokazSplash);
			string bledy = "", sc = "";
			try {
				sc = zapiszPlik(txt);
				if (sc == "")
					return;
				
				t1.Start() ;
				Thread.Sleep(100);
				
				// Turns comment line breaks into CRLF, and a non-empty comment is followed by a
				// blank line.
				String x = komentarz.Replace("\n", "\r\n");
				if (komentarz != "")
					x += "\r\n\r\n";
				
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);
				FileInfo xmlFile = new FileInfo(sc);
				
				// The day header text is taken from cell 4 of the first selected row, not from the
				// current row checked above.
				int index = listaDob.SelectedRows[0].Index;
				
				// Each line of the form "label\tvalue" becomes the label padded to 25 characters
				// followed by the value; a line without a tab gives just the padded label.
				string[] tmp = listaDob.Rows[index].Cells[4].Value.ToString().Split('\n');
				string[] tmp1;
				
				foreach (string s in tmp) {
					tmp1 = s.Split('\t');
					x += tmp1[0].PadRight(25);
					if (tmp1.Length > 1)
						x += tmp1[1];
					x += "\r\n";
				}
				x += "\r\n";
				
				// The selection options are written in the same 25-character label layout.
				tmp = opcjeWyboru.Split('\n');
				string[] tmp2;
				
				foreach (string s in tmp) {
					tmp2 = s.Split('\t');
					x += tmp2[0].PadRight(25);
					if (tmp2.Length > 1)
						x += tmp2[1];
					x += "\r\n";
				}
				
				x += Lang.TOWARY__Nazwa_towaru____________________________VAT_____Ilosc______Wartosc___;
				
				for (int i = 0 ; i < daneTowarow.RowCount ; i++) {
					// The last grid column is left out. The name is padded right to 40, the rate
					// left to 6 and the rest left to 11, each followed by a bar; a rate of "23"
					// becomes "    23 |".
					for (int j = 0 ; j < daneTowarow.ColumnCount-1 ; j++) {
						DataGridViewCell dd = daneTowarow[j,i];
						if (j == 0) {
							x+= dd.Value.ToString().PadRight(40) + "|";
						} else if (j == 1) {
							x+= dd.Value.ToString().PadLeft(6) + " |";
						} else {
							x+= dd.Value.ToString().PadLeft(11) + " |";
						}
					}
					x += "\r\n";
					ustawSplash("", i, 0);
				}
				
				// Packaging rows use every column: the name padded right to 40, the other values
				// left-padded to 15.
				x += Lang.OPAKOWANIA__Nazwa_opakowania__________________________Ilosc_sp______Wartosc_sp______Ilosc_zw______Wartosc_zw__;
				
				for (int i = 0 ; i < opakowania.RowCount ; i++) {
					for (int j = 0 ; j < opakowania.ColumnCount ; j++) {
						DataGridViewCell dd = opakowania[j,i];
						if (j == 0) {
							x+= dd.Value.ToString().PadRight(40) + "|";
						} else {
							x+= dd.Value.ToString().PadLeft(15) + " |";
						}
					}
					x += "\r\n";
				}
				// Overwrites any existing file and writes it in the system's default ANSI code
				// page.
				StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
			 	sw.Write( x );
			 	sw.Flush();
				sw.Close();
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
			} finally {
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
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
		}
		
		/// <summary>
		/// Writes a summary for every label in daneDlaEtykiet, then the selection options and the
		/// combined sales table from sprzedazLaczna.
		/// </summary>
		private void zapiszTXTLS(string komentarz) {
			t1 = new Thread(pokazSplash);
			string bledy = "", sc = "";
			try {
				sc = zapiszPlik(txt);
				if (sc == "")
					return;
				
				t1.Start() ;
				Thread.Sleep(100);
				
				String x = komentarz.Replace("\n", "\r\n");
				if (komentarz != "")
					x += "\r\n\r\n";
				
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, sprzedazLaczna.RowCount);
				FileInfo xmlFile = new FileInfo(sc);
				
				int zaznaczony = listaDob.SelectedRows.Count > 0 ? listaDob.SelectedRows[0].Index : -1;
				
				// Hashtable enumeration order is unspecified, so the label blocks may come out in
				// any order.
				foreach ( string s in daneDlaEtykiet.Keys) {
					daneEtykiety de = (daneEtykiety)daneDlaEtykiet[s];
					x+= Lang._Etykieta_karty.PadRight(40) + s  + "\r\n";
					x+= Lang.NIP.PadRight(40) + de.nip + "\r\n";
					x+= Lang.____Numer_unikatowy.PadRight(40) + de.numerUnikatowy + "\r\n";
					x+= Lang.Model.PadRight(40) + de.model + "\r\n";
					x+= Lang.Tryb_fiskalny.PadRight(40) + de.fiskalna + "\r\n";
					string[] dt;
					string dts;
					// A two-part "a|b" value is printed as a, then Lang.r_g, then b; any other
					// part count prints "-".
					dt = de.pDoby.Split('|');
					if (dt.Length == 2)
						dts = dt[0] + Lang.r_g + dt[1];
					else
						dts = "-";
					x+= Lang.Poczatek_okresu.PadRight(40) + dts + "\r\n";
					dt = de.kDoby.Split('|');
					if (dt.Length == 2)
						dts = dt[0] + Lang.r_g + dt[1];
					else
						dts = "-";
					x+= Lang.Koniec_okresu.PadRight(40) + dts + "\r\n";
					// A three-part "a|b|c" receipt value is printed as c followed by "(a" +
					// Lang.r_g + "b)"; any other part count prints "-".
					dt = de.pParagon.Split('|');
					if (dt.Length == 3)
						dts = dt[2] + " (" + dt[0] + Lang.r_g + dt[1] + ")";
					else
						dts = "-";
					x+= Lang._Pierwszy_paragon.PadRight(40) + dts + "\r\n";
					dt = de.oParagon.Split('|');
					if (dt.Length == 3)
						dts = dt[2] + " (" + dt[0] + Lang.r_g + dt[1] + ")";
					else
						dts = "-";
					x+= Lang.Ostatni_paragon.PadRight(40) + dts + "\r\n";
					x+= Lang.Waluta.PadRight(40) + de.waluta + "\r\n";
					x+= Lang._Zakonczonych_paragonow.PadRight(40) + de.iloscParagonow.ToString() + "\r\n";
					// The '#' places print nothing for missing digits but the spaces between them
					// remain, so Trim removes the leading gap. With a dot as the decimal
					// separator, 1234.5 becomes "1 234.50".
					x+= Lang.Laczna_naleznosc_raportow_dobowych.PadRight(40) + string.Format("{0:# ### ##0.00}", de.lacznaNaleznosc).Trim() + "\r\n";
					// The label is converted to CRLF before padding, so PadRight counts both lines
					// together and the value lines up only by chance.
					x+= Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n", "\r\n").PadRight(40) + string.Format("{0:# ### ##0.00}", de.lacznaSumaDobowa).Trim() + "\r\n";
					x+= Lang.__Anulowanych_paragonow.PadRight(40) + de.anulParagonow.ToString() + "\r\n";
					x+= Lang.Anulowanych_pozycji.PadRight(40) + de.anulPozycji.ToString() + "\r\n\r\n";
				}
				string[] tmp;
				tmp = opcjeWyboru.Split('\n');
				string[] tmp2;
				
				foreach (string s in tmp) {
					tmp2 = s.Split('\t');
					x += tmp2[0].PadRight(25);
					if (tmp2.Length > 1)
						x += tmp2[1];
					x += "\r\n";
				}
				
				x += Lang.Nazwa_towaru__________________________________Ilosc____________Wartosc______;				
				
				// Columns 1 and the last column are left out. The name is padded right to 40 and
				// other values left to 16, each followed by two spaces and a bar.
				for (int i = 0 ; i < sprzedazLaczna.RowCount ; i++) {
					for (int j = 0 ; j < sprzedazLaczna.ColumnCount-1 ; j++) {
						if (j != 1) {
							DataGridViewCell dd = sprzedazLaczna[j,i];
							if (j == 0) {
								x+= dd.Value.ToString().PadRight(40) + "|";
							} else {
								x+= dd.Value.ToString().PadLeft(16) + "  |";
							}
						}
					}
					x += "\r\n";
					ustawSplash("", i, 0);
				}
				StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
			 	sw.Write( x );
			 	sw.Flush();
				sw.Close();
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
			} finally {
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
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
		}
		
		/// <summary>
		/// Writes the selection options followed by the packaging totals table from
		/// opakowaniaLacznie.
		/// </summary>
		private void zapisTXTOp(string komentarz) {
			t1 = new Thread(pokazSplash);
			string bledy = "", sc = "";
			try {
				sc = zapiszPlik(txt);
				if (sc == "")
					return;
				
				t1.Start() ;
				Thread.Sleep(100);
				
				String x = komentarz.Replace("\n", "\r\n");
				if (komentarz != "")
					x += "\r\n\r\n";
				
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
				string[] tmp = opcjeWyboru.Split('\n');
				string[] tmp2;

				foreach (string s in tmp) {
					tmp2 = s.Split('\t');
					x += tmp2[0].PadRight(25);
					if (tmp2.Length > 1)
						x += tmp2[1];
					x += "\r\n";
				}
				
				// The name header is padded to 30 characters and the rest of the header comes from
				// one fixed localized string.
				x += Lang._Nazwa_opakowania.PadRight(30) + "|";
				x += Lang._Ilosc_sp_____Wartosc_sp_____Ilosc_zw_____Wartosc_zw__;
				
				// The name is padded right to 28 and every other column left to 13, followed by
				// two spaces and a bar.
				for (int i = 0 ; i < opakowaniaLacznie.RowCount ; i++) {
					for (int j = 0 ; j < opakowaniaLacznie.ColumnCount ; j++) {
						DataGridViewCell dd = opakowaniaLacznie[j,i];
						if (j == 0) {
							x+= dd.Value.ToString().PadRight(28) + "|";
						} else {
							x+= dd.Value.ToString().PadLeft(13) + "  |";
						}
					}
					x += "\r\n";
					ustawSplash("", i, 0);
				}
				StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
			 	sw.Write( x );
			 	sw.Flush();
				sw.Close();
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
			} finally {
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
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);
		}
		
		/// <summary>
		/// Writes every receipt line of the current day, sales first and then returns for each
		/// receipt, in nine bar-separated columns.
		/// </summary>
		private void zapisTXTLP1(string komentarz) {
			t1 = new Thread(pokazSplash);
			string bledy = "", sc = "";
			try {
				sc = zapiszPlik(txt);
				if (sc == "")
					return;
				
				// The day is read before the splash starts; if this fails, the exception goes to
				// bledy like any other.
				DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
				t1.Start() ;
				Thread.Sleep(100);
				
				String x = komentarz.Replace("\n", "\r\n");
				if (komentarz != "")
					x += "\r\n\r\n";
				
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, dd.listaParagonow.Count);
				
				string[] tmp = opcjeWyboru.Split('\n');
				string[] tmp2;
				
				foreach (string s in tmp) {
					tmp2 = s.Split('\t');
					x += tmp2[0].PadRight(25);
					if (tmp2.Length > 1)
						x += tmp2[1];
					x += "\r\n";
				}
				
				// The day header gives its number, end time and unique number, with labels padded
				// to 20.
				x += Lang.exportLinieParagonoweNumerDoby.PadRight(20) + dd.numerDoby + "\r\n";
				x += Lang.exportLinieParagonoweData.PadRight(20) + dd.koniecDoby + "\r\n";
				x += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + dd.numerUnikatowy + "\r\n\r\n";
				
				// The header widths 40/10/10/12/8/15/10/10/10 match the padding used for each data
				// row below.
				x += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + Lang.exportLinieParagonoweIlość.PadRight(10) + "|" + Lang.exportLinieParagonoweCena.PadRight(10) + "|" + Lang.exportLinieParagonoweWartość.PadRight(12) + "|" + Lang.exportLinieParagonoweStawka.PadRight(8) + "|" + Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" + Lang.exportLinieParagonoweData.PadRight(10) + "|" + Lang.exportLinieParagonoweCzas.PadRight(10) + "\r\n";
				
				for (int i = 0 ; i < dd.listaParagonow.Count ; i++) {
					Paragon pa = dd.listaParagonow[i];
					for (int j = 0 ; j < pa.listaPozycji.Count ; j++) {
						LiniaParagonowa lp = pa.listaPozycji[j];
						// Name padded right and the other fields padded left, so numbers line up;
						// the values use their default ToString form.
						x+= lp.nazwa.PadRight(40) + "|" + lp.ilosc.ToString().PadLeft(10) + "|" + lp.cena.ToString().PadLeft(10) + "|" + lp.wartosc.ToString().PadLeft(12) + "|" + lp.stawka.PadLeft(8) + "|" + pa.getNumer().PadLeft(15) + "|" + dd.numerDoby.PadLeft(10) + "|" + pa.data.PadLeft(10) + "|" + pa.czas.PadLeft(10) + "\r\n";
					}
					// Returns are written in the same layout as sales with no marker, so they can
					// be told apart only by their values.
					for (int j = 0 ; j < pa.listaZwrotow.Count ; j++) {
						LiniaParagonowa lp = pa.listaZwrotow[j];
						x+= lp.nazwa.PadRight(40) + "|" + lp.ilosc.ToString().PadLeft(10) + "|" + lp.cena.ToString().PadLeft(10) + "|" + lp.wartosc.ToString().PadLeft(12) + "|" + lp.stawka.PadLeft(8) + "|" + pa.getNumer().PadLeft(15) + "|" + dd.numerDoby.PadLeft(10) + "|" + pa.data.PadLeft(10) + "|" + pa.czas.PadLeft(10) + "\r\n";
					}
					// Progress is reported per receipt against the maximum set from
					// dd.listaParagonow.Count.
					ustawSplash("", i, 0);
				}
				StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
			 	sw.Write( x );
			 	sw.Flush();
				sw.Close();
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
			} finally {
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
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);

		}
		
		/// <summary>
		/// Writes the same receipt line table as zapisTXTLP1 for every loaded day in turn, each
		/// under its own header.
		/// </summary>
		private void zapisTXTLPDpD(string komentarz) {
			t1 = new Thread(pokazSplash);
			string bledy = "", sc = "";
			try {
				sc = zapiszPlik(txt);
				if (sc == "")
					return;
				
				t1.Start() ;
				Thread.Sleep(100);
				
				String x = komentarz.Replace("\n", "\r\n");
				if (komentarz != "")
					x += "\r\n\r\n";
				
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);
				
				string[] tmp = opcjeWyboru.Split('\n');
				string[] tmp2;
				
				foreach (string s in tmp) {
					tmp2 = s.Split('\t');
					x += tmp2[0].PadRight(25);
					if (tmp2.Length > 1)
						x += tmp2[1];
					x += "\r\n";
				}
				
				// Each day is preceded by a line of tildes, then its header block and column
				// header.
				for (int k = 0 ; k < listaDob.RowCount ; k++) {
					DaneDoby dd = (DaneDoby)listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value;
					
					x += "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
					
					x += "\r\n" + Lang.exportLinieParagonoweNumerDoby.PadRight(20) + dd.numerDoby + "\r\n";
					x += Lang.exportLinieParagonoweData.PadRight(20) + dd.koniecDoby + "\r\n";
					x += Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20) + dd.numerUnikatowy + "\r\n\r\n";
					
					x += "\r\n" + Lang.exportLinieParagonoweNazwa.PadRight(40) + "|" + Lang.exportLinieParagonoweIlość.PadRight(10) + "|" + Lang.exportLinieParagonoweCena.PadRight(10) + "|" + Lang.exportLinieParagonoweWartość.PadRight(12) + "|" + Lang.exportLinieParagonoweStawka.PadRight(8) + "|" + Lang.exportLinieParagonoweNumerParagonu.PadRight(15) + "|" + Lang.exportLinieParagonoweNumerDoby.PadRight(10) + "|" + Lang.exportLinieParagonoweData.PadRight(10) + "|" + Lang.exportLinieParagonoweCzas.PadRight(10) + "\r\n";
					
					for (int i = 0 ; i < dd.listaParagonow.Count ; i++) {
						Paragon pa = dd.listaParagonow[i];
						for (int j = 0 ; j < pa.listaPozycji.Count ; j++) {
							LiniaParagonowa lp = pa.listaPozycji[j];
							x+= lp.nazwa.PadRight(40) + "|" + lp.ilosc.ToString().PadLeft(10) + "|" + lp.cena.ToString().PadLeft(10) + "|" + lp.wartosc.ToString().PadLeft(12) + "|" + lp.stawka.PadLeft(8) + "|" + pa.getNumer().PadLeft(15) + "|" + dd.numerDoby.PadLeft(10) + "|" + pa.data.PadLeft(10) + "|" + pa.czas.PadLeft(10) + "\r\n";
						}
						for (int j = 0 ; j < pa.listaZwrotow.Count ; j++) {
							LiniaParagonowa lp = pa.listaZwrotow[j];
							x+= lp.nazwa.PadRight(40) + "|" + lp.ilosc.ToString().PadLeft(10) + "|" + lp.cena.ToString().PadLeft(10) + "|" + lp.wartosc.ToString().PadLeft(12) + "|" + lp.stawka.PadLeft(8) + "|" + pa.getNumer().PadLeft(15) + "|" + dd.numerDoby.PadLeft(10) + "|" + pa.data.PadLeft(10) + "|" + pa.czas.PadLeft(10) + "\r\n";
						}
					}
					// Progress is reported once per day, against the day count set above.
					ustawSplash("", k, 0);
				}
				
				StreamWriter sw = new StreamWriter(sc, false, Encoding.Default);
			 	sw.Write( x );
			 	sw.Flush();
				sw.Close();
			} catch (Exception ex) {
				fileFunctions.loguj(ex.ToString());
				bledy += ex.ToString() + "\r\n";
			} finally {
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
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bledy);
			else
				info(Lang.Dane_zostaly_zapisane);

		}
		
		/// <summary>
		/// Grids and menu item read by the export methods; cells are read through their Value and
		/// ToString.
		/// </summary>
		DataGridView listaDob;
		DataGridView daneTowarow;
		DataGridView opakowania;
		DataGridView sprzedazLaczna;
		ToolStripMenuItem eksportujToolStripMenuItem;
		DataGridView opakowaniaLacznie;
		private DataGridViewTextBoxColumn nazwa;
		private DataGridViewTextBoxColumn stawka;
		private DataGridViewTextBoxColumn ilosc;
		private DataGridViewTextBoxColumn wartosc;
		
		/// <summary>
		/// Keyed by label string; every value is cast to daneEtykiety when zapiszTXTLS reads it.
		/// </summary>
		Hashtable daneDlaEtykiet = new Hashtable();
		
		/// <summary>
		/// Newline-separated lines, each "label" or "label\tvalue". The text reports split them
		/// this way, and the Excel export swaps tabs for spaces.
		/// </summary>
		string opcjeWyboru = "";
		
		public static bool loguj = false;

	}
}
