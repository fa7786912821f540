/*
 * Handles Form1's print command. It asks which report to print, builds that report as one
 * monospaced text string from the form's grids and from the DaneDoby objects stored in listaDob,
 * then passes it line by line to the prints class and opens a preview. While the text is built,
 * pokazSplash runs on a separate thread. Each loop reports progress through ustawSplash and stops
 * early once splash.koniec becomes true. The finished text is split on newlines into
 * prints.printOuts, which is cleared first. The preview opens only after the splash thread has
 * ended, and only if the run was not cancelled.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

    namespace AnalizaSprzedazy{

        public partial class Form1 
        {

            /// <summary>
            /// Returns at once in several cases: when vuoleBR is set (it calls mostraBR instead),
            /// when the export menu item is disabled, when the choice dialog returns wybor -1, or
            /// when a single-day time-service report is asked for a day without time-service names.
            /// The two packaging reports also return early when opakowaniaLacznie is empty, after
            /// closing the splash. Every other path builds wynik, waits for the splash thread to
            /// finish and then previews the result unless it was cancelled.
            /// </summary>
            private void drukowanieToolStripMenuItem_Click(object sender, EventArgs e)
            {
                
                if (vuoleBR){
                    mostraBR();
                    return;
                }
                
                if (!(eksportujToolStripMenuItem.Enabled))
                    return;

                // The dialog leaves the chosen report in p.wybor, as an eksportZawartosci value
                // cast to int, and an optional header text in p.komentarz. Both are read below.
                pytanieXLS p = new pytanieXLS((int)eksportZawartosci.DRUKUJSPRZEDAZ);
                p.ShowDialog(this);
                
                if (p.wybor == -1)
                    return;

                // Handles pending window messages once the modal dialog has closed and before the
                // long text build starts on the UI thread.
                Application.DoEvents();
            
                // pomin is set only for the two "only days with …" choices, and only if the user
                // answers Yes. The all-days loops below read it to skip days whose sales or return
                // table is empty.
                bool pomin = false;
                if ((p.wybor == (int)eksportZawartosci.ZAWARTOSCDOBY_TYLKODOBYZSPRZEDAZA) && pytanie(Lang.Drukowac_tylko_doby_w_ktorych_byla_sprzedaz) == DialogResult.Yes)
                    pomin = true;
                if ((p.wybor == (int)eksportZawartosci.OPAKOWANIADOBY_TYLKODOBYZOPAKOWANIAMIZWROTNYMI) && pytanie(Lang.Drukowac_tylko_doby_w_ktorych_byly_operacje_na_opakowaniach) == DialogResult.Yes)
                    pomin = true;
                 // This check runs before the splash thread starts. Returning here therefore
                 // leaves no splash to close.
                 if ((p.wybor == (int)eksportZawartosci.USLUGICZASOWE_POJEDYNCZADOBA)){
                    DaneDoby dane = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                
                    if(dane.nazwyUslugCzasowych==null){
                        info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                        return;
                    }
                }
                
                // The splash runs on its own thread so it can show progress while this UI thread
                // is busy concatenating wynik. t1 is waited on further down before the preview
                // opens.
                t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
                t1.Start();
                // Gives the splash thread 300 ms to start before the first ustawSplash call below.
                System.Threading.Thread.Sleep(300);

                String wynik = "";
                // The optional comment from the dialog heads the report and is followed by one
                // blank line. If no case below matches p.wybor, the comment is all that gets
                // printed.
                if(p.komentarz!="") wynik += p.komentarz + "\n\n";
                
                switch (p.wybor){
                    case (int)eksportZawartosci.ZAWARTOSCDOBY_POJEDYNCZADOBA:
                        // The progress total is products plus packaging rows, because licznik runs
                        // through both loops. For example, 5 products and 2 packaging rows give a
                        // total of 7, and licznik steps through 0 to 6.
                        ustawSplash(Lang.Czekaj,0,daneTowarow.RowCount+opakowania.RowCount);
                        
                        // Needs at least one selected row in listaDob. Its index picks the row
                        // whose cell 4 holds the day summary.
                        int wybrana = listaDob.SelectedRows[0].Index;
                        // Cell 4 holds the day summary as lines of "label<TAB>value". Each line
                        // must contain a tab, or napis[1] below is out of range.
                        string[] dobaWszystko = listaDob.Rows[wybrana].Cells[4].Value.ToString().Split('\n');
                                           
                        foreach (string s in dobaWszystko){
                            string[] napis = s.Split('\t');
                            // {0,-40} left-aligns the label in a 40-character field, so the values
                            // line up in the monospaced print font. A label longer than 40
                            // characters pushes its value to the right.
                            wynik += String.Format("{0,-40} {1}\n",napis[0],napis[1]);
                        }
                        wynik +="\n\n";
                        
                        // Only drives progress. It is shared with the packaging loop so the bar
                        // keeps going across both tables.
                        int licznik=0;
                        
                        for (int i = 0; i < daneTowarow.RowCount; i++){
                            DataGridViewRow row = daneTowarow.Rows[i];
                            // Row numbers start at 1. The name is left-aligned to 40 characters
                            // and the third and fourth cells are right-aligned to 10. Cell 0 must
                            // not be null, because ToString is called on it.
                            wynik +=String.Format("{0})\t{1,-40} | {2} | {3,10} | {4,10}\n",i+1,row.Cells[0].Value.ToString(),row.Cells[1].Value,row.Cells[2].Value,row.Cells[3].Value);
                            
                            ustawSplash("",licznik++,0);
                            if (splash.koniec)
                                break;
                        }
                        
                        // The packaging section, heading included, is printed only when the grid
                        // has rows.
                        if (opakowania.RowCount>0){
                            wynik+= "\n\n"+Lang.OPAKOWANIA+"\n\n";
                            
                            for (int i = 0; i < opakowania.RowCount; i++){
                                DataGridViewRow row = opakowania.Rows[i];
                                wynik +=String.Format("{0})\t{1,-30} | {2,5} | {3,5} | {4,5} | {5,5}\n",i+1,row.Cells[0].Value.ToString(),row.Cells[1].Value,row.Cells[2].Value,row.Cells[3].Value,row.Cells[4].Value);
                                
                                ustawSplash("",licznik++,0);
                            }
                        }

                        break;
                    case (int)eksportZawartosci.ZAWARTOSCDOBY_WSZYSTKIEDNI:
                        ustawSplash(Lang.Czekaj,0,listaDob.RowCount);
                        for (int j = 0; j < listaDob.RowCount; j++){
                            // Clears the form-level dane table and then points dane at a fresh
                            // Hashtable copy of this day's sales. Later clears therefore touch
                            // only the copy, never ddTMP.sprzedaz. A day with a null sales table
                            // is skipped entirely and gets no heading.
                            dane.Clear();
                            DaneDoby ddTMP = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
                            if (ddTMP.sprzedaz != null){
                                dane = new Hashtable(ddTMP.sprzedaz);

                                // With pomin set, a day whose sales table exists but is empty gets
                                // no heading and no page break.
                                if ((dane.Keys.Count == 0) && pomin)
                                    continue;

                                // Copies the entries into a SortedList so products print in key
                                // order under the default string comparer. Hashtable keys are
                                // unique, so Add cannot hit a duplicate.
                                SortedList<string, object> posortowane = new SortedList<string, object>();
                                foreach (string key in dane.Keys){
                                    posortowane.Add(key, dane[key]);
                                }

                                // The day heading is the unique number, the day number and the
                                // day's end date taken from koniecDoby.
                                wynik += ddTMP.numerUnikatowy + "; " + Lang.doba_numer + " " + ddTMP.numerDoby + " " + Lang._z_dnia + " " + ddTMP.koniecDoby + "\n\n";
                                int lp = 1;
                                foreach (String nazwa in posortowane.Keys){
                                    // Each sales entry holds an object[] whose first three
                                    // elements are printed. A shorter array throws here.
                                    object[] info = (object[])posortowane[nazwa];
                                    wynik +=String.Format("{0})\t{1,-42} | {2,5} | {3,5} | {4,5} \n",lp++,nazwa,info[0],info[1],info[2]);
                                }
                                // Cancelling leaves the loop before the form feed and the progress
                                // update, so the last day printed has no trailing page break.
                                if (splash.koniec)
                                    break;
                                
                                // A form feed character ends each printed day. It stays inside the
                                // last line of that day when wynik is split on '\n'.
                                wynik += "\u000c";
                                ustawSplash("",j,0);    
                            }
                        }

                        break;
                    case (int)eksportZawartosci.OPAKOWANIADOBY_WSZYSTKIEDNI:
                        // Even though this loop reads each day's zwroty table, it runs only when
                        // the combined packaging grid has rows. Otherwise it goes to the error
                        // branch below.
                        if (opakowaniaLacznie.RowCount>0){
                            ustawSplash(Lang.Czekaj,0,listaDob.RowCount);
                            for (int j = 0; j < listaDob.RowCount; j++){ 
                                dane.Clear();
                                DaneDoby ddTMP = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
                                if (ddTMP.zwroty != null){
                                    dane = new Hashtable(ddTMP.zwroty);

                                    if ((dane.Keys.Count == 0) && pomin)
                                        continue;

                                    SortedList<string, object> posortowane = new SortedList<string, object>();
                                    foreach (string key in dane.Keys){
                                        posortowane.Add(key, dane[key]);
                                    }

                                    wynik += ddTMP.numerUnikatowy + "; " + Lang.doba_numer + " " + ddTMP.numerDoby + " " + Lang._z_dnia + " " + ddTMP.koniecDoby + "\n\n";
                                    int lp = 1;
                                    foreach (String nazwa in posortowane.Keys){
                                        object[] info = (object[])posortowane[nazwa];
                                        // Return entries are object[] arrays with four printed
                                        // elements, one more than sales entries, so the name
                                        // column narrows from 42 to 32.
                                        wynik +=String.Format("{0})\t{1,-32} | {2,5} | {3,5} | {4,5} | {5,5}\n",lp++,nazwa,info[0],info[1],info[2],info[3]);
                                    }
                                    if (splash.koniec)
                                        break;
                                    
                                    wynik += "\u000c";
                                    ustawSplash("",j,0);    
                                }
                            }
                        }
                        else{
                            // The splash is closed before the error box, and the method returns
                            // without printing and without the thread wait further down.
                            zamknijSpl();
                            blad(Lang.Brak_danych_o_sprzedazy_opakowan_zwrotnych);
                            return;
                        }
                        break;
                        case (int)eksportZawartosci.ZAWARTOSCDOBY_LACZNIE:
                            // The totals report has one page. Cells 0, 2 and 3 of sprzedazLaczna
                            // are printed and cell 1 is left out.
                            ustawSplash(Lang.Czekaj,0,sprzedazLaczna.RowCount);
                            wynik += Lang.SPRZEDAZ_LACZNA + "\n\n";
                            for (int i = 0; i < sprzedazLaczna.RowCount; i++){
                                DataGridViewRow row = sprzedazLaczna.Rows[i];
                                wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10}\n",i+1,row.Cells[0].Value.ToString(),row.Cells[2].Value,row.Cells[3].Value);                                        
                                if (splash.koniec)
                                    break;
                                ustawSplash("",i,0);    
                            }
                        break;
                        case (int)eksportZawartosci.OPAKOWANIADOBY_LACZNIE:
                            if (opakowaniaLacznie.RowCount>0){
                                ustawSplash(Lang.Czekaj,0,opakowaniaLacznie.RowCount);
                                wynik += Lang.OPAKOWANIA_ZWROTNE_LACZNIE + "\n\n";
                                for (int i = 0; i < opakowaniaLacznie.RowCount; i++){
                                    DataGridViewRow row = opakowaniaLacznie.Rows[i];
                                    // The five cells of the combined packaging grid are printed
                                    // the same way as the single-day packaging table above.
                                    wynik +=String.Format("{0})\t{1,-30} | {2,5} | {3,5} | {4,5} | {5,5}\n",i+1,row.Cells[0].Value.ToString(),row.Cells[1].Value,row.Cells[2].Value,row.Cells[3].Value,row.Cells[4].Value);                                        
                                    if (splash.koniec)
                                        break;
                                    ustawSplash("",i,0);    
                                }
                            }
                            else{
                                zamknijSpl();
                                blad(Lang.Brak_danych_o_sprzedazy_opakowan_zwrotnych);
                                return;    
                            }
                            break;
                        case (int)eksportZawartosci.LINIEPARAGONOWE_POJEDYNCZADOBA:
                            // Uses CurrentRow here, unlike the first case, which uses
                            // SelectedRows[0]. Both must refer to the day to print.
                            DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;  
                            // Progress counts receipts, not lines, and is updated once per receipt
                            // after all its lines are added.
                            ustawSplash(Lang.Czekaj,0,dd.listaParagonow.Count);
                               
                            string[] dobaWszystko2 = listaDob.CurrentRow.Cells[4].Value.ToString().Split('\n');
                            
                            foreach (string s in dobaWszystko2){
                                string[] napis = s.Split('\t');
                                wynik += String.Format("{0,-40} {1}\n",napis[0],napis[1]);
                            }
                            wynik +="\n\n";
                               
                            int licznik2 = 1;
                            
                            wynik +=Lang.exportLinieParagonoweNumerDoby+"\t"+dd.numerDoby+"\n";
                            wynik +=Lang.exportLinieParagonoweData+"\t"+dd.koniecDoby+"\n";
                            wynik +=Lang.exportLinieParagonoweNumerUnikatowy+"\t"+dd.numerUnikatowy+"\n\n";
                        
                            // The header has two lines: item data first, then receipt number, day,
                            // date and time, indented by one space. Each line item below uses the
                            // same two-line layout so the columns match.
                            wynik +="\t"+String.Format("{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.exportLinieParagonoweCena,Lang.exportLinieParagonoweWartość,Lang.exportLinieParagonoweStawka,
                            Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData,Lang.exportLinieParagonoweCzas);
                            
                            for (int j = 0; j < dd.listaParagonow.Count; j++){
                                Paragon p1 = dd.listaParagonow[j];
                                for (int k = 0; k < p1.listaPozycji.Count; k++){
                                    LiniaParagonowa lp1 = p1.listaPozycji[k];
                                    wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10}\n",licznik2++,lp1.nazwa,lp1.ilosc,lp1.cena,lp1.wartosc,lp1.stawka,
                                    p1.getNumer(),dd.numerDoby,p1.data,p1.czas);
                                }
                                // Returns continue the same numbering as sales lines. Their
                                // day-number field is 15 wide rather than 10.
                                for (int k = 0; k < p1.listaZwrotow.Count; k++){
                                    LiniaParagonowa lp1 = p1.listaZwrotow[k];
                                    wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,15} | {8,10} | {9,10}\n",licznik2++,lp1.nazwa,lp1.ilosc,lp1.cena,lp1.wartosc,lp1.stawka,
                                    p1.getNumer(),dd.numerDoby,p1.data,p1.czas);
                                }
                                ustawSplash("",j,0);
                                if (splash.koniec)
                                    break;
                            }
                            break;
                        case (int)eksportZawartosci.LINIEPARAGONOWE_WSZYSTKIEDNI:
                            // The progress total is the number of days. Each day gets its own
                            // heading, column header and numbering.
                            ustawSplash(Lang.Czekaj,0,listaDob.RowCount);
                            
                            for (int j = 0; j < listaDob.RowCount; j++){                                
                                DaneDoby dd1 = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;  
                                
                                wynik +="\n\n"+Lang.exportLinieParagonoweNumerDoby+"\t"+dd1.numerDoby+"\n";
                                wynik +=Lang.exportLinieParagonoweData+"\t"+dd1.koniecDoby+"\n";
                                wynik +=Lang.exportLinieParagonoweNumerUnikatowy+"\t"+dd1.numerUnikatowy+"\n\n";
                                wynik +="\t"+String.Format("{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.exportLinieParagonoweCena,Lang.exportLinieParagonoweWartość,Lang.exportLinieParagonoweStawka,
                                Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData,Lang.exportLinieParagonoweCzas);
                                
                                // licznik2 is declared in the previous case. A switch block is a
                                // single scope, so this case reuses it and must assign it before
                                // counting; it restarts at 1 for every day.
                                licznik2 = 1;
                            
                                for (int k = 0; k < dd1.listaParagonow.Count; k++){
                                    Paragon p1 = dd1.listaParagonow[k];
                                    
                                    for (int l= 0; l < p1.listaPozycji.Count; l++){
                                        LiniaParagonowa lp1 = p1.listaPozycji[l];
                                        wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10}\n",licznik2++,lp1.nazwa,lp1.ilosc,lp1.cena,lp1.wartosc,lp1.stawka,
                                    p1.getNumer(),dd1.numerDoby,p1.data,p1.czas);
                                    }
                                    for (int l= 0; l < p1.listaZwrotow.Count; l++){
                                        LiniaParagonowa lp1 = p1.listaZwrotow[l];
                                        wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,15} | {8,10} | {9,10}\n",licznik2++,lp1.nazwa,lp1.ilosc,lp1.cena,lp1.wartosc,lp1.stawka,
                                    p1.getNumer(),dd1.numerDoby,p1.data,p1.czas);
                                    }

                                    // This break leaves only the receipt loop. The check after the
                                    // separator then leaves the day loop, so a cancelled day still
                                    // gets its separator.
                                    if(splash.koniec)
                                        break;
                                }
                                
                                // A line of tildes separates days. Its "\r\n" ending leaves a
                                // trailing '\r' on that line after the split on '\n'.
                                wynik+="~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                                ustawSplash("",j,0);
                                if(splash.koniec)
                                    break;
                            }
                            break;

                        case (int)eksportZawartosci.LINIEPARAGONOWE_WSZYSTKODOBY:
                            ustawSplash(Lang.Czekaj,0,listaDob.RowCount);
                            
                            // A single counter numbers every line of every day in one continuous
                            // list.
                            int licznik3 = 1;
                            
                            // One header for the whole report. It adds an eleventh column for the
                            // day's unique number, because no per-day headings are printed.
                            wynik +=String.Format("\t{0,-40} | {1,10} | {2,10} | {3,10} | {4,10} \n {5,25} | {6,10} | {7,10} | {8,10} | {9,15}\n",Lang.exportLinieParagonoweNazwa,Lang.exportLinieParagonoweIlość,Lang.exportLinieParagonoweCena,Lang.exportLinieParagonoweWartość,Lang.exportLinieParagonoweStawka,
                                    Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData,Lang.exportLinieParagonoweCzas,Lang.exportLinieParagonoweNumerUnikatowy);
           
                            for (int j = 0; j < listaDob.RowCount; j++){                                
                                DaneDoby dd1 = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;  
                                

            
                                for (int k = 0; k < dd1.listaParagonow.Count; k++){
                                    Paragon p1 = dd1.listaParagonow[k];
                                    
                                    for (int l= 0; l < p1.listaPozycji.Count; l++){
                                        LiniaParagonowa lp1 = p1.listaPozycji[l];
                                        wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,10} | {8,10} | {9,10} | {10,15}\n",licznik3++,lp1.nazwa,lp1.ilosc,lp1.cena,lp1.wartosc,lp1.stawka,
                                    p1.getNumer(),dd1.numerDoby,p1.data,p1.czas,dd1.numerUnikatowy);
                                    }
                                    for (int l= 0; l < p1.listaZwrotow.Count; l++){
                                        LiniaParagonowa lp1 = p1.listaZwrotow[l];
                                        wynik +=String.Format("{0})\t{1,-40} | {2,10} | {3,10} | {4,10} | {5,10} \n {6,25} | {7,15} | {8,10} | {9,10} | {10,15}\n",licznik3++,lp1.nazwa,lp1.ilosc,lp1.cena,lp1.wartosc,lp1.stawka,
                                    p1.getNumer(),dd1.numerDoby,p1.data,p1.czas,dd1.numerUnikatowy);
                                    }

                                    if(splash.koniec)
                                        break;
                                }
                                // Progress is updated per day after all its receipts, and a cancel
                                // inside the receipt loop stops the day loop here too.
                                ustawSplash("",j,0);
                                if(splash.koniec)
                                    break;
                            }
                            break;
                        case (int)eksportZawartosci.USLUGICZASOWE_POJEDYNCZADOBA:
                            // The check near the top of the method has already confirmed that this
                            // day has time-service names.
                            DaneDoby dd2 = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;  
                            // Progress counts receipts, as in the single-day line report.
                            ustawSplash(Lang.Czekaj,0,dd2.listaParagonow.Count);
                               
                            string[] dobaWszystko3 = listaDob.CurrentRow.Cells[4].Value.ToString().Split('\n');
                            
                            foreach (string s in dobaWszystko3){
                                string[] napis = s.Split('\t');
                                wynik += String.Format("{0,-40} {1}\n",napis[0],napis[1]);
                            }
                            wynik +="\n\n";
                            
                            int licznik4 = 1;
                            
                            // Extra tabs are there to line up these three heading values under the
                            // wider time-service columns.
                            wynik +=Lang.exportLinieParagonoweNumerDoby+"\t\t\t\t"+dd2.numerDoby+"\n";
                            wynik +=Lang.exportLinieParagonoweData+"\t\t\t\t"+dd2.koniecDoby+"\n";
                            wynik +=Lang.exportLinieParagonoweNumerUnikatowy+"\t\t"+dd2.numerUnikatowy+"\n\n";

                            wynik +="\t"+String.Format("{0, 25} | {1,25} | {2,10} \n {3,25} | {4,10} | {5,10} | {6,10}\n",Lang.exportPoczatekUslugiCzasowej,Lang.exportKoniecUslugiCzasowej,Lang.exportNumerUslugiCzasowej,
                            Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData,Lang.exportLinieParagonoweCzas);

                            for (int j = 0; j < dd2.listaParagonow.Count; j++){
                                Paragon p2 = dd2.listaParagonow[j];
                                // Receipts without a time-service list are passed over, but they
                                // still advance the progress bar.
                                if(p2.uslugiCzasowe!=null){
                                    for (int k = 0; k < p2.uslugiCzasowe.Count; k++){
                                        UslugaCzasowa uc = p2.uslugiCzasowe[k];
                                        // Each service prints start, end and numerCennika on one
                                        // line, followed by the receipt details on a second line
                                        // indented by one space.
                                        wynik +=String.Format("{0})\t{1,25} | {2,25} | {3,10} \n {4,25} | {5,10} | {6,10} | {7,10}\n",licznik4++,uc.getPoczatekUslugi(),uc.getKoniecUslugi(),uc.numerCennika,
                                                p2.getNumer(),dd2.numerDoby,p2.data,p2.czas);
                                    }
                                }
                                ustawSplash("",j,0);
                                if (splash.koniec)
                                    break;
                            }
                            break;
                        case (int)eksportZawartosci.USLUGICZASOWE_WSZYSTKIEDNI:
                            ustawSplash(Lang.Czekaj,0,listaDob.RowCount);
                            
                            for (int j = 0; j < listaDob.RowCount; j++){ 
                                DaneDoby dd3 = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;  
                                
                                // Numbering restarts at 1 for each day.
                                int licznik5 = 1;
                            
                                wynik+="~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
                                
                                wynik +=Lang.exportLinieParagonoweNumerDoby+"\t\t\t\t"+dd3.numerDoby+"\n";
                                wynik +=Lang.exportLinieParagonoweData+"\t\t\t\t"+dd3.koniecDoby+"\n";
                                wynik +=Lang.exportLinieParagonoweNumerUnikatowy+"\t\t"+dd3.numerUnikatowy+"\n\n";

                                wynik +="\t"+String.Format("{0, 25} | {1,25} | {2,10} \n {3,25} | {4,10} | {5,10} | {6,10}\n",Lang.exportPoczatekUslugiCzasowej,Lang.exportKoniecUslugiCzasowej,Lang.exportNumerUslugiCzasowej,
                                    Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData,Lang.exportLinieParagonoweCzas);
                            
                                // A day without time-service names still gets its separator,
                                // heading and column header, but no rows.
                                if(dd3.nazwyUslugCzasowych!=null){
                                    for (int j1 = 0; j1 < dd3.listaParagonow.Count; j1++){
                                        Paragon p3 = dd3.listaParagonow[j1];
                                        if(p3.uslugiCzasowe!=null){
                                            for (int k = 0; k < p3.uslugiCzasowe.Count; k++){
                                                UslugaCzasowa uc = p3.uslugiCzasowe[k];
                                                wynik +=String.Format("{0})\t{1,25} | {2,25} | {3,10} \n {4,25} | {5,10} | {6,10} | {7,10}\n",licznik5++,uc.getPoczatekUslugi(),uc.getKoniecUslugi(),uc.numerCennika,
                                                        p3.getNumer(),dd3.numerDoby,p3.data,p3.czas);
                                            }
                                        }

                                        if (splash.koniec)
                                            break;
                                    }

                                }
                                ustawSplash("",j,0);
                                if(splash.koniec)
                                    break;
                            }
                            break;
                        case (int)eksportZawartosci.USLUGICZASOWE_WSZYSTKODOBY:
                            ustawSplash(Lang.Czekaj,0,listaDob.RowCount);
                            
                            // A single counter numbers services across all days.
                            int licznik6 = 1;
                            
                            wynik +=String.Format("\t{0, 25} | {1,25} | {2,10} \n {3,25} | {4,10} | {5,10} | {6,10} | {7,15}\n",Lang.exportPoczatekUslugiCzasowej,Lang.exportKoniecUslugiCzasowej,Lang.exportNumerUslugiCzasowej,
                                Lang.exportLinieParagonoweNumerParagonu,Lang.exportLinieParagonoweNumerDoby,Lang.exportLinieParagonoweData,Lang.exportLinieParagonoweCzas,Lang.exportLinieParagonoweNumerUnikatowy);
                                
                            for (int j = 0; j < listaDob.RowCount; j++){ 
                                DaneDoby dd3 = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;  
                                // Days without time-service names add nothing to this flat list
                                // and only advance the progress bar.
                                if(dd3.nazwyUslugCzasowych!=null){
                                    for (int j1 = 0; j1 < dd3.listaParagonow.Count; j1++){
                                    Paragon p3 = dd3.listaParagonow[j1];
                                        if(p3.uslugiCzasowe!=null){
                                            for (int k = 0; k < p3.uslugiCzasowe.Count; k++){
                                                UslugaCzasowa uc = p3.uslugiCzasowe[k];
                                                wynik +=String.Format("{0})\t{1,25} | {2,25} | {3,10} \n {4,25} | {5,10} | {6,10} | {7,10} | {8,15}\n",licznik6++,uc.getPoczatekUslugi(),uc.getKoniecUslugi(),uc.numerCennika,
                                                        p3.getNumer(),dd3.numerDoby,p3.data,p3.czas,dd3.numerUnikatowy);
                                            }
                                        }

                                        if (splash.koniec)
                                            break;
                                    }

                                }
                                ustawSplash("",j,0);
                                if(splash.koniec)
                                    break;
                            }
                            break;
                }  

                // Captured before zamknijSpl is called, so the decision to preview reflects a
                // cancel made during the build.
                bool przerwano = splash.koniec;
                // The RichTextBox is never shown. It is handed to wydrukTekstu together with each
                // line.
                RichTextBox print = new RichTextBox();
                print.LanguageOption = RichTextBoxLanguageOptions.AutoKeyboard;
                // A monospaced font keeps the padded String.Format columns aligned.
                print.Font = new Font("Courier New",9,FontStyle.Regular);

                // printOuts is cleared so lines from an earlier print are not previewed again.
                prints.printOuts.Clear();
                
                // Each '\n'-separated piece is passed on as one line. A trailing '\n' in wynik
                // yields a final empty line.
                foreach (string linia in wynik.Split('\n')){
                    prints.wydrukTekstu(linia,print,false);
                }

                // The splash is closed here only when the run was not cancelled.
                if(!splash.koniec)
                    zamknijSpl();
                // the print dialog waits for the splash to go: opened beside it, under Mono it
                // leaves the main window disabled
                while (t1.IsAlive) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }

                // Brings the main form to the front again after the splash thread has ended.
                this.Activate();

                // A cancelled run fills printOuts but opens no preview.
                if(!przerwano){
                  // The prints instance is created in PREVIEW mode and drukuj is then called on
                  // it.
                  prints preview = new prints(prints.PREVIEW);
                  preview.drukuj();
                }
            }
        }
    }
