/*
 * Exports day-report data to new .xlsx workbooks through EPPlus (OfficeOpenXml). Each method
 * follows the same sequence: check that data is loaded, create thread t1 for pokazSplash, get a
 * target path from zapiszPlik(xlsx), start the splash, fill worksheets, and call package.Save. Any
 * exception is logged through fileFunctions.loguj and collected in wynik. The finally block
 * re-enables and refocuses the form and closes the splash if it exists, and the method then shows
 * either blad or info. The methods share form state: listaDob rows holding DaneDoby objects, the
 * opcjeWyboru text, the splash and its koniec flag, and the scratch tables dane, daneOpakowan and
 * linieOpakowan.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Ionic.Zip;
using System.Collections;
using OfficeOpenXml;
using System.Linq;

namespace AnalizaSprzedazy{
	public partial class Form1 : Form{

		/// <summary>
		/// Zapis do pliku XLS
		/// </summary>
		void zapiszXLS1(string komentarz){			
			// The || short-circuits, so CurrentRow is only read when the list has rows; a current
			// day whose sprzedaz is null is rejected the same way as an empty list.
			if(listaDob.RowCount == 0 || ((DaneDoby )listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).sprzedaz == null){
				blad(Lang.Nie_odczytano_danych_dla_tej_doby);
				return;
			}			
			// Sets the row that holds the column headers: 1 normally, or 3 when a comment takes
			// row 1, which leaves row 2 empty.
			int przesuniecie = 1;
			// The thread is created here but started only after a path is chosen, so cancelling
			// the file dialog never starts the splash.
			t1 = new Thread(new ThreadStart(pokazSplash));
			string wynik = "";
			
			string plik = "";
			try{
				plik = zapiszPlik(xlsx);			
				// An empty path returns at once; the finally block still runs, but neither the
				// error nor the success message is shown.
				if(plik == "") return;
				t1.Start();
				// Briefly blocks this thread after pokazSplash starts on t1 and before the first
				// ustawSplash call, keeping that order.
				System.Threading.Thread.Sleep(300);
				// Progress runs from 0 to the number of product rows; the loop below passes each
				// row index as the position.
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, daneTowarow.RowCount);				
				FileInfo excelFile = new FileInfo(plik);
                // The using disposes the package even when an exception leaves the block; the file
                // is written only by package.Save.
                using (ExcelPackage package = new ExcelPackage(excelFile)) {
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(Lang.Statystyki_doby);
                    package.Workbook.StylesXml.Load(Application.StartupPath + "\\styles.xml");
                    package.Workbook.Properties.Author = "TELNELIX S.A.";
                    package.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
                    if (komentarz != "") {
                        sheet.Cells[1, 1].Value = komentarz;
                        sheet.Cells[1, 1].Style.WrapText = true;
                        przesuniecie = 3;
                    }
                    // Every '&' is stripped from the localized labels before they are used as
                    // header text.
                    sheet.Cells[przesuniecie, 1].Value = Lang.__Nazwa_towaru.Replace("&", "");
                    sheet.Cells[przesuniecie, 2].Value = Lang.__Stawka_VAT.Replace("&", "");
                    sheet.Cells[przesuniecie, 3].Value = Lang.__Ilosc.Replace("&", "");
                    sheet.Cells[przesuniecie, 4].Value = Lang.Wartosc.Replace("&", "");
                    // Reads SelectedRows[0], while the guard above checked CurrentRow; with no
                    // selected row this throws, and the catch reports it as a save error.
                    int iRaport = listaDob.SelectedRows[0].Index;
                    // Cell 4 of the day row holds the report comment. Tabs become spaces and each
                    // '\n'-separated line goes to column G starting at row 2, so "a\nb" fills G2
                    // and G3.
                    string komentarzRaportu = listaDob.Rows[iRaport].Cells[4].Value.ToString();
                    komentarzRaportu = komentarzRaportu.Replace("\t", " ");
                    string[] tabLinii = komentarzRaportu.Split('\n');
                    for (int i = 0; i < tabLinii.Length; i++) {
                        sheet.Cells[i + 2, 7].Value = tabLinii[i];
                        sheet.Cells[i + 2, 7].StyleName = "c7";
                    }
                    sheet.Column(7).AutoFit();
                    // The selection options are written directly below the comment lines; with 2
                    // comment lines they start at G4.
                    string opcje = opcjeWyboru.Replace('\t', ' ');
                    string[] tab = opcje.Split('\n');
                    for (int i = 0; i < tab.Length; i++) {
                        sheet.Cells[i + tabLinii.Length + 2, 7].Value = tab[i];
                        sheet.Cells[i + tabLinii.Length + 2, 7].StyleName = "c6";
                    }
                    // Grid row i goes to sheet row i+przesuniecie+1, so without a comment row 0
                    // lands on row 2. Only the first ColumnCount-1 grid columns are copied, and
                    // rows alternate between styles c1 and c3.
                    for (int i = 0; i <= daneTowarow.RowCount - 1; i++) {
                        ExcelRange r = sheet.Cells[i + przesuniecie + 1, 1, i + przesuniecie + 1, daneTowarow.ColumnCount - 1];
                        r.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        for (int j = 0; j < daneTowarow.ColumnCount - 1; j++) {
                            DataGridViewCell c = daneTowarow[j, i];
                            // Columns from index 2 onward are parsed with double.Parse in the
                            // current culture. Text that does not parse throws FormatException,
                            // and the whole export is then reported as failed.
                            if (j >= 2) {
                                sheet.Cells[i + przesuniecie + 1, j + 1].Value = double.Parse(c.Value.ToString());
                            }
                            else {
                                sheet.Cells[i + przesuniecie + 1, j + 1].Value = c.Value.ToString();
                            }
                        }
                        ustawSplash("", i, 0);
                    }
                    sheet.Column(1).AutoFit();
                    sheet.Column(2).AutoFit();
                    sheet.Column(3).AutoFit();
                    sheet.Column(4).AutoFit();
                    // The second sheet always starts its headers in row 1, whatever komentarz
                    // holds.
                    sheet = package.Workbook.Worksheets.Add(Lang.Opakowania);
                    sheet.Cells[1, 1].Value = Lang.Nazwa_opakowania.Replace("&", "");
                    sheet.Cells[1, 2].Value = Lang.Ilosc_sprzedana.Replace("&", "");
                    sheet.Cells[1, 3].Value = Lang.Wartosc_sprzedazy.Replace("&", "");
                    sheet.Cells[1, 4].Value = Lang._Ilosc_zwrocona.Replace("&", "");
                    sheet.Cells[1, 5].Value = Lang._Wartosc_zwrotow.Replace("&", "");
                    // Data starts at row 2. Unlike the product sheet, every grid column is copied
                    // here; the first two are trimmed text and the rest are parsed as numbers.
                    for (int i = 0; i <= opakowania.RowCount - 1; i++) {
                        ExcelRange r = sheet.Cells[i + 2, 1, i + 2, opakowania.ColumnCount];
                        r.StyleName = (i % 2 == 0) ? "c1" : "c3";
                        for (int j = 0; j <= opakowania.ColumnCount - 1; j++) {
                            DataGridViewCell c = opakowania[j, i];
                            if (j < 2) {
                                sheet.Cells[i + 2, j + 1].Value = c.Value.ToString().Trim();
                            }else {
                                sheet.Cells[i + 2, j + 1].Value = double.Parse(c.Value.ToString());
                            }
                        }
                    }
                    sheet.Column(1).AutoFit();
                    sheet.Column(2).AutoFit();
					sheet.Column(3).AutoFit();
					sheet.Column(4).AutoFit();
					sheet.Column(5).AutoFit();
					package.Save();
				}				
			}catch(Exception e){
				// The full exception text is logged and also collected, so the message shown after
				// finally includes it.
				fileFunctions.loguj(e.ToString());
				wynik += e.ToString() + "\r\n";
			}finally{
				// Runs on success, on failure and on the early cancel return, so the form is never
				// left disabled; zamknijSpl is called only when a splash was actually created.
				this.Enabled = true;
				this.BringToFront();
				this.Refresh();
				Activate();
				if(splash != null && splash.Created){
					zamknijSpl();
				}
			}
			if(wynik != ""){
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wynik);
			}else{
				info(Lang.Dane_zostaly_zapisane);
			}
		}
        
		/// <summary>
		/// Zapis do pliku XLSX
		/// </summary>
		void zapiszXLSW(string komentarz){
			// Only the list itself is checked here; days whose sprzedaz is null are skipped inside
			// the loop instead of rejected.
			if(listaDob.RowCount == 0){
				blad(Lang.Nie_odczytano_zadnych_danych);
				return;
			}
			
			t1 = new Thread(new ThreadStart(pokazSplash));
			string wynik = "";
            // Declared outside the using so that goto przerwano can leave the block; leaving the
            // block still disposes the package after its explicit Save.
            ExcelPackage package;
            string plik = "";
			try{
			plik = zapiszPlik(xlsx);
			if(plik == "") return;
			t1.Start();
			System.Threading.Thread.Sleep(100);
			// First progress phase: one step per name in wszystkieNazwy.
			ustawSplash(Lang.Czekaj_eksport_nazw, 0, wszystkieNazwy.Count);
			
			FileInfo excelFile = new FileInfo(plik);
			using (package = new ExcelPackage(excelFile)) {
			    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(Lang.Dane_calosci_sprzedazy);
			    package.Workbook.StylesXml.Load(Application.StartupPath+"\\styles.xml");
			    package.Workbook.Properties.Author = "TELNELIX S.A.";
			    package.Workbook.Properties.Company = "TELNELIX S.A.";
			    package.Workbook.Properties.Title = Lang.Analiza_sprzedazy;
							    
			    // Row cursor for the name column. Names are written with pre-increment, so the
			    // first name lands on row 21, below the headers on rows 18 and 19.
			    int zwinL = 20;
			    
			    // The comment goes to A1, but this layout is fixed and does not shift down for it.
			    if(komentarz != ""){
			    	sheet.Cells[1, 1].Value = komentarz;
			    	sheet.Cells[1, 1].Style.WrapText = true;
			    }
			    
			    // Sorting in place fixes one order for both the name column and the per-day loop,
			    // so a name's row minus 21 is also its index in sumaT and sumaW.
			    wszystkieNazwy.Sort();
			    
			    string opcje = opcjeWyboru.Replace('\t', ' ');
			    string[] tab = opcje.Split('\n');
			    // The selection option lines start at A2 and go downward.
			    for(int i = 0; i < tab.Length; i++){
			    	sheet.Cells[i + 2, 1].Value = tab[i];
			    	sheet.Cells[i+2, 1].StyleName = "c6";
			    }
			    
			    int iU = 0;

			    // splash.koniec is checked after every name. When it is set, the rows written so
			    // far are saved, wynik receives the interrupted message, and control jumps to
			    // przerwano, skipping the final Save.
			    foreach(string nazwa in wszystkieNazwy){
			        sheet.Cells[++zwinL, 1].Value = nazwa;
			        ustawSplash("", iU++, 0);
			        if(splash.koniec){
			        wynik = Lang.Zapis_zostal_przerwany + "\n";
			        package.Save();
			        goto przerwano;
			        }
			    }
			    // Per-name running totals of quantity and value across all days, indexed by the
			    // name's position in the sorted list.
			    double[] sumaT = new double[wszystkieNazwy.Count];
			    double[] sumaW = new double[wszystkieNazwy.Count];
			    double sumaN = 0;
			    double sumaS = 0;
			    
			    sheet.Cells[19, 1].Value = Lang.__Nazwa_towaru;
			    // Second progress phase: one step per day row.
			    ustawSplash(Lang.Czekaj_trwa_zapis, 1, listaDob.RowCount);
			    // Day j owns three columns starting at 3j+2, so day 0 uses B to D and day 1 uses E
			    // to G.
			    for (int j = 0; j < listaDob.RowCount; j++){
			        DaneDoby doba = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
			        // The whole block, from row 18 down to the last name row, gets its alternating
			        // style even for days with no sales.
			        using(ExcelRange r = sheet.Cells[18, 3*j+2, wszystkieNazwy.Count+20, 3*j+4]){
			        r.StyleName = (j % 2 == 0) ? "c1":"c3";
			        }
			        if(splash.koniec){
			        wynik = Lang.Zapis_zostal_przerwany + "\n";
			        package.Save();
			        goto przerwano;
			        }
			        // dane is shared form state, so it is cleared and then replaced with a copy
			        // for each day. Update and DoEvents process pending window messages during the
			        // long loop, which lets form events run mid-export.
			        dane.Clear();
			        Update();
			        Application.DoEvents();
			        if (doba.sprzedaz != null){
			            dane = new Hashtable(doba.sprzedaz);
			            // Row 18 holds the day title from the numerDoby cell, merged across the
			            // day's three columns.
			            sheet.Cells[18, 3 * j + 2].Value = Lang.Raport_dobowy_nr + " " + listaDob.Rows[j].Cells[(int)kolumnyDoby.numerDoby].Value.ToString();
			            using(ExcelRange r = sheet.Cells[18, 3*j+2, 18, 3*j+4]){
			            	r.Merge = true;
			            }
			            sheet.Cells[19, 3*j+2].Value = Lang.__Stawka_VAT.Replace("&","");			            
			            sheet.Cells[19, 3*j+3].Value = Lang.__Ilosc.Replace("&", "");
			            sheet.Cells[19, 3*j+4].Value = Lang.Wartosc.Replace("&", "");
			            // The day comment lines start at row 2 in the day's first column and are
			            // merged across its three columns; their style alternates by day parity.
			            string komentarzRaportu = listaDob.Rows[j].Cells[4].Value.ToString();
			            komentarzRaportu = komentarzRaportu.Replace("\t", " ");			            
			            string[] tabLinii = komentarzRaportu.Split('\n');

			            for (int l = 0; l < tabLinii.Length; l++){
			                sheet.Cells[l+2, 3*j+2].Value = tabLinii[l];
			                using(ExcelRange r = sheet.Cells[l+2, 3*j+2, l+2, 3*j+4]){
			                r.Merge = true;
			                }
			                if(j % 2 == 0){
			                	sheet.Cells[l+2, 3*j+2].StyleName = "c7";
			                }else{
			                	sheet.Cells[l+2, 3*j+2].StyleName = "c2";
			                }
			            }
			            
			            // naleznosc and sumaWartosci are strings parsed in the current culture.
			            // The spaces in the format are literal characters that group digits in
			            // threes, and Trim removes the leading spaces left by unused #
			            // placeholders; 1234.5 gives "1 234" followed by the culture's decimal
			            // separator and "50".
			            double naleznosc = double.Parse(doba.naleznosc);
			            double sumaDoby = double.Parse(doba.sumaWartosci);
			            sheet.Cells[tabLinii.Length + 2, 3*j+2].Value = Lang.Naleznosc + ": " + string.Format("{0:# ### ### ##0.00}", naleznosc).Trim();
			            sheet.Cells[tabLinii.Length + 2, 3*j+2].StyleName = "c4";
			            sheet.Cells[tabLinii.Length + 3, 3*j+2].Value = Lang._Laczna_suma + ": " + string.Format("{0:# ### ### ##0.00}", sumaDoby).Trim();
			            sheet.Cells[tabLinii.Length + 3, 3*j+2].StyleName = "c4";
			            // Grand totals written later to rows 15 and 16.
			            sumaN += naleznosc;
			            sumaS += sumaDoby;
			            // Reset so that each name lands on the same row as in the name column
			            // written earlier.
			            zwinL = 20;
			            foreach (string nazwa in wszystkieNazwy){
				            zwinL++;
				            // Each entry is cast as object[] holding a rate string, a quantity and
				            // a value. Names missing for this day leave empty cells, and an entry
				            // of any other shape throws InvalidCastException.
				            var wiersz = (object[])dane[nazwa];
				            if (wiersz != null && wiersz.Length != 0){
				                sheet.Cells[zwinL, 3 * j + 2].Value = (string) wiersz[0];
				                sheet.Cells[zwinL, 3 * j + 3].Value = (double) wiersz[1];
				                sheet.Cells[zwinL, 3 * j + 4].Value = (double) wiersz[2];
				                // zwinL-21 is the name's position: the third name sits on row 23
				                // and uses index 2.
				                sumaT[zwinL - 20 - 1] += (double) wiersz[1];
				                sumaW[zwinL - 20 - 1] += (double) wiersz[2];
				            }
			            }
			            ustawSplash("",j,0);
			            Application.DoEvents();
			        }
			    }
			    // The totals sit after a gap. With 2 days the last block ends at column G, so
			    // quantity totals go to column L (3*2+6) and value totals to column N (3*2+8),
			    // with columns K and M left empty.
			    using(ExcelRange r = sheet.Cells[19, 3 * listaDob.RowCount + 6, wszystkieNazwy.Count + 20, 3 * listaDob.RowCount + 6]){
			    	r.StyleName = "c5";
			    }
			    using(var r = sheet.Cells[19, 3*listaDob.RowCount+8, wszystkieNazwy.Count+20, 3*listaDob.RowCount+8]){
			    r.StyleName = "c4";
			    }
			    sheet.Cells[15, 3*listaDob.RowCount+6].Value = Lang.Laczna_naleznosc;
			    sheet.Cells[15, 3 * listaDob.RowCount + 8].Value = sumaN;
			    sheet.Cells[16, 3 * listaDob.RowCount + 6].Value = Lang.Laczna_suma;
			    sheet.Cells[16, 3 * listaDob.RowCount + 8].Value = sumaS;
			    sheet.Cells[19, 3 * listaDob.RowCount + 6].Value = Lang.Ilosc_calkowita;
			    sheet.Cells[19, 3 * listaDob.RowCount + 8].Value = Lang.Wartosc_calkowita;
			    // One row per name, rows 21 to Count+20, each reading that name's index in the sum
			    // arrays.
			    for (int j = 21; j < wszystkieNazwy.Count + 20 + 1; j++) {
			        sheet.Cells[j, 3*listaDob.RowCount+6].Value = (double)sumaT[j-20-1];
			        sheet.Cells[j, 3*listaDob.RowCount+8].Value = (double)sumaW[j-20-1];
			    }
			    // AutoFits every column from 1 through the value-total column plus one.
			    for (int j = 1; j < 3*listaDob.RowCount+10; j++) {
			    	sheet.Column(j).AutoFit();
			    }
			    package.Save();
			}

			// The label needs a statement after it, hence the empty statement; both interruption
			// checks jump here after saving the partial file.
			przerwano: ;
			}catch(Exception e){
				fileFunctions.loguj(e.ToString());
				wynik +=  Lang._Blad + ": " + e.ToString() + "\r\n";
			}finally{				
				// Here the splash is closed before the form is brought to front, whereas
				// zapiszXLS1 brings the form to front first.
				this.Enabled = true;
				this.Refresh();
				if(splash != null && splash.Created){
					zamknijSpl();
				}
				this.BringToFront();
				Activate();
			}
			if(wynik != ""){
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wynik);
			}else{
				info(Lang.Dane_zostaly_zapisane);
			}
		}

		private void zapiszZO(string komentarz){
			if(listaDob.RowCount == 0){
				blad(Lang.Nie_odczytano_zadnych_danych);
				return;
			}
			// Base row for the layout; it becomes 9 when a comment occupies row 1. Options start
			// at przesuniecie-6, the day titles sit at przesuniecie+2, and the packaging names
			// start at przesuniecie+3.
			int przesuniecie = 8;
			t1 = new Thread(new ThreadStart(pokazSplash));
			string wynik = "";
			ExcelPackage package;
			string plik = "";
			try{
				plik = zapiszPlik(xlsx);
				if(plik == "") return;
				t1.Start();
				System.Threading.Thread.Sleep(100);
				ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount);

				FileInfo excelFile = new FileInfo(plik);
				using (package = new ExcelPackage(excelFile)) {
				    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(Lang.Zwroty_opakowan);
				    package.Workbook.StylesXml.Load(Application.StartupPath+"\\styles.xml");
				    package.Workbook.Properties.Author = "TELNELIX S.A.";
				    package.Workbook.Properties.Company = "TELNELIX S.A.";
				    package.Workbook.Properties.Title = Lang.Analiza_sprzedazy;

					wszystkieOpakowania.Sort();
					if(komentarz != ""){
						sheet.Cells[1, 1].Value = komentarz;
						sheet.Cells[1, 1].Style.WrapText = true;
						przesuniecie ++;
					}
		    		// zwrotyL first serves as the name-row cursor. With przesuniecie 8, the
		    		// options start at row 2 and the names at row 11.
		    		int zwrotyL = przesuniecie;
				    string opcje = opcjeWyboru.Replace('\t', ' ');
				    string[] tab = opcje.Split('\n');
				    for(int i = 0; i < tab.Length; i++){
				    	sheet.Cells[zwrotyL + i - 6, 1].Value = tab[i];
				    	sheet.Cells[zwrotyL + i - 6, 1].StyleName = "c6";
				    }
		    		foreach(string nazwa in wszystkieOpakowania){
		    			sheet.Cells[3 + zwrotyL++, 1].Value = nazwa;
		    		}
		    		// Four per-packaging totals: sold quantity, sold value, returned quantity and
		    		// returned value, all indexed by position in the sorted wszystkieOpakowania.
		    		double[] sumaS = new double[wszystkieOpakowania.Count];
		    		double[] wartoscS = new double[wszystkieOpakowania.Count];
		    		double[] sumaZ = new double[wszystkieOpakowania.Count];
		    		double[] wartoscZ = new double[wszystkieOpakowania.Count];

		    		sheet.Cells[przesuniecie + 2, 1].Value = Lang.Nazwa_opakowania;
		    		// Day j owns four columns starting at 4j+2, so day 0 uses B to E.
		    		for (int j = 0; j <= listaDob.RowCount - 1; j++) {
		    		    DaneDoby doba = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
		    		    // Checked at the start of each day. When set, the days written so far are
		    		    // saved, the jump skips the totals and the final Save, and the interrupted
		    		    // message is shown.
		    		    if(splash.koniec){
			    				wynik = Lang.Zapis_zostal_przerwany + "\n";
			    				package.Save();
			    				goto przerwano;
			    			}
						// Both shared tables are cleared each day; only daneOpakowan is refilled,
						// with a copy of doba.zwroty.
						linieOpakowan.Clear();
			    		daneOpakowan.Clear();
		    		    if(doba.zwroty != null){
		    		    	daneOpakowan = new Hashtable(doba.zwroty);
		    			    zwrotyL = przesuniecie + 2;
		    			    // The title holds the day number plus the text of the day row's cell
		    			    // 1, merged across the four columns.
		    			    sheet.Cells[zwrotyL, 4*j + 2].Value = Lang.___Raport_dobowy + " " + listaDob.Rows[j].Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + " (" + listaDob.Rows[j].Cells[1].Value.ToString() + ")";
		    			    using(ExcelRange r = sheet.Cells[zwrotyL, 4 * j + 2, zwrotyL, 4 * j + 5]){
		    			    	r.Merge = true;
		    			    }
		    			    // The style spans both the label row above the title and the title row
		    			    // itself.
		    			    ExcelRange zakres = sheet.Cells[zwrotyL -1 , 4 * j + 2, zwrotyL, 4 * j + 5];
		    			    if(j % 2 == 0){
								zakres.StyleName = "c1";
		    			    }else{
		    			    	zakres.StyleName = "c3";
		    			    }
		    			    sheet.Cells[zwrotyL-1, 4 * j + 2].Value = Lang.Ilosc_sprzedana.Replace("&", "");
		    			    sheet.Cells[zwrotyL-1, 4 * j + 3].Value = Lang.Wartosc_sprzedazy.Replace("&", "");
		    			    sheet.Cells[zwrotyL-1, 4 * j + 4].Value = Lang._Ilosc_zwrocona.Replace("&", "");
		    			    sheet.Cells[zwrotyL-1, 4 * j + 5].Value = Lang._Wartosc_zwrotow.Replace("&", "");
		    			    sheet.Column(4 * j + 2).AutoFit();
		    			    sheet.Column(4 * j + 3).AutoFit();
		    			    sheet.Column(4 * j + 4).AutoFit();
		    			    sheet.Column(4 * j + 5).AutoFit();
		    			    // One row per packaging name, styled even when the day has no entry
		    			    // for it.
		    			    foreach (string nazwa in wszystkieOpakowania) {
			    				zwrotyL++;
		    			    	zakres = sheet.Cells[zwrotyL, 4*j + 2, zwrotyL, 4*j + 5];
			    			    if(j % 2 == 0){
									zakres.StyleName = "c1";
			    			    }else{
			    			    	zakres.StyleName = "c3";
			    			    }
		    			        // Entries are expected to hold four doubles; with przesuniecie 8,
		    			        // a name on row 11 uses index 11-8-3 = 0.
		    			        object[] wiersz = (object[])daneOpakowan[nazwa];
		    			        if (wiersz != null && wiersz.Length != 0)
		    			        {
		    			            sheet.Cells[zwrotyL, 4 * j + 2].Value = (double)wiersz[0];
		    			            sheet.Cells[zwrotyL, 4 * j + 3].Value = (double)wiersz[1];
		    			            sheet.Cells[zwrotyL, 4 * j + 4].Value = (double)wiersz[2];
		    			            sheet.Cells[zwrotyL, 4 * j + 5].Value = (double)wiersz[3];
		    			            sumaS[zwrotyL - przesuniecie - 3] += (double)wiersz[0];
		    			            wartoscS[zwrotyL - przesuniecie - 3] += (double)wiersz[1];
		    			            sumaZ[zwrotyL - przesuniecie - 3] += (double)wiersz[2];
		    			            wartoscZ[zwrotyL - przesuniecie - 3] += (double)wiersz[3];
		    			        }

		    			    }
		    			    ustawSplash("", j, 0);
		    			    Application.DoEvents();
		    		    }
		    		}
		    		// Totals start right after the last day block: with 3 days that block ends at
		    		// column 13, so the totals take columns 14 to 17.
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 2].Value = Lang.Ilosc_calkowita;
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 2].StyleName = "c5";
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 3].Value = Lang.Wartosc_calkowita;
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 3].StyleName = "c4";
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 4].Value = Lang.Ilosc_calk_zwrotow;
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 4].StyleName = "c5";
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 5].Value = Lang.Wartosc_calk_zwrotow;
		    		sheet.Cells[przesuniecie + 2, 4 * listaDob.RowCount + 5].StyleName = "c4";
				    for (int l = przesuniecie + 3; l < wszystkieOpakowania.Count + przesuniecie + 3; l++) {
				        sheet.Cells[l, 4* listaDob.RowCount+2].Value = sumaS[l-przesuniecie-3];
				        sheet.Cells[l, 4 * listaDob.RowCount + 2].StyleName = "c5";
				        sheet.Cells[l, 4 * listaDob.RowCount + 3].Value = (double)wartoscS[l - przesuniecie - 3];
				        sheet.Cells[l, 4 * listaDob.RowCount + 3].StyleName = "c4";
				        sheet.Cells[l, 4 * listaDob.RowCount + 4].Value = (double)sumaZ[l - przesuniecie - 3];
				        sheet.Cells[l, 4 * listaDob.RowCount + 4].StyleName = "c5";
				        sheet.Cells[l, 4 * listaDob.RowCount + 5].Value = (double)wartoscZ[l - przesuniecie - 3];
				        sheet.Cells[l, 4 * listaDob.RowCount + 5].StyleName = "c4";
				     }
					sheet.Column(4 * listaDob.RowCount + 2).AutoFit();
					sheet.Column(4 * listaDob.RowCount + 3).AutoFit();
					sheet.Column(4 * listaDob.RowCount + 4).AutoFit();
					sheet.Column(4 * listaDob.RowCount + 5).AutoFit();
					// Columns 1 to 4 are fitted again after the first day's own fit, because
					// column A also holds the names and options.
					sheet.Column(1).AutoFit();
					sheet.Column(2).AutoFit();
					sheet.Column(3).AutoFit();
					sheet.Column(4).AutoFit();
					package.Save();
				}
				przerwano: ;
			}catch(Exception e){
				fileFunctions.loguj(e.ToString());
				wynik += Lang._Blad + "; " + e.ToString() + "\r\n";
			}finally{
				this.Enabled = true;
				this.Refresh();
				if(splash != null && splash.Created){
					zamknijSpl();
				}
				this.BringToFront();
				Activate();
			}
			if(wynik != ""){
				blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + wynik);
			}else{
				info(Lang.Dane_zostaly_zapisane);
			}
		}
	}
}
