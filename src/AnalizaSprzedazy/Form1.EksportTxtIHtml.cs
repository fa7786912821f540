/*
 * Exports sales data to fixed-width text files and HTML pages, one partial of Form1. Each export
 * method asks zapiszPlik for a target path, starts the splash thread, builds the entire output in
 * a single string, reports progress through ustawSplash and writes the file in one call at the
 * end. The text exports cover receipt lines and time-based services, taken from the DaneDoby
 * objects stored in listaDob rows. The HTML menu handler shows a pytanieXLS dialog and sends the
 * chosen option to the matching zapiszHTML method. All exports share the t1 thread field, the
 * splash form and the same finally block that restores the window.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Collections;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Security.Cryptography;

using System.Windows.Forms.DataVisualization.Charting;
namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Format code for HTML, passed both to the pytanieXLS options dialog and to zapiszPlik
		/// when the target file is chosen.
		/// </summary>
		public const int html = 4;
        #region LP - Linie paragonowe
        /// <summary>
        /// Writes every receipt line and every return line of every day in listaDob as one table,
        /// headed by the comment and the filter options. On success it shows the saved message; on
        /// an exception it logs the error and shows the full exception text.
        /// </summary>
        private void zapisTXTLPTotal(string komentarz)
        {
            // The thread is only created here. It is started after a path is chosen, so cancelling
            // the dialog never shows the splash.
            t1 = new System.Threading.Thread(this.pokazSplash);
            String ris="";
            String pathFile = "";
            try
            {
                // An empty string from zapiszPlik means no file was chosen.
                pathFile = zapiszPlik(txt);
                // Returning inside try still runs the finally block, which re-enables the form.
                // The result messages after finally are skipped, so a cancel shows nothing.
                if (pathFile == "") return;
                t1.Start();
                // Pauses 100 ms after starting the splash thread, before the first ustawSplash
                // call below.
                System.Threading.Thread.Sleep(100);
                // The comment's newlines become CRLF, and a blank line separates it from the
                // options only when a comment exists.
                String s = komentarz.Replace("\n","\r\n");
                if (komentarz!="") s+="\r\n\r\n";
                // Sets the progress maximum to the number of days. Each pass of the day loop below
                // then reports its index.
                ustawSplash(Lang.Czekaj_trwa_zapis,0,this.listaDob.RowCount);
                // Each options line is "label<TAB>value". The label is padded to 25 characters, so
                // "Kasa\tA" becomes "Kasa", 21 spaces, then "A". A line without a tab writes only
                // the padded label.
                String[] linie = opcjeWyboru.Split('\n');
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+=kol[0].PadRight(25);
                    if (kol.Length>1)s+=kol[1];
                    s+="\r\n";
                }
                // Header widths (40, 10, 10, 12, 8, 15, 10, 10, 10, 15) match the pad widths of
                // the data rows. PadRight never truncates, so a longer header text shifts all the
                // columns after it.
                s+="\r\n"+Lang.exportLinieParagonoweNazwa.PadRight(40)+"|"+Lang.exportLinieParagonoweIlość.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweCena.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweWartość.PadRight(12)+"|"+
                    Lang.exportLinieParagonoweStawka.PadRight(8)+"|"+
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15)+"|"+
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweData.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweCzas.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweNumerUnikatowy.PadRight(15)+"\r\n";
                for (int i = 0; i < this.listaDob.RowCount; i++)
                {
                    // Each grid row holds its DaneDoby object in the daneDoby column. The cast
                    // assumes every row has one.
                    DaneDoby doba = (DaneDoby)this.listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
                    for (int j=0;j<doba.listaParagonow.Count;j++)
                    {
                        Paragon p = doba.listaParagonow[j];
                        for (int k=0;k<p.listaPozycji.Count;k++)
                        {
                            LiniaParagonowa l = p.listaPozycji[k];
                            // The name is left-aligned and all other fields are right-aligned.
                            // Values longer than their width are not cut, so a 45-character name
                            // pushes that row 5 characters to the right.
                            s+=l.nazwa.PadRight(40)+"|"+l.ilosc.ToString().PadLeft(10)+"|"+l.cena.ToString().PadLeft(10)+"|"+l.wartosc.ToString().PadLeft(12)+"|"+l.stawka.PadLeft(8)+"|"+
                                p.getNumer().PadLeft(15)+"|"+doba.numerDoby.PadLeft(10)+"|"+p.data.PadLeft(10)+"|"+p.czas.PadLeft(10)+"|"+
                                doba.numerUnikatowy.PadLeft(15)+"\r\n";
                        }
                        // Returns are written in exactly the same layout as sales lines, with
                        // nothing added to mark them, right after the sales lines of the same
                        // receipt.
                        for (int k = 0; k < p.listaZwrotow.Count; k++)
                        {
                            LiniaParagonowa l = p.listaZwrotow[k];
                            s += l.nazwa.PadRight(40) + "|" + l.ilosc.ToString().PadLeft(10) + "|" + l.cena.ToString().PadLeft(10) + "|" + l.wartosc.ToString().PadLeft(12) + "|" + l.stawka.PadLeft(8) + "|" +
                                p.getNumer().PadLeft(15) + "|" + doba.numerDoby.PadLeft(10) + "|" + p.data.PadLeft(10) + "|" + p.czas.PadLeft(10) + "|" +
                                doba.numerUnikatowy.PadLeft(15) + "\r\n";
                        }
                    }
                    // Progress is reported once per finished day, not per line.
                    ustawSplash("", i, 0);
                }
                // Encoding.Default uses the machine's active ANSI code page, so the bytes written
                // can differ between machines. The existing file is overwritten (append is false).
                StreamWriter sw = new System.IO.StreamWriter(pathFile, false, Encoding.Default);
                sw.Write(s);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                // Logs the exception and collects its full text for the message shown after the
                // finally block.
                fileFunctions.loguj(e.ToString());
                ris += e.ToString()+"\r\n";
            }
            finally {
				// Runs on every path, including cancel and errors. The splash is closed only if it
				// was actually created, because on cancel or an early error the thread never
				// started.
				this.Enabled = true;
				this.BringToFront(); this.Refresh(); this.Activate();
				if (this.splash != null && this.splash.Created)this.zamknijSpl();
			}
            // Any exception turns the whole export into an error message. The file may then be
            // missing or left from an earlier run.
            if (ris != "")  blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n" + ris);
            else info(Lang.Dane_zostaly_zapisane);
        }
		#endregion
		#region UC - Usługi czasowe
		/// <summary>
		/// Exports the time services of the current day only: a day header with number, end date
		/// and unique number, then one row per service across all of its receipts.
		/// </summary>
		private void zapisTXTUC1(string komentarz)
        {
            t1 = new System.Threading.Thread(this.pokazSplash);
            String ris = "";
            String pathFile = "";
            try
            {
                // Uses CurrentRow. If no row is current, the resulting exception is caught below
                // and reported as a save error.
                DaneDoby doba =(DaneDoby)this.listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                // A null or empty list of service names counts as "no services" and ends the
                // export before any file dialog is shown. The finally block still runs.
                if (doba.nazwyUslugCzasowych == null || doba.nazwyUslugCzasowych.Count == 0)
                {
                    this.info(Lang.exportBrakUslugCzasowychDlaTejDoby);
                    return;
                }
                pathFile = zapiszPlik(txt);
                if (pathFile == "") return;
                t1.Start();
                System.Threading.Thread.Sleep(100);
                String s = komentarz.Replace("\n","\r\n");
                if (komentarz!="") s+="\r\n\r\n";
                // Progress here counts receipts of this day, not days, matching the receipt loop
                // below.
                ustawSplash(Lang.Czekaj_trwa_zapis,0,doba.listaParagonow.Count);
                String[] linie = opcjeWyboru.Split('\n');
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+=kol[0].PadRight(25);
                    if (kol.Length>1)s+=kol[1];
                    s+="\r\n";
                }
                // The day block uses a 20-character label column, unlike the 25-character one used
                // for options.
                s+=Lang.exportLinieParagonoweNumerDoby.PadRight(20)+doba.numerDoby+"\r\n";
					s+=Lang.exportLinieParagonoweData.PadRight(20)+doba.koniecDoby+"\r\n";
					s+=Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20)+doba.numerUnikatowy+"\r\n\r\n";

                // Header widths (25, 25, 15, 15, 10, 10, 10) match the pads in the data row below.
                s+="\r\n"+Lang.exportPoczatekUslugiCzasowej.PadRight(25)+"|"+Lang.exportKoniecUslugiCzasowej.PadRight(25)+"|"+Lang.exportNumerUslugiCzasowej.PadRight(15)+"|"+
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15)+"|"+
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweData.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweCzas.PadRight(10)+"\r\n";
			
                   for (int j=0;j<doba.listaParagonow.Count;j++)
                   {
                    Paragon p = doba.listaParagonow[j]; 
					// Receipts without a service list are skipped. Receipts with an empty list
					// simply add no rows.
					if (p.uslugiCzasowe != null)
					for (int k=0;k<p.uslugiCzasowe.Count;k++)
                    {
                        UslugaCzasowa uc = p.uslugiCzasowe[k];
                        // The service number column shows numerCennika. Start and end are taken
                        // from the UslugaCzasowa getters as strings.
                        s+=uc.getPoczatekUslugi().PadLeft(25)+"|"+uc.getKoniecUslugi().PadLeft(25)+"|"+uc.numerCennika.ToString().PadLeft(15)+"|"+
                                p.getNumer().PadLeft(15)+"|"+doba.numerDoby.PadLeft(10)+"|"+p.data.PadLeft(10)+"|"+p.czas.PadLeft(10)+"\r\n";
                    }
					ustawSplash("", j, 0);
                   }

                    StreamWriter sw = new System.IO.StreamWriter(pathFile, false, Encoding.Default);
                    sw.Write(s);
                    sw.Flush();
                    sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                ris += e.ToString()+"\r\n";
            }
            finally {
				this.Enabled = true;
				this.BringToFront(); this.Refresh(); this.Activate();
				if (this.splash != null && this.splash.Created)this.zamknijSpl();
			}
            if (ris != "")  blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n" + ris);
            else info(Lang.Dane_zostaly_zapisane);
        }
		/// <summary>
		/// Exports time services day by day for every row of listaDob. Each day gets a separator
		/// line, its own header block and its own column header, even when it has no services.
		/// </summary>
		private void zapisTXTUCDpD(string komentarz)
		{
			t1 = new System.Threading.Thread(this.pokazSplash);
            String ris="";
			String pathFile = "";
            try
            {
                pathFile = zapiszPlik(txt);
                if (pathFile == "") return;
                t1.Start();
                System.Threading.Thread.Sleep(100);
                String s = komentarz.Replace("\n","\r\n");
                if (komentarz!="") s+="\r\n\r\n";
                // The maximum is the number of days, and the index i is reported after each day.
                ustawSplash(Lang.Czekaj_trwa_zapis,0,this.listaDob.RowCount);
                String[] linie = opcjeWyboru.Split('\n');
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+=kol[0].PadRight(25);
                    if (kol.Length>1)s+=kol[1];
                    s+="\r\n";
                }
                for (int i = 0; i < this.listaDob.RowCount; i++)
                {
                    DaneDoby doba = (DaneDoby)this.listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // A line of tildes separates consecutive days.
                    s+="~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~\r\n";
					s+="\r\n"+Lang.exportLinieParagonoweNumerDoby.PadRight(20)+doba.numerDoby+"\r\n";
					s+=Lang.exportLinieParagonoweData.PadRight(20)+doba.koniecDoby+"\r\n";
					s+=Lang.exportLinieParagonoweNumerUnikatowy.PadRight(20)+doba.numerUnikatowy+"\r\n\r\n";

                    s+="\r\n"+Lang.exportPoczatekUslugiCzasowej.PadRight(25)+"|"+Lang.exportKoniecUslugiCzasowej.PadRight(25)+"|"+Lang.exportNumerUslugiCzasowej.PadRight(15)+"|"+
                        Lang.exportLinieParagonoweNumerParagonu.PadRight(15)+"|"+
                        Lang.exportLinieParagonoweNumerDoby.PadRight(10)+"|"+
                        Lang.exportLinieParagonoweData.PadRight(10)+"|"+
                        Lang.exportLinieParagonoweCzas.PadRight(10)+"\r\n";
				
					// Unlike zapisTXTUCTotal, this does not check nazwyUslugCzasowych, so every
					// day's receipts are scanned.
					for (int j=0;j<doba.listaParagonow.Count;j++)
					{
						Paragon p = doba.listaParagonow[j]; 
						// Receipts with no service list are skipped silently.
						if (p.uslugiCzasowe != null)
						for (int k=0;k<p.uslugiCzasowe.Count;k++)
                        {
                            UslugaCzasowa uc = p.uslugiCzasowe[k];
                            s+=uc.getPoczatekUslugi().PadLeft(25)+"|"+uc.getKoniecUslugi().PadLeft(25)+"|"+uc.numerCennika.ToString().PadLeft(15)+"|"+
                                    p.getNumer().PadLeft(15)+"|"+doba.numerDoby.PadLeft(10)+"|"+p.data.PadLeft(10)+"|"+p.czas.PadLeft(10)+"\r\n";
                        }

                    }
					ustawSplash("",i,0);
				}

                    StreamWriter sw = new System.IO.StreamWriter(pathFile, false, Encoding.Default);
                    sw.Write(s);
                    sw.Flush();
                    sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                ris += e.ToString()+"\r\n";
            }
            finally {
				this.Enabled = true;
				this.BringToFront(); this.Refresh(); this.Activate();
				if (this.splash != null && this.splash.Created)this.zamknijSpl();
			}
            if (ris != "")  blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n" + ris);
            else info(Lang.Dane_zostaly_zapisane);
		}
		/// <summary>
		/// Exports time services of all days as one continuous table, with the day's unique number
		/// added as a last column. Days without a service name list are skipped entirely.
		/// </summary>
		private void zapisTXTUCTotal(string komentarz)
        {
			t1 = new System.Threading.Thread(this.pokazSplash);
            String ris="";
            String pathFile = "";
            try
            {
                pathFile = zapiszPlik(txt);
                if (pathFile == "") return;
                t1.Start();
                System.Threading.Thread.Sleep(100);
                String s = komentarz.Replace("\n","\r\n");
                if (komentarz!="") s+="\r\n\r\n";
                ustawSplash(Lang.Czekaj_trwa_zapis,0,this.listaDob.RowCount);
                String[] linie = opcjeWyboru.Split('\n');
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+=kol[0].PadRight(25);
                    if (kol.Length>1)s+=kol[1];
                    s+="\r\n";
                }
				
                // This header pads the time column to 15 and adds a unique-number column, unlike
                // the per-day exports. The data row below uses the same widths.
                s+="\r\n"+Lang.exportPoczatekUslugiCzasowej.PadRight(25)+"|"+Lang.exportKoniecUslugiCzasowej.PadRight(25)+"|"+Lang.exportNumerUslugiCzasowej.PadRight(15)+"|"+
                    Lang.exportLinieParagonoweNumerParagonu.PadRight(15)+"|"+
                    Lang.exportLinieParagonoweNumerDoby.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweData.PadRight(10)+"|"+
                    Lang.exportLinieParagonoweCzas.PadRight(15)+"|"+
					Lang.exportLinieParagonoweNumerUnikatowy.PadRight(15)+"\r\n";
				
                for (int i = 0; i < this.listaDob.RowCount; i++)
                {
                    DaneDoby doba = (DaneDoby)this.listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
					// A null name list skips the whole day. A non-null but empty list still scans
					// its receipts.
					if (doba.nazwyUslugCzasowych != null)
					for (int j=0;j<doba.listaParagonow.Count;j++)
					{
						Paragon p = doba.listaParagonow[j]; 
						if (p.uslugiCzasowe != null)
						for (int k=0;k<p.uslugiCzasowe.Count;k++)
                        {
                            UslugaCzasowa uc = p.uslugiCzasowe[k];
                            // The time is padded to 15 here to match this export's wider header.
                            s+=uc.getPoczatekUslugi().PadLeft(25)+"|"+uc.getKoniecUslugi().PadLeft(25)+"|"+uc.numerCennika.ToString().PadLeft(15)+"|"+
									p.getNumer().PadLeft(15)+"|"+doba.numerDoby.PadLeft(10)+"|"+p.data.PadLeft(10)+"|"+p.czas.PadLeft(15)+"|"+
									doba.numerUnikatowy.PadLeft(15)+"\r\n";
                        }
					}
					ustawSplash("",i,0);
				}
				
                StreamWriter sw = new System.IO.StreamWriter(pathFile, false, Encoding.Default);
                sw.Write(s);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                ris += e.ToString()+"\r\n";
            }
            finally {
				this.Enabled = true;
				this.BringToFront(); this.Refresh(); this.Activate();
				if (this.splash != null && this.splash.Created)this.zamknijSpl();
            }
            if (ris != "")  blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n" + ris);
            else info(Lang.Dane_zostaly_zapisane);
        }
		#endregion
		/// <summary>
		/// Handler for the HTML export menu item. It returns early in two cases and otherwise opens
		/// the options dialog in HTML mode.
		/// </summary>
		void dohtmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	// When vuoleBR is set, mostraBR is shown instead and no export happens.
        	if (this.vuoleBR) 
            {
                mostraBR();
                return;
            }
            
            // The export menu's Enabled state controls this menu item too. When it is disabled,
            // the click does nothing.
            if (!this.eksportujToolStripMenuItem.Enabled) return;
            
            pytanieXLS py = new pytanieXLS(html);
            py.ShowDialog(this);
            // -1 means the dialog was closed without a choice.
            if (py.wybor==-1)return;
            // Values 0 to 10 each call one export method. Any other value does nothing. Note that
            // 2 calls zapiszHTMLLS and 3 calls zapiszHTMLZO.
            switch (py.wybor)
            {
                    
            case 0:
                zapiszHTML1(py.komentarz);
                break;
            case 1:
                zapiszHTMLW(py.komentarz);
                break;
            case 3:
                zapiszHTMLZO(py.komentarz);
                break;
            case 2:
                zapiszHTMLLS(py.komentarz);
                break;
            case 4:
                zapisHTMLOp(py.komentarz);
                break;
            case 5:
                zapiszHTMLLP1(py.komentarz);
                break;
            case 6:
                zapiszHTMLLPDpD(py.komentarz);
                break;
            case 7:
                zapiszHTMLLPTotal(py.komentarz);
                break;
            case 8:
                zapiszHTMLUC1(py.komentarz);
                break;
            case 9:
                zapiszHTMLUCDpD(py.komentarz);
                break;
            case 10:
                zapiszHTMLUCTotal(py.komentarz);
                break;
            }
        }
        /// <summary>
        /// Exports the selected day's goods sales and packaging tables to HTML. Before asking for a
        /// file, it checks that the day has data.
        /// </summary>
        void zapiszHTML1(string komentarz)
        {
        	// The short-circuit means CurrentRow is read only when rows exist. A day whose sales
        	// data is null gets an error and no file dialog.
        	if (this.listaDob.RowCount==0 || ((DaneDoby)this.listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).sprzedaz==null)
            {
                this.blad(Lang.Nie_odczytano_danych_dla_tej_doby);
                return;
            }
            t1 = new System.Threading.Thread(this.pokazSplash);
            String ris="";
            String pathFile = "";
            try
            {
                pathFile = zapiszPlik(html);
                if (pathFile == "")return;
                t1.Start();
                System.Threading.Thread.Sleep(100);
                // The declared charset uses Lang.windows, the same name passed to the StreamWriter
                // below, so the page's meta tag matches the bytes actually written.
                string s = "<html>"+
                          "<head>"+
                            "<title>"+Lang.__Analiza_sprzedazy+"</title>"+
                            "<meta http-equiv=\"Content-Type\" content=\"text/html; charset="+Lang.windows+"\"/>"+
                            "<meta name=\"Author\" content=\"TELNELIX S.A.\" />"+
                            "<meta http-equiv=\"Reply-To\" content=\"help@telnelix.example\" />"+
                          "</head>"+
                          "<body bgcolor=#B5F1B1>"+
                          "<h1 align=center>"+Lang.Analiza_sprzedazy_za_wybrany_dzien+"</h1><br><br>";
				// Comment text is inserted as is, with newlines turned into <br>.
				s += komentarz.Replace("\n", "<br>");
				if (komentarz!="") s+="<br><br>";
                ustawSplash(Lang.Czekaj_trwa_zapis,0,this.daneTowarow.RowCount);
                // The day's description is read from the first selected row's cell 4, while the
                // guard above checked CurrentRow.
                int indeks = this.listaDob.SelectedRows[0].Index;
                // Each line of the description becomes a table row, with an optional second cell
                // after a tab, like the options table that follows.
                String[] linie = this.listaDob.Rows[indeks].Cells[4].Value.ToString().Split('\n');
                s+="<table frame=border rules=all>";
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+="<tr><td>"+kol[0]+"</td>";
                    if (kol.Length>1)s+="<td>"+kol[1]+"</td>";
                    s+="</tr>";
                }
                s+="</table><br>";
                linie = opcjeWyboru.Split('\n');
                s+="<br><table frame=border rules=all style=\"white-space:nowrap\">";
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+="<tr><td>"+kol[0]+"</td>";
                    if (kol.Length>1)s+="<td>"+kol[1]+"</td>";
                    s+="</tr>";
                }
                s+="</table><br><h2>"+Lang.Sprzedaz_towarow+"</h2><table frame=border rules=all style=\"white-space:nowrap\">";
                s+="<tr><th>"+Lang.Nazwa_towaru+"</th><th>"+Lang.Stawka_VAT+"</th><th>"+Lang.__Ilosc+"</th><th>"+Lang.Wartosc+"</th></tr>";
                // Rows alternate between two background colours by even or odd index.
                for (int j = 0; j < this.daneTowarow.RowCount; j++)
                {
                    if (j%2==0)s+="<tr bgcolor=#E3CDBF>";
                    else s+="<tr bgcolor=#E6BDDF>";
                    // The last column of daneTowarow is left out, so the table ends at ColumnCount
                    // - 1 cells. The first cell is left-aligned and the others right-aligned.
                    for (int i = 0; i < this.daneTowarow.ColumnCount-1; i++)
                    {
                        DataGridViewCell cella = this.daneTowarow[i, j];
                        // A null cell value throws here, and the exception is caught below and
                        // reported as a save error.
                        if (i==0)s+="<td align=left>"+cella.Value.ToString()+"</td>";
                        else s+="<td align=right>"+cella.Value.ToString()+"</td>";
                    }
                    s+="</tr>";
                    ustawSplash("",j,0);
                }
                // Progress is updated only for the goods rows. The packaging rows add no progress
                // steps.
                s+="</table><br><h2>"+Lang.Opakowania+"</h2><table frame=border rules=all>";
                s+="<tr><th>"+Lang.Nazwa_opakowania+"</th><th>"+Lang.Ilosc_sprzedana+"</th><th>"+Lang.Wartosc_sprzedazy+"</th><th>"+Lang._Ilosc_zwrocona+"</th><th>"+Lang._Wartosc_zwrotow+"</th></tr>";
                for (int j = 0; j < this.opakowania.RowCount; j++)
                {
                    if (j%2==0)s+="<tr bgcolor=#E3CDBF>";
                    else s+="<tr bgcolor=#E6BDDF>";
                    // All packaging columns are written, each right-aligned, under five fixed
                    // headers.
                    for (int i = 0; i < this.opakowania.ColumnCount; i++)
                    {
                        DataGridViewCell cella = this.opakowania[i, j];
                        s+="<td align=right>"+cella.Value.ToString()+"</td>";
                    }
                    s+="</tr>";
                }
                s+="</table></body></html>";
                // The encoding is looked up by the same Lang.windows name as the meta tag. An
                // unknown name throws and is reported like any other error.
                StreamWriter sw = new System.IO.StreamWriter(pathFile, false, Encoding.GetEncoding(Lang.windows));
                sw.Write(s);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                ris += e.ToString()+"\r\n";
            }
            finally {
				this.Enabled = true;
				this.BringToFront(); this.Refresh(); this.Activate();
				if (this.splash != null && this.splash.Created)this.zamknijSpl();
			}
            if (ris != "")  blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n" + ris);
            else info(Lang.Dane_zostaly_zapisane);
        }
        /// <summary>
        /// Exports combined sales over all loaded data to HTML: one block of card details per entry
        /// in daneDlaEtykiet, the options table, then the sprzedazLaczna grid. There is no data
        /// guard before the file dialog.
        /// </summary>
        void zapiszHTMLLS(string komentarz)
        {
            t1 = new System.Threading.Thread(this.pokazSplash);
            String ris="";
            String pathFile = "";
            try
            {
                pathFile = zapiszPlik(html);
                if (pathFile == "")return;
                t1.Start();
                System.Threading.Thread.Sleep(100);
                // Here the charset is a fixed literal rather than Lang.windows. The writer below
                // uses the same literal, so the declaration and the bytes agree.
                string s = "<html>"+
                          "<head>"+
                            "<title>"+Lang.__Analiza_sprzedazy+"</title>"+
                            "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1250\"/>"+
                            "<meta name=\"Author\" content=\"TELNELIX S.A.\" />"+
                            "<meta http-equiv=\"Reply-To\" content=\"help@telnelix.example\" />"+
                          "</head>"+
                          "<body bgcolor=#B5F1B1>"+
                          "<h1 align=center>"+Lang.___Analiza_sprzedazy+"<br>"+Lang.Sprzedaz_lacznie+"</h1><br><br>";
				s += komentarz.Replace("\n", "<br>");
				if (komentarz!="") s+="<br><br>";
                ustawSplash(Lang.Czekaj_trwa_zapis,0,this.sprzedazLaczna.RowCount);
                int indeks = this.listaDob.SelectedRows.Count > 0 ? this.listaDob.SelectedRows[0].Index : -1;
                s+="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                // Each key is a card label. Its value is cast to daneEtykiety, and its fields
                // become label/value rows in one shared table.
                foreach (String key in this.daneDlaEtykiet.Keys)
                {
                    Form1.daneEtykiety dd = (Form1.daneEtykiety)this.daneDlaEtykiet[key];
                    s+="<tr><td>"+Lang._Etykieta_karty+"</td><td>"+key+"</td></tr>";
                    s+="<tr><td>"+Lang.NIP+"</td><td>"+dd.nip+"</td></tr>";
                    s+="<tr><td>"+Lang.____Numer_unikatowy+"</td><td>"+dd.numerUnikatowy+"</td></tr>";
                    s+="<tr><td>"+Lang.Model+"</td><td>"+dd.model+"</td></tr>";
                    s+="<tr><td>"+Lang.Tryb_fiskalny+"</td><td>"+dd.fiskalna+"</td></tr>";
                    // Period bounds are stored as two '|'-separated parts joined with Lang.r_g.
                    // Any other number of parts shows "-".
                    String[] sDoby=dd.pDoby.Split('|');
                    String opis;
                    if (sDoby.Length==2)opis = sDoby[0] + Lang.r_g + sDoby[1];
                    else opis = "-";
                    s+="<tr><td>"+Lang.Poczatek_okresu+"</td><td>"+opis+"</td></tr>";
                    sDoby=dd.kDoby.Split('|');
                    if (sDoby.Length==2)opis = sDoby[0] + Lang.r_g + sDoby[1];
                    else opis = "-";
                    s+="<tr><td>"+Lang.Koniec_okresu+"</td><td>"+opis+"</td></tr>";
                    sDoby=dd.pParagon.Split('|');
                    // Receipt markers have three parts, and the third is shown first: "12|30|5"
                    // becomes "5 (12" + Lang.r_g + "30)". Any other number of parts shows "-".
                    if (sDoby.Length==3)opis = sDoby[2] +" ("+ sDoby[0] + Lang.r_g + sDoby[1]+")";
                    else opis = "-";
                    s+="<tr><td>"+Lang._Pierwszy_paragon+"</td><td>"+opis+"</td></tr>";
                    sDoby=dd.oParagon.Split('|');
                    if (sDoby.Length==3)opis = sDoby[2] +" ("+ sDoby[0] + Lang.r_g + sDoby[1]+")";
                    else opis = "-";
                    s+="<tr><td>"+Lang.Ostatni_paragon+"</td><td>"+opis+"</td></tr>";
                    s+="<tr><td>"+Lang.Waluta+"</td><td>"+dd.waluta+"</td></tr>";
                    s+="<tr><td>"+Lang._Zakonczonych_paragonow+"</td><td>"+dd.iloscParagonow.ToString()+"</td></tr>";
                    // In the custom format the spaces are literal group separators, and empty
                    // leading placeholders leave spaces. Trim removes them, so 1234.5 gives "1
                    // 234.50", with the decimal separator taken from the current culture.
                    s+="<tr><td>"+Lang.Laczna_naleznosc_raportow_dobowych+"</td><td>"+String.Format("{0:# ### ##0.00}", dd.lacznaNaleznosc).Trim()+"</td></tr>";
                    // The label may span lines. Its newlines become <br> so the first cell keeps
                    // the line breaks.
                    s+="<tr><td>"+Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n","<br>")+"</td><td>"+String.Format("{0:# ### ##0.00}", dd.lacznaSumaDobowa).Trim()+"</td></tr>";
                    s+="<tr><td>"+Lang.__Anulowanych_paragonow+"</td><td>"+dd.anulParagonow.ToString()+"</td></tr>";
                    s+="<tr><td>"+Lang.Anulowanych_pozycji+"</td><td>"+dd.anulPozycji.ToString()+"</td></tr>";
                }
                s+="</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                String[] linie = opcjeWyboru.Split('\n');
                foreach (String linia in linie)
                {
                    String[] kol= linia.Split('\t');
                    s+="<tr><td>"+kol[0]+"</td>";
                    if (kol.Length>1)s+="<td>"+kol[1]+"</td>";
                    s+="</tr>";
                }
                // The table has three headers: name, quantity and value.
                s+="</table><br><table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
                s+="<tr><th>"+Lang.Nazwa_towaru+"</th><th>"+Lang.Ilosc+"</th><th>"+Lang.Wartosc+"</th></tr>";
                for (int j = 0; j < this.sprzedazLaczna.RowCount; j++)
                {
                    if (j%2==0)s+="<tr bgcolor=#E3CDBF>";
                    else s+="<tr bgcolor=#E6BDDF>";
                    // Column 1 and the last column of sprzedazLaczna are skipped. Column 0 is
                    // left-aligned and the remaining columns right-aligned.
                    for (int i = 0; i < this.sprzedazLaczna.ColumnCount-1; i++)
                    {
                        if (i!=1)
                        {
                            DataGridViewCell cella = this.sprzedazLaczna[i, j];
                            if (i== 0)s+="<td align=left>"+cella.Value.ToString()+"</td>";
                            else s+="<td align=right>"+cella.Value.ToString()+"</td>";
                        }
                    }
                    s+="</tr>";
                    // Progress counts rows of sprzedazLaczna, whose count set the maximum above.
                    ustawSplash("",j,0);
                }
                s+="</table></body></html>";
                // The file is overwritten, and the encoding name matches the meta tag written at
                // the top of the page.
                StreamWriter sw = new System.IO.StreamWriter(pathFile, false, Encoding.GetEncoding("windows-1250"));
                sw.Write(s);
                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                ris += e.ToString()+"\r\n";
            }
            finally {
				this.Enabled = true;
				this.BringToFront(); this.Refresh(); this.Activate();
				if (this.splash != null && this.splash.Created)this.zamknijSpl();
			}
            // As in the other exports, an exception replaces the success message with the logged
            // exception text.
            if (ris != "")  blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n" + ris);
            else info(Lang.Dane_zostaly_zapisane);
        }
	}
}
