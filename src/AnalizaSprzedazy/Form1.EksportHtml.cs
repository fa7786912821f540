/*
 * Builds HTML reports from the sales data and writes each one to a file the user picks, with one
 * method per report: the rows of the opakowaniaLacznie grid, receipt lines and returns for one
 * day, for every day in separate tables, or for every day in one table, and timed-service entries
 * for one day or for every day. Each method asks for a path through zapiszPlik, starts a splash
 * thread held in the shared field t1, and builds the whole page as one string while advancing the
 * splash progress. It then writes the page in the encoding named by Lang.windows, the same name
 * the page declares as its meta charset. Errors are logged and collected, the finally block gives
 * the form back to the user and closes the splash, and the user then sees either the error text or
 * a success notice.
 */
namespace AnalizaSprzedazy
{
// FORMY
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;



public partial class Form1 : Form
{
 /// <summary>
 /// Writes every cell of the opakowaniaLacznie grid as one HTML table under five header cells,
 /// after the user's comment and a table built from opcjeWyboru.
 /// </summary>
 private void zapisHTMLOp(string komentarz)
        {
  // The splash thread is only created here and is started after a path is chosen, so cancelling
  // the dialog never shows the splash; t1 is a form field that each export replaces.
  t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
      	string resp = "", file="";
      	try
      	{
      		// zapiszPlik returns an empty string when no path is chosen; the return still runs the
      		// finally block, which re-enables the form, but it skips the closing error or success
      		// message.
      		file = zapiszPlik(html);
      		if (file == "") return;
      		t1.Start();
			// Waits 100 ms after starting the splash thread before the first ustawSplash call
			// below.
			System.Threading.Thread.Sleep(100);
			// The heading joins two captions with a line break, and the charset named in the meta
			// tag is the same Lang.windows name used for the writer at the end.
			string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>"+Lang.Sprzedaz_towarow+"<br>" + Lang.Sprzedaz_opakowan_lacznie + "</h1><br><br>";
		// Newlines in the comment become <br> tags, so "a", newline, "b" is written as a<br>b; two
		// more breaks separate a non-empty comment from the tables.
		plik += komentarz.Replace("\n", "<br>");
		if (komentarz != "") plik += "<br><br>";
		// Sets the splash caption and uses the grid's row count as the maximum; inside the loop
		// only the current row index is passed.
		ustawSplash(Lang.Czekaj_trwa_zapis, 0, opakowaniaLacznie.RowCount);
		// Each line of opcjeWyboru becomes one table row: the text before the first tab fills the
		// first cell and the text after it fills a second cell. Any further tab-separated fields
		// are dropped, so A, tab, B, tab, C gives cells A and B. A line with no tab gives a
		// one-cell row, and an empty opcjeWyboru still gives one empty row.
		string[] tr=opcjeWyboru.Split('\n');
		plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
		foreach (string t in tr)
		{
		   string[] w=t.Split('\t');
		   plik = plik + "<tr><td>" + w[0] + "</td>";
		   if (w.Length>1) plik = plik + "<td>" + w[1] + "</td>";
		   plik +="</tr>";
		}
		plik +="</table><br>";
		plik +="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";			
		// The data rows below emit one cell per grid column, in grid order, under these five
		// headers.
		plik += "<tr><th>"+Lang.Nazwa_opakowania+"</th><th>"+Lang.Ilosc_sprzedana+"</th><th>"+Lang.Wartosc_sprzedazy+"</th><th>"+Lang._Ilosc_zwrocona+"</th><th>"+Lang._Wartosc_zwrotow+"</th></tr>";
		for (int i=0; i<opakowaniaLacznie.RowCount; i++)
			{
				
				// Even row indexes (0, 2, ...) get the first background colour and odd ones the
				// second, which stripes the table.
				if (i%2==0)
					plik += "<tr bgcolor=#E3CDBF>";
				else
			plik += "<tr bgcolor=#E6BDDF>";		
				 for (int j=0; j<opakowaniaLacznie.ColumnCount; j++)
					{DataGridViewCell czesc=opakowaniaLacznie[j,i];
						// The first column is left-aligned and every other column right-aligned. A
						// null cell Value makes ToString throw, which ends the export in the catch
						// block below without writing a file.
						if (j==0)
						plik = plik + "<td align=left>" + czesc.Value.ToString() + "</td>";
						else 
						plik = plik + "<td align=right>" + czesc.Value.ToString() + "</td>";
			
						
					}
				plik +="</tr>";	
				
			// Moves the splash forward once per grid row.
			ustawSplash("", i, 0);
		}
		plik +="</table></body></html>";			

		// Opens the chosen file for overwriting (append is false) in the encoding named by
		// Lang.windows, so the bytes match the charset the page declares.
		using (StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows)))
		{
		zapis.Write(plik);
		zapis.Flush();
		zapis.Close();
		}
		
		}
		catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
		finally
		{
			// Runs after success, failure and the early return alike: the form is enabled, brought
			// to the front, redrawn and activated, and the splash is closed only when it exists
			// and its window has been created.
			Enabled = true;
			BringToFront();
			Refresh();
			this.Activate();
			if (splash != null && splash.Created) zamknijSpl();
		}
		// Any exception caught above was logged through fileFunctions.loguj and its text added to
		// resp, so a non-empty resp shows the error dialog; otherwise the success notice is shown.
		if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
		else info(Lang.Dane_zostaly_zapisane);
}

/// <summary>
/// Writes the receipts of the day selected in listaDob: the day's number, end time and unique
/// number, then one table with a row for every entry of each receipt's listaPozycji followed by
/// every entry of its listaZwrotow.
/// </summary>
private void zapiszHTMLLP1(string komentarz)
        {
        t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
      	string resp="", file="";
		try
		{        
		// The day object is read from the current row before the file dialog opens, so if this
		// fails the exception is reported without the user being asked for a path.
		DaneDoby d=(DaneDoby) (listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value);
      		file = zapiszPlik(html);
      		if (file == "") return;
      		t1.Start();
			System.Threading.Thread.Sleep(100);
			// Every '&' is removed from the caption before it becomes the heading.
			string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>"+Lang.linieParagonoweZwrotowDziennie.Replace("&", "")+ "</h1><br><br>";
		plik += komentarz.Replace("\n", "<br>");
		if (komentarz != "") plik += "<br><br>";
		// The progress maximum is the number of receipts, and the bar moves once per receipt
		// rather than once per line.
		ustawSplash(Lang.Czekaj_trwa_zapis, 0, d.listaParagonow.Count); 
		string[] tr=opcjeWyboru.Split('\n');
		plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
		foreach (string t in tr)
		{
		   String[] w=t.Split('\t');
		   plik = plik + "<tr><td>" + w[0] + "</td>";
		   if (w.Length>1) plik = plik + "<td>" + w[1] + "</td>";
		   plik +="</tr>";
		}
		plik +="</table><br>";
		plik += Lang.Numer_doby + ": " + d.numerDoby + "<br>";
		plik += Lang.data + ": " + d.koniecDoby + "<br>";
		plik += Lang.Numer_unikatowy + ": " + d.numerUnikatowy + "<br><br>";
		plik +="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";			
		// Nine header cells, matching the nine cells written for each line and each return below.
		plik += "<tr><th>"+Lang.exportLinieParagonoweNazwa+"</th><th>"+Lang.exportLinieParagonoweIlość+"</th><th>"+Lang.exportLinieParagonoweCena+"</th><th>"+Lang.exportLinieParagonoweWartość+"</th><th>"+Lang.exportLinieParagonoweStawka+"</th><th>"+Lang.exportLinieParagonoweNumerParagonu+"</th><th>"+Lang.exportLinieParagonoweNumerDoby+"</th><th>"+Lang.exportLinieParagonoweData+"</th><th>"+Lang.exportLinieParagonoweCzas+"</th></tr>";
		for (int i=0; i<d.listaParagonow.Count; i++)
			{
				Paragon par=d.listaParagonow[i];
				for (int j=0; j<par.listaPozycji.Count; j++)
				{
					LiniaParagonowa pos=par.listaPozycji[j];
		
					// Striping follows the receipt index i rather than the line, so all lines and
					// returns of one receipt share a colour: lines of receipt 0 get #E3CDBF, lines
					// of receipt 1 get #E6BDDF.
					if (i%2==0)
					plik += "<tr bgcolor=#E3CDBF align=right>";
					else
			plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + pos.nazwa + "</td><td>" + pos.ilosc + "</td><td>" + pos.cena + "</td><td>" + pos.wartosc + "</td><td>" + pos.stawka + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td></tr>";
				}
				// Return lines of the same receipt follow its sale lines, using the same nine
				// cells and the same colour.
				for (int j=0; j<par.listaZwrotow.Count; j++)
				{
					LiniaParagonowa pos=par.listaZwrotow[j];
		
					if (i%2==0)
						plik += "<tr bgcolor=#E3CDBF align=right>";
					else
						plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + pos.nazwa + "</td><td>" + pos.ilosc + "</td><td>" + pos.cena + "</td><td>" + pos.wartosc + "</td><td>" + pos.stawka + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td></tr>";
				}
			ustawSplash("", i, 0);
			}
		plik +="</table></body></html>";		

		// Same overwrite and encoding as the other exports; the using block disposes the writer
		// even if Write throws.
		using (StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows)))
		{
		zapis.Write(plik);
		zapis.Flush();
		zapis.Close();
		}
		
		}
		catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
		finally
		{

			Enabled = true;
			BringToFront();
			Refresh();
			this.Activate();
			if (splash != null && splash.Created) zamknijSpl();
		}
		if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
		else info(Lang.Dane_zostaly_zapisane);
}

/// <summary>
/// Produces the receipt-line report of zapiszHTMLLP1 for every row of listaDob, giving each day a
/// horizontal rule, its own header lines and its own table.
/// </summary>
private void zapiszHTMLLPDpD(string komentarz)
        {
        t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
     	string resp="", file="";
		try
		{        
		
      		file = zapiszPlik(html);
      		if (file == "") return;
      		t1.Start();
			System.Threading.Thread.Sleep(100);
			string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>"+Lang.linieParagonoweZwrotowDziennie.Replace("&", "")+ "</h1><br><br>";
		plik += komentarz.Replace("\n", "<br>");
		if (komentarz != "") plik += "<br><br>";
		// Here the progress maximum is the number of days, not receipts.
		ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount); 
		string[] tr=opcjeWyboru.Split('\n');
		plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
		foreach (string t in tr)
		{
		   String[] w=t.Split('\t');
		   plik = plik + "<tr><td>" + w[0] + "</td>";
		   if (w.Length>1) plik = plik + "<td>" + w[1] + "</td>";
		   plik +="</tr>";
		}
		plik +="</table><br>";		
		for (int k=0; k<listaDob.RowCount; k++)
		{
		// Reads the DaneDoby stored in the daneDoby cell of row k; if that cell holds anything
		// else, the cast throws and the whole export ends in the catch block.
		DaneDoby d=(DaneDoby) (listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value);
		
		plik += "<hr>" + Lang.exportLinieParagonoweNumerDoby + ": " + d.numerDoby + "<br>";
		plik += Lang.exportLinieParagonoweData + ": " + d.koniecDoby + "<br>";
		plik += Lang.exportLinieParagonoweNumerUnikatowy + ": " + d.numerUnikatowy + "<br><br>";
		plik +="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";			
		plik += "<tr><th>"+Lang.exportLinieParagonoweNazwa+"</th><th>"+Lang.exportLinieParagonoweIlość+"</th><th>"+Lang.exportLinieParagonoweCena+"</th><th>"+Lang.exportLinieParagonoweWartość+"</th><th>"+Lang.exportLinieParagonoweStawka+"</th><th>"+Lang.exportLinieParagonoweNumerParagonu+"</th><th>"+Lang.exportLinieParagonoweNumerDoby+"</th><th>"+Lang.exportLinieParagonoweData+"</th><th>"+Lang.exportLinieParagonoweCzas+"</th></tr>";
		for (int i=0; i<d.listaParagonow.Count; i++)
			{
				Paragon par=d.listaParagonow[i];
				for (int j=0; j<par.listaPozycji.Count; j++)
				{
					LiniaParagonowa pos=par.listaPozycji[j];
		
					// Striping restarts with each day's table and, as in the single-day export,
					// changes colour per receipt.
					if (i%2==0)
					plik += "<tr bgcolor=#E3CDBF align=right>";
					else
			plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + pos.nazwa + "</td><td>" + pos.ilosc + "</td><td>" + pos.cena + "</td><td>" + pos.wartosc + "</td><td>" + pos.stawka + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td></tr>";
				}
				for (int j=0; j<par.listaZwrotow.Count; j++)
				{
					LiniaParagonowa pos=par.listaZwrotow[j];
		
					if (i%2==0)
						plik += "<tr bgcolor=#E3CDBF align=right>";
					else
						plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + pos.nazwa + "</td><td>" + pos.ilosc + "</td><td>" + pos.cena + "</td><td>" + pos.wartosc + "</td><td>" + pos.stawka + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td></tr>";
				}
			// Called once per receipt but with the day index k, so the bar, whose maximum is the
			// day count, stays on one value for all receipts of a day.
			ustawSplash("", k, 0);
			}
		plik +="</table>";		
	} //koniec pętli doby
		plik +="</body></html>";
		// Writes the page in the same encoding as the declared charset, then flushes and closes
		// the writer explicitly.
		StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows));
		zapis.Write(plik);
		zapis.Flush();
		zapis.Close();
		
		}
		catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
		finally
		{
			Enabled = true;
			BringToFront();
			Refresh();
			this.Activate();
			if (splash != null && splash.Created) zamknijSpl();
		}
		if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
		else info(Lang.Dane_zostaly_zapisane);
}

/// <summary>
/// Puts the lines and returns of every day in listaDob into a single table, with a tenth column
/// holding each day's unique number in place of per-day header lines.
/// </summary>
private void zapiszHTMLLPTotal(string komentarz)
        {
        t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
      	string resp="", file="";
		try
		{        
		
      		file = zapiszPlik(html);
      		if (file == "") return;
      		t1.Start();
			System.Threading.Thread.Sleep(100);
			string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>"+Lang.linieParagonoweZwrotowDziennie.Replace("&", "") + "</h1><br><br>";
		plik += komentarz.Replace("\n", "<br>");
		if (komentarz != "") plik += "<br><br>";
		ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount); 
		string[] tr=opcjeWyboru.Split('\n');
		plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
		foreach (string t in tr)
		{
		   String[] w=t.Split('\t');
		   plik = plik + "<tr><td>" + w[0] + "</td>";
		   if (w.Length>1) plik = plik + "<td>" + w[1] + "</td>";
		   plik +="</tr>";
		}
		plik +="</table><br><br>";		
		
		plik +="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";			
		plik += "<tr><th>"+Lang.exportLinieParagonoweNazwa+"</th><th>"+Lang.exportLinieParagonoweIlość+"</th><th>"+Lang.exportLinieParagonoweCena+"</th><th>"+Lang.exportLinieParagonoweWartość+"</th><th>"+Lang.exportLinieParagonoweStawka+"</th><th>"+Lang.exportLinieParagonoweNumerParagonu+"</th><th>"+Lang.exportLinieParagonoweNumerDoby+"</th><th>"+Lang.exportLinieParagonoweData+"</th><th>"+Lang.exportLinieParagonoweCzas+"</th><th>"+Lang.exportLinieParagonoweNumerUnikatowy+"</th></tr>";
		// wiersz counts the rows emitted across all days and receipts, so here striping alternates
		// on every line. A receipt with two lines followed by one return gets the first, second
		// and then first colour again.
		int wiersz=0;
		for (int k=0; k<listaDob.RowCount; k++)
		{
		DaneDoby d=(DaneDoby) (listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value);
		
		
		
		for (int i=0; i<d.listaParagonow.Count; i++)
			{
				Paragon par=d.listaParagonow[i];
				for (int j=0; j<par.listaPozycji.Count; j++)
				{
					LiniaParagonowa pos=par.listaPozycji[j];
		
					if (wiersz%2==0)
					plik += "<tr bgcolor=#E3CDBF align=right>";
					else
			plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + pos.nazwa + "</td><td>" + pos.ilosc + "</td><td>" + pos.cena + "</td><td>" + pos.wartosc + "</td><td>" + pos.stawka + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td><td>" + d.numerUnikatowy + "</td></tr>";
					// Counted after each row so that the next row takes the other colour.
					wiersz++;
				}
				for (int j=0; j<par.listaZwrotow.Count; j++)
				{
					LiniaParagonowa pos=par.listaZwrotow[j];
		
					if (wiersz%2==0)
						plik += "<tr bgcolor=#E3CDBF align=right>";
					else
						plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + pos.nazwa + "</td><td>" + pos.ilosc + "</td><td>" + pos.cena + "</td><td>" + pos.wartosc + "</td><td>" + pos.stawka + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td><td>" + d.numerUnikatowy + "</td></tr>";
					wiersz++;
				}
			// As in the per-day export, the day index is reported once per receipt.
			ustawSplash("", k, 0);
			}
		} //koniec pętli po dobach
		// The single table is closed only after the loop over all days has finished.
		plik +="</table></body></html>";		
		using (StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows)))
		{
		zapis.Write(plik);
		zapis.Flush();
		zapis.Close();
		}
		
		}
		catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
		finally
		{
			Enabled = true;
			BringToFront();
			Refresh();
			this.Activate();
			if (splash != null && splash.Created) zamknijSpl();
		}
		if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
		else info(Lang.Dane_zostaly_zapisane);
}

/// <summary>
/// Writes the timed-service entries of the day selected in listaDob: the day's header lines, then a
/// seven-column table with one row per entry in each receipt's uslugiCzasowe.
/// </summary>
private void zapiszHTMLUC1(string komentarz)
        {
        t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
		string resp="", file="";
		try
		{        
		DaneDoby d=(DaneDoby) (listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value);
		
		// When the day has no nazwyUslugCzasowych the user is told so and the method returns
		// before any file is chosen; the finally block still runs, but no error or success message
		// follows.
		if (d.nazwyUslugCzasowych == null)
		{
			info(Lang.exportBrakUslugCzasowychDlaTejDoby);
			return;
		}
		
     		file = zapiszPlik(html);
      		if (file == "") return;
      		t1.Start();
			System.Threading.Thread.Sleep(100);
			string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>"+Lang.uslugaCzasowa.Replace("&", "") + "</h1><br><br>";
		plik += komentarz.Replace("\n", "<br>");
		if (komentarz != "") plik += "<br><br>";
		// The progress maximum is the day's receipt count, and the bar moves once per receipt.
		ustawSplash(Lang.Czekaj_trwa_zapis, 0, d.listaParagonow.Count); 
		string[] tr=opcjeWyboru.Split('\n');
		plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
		foreach (string t in tr)
		{
		   String[] w=t.Split('\t');
		   plik = plik + "<tr><td>" + w[0] + "</td>";
		   if (w.Length>1) plik = plik + "<td>" + w[1] + "</td>";
		   plik +="</tr>";
		}
		plik +="</table><br>";
		plik += Lang.exportLinieParagonoweNumerDoby + ": " + d.numerDoby + "<br>";
		plik += Lang.exportLinieParagonoweData + ": " + d.koniecDoby + "<br>";
		plik += Lang.exportLinieParagonoweNumerUnikatowy + ": " + d.numerUnikatowy + "<br><br>";
		plik +="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";			
		plik += "<tr><th>"+Lang.exportPoczatekUslugiCzasowej+"</th><th>"+Lang.exportKoniecUslugiCzasowej+"</th><th>"+Lang.exportNumerUslugiCzasowej+"</th><th>"+Lang.exportLinieParagonoweNumerParagonu+"</th><th>"+Lang.exportLinieParagonoweNumerDoby+"</th><th>"+Lang.exportLinieParagonoweData+"</th><th>"+Lang.exportLinieParagonoweCzas+"</th></tr>";
		for (int i=0; i<d.listaParagonow.Count; i++)
			{
				Paragon par=d.listaParagonow[i];
				// A receipt whose uslugiCzasowe is null adds no rows but still advances the
				// progress.
				if (par.uslugiCzasowe != null)
				{
				for (int j=0; j<par.uslugiCzasowe.Count; j++)
				{
					UslugaCzasowa us=par.uslugiCzasowe[j];
		
					// As in the receipt-line export, the colour changes per receipt, so all
					// entries of one receipt share it.
					if (i%2==0)
					plik += "<tr bgcolor=#E3CDBF align=right>";
					else
			plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					// Start and end come from the entry's getter methods, and the third cell is
					// numerCennika, placed under the service-number header.
					plik = plik + "<td align=left>" + us.getPoczatekUslugi() + "</td><td>" + us.getKoniecUslugi() + "</td><td>" + us.numerCennika + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td></tr>";
				}
				}
			ustawSplash("", i, 0);
			}
		plik +="</table></body></html>";		
			
		// Overwrites the chosen file in the charset declared by the page, then flushes and closes
		// the writer explicitly.
		StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows));
		zapis.Write(plik);
		zapis.Flush();
		zapis.Close();
		
		}
		catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
		finally
		{
			Enabled = true;
			BringToFront();
			Refresh();
			this.Activate();
			if (splash != null && splash.Created) zamknijSpl();
		}
		if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
		else info(Lang.Dane_zostaly_zapisane);
}

/// <summary>
/// Timed-service export for every row of listaDob, with one section and one table per day. Unlike
/// zapiszHTMLUC1 it does not check nazwyUslugCzasowych, so a day without entries still gets its
/// header lines and a table holding only the header row.
/// </summary>
private void zapiszHTMLUCDpD(string komentarz)
        {
        t1 = new System.Threading.Thread(new System.Threading.ThreadStart(pokazSplash));
     	string resp="", file="";
		try
		{        
		
      		file = zapiszPlik(html);
      		if (file == "") return;
      		t1.Start();
			System.Threading.Thread.Sleep(100);
			string plik = "<html><head><title>" + Lang.__Analiza_sprzedazy + "</title><meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + Lang.windows + "\"/><meta name=\"Author\" content=\"TELNELIX S.A.\" /><meta http-equiv=\"Reply-To\" content=\"help@support.example\" /></head><body bgcolor=#B5F1B1><h1 align=center>"+Lang.uslugaCzasowa.Replace("&", "") + "</h1><br><br>";
		plik += komentarz.Replace("\n", "<br>");
		if (komentarz != "") plik += "<br><br>";
		ustawSplash(Lang.Czekaj_trwa_zapis, 0, listaDob.RowCount); 
		string[] tr=opcjeWyboru.Split('\n');
		plik += "<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";
		foreach (string t in tr)
		{
		   String[] w=t.Split('\t');
		   plik = plik + "<tr><td>" + w[0] + "</td>";
		   if (w.Length>1) plik = plik + "<td>" + w[1] + "</td>";
		   plik +="</tr>";
		}
		plik +="</table><br>";		
		for (int k=0; k<listaDob.RowCount; k++)
		{
		// Same cast as in the other per-day exports; a cell that does not hold a DaneDoby ends the
		// export in the catch block.
		DaneDoby d=(DaneDoby) (listaDob.Rows[k].Cells[(int)kolumnyDoby.daneDoby].Value);
		
		plik += "<hr>" + Lang.exportLinieParagonoweNumerDoby + ": " + d.numerDoby + "<br>";
		plik += Lang.exportLinieParagonoweData + ": " + d.koniecDoby + "<br>";
		plik += Lang.exportLinieParagonoweNumerUnikatowy + ": " + d.numerUnikatowy + "<br><br>";
		plik +="<table frame=border rules=all cellpadding=\"3\" style=\"white-space:nowrap\">";			
		plik += "<tr><th>"+Lang.exportPoczatekUslugiCzasowej+"</th><th>"+Lang.exportKoniecUslugiCzasowej+"</th><th>"+Lang.exportNumerUslugiCzasowej+"</th><th>"+Lang.exportLinieParagonoweNumerParagonu+"</th><th>"+Lang.exportLinieParagonoweNumerDoby+"</th><th>"+Lang.exportLinieParagonoweData+"</th><th>"+Lang.exportLinieParagonoweCzas+"</th></tr>";
		for (int i=0; i<d.listaParagonow.Count; i++)
			{
				Paragon par=d.listaParagonow[i];
				if (par.uslugiCzasowe != null)
				{
				for (int j=0; j<par.uslugiCzasowe.Count; j++)
				{
					UslugaCzasowa us=par.uslugiCzasowe[j];		
					
					
					// The colour follows the receipt index within the current day, so each day's
					// table starts on the first colour.
					if (i%2==0)
					plik += "<tr bgcolor=#E3CDBF align=right>";
					else
			plik += "<tr bgcolor=#E6BDDF align=right>";		
					
					plik = plik + "<td align=left>" + us.getPoczatekUslugi() + "</td><td>" + us.getKoniecUslugi() + "</td><td>" + us.numerCennika + "</td><td>" + par.getNumer() + "</td><td>" + d.numerDoby + "</td><td>" + par.data + "</td><td>" + par.czas + "</td></tr>";
				}
				}
			// The day index is passed once per receipt, matching the day-count maximum set before
			// the loop.
			ustawSplash("", k, 0);
			}
		plik +="</table>";		
	} //koniec pętli doby
		plik +="</body></html>";
		// Writes the finished page in the encoding named by Lang.windows, then flushes and closes
		// the writer explicitly.
		StreamWriter zapis = new StreamWriter(file, false, System.Text.Encoding.GetEncoding(Lang.windows));
		zapis.Write(plik);
		zapis.Flush();
		zapis.Close();
		
		}
		catch (Exception ex) { fileFunctions.loguj(ex.ToString()); resp += ex.ToString() + "\r\n"; }
		finally
		{
			Enabled = true;
			BringToFront();
			Refresh();
			this.Activate();
			if (splash != null && splash.Created) zamknijSpl();
		}
		if (resp != "") blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + resp);
		else info(Lang.Dane_zostaly_zapisane);
}


}
}
