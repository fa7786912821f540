/*
 * Exports the day list's timed-service data to CSV and the sales analysis to PDF. The PDF menu
 * handler checks its guards, asks for an export kind through pytanieXLS and hands off to one
 * writer per choice. zapiszCSVUCDpD, zapiszCSVUCTotal, zapiszPDF1 and zapiszCSPDF all follow the
 * same sequence. Each asks for a target path with zapiszPlik, starts the pokazSplash thread,
 * builds the output while reporting progress through ustawSplash, and then in finally re-enables
 * and raises the form and closes the splash. Exceptions are logged with fileFunctions.loguj and
 * collected in bledy, so the user then sees either one error dialog or the success message.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;
using Microsoft.Win32;
using System.Management;
using Ionic.Zip;


namespace AnalizaSprzedazy
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes one CSV with a block for each row of listaDob: a day header (day number, end of
		/// day, unique number), a column header line, then one semicolon-terminated line per timed
		/// service of every receipt in that day. The whole text is built in comm and written only
		/// after every day is processed, so this method writes nothing if building fails midway.
		/// </summary>
		private void zapiszCSVUCDpD(string komentarz)
		{
			// The splash thread object is created up front but started only after a path has been
			// chosen, so cancelling the save dialog never shows the splash.
			t1=new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			try {
				string sciezkaPliku=zapiszPlik(csv);
				// An empty path ends the method here; the finally block still runs, but neither
				// the error nor the success message is shown.
				if(sciezkaPliku=="") return; 
				t1.Start();
				// Gives the splash thread a moment to start before ustawSplash is first called
				// with the caption and the row count.
				System.Threading.Thread.Sleep(100);	
				string comm=komentarz;
				// The comment becomes the first line, closed with ';' like the data lines; an
				// empty comment adds nothing, not even a blank line.
				if(comm!="")comm+=";\r\n";
				this.ustawSplash(Lang.Czekaj_trwa_zapis,0,listaDob.RowCount);
				// Tabs in the selection options become spaces and each '\n' becomes "\r\n", so
				// "A\tB\nC\tD" is written as "A B" and "C D" on two lines.
				string opcjeBezTabulatorow=this.opcjeWyboru.Replace('\t',' ');
				string[] wierszeOpcji=opcjeBezTabulatorow.Split('\n');
				string joined = String.Join("\r\n",wierszeOpcji);
				comm+=joined;			
				for(int i=0;i<listaDob.RowCount;i++)
				{
					// Each row carries its DaneDoby object in the daneDoby column; a null or
					// differently typed cell throws here or on the next member access, and that
					// exception is reported through the catch.
					DaneDoby dd=(DaneDoby)listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
					// The leading '\n' also ends the options text, which has no line break of its
					// own after its last line; day blocks and data lines use bare '\n'.
					string temp="\n"+Lang.exportLinieParagonoweNumerDoby+";"+dd.numerDoby+
						"\n"+Lang.exportLinieParagonoweData+";"+dd.koniecDoby+
						"\n"+Lang.exportLinieParagonoweNumerUnikatowy+";"+dd.numerUnikatowy+"\n\n";
					comm+=temp;
					// The column header is repeated for every day, including a day with no timed
					// services.
					comm+="\n"+Lang.exportPoczatekUslugiCzasowej+";"+Lang.exportKoniecUslugiCzasowej+";"+Lang.exportNumerUslugiCzasowej+
						";"+Lang.exportLinieParagonoweNumerParagonu+";"+Lang.exportLinieParagonoweNumerDoby+
						";"+Lang.exportLinieParagonoweData+";"+Lang.exportLinieParagonoweCzas+";\n";
					for(int j=0;j<dd.listaParagonow.Count;j++)
					{
						Paragon p=dd.listaParagonow[j];
						// Receipts with a null timed-service list are skipped; a list with zero
						// items adds no lines either.
						if(p.uslugiCzasowe!=null)
							for(int k=0;k<p.uslugiCzasowe.Count;k++)
							{
								UslugaCzasowa uc=p.uslugiCzasowe[k];
								// Field order matches the header: start, end, numerCennika,
								// receipt number, day number, date, time, plus a trailing ';'.
								comm+=uc.getPoczatekUslugi()+";"+uc.getKoniecUslugi()+";"+uc.numerCennika+
									";"+p.getNumer()+";"+dd.numerDoby+";"+p.data+";"+p.czas+";\n";
							}
						// Progress is reported with the day index i once per receipt, so the bar
						// advances per day rather than per receipt.
						this.ustawSplash("",i,0);
					}
				}
				// Append is false, so an existing file is overwritten; the text is written with
				// Encoding.Default.
				System.IO.StreamWriter sw=new System.IO.StreamWriter(sciezkaPliku,false,Encoding.Default);
				sw.Write(comm);
				sw.Flush();
				sw.Close();

			} catch (Exception exc) {
				// The exception text is both logged and kept in bledy for the dialog shown after
				// the finally block.
				fileFunctions.loguj(exc.ToString());
				bledy+=exc.ToString()+"\r\n";
			}
			finally
			{
				// Runs on success, on failure and on the early return alike; the splash is closed
				// only if it was actually created.
				this.Enabled=true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if(this.splash!=null && this.splash.Created)
					this.zamknijSpl();
			}	
			// Reached only when a path was chosen; shows every collected exception text, or the
			// success message when bledy stayed empty.
			if(bledy!="")
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
			else
				this.info(Lang.Dane_zostaly_zapisane);
		}

		/// <summary>
		/// Writes one flat CSV for all days: a single header line with an extra unique-number
		/// column, followed by one line per timed service across every receipt of every row of
		/// listaDob. Days whose nazwyUslugCzasowych is null contribute no lines at all, even if
		/// their receipts hold timed services.
		/// </summary>
		private void zapiszCSVUCTotal(string komentarz)
		{
			t1=new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			try {
				string sciezkaPliku=zapiszPlik(csv);
				if(sciezkaPliku=="") return; 
				t1.Start();
				System.Threading.Thread.Sleep(100);				
				string comm=komentarz;
				if(comm!="")comm+=";\r\n";
				this.ustawSplash(Lang.Czekaj_trwa_zapis,0,listaDob.RowCount);
				string opcjeBezTabulatorow=this.opcjeWyboru.Replace('\t',' ');
				string[] wierszeOpcji=opcjeBezTabulatorow.Split('\n');
				string joined = String.Join("\r\n",wierszeOpcji);
				comm+=joined;
				// Unlike the per-day export, the header is written once and the day's unique
				// number is repeated on every data line instead of in a day block.
				comm+="\n"+Lang.exportPoczatekUslugiCzasowej+";"+Lang.exportKoniecUslugiCzasowej+";"+Lang.exportNumerUslugiCzasowej+
					";"+Lang.exportLinieParagonoweNumerParagonu+";"+Lang.exportLinieParagonoweNumerDoby+
					";"+Lang.exportLinieParagonoweData+";"+Lang.exportLinieParagonoweCzas+
					";"+Lang.exportLinieParagonoweNumerUnikatowy+";\n";
				for(int i=0;i<listaDob.RowCount;i++)
				{
					DaneDoby dd=(DaneDoby)listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
					if(dd.nazwyUslugCzasowych!=null)
					{
						for(int j=0;j<dd.listaParagonow.Count;j++)
						{
							Paragon p=dd.listaParagonow[j];
							if(p.uslugiCzasowe!=null)
								for(int k=0;k<p.uslugiCzasowe.Count;k++)
								{
									UslugaCzasowa uc=p.uslugiCzasowe[k];
									// A line reads
									// start;end;numerCennika;receipt;day;date;time;unique; and its
									// trailing ';' mirrors the header's.
									comm+=uc.getPoczatekUslugi()+";"+uc.getKoniecUslugi()+";"+uc.numerCennika+
										";"+p.getNumer()+";"+dd.numerDoby+";"+p.data+";"+p.czas+";"+dd.numerUnikatowy+";\n";
								}
							this.ustawSplash("",i,0);
						}
					}
				}
				System.IO.StreamWriter sw=new System.IO.StreamWriter(sciezkaPliku,false,Encoding.Default);
				sw.Write(comm);
				sw.Flush();
				sw.Close();

			} catch (Exception exc) {
				fileFunctions.loguj(exc.ToString());
				bledy+=exc.ToString()+"\r\n";
			}
			finally
			{
				this.Enabled=true;
				this.BringToFront();
				this.Refresh();
				this.Activate();
				if(this.splash!=null && this.splash.Created)
					this.zamknijSpl();
			}	
			if(bledy!="")
				this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
			else
				this.info(Lang.Dane_zostaly_zapisane);
		}

		/// <summary>
		/// The guards run in order before any dialog opens. The vuoleBR branch calls mostraBR and
		/// stops, a disabled export menu item stops silently, and a missing
		/// iTextSharp.LGPLv2.Core.dll in the startup folder stops with an error.
		/// </summary>
		private void dopdfToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(this.vuoleBR==true)
			{
				this.mostraBR();
				return;
			}

			if(this.eksportujToolStripMenuItem.Enabled==false)return;
			if(!System.IO.File.Exists(Application.StartupPath+"\\iTextSharp.LGPLv2.Core.dll"))
			{
			    this.blad(Lang.Brak_pliku+" iTextSharp.LGPLv2.Core.dll!\n"+Lang.Nie_mozna_zrobic_eksportu_do_pdf);
			    return;
			}

			// pytanieXLS is opened modally with the pdf value; afterwards wybor holds the chosen
			// kind and komentarz the user's text.
			pytanieXLS pxls=new pytanieXLS(pdf);
			pxls.ShowDialog(this);
			// A wybor of -1 returns at once; values outside 0 to 10 match no case and do nothing.
			if(pxls.wybor==-1)return;
			// The cases are not listed in numeric order: 2 goes to zapiszCSPDF and 3 to
			// zapiszZOPDF.
			switch(pxls.wybor)
			{
				case 0:this.zapiszPDF1(pxls.komentarz);break;
				case 1:this.zapiszPDFW(pxls.komentarz);break;
				case 3:this.zapiszZOPDF(pxls.komentarz);break;
				case 2:this.zapiszCSPDF(pxls.komentarz);break;
				case 4:this.zapiszPDFOp(pxls.komentarz);break;
				case 5:this.zapiszPDFLP1(pxls.komentarz);break;
				case 6:this.zapiszPDFLPDpD(pxls.komentarz);break;
				case 7:this.zapiszPDFLPTotal(pxls.komentarz);break;
				case 8:this.zapiszPDFUC1(pxls.komentarz);break;
				case 9:this.zapiszPDFUCDpD(pxls.komentarz);break;
				case 10:this.zapiszPDFUCTotal(pxls.komentarz);break;
			}
		}

		/// <summary>
		/// Builds a PDF for one day. It holds a title, the optional comment, the basic-information
		/// table and the selection options, then on a new page the goods sales with totals, and on
		/// another page the returnable packaging. The sprzedaz check runs before the save dialog,
		/// so a day whose sales were not read gets an error and no prompt.
		/// </summary>
		private void zapiszPDF1(string komentarz)
		{
			if(((DaneDoby)this.listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).sprzedaz==null)
			{
				this.blad(Lang.Nie_odczytano_danych_dla_tej_doby);
				return;
			}

			t1=new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			string sciezkaPliku="";
			System.IO.FileStream fs=null;
			
			try
			{				
				sciezkaPliku=zapiszPlik(pdf); //pytanie o nazwę nowego pliku
				if(sciezkaPliku=="")return; 
				t1.Start();
				System.Threading.Thread.Sleep(100);
				this.ustawSplash(Lang.Czekaj_trwa_zapis,0,this.daneTowarow.RowCount);
				// FileMode.Create replaces any existing file with the same name.
				fs=new System.IO.FileStream(sciezkaPliku,FileMode.Create);
				
				iTextSharp.text.Document document=new iTextSharp.text.Document(); //nowy dokument PDF
				iTextSharp.text.pdf.PdfWriter pw=iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
				pw.SetPdfVersion(iTextSharp.text.pdf.PdfWriter.PdfVersion14);
				pw.PageEvent=new numeracjaStron();  //put headered footer in every page

				// Author, subject, title and creation date are set before document.Open, which
				// iText needs for them to reach the document information.
				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject(Lang.Analiza_sprzedazy);
				document.AddTitle(Lang.Analiza_dnia);
				document.AddCreationDate();

				document.Open(); //otwarcie dokumentu	

				// Registering the Windows font folder lets GetFont find Times New Roman by name;
				// Cp1250 with embedding on covers Central European characters.
				iTextSharp.text.FontFactory.RegisterDirectory("c:\\windows\\Fonts");				
				iTextSharp.text.Font czcionkaTytulu=iTextSharp.text.FontFactory.GetFont("Times New Roman","Cp1250",true,14,iTextSharp.text.Font.BOLD,iTextSharp.text.BaseColor.Black);
				iTextSharp.text.FontFactory.GetFont("Times New Roman","Cp1250",true,14,iTextSharp.text.Font.BOLD,iTextSharp.text.BaseColor.Black);
				iTextSharp.text.Font czcionkaTekstu=iTextSharp.text.FontFactory.GetFont("Times New Roman","Cp1250",true,10,iTextSharp.text.Font.NORMAL,iTextSharp.text.BaseColor.Black);

				// The basic information is read from the first selected row and the totals from
				// CurrentRow, so both must refer to the same day.
				int pos=this.listaDob.SelectedRows[0].Index; //indeks zaznaczonej doby			

				iTextSharp.text.Paragraph naglowek=new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ,czcionkaTytulu);
				naglowek.Alignment=iTextSharp.text.Element.ALIGN_CENTER;
				document.Add(naglowek);
				if(komentarz!="")
				{
					iTextSharp.text.Paragraph cmnt=new iTextSharp.text.Paragraph(komentarz+"\r\n");
					document.Add(cmnt);
				}

				//Informacja podstawkowa

				iTextSharp.text.Paragraph infoPoda=new iTextSharp.text.Paragraph(Lang.Informacja_podstawowe,czcionkaTytulu);
				// Two columns in a 30:80 width ratio, holding a label and its value.
				iTextSharp.text.pdf.PdfPTable tabInfoPod=new iTextSharp.text.pdf.PdfPTable(new float[]{30,80});
				// Cell 4 holds tab-separated label/value lines; a line without a tab makes st3[1]
				// throw, ending the export in the error report.
				string[] tinfoPoda=this.listaDob.Rows[pos].Cells[4].Value.ToString().Split('\n');
				foreach(string st2 in tinfoPoda)
				{
					string[] st3=st2.Split('\t');
					tabInfoPod.AddCell(new iTextSharp.text.Phrase(st3[0],czcionkaTekstu));
					tabInfoPod.AddCell(new iTextSharp.text.Phrase(st3[1],czcionkaTekstu));
				}
				infoPoda.Add(tabInfoPod);
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				document.Add(infoPoda);
				//Opcje wydruku sprzedazy
				string[] wierszeOpcji=this.opcjeWyboru.Split('\n');
				// The first options line becomes the section title; each later line is split at
				// its tab into a label cell and a value cell.
				infoPoda=new iTextSharp.text.Paragraph(wierszeOpcji[0],czcionkaTytulu);
				tabInfoPod=new iTextSharp.text.pdf.PdfPTable(2);
				for(int i=1;i<wierszeOpcji.Length;i++)
				{
					string[] st3=wierszeOpcji[i].Split('\t');
					tabInfoPod.AddCell(new iTextSharp.text.Phrase(st3[0],czcionkaTekstu));
					tabInfoPod.AddCell(new iTextSharp.text.Phrase(st3[1],czcionkaTekstu));
				}
				infoPoda.Add(tabInfoPod);
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				document.Add(infoPoda);


				//informacja o sprzedaży			
				
				document.NewPage();
				infoPoda=new iTextSharp.text.Paragraph("",czcionkaTytulu);
				infoPoda.Add(new iTextSharp.text.Chunk(Lang.Informacja_o_sprzedazy));
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));

				// Four columns in the ratio 50:10:20:30 for name, VAT rate, quantity and value;
				// cells flow left to right, so each grid row must supply four cells to stay
				// aligned.
				tabInfoPod=new iTextSharp.text.pdf.PdfPTable(new float[]{50,10,20,30});
				tabInfoPod.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.__Nazwa_towaru,czcionkaTytulu)));
				tabInfoPod.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.__Stawka_VAT,czcionkaTytulu)));
				tabInfoPod.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.__Ilosc,czcionkaTytulu)));
				tabInfoPod.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(Lang.Wartosc,czcionkaTytulu)));
				
				for(int i=0;i<this.daneTowarow.RowCount;i++)
				{
					// Every column of daneTowarow except the last is exported.
					for(int j=0;j<this.daneTowarow.ColumnCount-1;j++)
					{
						DataGridViewCell c=this.daneTowarow[j,i];
						iTextSharp.text.pdf.PdfPCell cp=new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(c.Value.ToString(),czcionkaTekstu));
						// Even grid rows get a light green background and odd rows a light blue
						// one.
						if(i%2==0) cp.BackgroundColor=new iTextSharp.text.BaseColor(192,250,192);
						else cp.BackgroundColor=new iTextSharp.text.BaseColor(192,192,250);
						tabInfoPod.AddCell(cp);
					}
					this.ustawSplash("",i,0);
					// DoEvents lets the form handle pending messages while a long table is built
					// on the UI thread.
					System.Windows.Forms.Application.DoEvents();


				}

				infoPoda.Add(tabInfoPod);

				DaneDoby dd=(DaneDoby)this.listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
				// sumaWartosci and naleznosc are strings parsed with the current culture. The
				// custom format puts literal spaces between digit groups and leaves leading ones
				// for unused digits, which Trim removes, so 1234.5 becomes "1 234" followed by the
				// culture's decimal separator and "50".
				string sumw=string.Format("{0:# ### ##0.00}",double.Parse(dd.sumaWartosci)).Trim();
				string naln=string.Format("{0:# ### ##0.00}",double.Parse(dd.naleznosc)).Trim();

				document.Add(infoPoda);

				infoPoda=new iTextSharp.text.Paragraph("",czcionkaTytulu);
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				// sumw is already a string, so this second Format call passes it through as it is.
				infoPoda.Add(new iTextSharp.text.Chunk(Lang._Laczna_suma+string.Format("{0:# ### ### ##0.00}",sumw).Trim()));
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				infoPoda.Add(new iTextSharp.text.Chunk(Lang.Naleznosc+": "+string.Format("{0:# ### ### ##0.00}",naln).Trim()));
				document.Add(infoPoda);


				//informacja o opakowaniach
				document.NewPage();
				infoPoda=new iTextSharp.text.Paragraph(Lang.Informacja_o_opakowaniach_zwrotnych,czcionkaTytulu);				
				// Five columns in the ratio 30:20:20:20:20, matching the five headers; here every
				// column of opakowania is exported.
				tabInfoPod=new iTextSharp.text.pdf.PdfPTable(new float[]{30,20,20,20,20});

				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang.Nazwa_opakowania,czcionkaTytulu));
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang.Ilosc_sprzedana,czcionkaTytulu));
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang.Wartosc_sprzedazy,czcionkaTytulu));
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang._Ilosc_zwrocona,czcionkaTytulu));
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang._Wartosc_zwrotow,czcionkaTytulu));
				
				for(int i=0;i<=opakowania.RowCount-1;i++)
				{
					for(int j=0;j<=opakowania.ColumnCount-1;j++)
					{
						DataGridViewCell c=this.opakowania[j,i];				
						iTextSharp.text.pdf.PdfPCell cp=new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(c.Value.ToString(),czcionkaTekstu));
						if(i%2==0) 
							cp.BackgroundColor=new iTextSharp.text.BaseColor(192,250,192);
						else 
							cp.BackgroundColor=new iTextSharp.text.BaseColor(192,192,250);
						tabInfoPod.AddCell(cp);						
					}
				}
					
				infoPoda.Add(tabInfoPod);
				document.Add(infoPoda);

				// Closing the document writes the remaining content out through fs.
				document.Close(); //close ducument
				} 
				catch (Exception exc) {
					fileFunctions.loguj(exc.ToString());
					bledy+=exc.ToString()+"\r\n";
					// On failure the stream is closed here, since document.Close was not reached.
					if(fs!=null) fs.Close();
				}
				finally
				{
					this.Enabled=true;
					this.BringToFront();
					this.Refresh();
					this.Activate();
					if(this.splash!=null && this.splash.Created)
						this.zamknijSpl();
				}	
				if(bledy!="") 
					this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
				else
					this.info(Lang.Dane_zostaly_zapisane);		
		}

		private void zapiszPDFW(string komentarz)
		{
		}

		private void zapiszZOPDF(string komentarz)
		{
		}

		/// <summary>
		/// Builds the whole-period PDF: one table per card label in daneDlaEtykiet, the selection
		/// options, then on a new page the combined sales from sprzedazLaczna with the overall
		/// totals. Unlike zapiszPDF1 it reads no DaneDoby, so it does not need the chosen day's
		/// sales to be loaded.
		/// </summary>
		private void zapiszCSPDF(string komentarz)
		{
			t1=new Thread(new ThreadStart(pokazSplash));
			string bledy="";
			string sciezkaPliku="";
			System.IO.FileStream fs=null;
			try
			{				
				sciezkaPliku=zapiszPlik(pdf); //pytanie o nazwę nowego pliku				
				if(sciezkaPliku=="")return;
				t1.Start();
				System.Threading.Thread.Sleep(100);				
				this.ustawSplash(Lang.Czekaj_trwa_zapis,0,this.sprzedazLaczna.RowCount);
				fs=new System.IO.FileStream(sciezkaPliku,FileMode.Create);

				iTextSharp.text.Document document=new iTextSharp.text.Document(); //nowy dokument PDF
				iTextSharp.text.pdf.PdfWriter pw=iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
				pw.SetPdfVersion(iTextSharp.text.pdf.PdfWriter.PdfVersion14);
				pw.PageEvent=new numeracjaStron();  //put headered footer in every page

				document.AddAuthor("TELNELIX S.A.");
				document.AddSubject(Lang.Analiza_sprzedazy);
				document.AddTitle(Lang.Analiza_calosci);
				document.AddCreationDate();

				document.Open(); //otwarcie dokumentu	

				iTextSharp.text.FontFactory.RegisterDirectory("c:\\windows\\Fonts");				
				iTextSharp.text.Font czcionkaTytulu=iTextSharp.text.FontFactory.GetFont("Times New Roman","Cp1250",true,14,iTextSharp.text.Font.BOLD,iTextSharp.text.BaseColor.Black);
				iTextSharp.text.FontFactory.GetFont("Times New Roman","Cp1250",true,14,iTextSharp.text.Font.BOLD,iTextSharp.text.BaseColor.Black);
				iTextSharp.text.Font czcionkaTekstu=iTextSharp.text.FontFactory.GetFont("Times New Roman","Cp1250",true,10,iTextSharp.text.Font.NORMAL,iTextSharp.text.BaseColor.Black);

				int pos=this.listaDob.SelectedRows.Count>0 ? this.listaDob.SelectedRows[0].Index : -1;

				iTextSharp.text.Paragraph naglowek=new iTextSharp.text.Paragraph(Lang.ODCZYT_SPRZEDAZY_Z_DANYCH_POCHODZACYCH_Z_NOSNIKA_KOPII_ELEKTRONICZNEJ,czcionkaTytulu);
				naglowek.Alignment=iTextSharp.text.Element.ALIGN_CENTER;
				document.Add(naglowek);
				if(komentarz!="")
				{
					iTextSharp.text.Paragraph cmnt=new iTextSharp.text.Paragraph(komentarz+"\r\n");
					document.Add(cmnt);
				}

				//informacja o etykietach

				iTextSharp.text.Paragraph infoEti=new iTextSharp.text.Paragraph(Lang.Dane_etykiet_kart,czcionkaTytulu);
				infoEti.Alignment=iTextSharp.text.Element.ALIGN_CENTER;
				infoEti.Add(iTextSharp.text.Chunk.Newline);
				infoEti.Add(iTextSharp.text.Chunk.Newline);
				document.Add(infoEti);
				iTextSharp.text.pdf.PdfPTable tabInfoEti;
				// One two-column table per key, with the key itself as the label value and the
				// daneEtykiety fields as further rows.
				foreach(string st1 in this.daneDlaEtykiet.Keys)
				{
					infoEti=new iTextSharp.text.Paragraph();
					Form1.daneEtykiety d=(Form1.daneEtykiety)this.daneDlaEtykiet[st1];
					tabInfoEti=new iTextSharp.text.pdf.PdfPTable(2);
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang._Etykieta_karty,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(st1,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.NIP,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.nip,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.____Numer_unikatowy,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.numerUnikatowy,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Model,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.model,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Tryb_fiskalny,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.fiskalna,czcionkaTekstu));
					// pDoby and kDoby must split into two '|' parts, which are joined with
					// Lang.r_g, so "x|y" prints x, r_g, y; any other part count prints "-".
					string[] ddt=d.pDoby.Split('|');
					string wpisz;
					if(ddt.Length==2) wpisz=ddt[0]+Lang.r_g+ddt[1];
					else wpisz="-";
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Poczatek_okresu,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(wpisz,czcionkaTekstu));
					ddt=d.kDoby.Split('|');
					if(ddt.Length==2) wpisz=ddt[0]+Lang.r_g+ddt[1];
					else wpisz="-";
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Koniec_okresu,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(wpisz,czcionkaTekstu));
					ddt=d.pParagon.Split('|');
					// Receipt fields need three '|' parts: the third comes first, then the first
					// two joined with r_g in parentheses, so "a|b|c" prints c (a r_g b); otherwise
					// "-".
					if(ddt.Length==3) wpisz=ddt[2]+" ("+ddt[0]+Lang.r_g+ddt[1]+")";
					else wpisz="-";
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang._Pierwszy_paragon,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(wpisz,czcionkaTekstu));
					ddt=d.oParagon.Split('|');
					if(ddt.Length==3) wpisz=ddt[2]+" ("+ddt[0]+Lang.r_g+ddt[1]+")";
					else wpisz="-";
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Ostatni_paragon,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(wpisz,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Waluta,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.waluta,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang._Zakonczonych_paragonow,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.iloscParagonow.ToString(),czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Laczna_naleznosc_raportow_dobowych,czcionkaTekstu));
					// Totals use the same space-grouped format and Trim as the day export.
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(string.Format("{0:# ### ##0.00}",d.lacznaNaleznosc).Trim(),czcionkaTekstu));
					// Line breaks are removed from this label before it goes into its cell.
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Laczna_naleznosc_pozycji_paragonowychbez_uwzgledniania_rabatow_i_narzutow.Replace("\n",""),czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(string.Format("{0:# ### ##0.00}",d.lacznaSumaDobowa).Trim(),czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.__Anulowanych_paragonow,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.anulParagonow.ToString(),czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(Lang.Anulowanych_pozycji,czcionkaTekstu));
					tabInfoEti.AddCell(new iTextSharp.text.Phrase(d.anulPozycji.ToString(),czcionkaTekstu));
					infoEti.Add(tabInfoEti);
					infoEti.Add(iTextSharp.text.Chunk.Newline);
					document.Add(infoEti);
				}						

				//Opcje wydruku sprzedazy
				string[] wierszeOpcji=this.opcjeWyboru.Split('\n');
				// Same options block as in zapiszPDF1: the first line is the title and each later
				// tab-split line fills a label cell and a value cell.
				iTextSharp.text.Paragraph infoPoda=new iTextSharp.text.Paragraph(wierszeOpcji[0],czcionkaTytulu);
				iTextSharp.text.pdf.PdfPTable tabInfoPod=new iTextSharp.text.pdf.PdfPTable(2);
				for(int i=1;i<wierszeOpcji.Length;i++)
				{
					string[] st3=wierszeOpcji[i].Split('\t');
					tabInfoPod.AddCell(new iTextSharp.text.Phrase(st3[0],czcionkaTekstu));
					tabInfoPod.AddCell(new iTextSharp.text.Phrase(st3[1],czcionkaTekstu));
				}
				infoPoda.Add(tabInfoPod);
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				document.Add(infoPoda);

				document.NewPage();
				infoPoda=new iTextSharp.text.Paragraph(Lang.Informacja_o_sprzedazy,czcionkaTytulu);
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));

				// Three columns, so each grid row must yield three cells to stay aligned.
				tabInfoPod=new iTextSharp.text.pdf.PdfPTable(new float[]{50,20,30});
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang.__Nazwa_towaru,czcionkaTytulu));
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang.__Ilosc,czcionkaTytulu));
				tabInfoPod.AddCell(new iTextSharp.text.Phrase(Lang.Wartosc,czcionkaTytulu));

				for(int i=0;i<this.sprzedazLaczna.RowCount;i++)
				{
					for(int j=0;j<this.sprzedazLaczna.ColumnCount-1;j++)
					{
						// Column 1 and the last column are skipped, so each row contributes
						// ColumnCount minus two cells.
						if(j==1)continue;
						DataGridViewCell c=this.sprzedazLaczna[j,i];
						iTextSharp.text.pdf.PdfPCell cp=new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(c.Value.ToString().Trim(),czcionkaTekstu));
						if(i%2==0) cp.BackgroundColor=new iTextSharp.text.BaseColor(192,250,192);
						else cp.BackgroundColor=new iTextSharp.text.BaseColor(192,192,250);
						tabInfoPod.AddCell(cp);
					}
					this.ustawSplash("",i,0);
					System.Windows.Forms.Application.DoEvents();

				}

				infoPoda.Add(tabInfoPod);
				document.Add(infoPoda);

				infoPoda=new iTextSharp.text.Paragraph("",czcionkaTytulu);
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				// The overall totals come from calkowitaSumaWartosci and calkowitaSumaNaleznosci
				// rather than from any DaneDoby.
				infoPoda.Add(new iTextSharp.text.Chunk(Lang.Laczna_suma+": "+string.Format("{0:# ### ### ##0.00}",this.calkowitaSumaWartosci).Trim()));
				infoPoda.Add(new iTextSharp.text.Chunk(iTextSharp.text.Chunk.Newline));
				infoPoda.Add(new iTextSharp.text.Chunk(Lang.Laczna_naleznosc+": "+string.Format("{0:# ### ### ##0.00}",calkowitaSumaNaleznosci).Trim()));
				document.Add(infoPoda);
				document.Close(); //close ducument
				} 
				catch (Exception exc) {
					fileFunctions.loguj(exc.ToString());
					bledy+=exc.ToString()+"\r\n";
					if(fs!=null) fs.Close();
				}
				finally
				{
					this.Enabled=true;
					this.BringToFront();
					this.Refresh();
					this.Activate();
					if(this.splash!=null && this.splash.Created)
						this.zamknijSpl();
				}	
				if(bledy!="") 
					this.blad(Lang.Podczas_zapisu_pojawily_sie_bledy+":\n"+bledy);
				else
					this.info(Lang.Dane_zostaly_zapisane);		
		}
    }
}
