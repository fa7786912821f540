/*
 * Analyses the days in the day list and shows their data. analizaDanych reads one day's printout
 * together with the XML file of the same name, builds Paragon objects and adds their lines into
 * form-level tables: sales per product, packaging sold and returned, price changes and payments
 * per hour. wpiszDane then copies a day's DaneDoby tables into the product and packaging grids,
 * sorts them and sets the status line. Grid event handlers colour cancelled or repeated rows and
 * sort the day list by number or date. paragonRzeczywisty turns a printout that holds ESC codes
 * into plain text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace AnalizaSprzedazy
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Draws one payment across all days. Slot 24 of each payment array is the day's total,
		/// which analizaDanych sums from the 24 hourly slots; values are whole hundredths, hence
		/// the division by 100. Picking platnosciLacznie adds up every payment of the day, so
		/// totals of 12345 and 500 give 128.45. Days without the chosen payment plot 0. fileWatcher
		/// stays off while the modal chart is open and is turned back on in finally, even if
		/// building the data throws.
		/// </summary>
		private void planosciWCalymOkresieMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) 
		{
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                String nazwaPlatnosci = e.ClickedItem.Text;
                double[] wartosci = new double[listaDob.RowCount];
                String[] opisy = new String[listaDob.RowCount];
                for (int j = 0; j < listaDob.RowCount; j++)
                {
                    DaneDoby daneDoby = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
                    if (nazwaPlatnosci == platnosciLacznie)
                    {
                        foreach (String nazwa in daneDoby.platnosci.Keys)
                        {
                            wartosci[j] += ((long[])daneDoby.platnosci[nazwa])[24] / 100.0;
                        }
                    }
                    else
                    {
                        if (daneDoby.platnosci.ContainsKey(nazwaPlatnosci))
                        {
                            wartosci[j] = ((long[])daneDoby.platnosci[nazwaPlatnosci])[24] / 100.0;
                        }
                        else
                        {
                            wartosci[j] = 0.0;
                        }
                    }
                    // Cell 1 holds the day's date text, used as the label of that day's bar.
                    opisy[j] = listaDob.Rows[j].Cells[1].Value.ToString();
                }
                new Wykres(opisy, wartosci, Lang.Platnosc + " \"" + nazwaPlatnosci + "\"").ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
		}

		/// <summary>
		/// Checks each pair of rows once (j &gt; i), so the work grows with the square of the row
		/// count. Both rows of any matching pair are coloured. Rows are only ever coloured here,
		/// never reset.
		/// </summary>
		void zaznaczDoby()
		{
			for (int i = 0; i < listaDob.RowCount; i++)
			{
				for (int j = i + 1; j < listaDob.RowCount; j++)
				{
					DataGridViewRow r1 = listaDob.Rows[i];
					DataGridViewRow r2 = listaDob.Rows[j];
					if (rowne(r1, r2))
					{
						r1.DefaultCellStyle.BackColor = kolorPowtorzony;
                        r1.DefaultCellStyle.SelectionBackColor = kolorAktywnyPowtorzony;
						r2.DefaultCellStyle.BackColor = kolorPowtorzony;
                        r2.DefaultCellStyle.SelectionBackColor = kolorAktywnyPowtorzony;
					}
				}
			}
		}
		/// <summary>
		/// Two rows count as equal when the text of their first three cells matches. A null cell
		/// value throws here.
		/// </summary>
		bool rowne(DataGridViewRow r1, DataGridViewRow r2)
		{
			for (int i = 0; i < 3; i++)
			{
				if (r1.Cells[i].Value.ToString() != r2.Cells[i].Value.ToString())
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Column 4 always gets the cancelled flag, but the colouring is applied only when the
		/// cancelCheck option is "1".
		/// </summary>
		private void sprzedazLaczna_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			DataGridViewRow r = sprzedazLaczna.Rows[e.RowIndex];
			if (anulowaneNazwy.Contains((String)r.Cells[0].Value))
			{
                if (opcjeProgramu.cancelCheck == "1")
                {
                    r.DefaultCellStyle.BackColor = kolorAnulowany;
                    r.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                }
				r.Cells[4].Value = true;
			}
			else
			{
				r.Cells[4].Value = false;
			}
		}
		/// <summary>
		/// Column 0 is compared as an integer taken from the numerDoby cell, so 10 sorts after 9
		/// and not before it. Column 1 holds dd.MM.yyyy dates, which are rebuilt as yyyyMMdd so
		/// that ordinal string order matches date order. For other columns Handled stays false and
		/// the grid's default comparison applies.
		/// </summary>
		private void listaDob_SortCompare(Object sender, DataGridViewSortCompareEventArgs e)
		{
			if (e.Column == listaDob.Columns[0])
			{
				int x = 0, y = 0;
				x = int.Parse(listaDob.Rows[e.RowIndex1].Cells[(int)kolumnyDoby.numerDoby].Value.ToString());
				y = int.Parse(listaDob.Rows[e.RowIndex2].Cells[(int)kolumnyDoby.numerDoby].Value.ToString());
				if (x < y)
				{
					e.SortResult = -1;
				}
				else if (x == y)
				{
					e.SortResult = 0;
				}
				else
				{
					e.SortResult = 1;
				}
				e.Handled = true;
			}
			else if (e.Column == listaDob.Columns[1])
			{
				string x = "", y = "";
				x = listaDob.Rows[e.RowIndex1].Cells[1].Value.ToString();
				y = listaDob.Rows[e.RowIndex2].Cells[1].Value.ToString();
				string[] xs = x.Split('.');
				string[] ys = y.Split('.');
				x = xs[2] + xs[1] + xs[0];
				y = ys[2] + ys[1] + ys[0];
				e.SortResult = x.CompareTo(y);
				e.Handled = true;
			}
		}
		/// <summary>
		/// Encodes the text as ISO 8859-2 bytes, converts them to the system default code page and
		/// decodes the result. convertW below goes the other way without the '|' replacement.
		/// </summary>
		string convert(string iso)
		{
			System.Text.Encoding srcEncoding = System.Text.Encoding.GetEncoding("ISO8859-2");
			System.Text.Encoding targetEncoding = System.Text.Encoding.Default;
			byte[] srcBytes = srcEncoding.GetBytes(iso);
			byte[] targetBytes = System.Text.Encoding.Convert(srcEncoding, targetEncoding, srcBytes);
			String win = targetEncoding.GetString(targetBytes);
            win = win.Replace('|', 'Ś');  // naprawa braku ś/Ś w tym kodowaniu
			return win;
		}
		string convertW(string win)
		{
			System.Text.Encoding srcEncoding = System.Text.Encoding.GetEncoding("ISO8859-2");
			System.Text.Encoding targetEncoding = System.Text.Encoding.Default;
			byte[] targetBytes = targetEncoding.GetBytes(win);
			byte[] srcBytes = System.Text.Encoding.Convert(targetEncoding, srcEncoding, targetBytes);
			String iso = srcEncoding.GetString(srcBytes);
			return iso;
		}
		/// <summary>
		/// suma and naleznosc are compared as formatted text, so values that differ only after the
		/// second decimal place count as equal. When they differ, the status turns red and bold,
		/// and a note is added if a read filter was used. Any parse failure is logged and clears
		/// the status.
		/// </summary>
		void wpiszStatus()
		{
			try
			{
				if (listaDob.RowCount == 0 || listaDob.CurrentRow == null)
				{
					return;
				}
				DaneDoby dd = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
				String suma = String.Format("{0:# ### ##0.00}", Double.Parse(dd.sumaWartosci), System.Globalization.NumberStyles.Any).Trim();
				String naleznosc = String.Format("{0:# ### ##0.00}", Double.Parse(dd.naleznosc), System.Globalization.NumberStyles.Any).Trim();
				ustawStatus(Lang.Wartosc_raportu_dobowego + ": " + naleznosc + ". " + Lang.Suma_wartosci_bez_rabatow_i_narzutow_na_paragon + ": " + suma);
				if (suma != naleznosc)
				{
					status.ForeColor = Color.Red;
                    status.Font = new Font("Tahoma", 9, FontStyle.Bold);
					if (filtrOdczytu)
					{
						status.Text += " " + Lang.Zastosowano_filtr_odczytu;
					}
				}
				else
				{
					status.ForeColor = Color.Black;
                    status.Font = new Font("Tahoma", 8, FontStyle.Regular);
				}
			}
			catch (Exception ex)
			{
                fileFunctions.loguj(ex.ToString());
				ustawStatus("");
			}
		}
		/// <summary>
		/// Adds up column 2 (sales value) and column 4 (returns value) of the packaging grid over
		/// all its rows.
		/// </summary>
		void wpiszStatusOpakowan()
		{
			try
			{
				double sprzedaz = 0, zwroty = 0;
				for (int i = 0; i < opakowania.RowCount; i++)
				{
					sprzedaz += Double.Parse(opakowania.Rows[i].Cells[2].Value.ToString(), System.Globalization.NumberStyles.Any);
					zwroty += Double.Parse(opakowania.Rows[i].Cells[4].Value.ToString(), System.Globalization.NumberStyles.Any);
				}
				ustawStatus(Lang.Wartosc_sprzedazy_opakowan + ": " + String.Format("{0:# ### ### ##0.00}", sprzedaz).Trim() + ". " + Lang.Wartosc_zwrotow_opakowan + ": " + String.Format("{0:# ### ### ##0.00}", zwroty).Trim());
			}
			catch (Exception ex)
			{
                fileFunctions.loguj(ex.ToString());
				ustawStatus("");
			}
		}
		/// <summary>
		/// toJaWpisuje stops re-entry while the grids are being filled, and vuoleBR shows only an
		/// empty info. Every grid and table is cleared before the chosen day is loaded. A negative
		/// row index selects row 0.
		/// </summary>
		void wpiszDane(int wiersz)
		{
			if (toJaWpisuje)
			{
				return;
			}
			if (vuoleBR)
			{
				wpiszInfo("");
				return;
			}
			if (listaDob.RowCount == 0)
			{
				return;
			}
			daneTowarow.Rows.Clear();
			dane.Clear();
			daneOpakowan.Clear();
			opakowania.Rows.Clear();
            linieOpakowan.Clear();
			if (listaDob.RowCount == 0)
			{
				return;
			}
			if (wiersz < 0)
			{
				wiersz = 0;
				listaDob.Rows[0].Selected = true;
			}
			wpiszInfo(listaDob.CurrentRow.Cells[4].Value.ToString());
			DaneDoby daneDoby = (DaneDoby)listaDob.Rows[wiersz].Cells[(int)kolumnyDoby.daneDoby].Value;
			if (daneDoby != null && daneDoby.sprzedaz != null)
			{
				// These are new Hashtable copies, so later changes to dane do not touch the day's
				// tables. The object[] values inside are shared between the copy and the day's
				// table.
				dane = new System.Collections.Hashtable(daneDoby.sprzedaz);
				daneOpakowan = new Hashtable(daneDoby.zwroty);
				labelInfo.Visible = false;
			}
			else
			{
                labelInfo.Text = Lang.Brak_danych_dla_tej_doby;
				labelInfo.Visible = true;
				ustawStatus("");
				return;
			}
			double sumaWartosci = Double.Parse(daneDoby.sumaWartosci, System.Globalization.NumberStyles.Any);
			foreach (String nazwa in dane.Keys)
			{
				object[] info = (object[])dane[nazwa];
				// Each dane value is {rates text, quantity, value, cancelled flag}. Quantity is
				// shown with up to five decimals and value with two.
				daneTowarow.Rows.Add(nowyWiersz(daneTowarow, new object[] { nazwa, info[0], String.Format("{0:# ### ### ##0.#####}", info[1]).Trim(), String.Format("{0:# ### ### ##0.00}", info[2]).Trim(), info[3] }));
			}
			if (daneTowarow.RowCount > 0)
			{
				labelInfo.Visible = false;
			}
			else
			{
                labelInfo.Text = Lang.Brak_zakonczonych_paragonow;
				labelInfo.Visible = true;
			}
			wpisanoNazwy = true;
			// Keeps the sort column and direction the user chose. With no sort yet, the grid is
			// sorted by name ascending.
			if (daneTowarow.SortedColumn == null)
			{
				daneTowarow.Sort(daneTowarow.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
			}
			else
			{
				System.ComponentModel.ListSortDirection kier;
				if (daneTowarow.SortOrder == SortOrder.Descending)
				{
					kier = System.ComponentModel.ListSortDirection.Descending;
				}
				else
				{
					kier = System.ComponentModel.ListSortDirection.Ascending;
				}
				daneTowarow.Sort(daneTowarow.SortedColumn, kier);
			}
			daneTowarow.ClearSelection();
			if (daneTowarow.RowCount > 0)
			{
				daneTowarow.Rows[0].Selected = true;
				daneTowarow.CurrentCell = daneTowarow.Rows[0].Cells[0];
			}
			foreach (String nazwa in daneOpakowan.Keys)
			{
				object[] info = (object[])daneOpakowan[nazwa];
				// Each daneOpakowan value is {sold quantity, sold value, returned quantity,
				// returned value}.
				opakowania.Rows.Add(new object[] { nazwa, String.Format("{0:# ### ### ##0.###}", info[0]).Trim(), String.Format("{0:# ### ### ##0.00}", info[1]).Trim(), String.Format("{0:# ### ### ##0.###}", info[2]).Trim(), String.Format("{0:# ### ### ##0.00}", info[3]).Trim() });
			}
			if (opakowania.SortedColumn == null)
			{
				opakowania.Sort(opakowania.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
			}
			else
			{
				System.ComponentModel.ListSortDirection kier;
				if (opakowania.SortOrder == SortOrder.Descending)
				{
					kier = System.ComponentModel.ListSortDirection.Descending;
				}
				else
				{
					kier = System.ComponentModel.ListSortDirection.Ascending;
				}
				opakowania.Sort(opakowania.SortedColumn, kier);
			}
			opakowania.ClearSelection();
			if (opakowania.RowCount > 0)
			{
				opakowania.Rows[0].Selected = true;
				labelOpakowania.Visible = false;
			}
			else
			{
				labelOpakowania.Visible = true;
			}
			wpisanoOpakowania = true;
			// The status line matches the tab in view, and an active filter is applied again to
			// the freshly filled grids.
			if (taby.SelectedTab == tabSprzedaz)
			{
				wpiszStatus();
			}
			else if (taby.SelectedTab == tabOpakowania)
			{
				wpiszStatusOpakowan();
			}
			if (filtrAktywny)
			{
				zastosujFiltr(false);
			}
		}
		/// <summary>
		/// Column 4 holds the bool cancelled flag from dane (info[3]). The cast throws if that cell
		/// is empty.
		/// </summary>
		private void daneTowarow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			DataGridViewRow r = daneTowarow.Rows[e.RowIndex];
			if ((bool)r.Cells[4].Value && opcjeProgramu.cancelCheck == "1")
			{
                r.DefaultCellStyle.BackColor = kolorAnulowany;
                r.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
			}
		}
		/// <summary>
		/// Reads the whole printout as ISO 8859-2. The companion .xml file gives the model, end
		/// date and day number in Info. Each Action whose PrintoutName is rcpt, inv or package is
		/// one document, and its BeginPosition/EndPosition mark its text inside the printout. If
		/// the XML is missing, the method reports it and returns before any data is added.
		/// </summary>
		void analizaDanych(int wiersz)
		{
			DaneDoby dd = (DaneDoby)listaDob.Rows[wiersz].Cells[(int)kolumnyDoby.daneDoby].Value;
			string data = "";
			string godzina = "";
			string plik = listaDob.Rows[wiersz].Cells[(int)kolumnyDoby.plikDoby].Value.ToString();
			String cala;
			String xmlNazwa = "";
			System.Text.Encoding zrodlo = System.Text.Encoding.GetEncoding("ISO8859-2");
			using (System.IO.StreamReader sr = new System.IO.StreamReader(plik, zrodlo))
			{
				cala = sr.ReadToEnd();
				sr.Close();
			}
			cala = cala.Replace('|', 'Ś');  // 00 8B czyli | * 0F = 8A czyli Ś   naprawa braku ś/Ś w tym kodowaniu
			System.Xml.XmlDocument doc;
			try
			{
				xmlNazwa = System.IO.Path.ChangeExtension(plik, "xml");
				doc = new System.Xml.XmlDocument();
				doc.Load(xmlNazwa);
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				blad(Lang.Brak_pliku + " " + xmlNazwa);
				return;
			}
			System.Xml.XmlNodeList lista = doc.GetElementsByTagName("Info");
			String model = lista.Item(0).Attributes.GetNamedItem("model").InnerText;
			data = lista.Item(0).Attributes.GetNamedItem("end.date").InnerText;
			String dzien = lista.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
			lista = doc.GetElementsByTagName("Action");
			foreach (System.Xml.XmlNode node in lista)
			{
				String nazwa = node.Attributes.GetNamedItem("PrintoutName").InnerText;
				if (nazwa == "rcpt" || nazwa == "inv" || nazwa == "package")
				{
					bool anulowany = false;
					// Cancelled documents are skipped unless uwzgledniajAnulowane is set; when
					// kept, they are negated further down.
					if (node.Attributes.GetNamedItem("Canceled").InnerText == "Y")
					{
						anulowany = true;
						if (!uwzgledniajAnulowane)
						{
							continue;
						}
					}
					int start = int.Parse(node.Attributes.GetNamedItem("BeginPosition").InnerText);
					int koniec = int.Parse(node.Attributes.GetNamedItem("EndPosition").InnerText);
					string numer = "-1";
					string faktura = "-1";
					// The positions are used as character offsets into the decoded text.
					string s = cala.Substring(start, koniec - start);
					System.Collections.Generic.List<string> listaTowarow = new System.Collections.Generic.List<string>();
					XmlNodeList nl = node.ChildNodes;
					String nazwa_towaru = null;
					String stawka = null;
					// Only the first po.time child is checked. A time outside godzOd..godzDo skips
					// the document, and a document with no po.time is kept.
					if (jestFiltrGodzinowy)
					{
						bool cont = false;
						foreach (XmlNode n in nl)
						{
							if (n.Name == "po.time")
							{
								String txt = n.InnerText;
								if (porownaj(godzOd, txt) <= 0 && porownaj(godzDo, txt) >= 0)
								{
								}
								else
								{
									cont = true;
								}
								break;
							}
						}
						if (cont)
						{
							continue;
						}
					}
					// A time service is built from an itm_ts_begin, itm_ts_end, itm_ts_pricing
					// sequence. It is added only when the begin time and the pricing number both
					// parse. A failed parse drops it, and a pricing tag with no begin before it is
					// ignored.
					List<UslugaCzasowa> uslugi = new List<UslugaCzasowa>();
					UslugaCzasowa u = null;
					string dateTimePattern = "d.MM.yyyy H:mm:ss";
					foreach (XmlNode n in nl)
					{
						switch (n.Name)
						{
							case "itm_ts_begin":
								u = new UslugaCzasowa();
								try
								{
									u.poczatekUslugi = DateTime.ParseExact(n.InnerText, dateTimePattern, null);
								}
								catch
								{
									u = null;
								}
								break;
							case "itm_ts_end":
								try
								{
									if (u != null)
									{
										u.koniecUslugi = DateTime.ParseExact(n.InnerText, dateTimePattern, null);
									}
								}
								catch
								{
									u = null;
								}
								break;
							case "itm_ts_pricing":
								if (u == null)
								{
									break;
								}
								try
								{
									u.numerCennika = int.Parse(n.InnerText);
									uslugi.Add(u);
									u = null;
								}
								catch
								{
									u = null;
								}
								break;
							case "day_n.rcpt_clos":
								numer = n.InnerText;
								break;
							case "day_n.inv_clos":
								faktura = n.InnerText;
								break;
							case "po.time":
								godzina = n.InnerText;
								break;
							case "po.date":
								data = n.InnerText;
								break;
							case "itmname":
								nazwa_towaru = convert(bezCudzyslowu(n.InnerText));
								break;
							case "itmvat":
								stawka = n.InnerText;
								break;
						}
						// Once a name and a rate have both been seen, the pair is stored once as
						// name + "\0" + rate. This happens only for a known product or packaging
						// that also matches the stawkaVAT filter when one is set. Name and rate
						// are reset either way, ready for the next item.
						if (nazwa_towaru != null && stawka != null && wartosc != null)
						{
							// pozycja jest towarem
							if (!wszystkieNazwy.Contains(nazwa_towaru) && !wszystkieOpakowania.Contains(nazwa_towaru))
							{
								stawka = null;
								nazwa_towaru = null;
							}
							else if (stawkaVAT != "" && stawkaVAT != stawka)
							{
								stawka = null;
								nazwa_towaru = null;
							}
							else
							{
								String towar = nazwa_towaru + "\0" + stawka;
								if (listaTowarow.IndexOf(towar) < 0)
								{
									listaTowarow.Add(towar);
								}
								stawka = null;
								nazwa_towaru = null;
							}
						}
					}
					// The returnable packaging entry is always present in the list handed to
					// analizaParagonu.
					if (!listaTowarow.Contains("OPAK.ZWROTNE #"))
					{
						listaTowarow.Add("OPAK.ZWROTNE #");
					}
					Paragon paragon = analizaParagonu(s, listaTowarow, kopiaSTX(model), data, godzina);
					paragon.anulowany = anulowany;
					paragon.poczatekWydruku = start;
					paragon.koniecWydruku = koniec;
					paragon.data = data;
					paragon.czas = godzina;
					// numer and faktura stay "-1" when the XML lacks them, so -1 marks a number
					// that is absent.
					paragon.numerParagonu = int.Parse(numer);
					paragon.numerFaktury = int.Parse(faktura);
					if (uslugi.Count > 0)
					{
						paragon.uslugiCzasowe = uslugi;
						if (dd.nazwyUslugCzasowych == null)
						{
							dd.nazwyUslugCzasowych = new System.Collections.Generic.List<string>();
						}
						foreach (UslugaCzasowa us in uslugi)
						{
							if (!listaUslugCzasowych.Contains(us.numerCennika.ToString()))
							{
								listaUslugCzasowych.Add(us.numerCennika.ToString());
							}
							if (!dd.nazwyUslugCzasowych.Contains(us.numerCennika.ToString()))
							{
								dd.nazwyUslugCzasowych.Add(us.numerCennika.ToString());
							}
						}
					}
					// Receipt lines with no rate are dropped. Invoice lines with no rate take it
					// from the first listaTowarow entry that has the same name.
					if (nazwa == "rcpt")
					{
						for (int j = paragon.listaPozycji.Count - 1; j >= 0; j--)
						{
							if (string.IsNullOrEmpty(paragon.listaPozycji[j].stawka))
							{
								paragon.listaPozycji.RemoveAt(j);
							}
						}
					}
					if (nazwa == "inv")
					{
						for (int j = paragon.listaPozycji.Count - 1; j >= 0; j--)
						{
							if (string.IsNullOrEmpty(paragon.listaPozycji[j].stawka))
							{
								foreach (string s2 in listaTowarow)
								{
									string[] l = s2.Split('\0');
									if (l[0] == paragon.listaPozycji[j].nazwa)
									{
										paragon.listaPozycji[j].stawka = l[1];
										break;
									}
								}
							}
						}
					}
					// A cancelled document keeps each non-negative line, followed by a negated
					// copy of it, and drops negative lines, so every line nets to zero. For
					// example, 2 × 3.50 = 7.00 becomes +2/7.00 and −2/−7.00.
					if (anulowany)
					{
						System.Collections.Generic.List<LiniaParagonowa> przetworzony = new System.Collections.Generic.List<LiniaParagonowa>();
						for (int j = 0; j < paragon.listaPozycji.Count; j++)
						{
							LiniaParagonowa l = paragon.listaPozycji[j];
							if (l.ilosc < 0 || l.wartosc < 0)
							{
								continue;
							}
							przetworzony.Add(l);
							LiniaParagonowa nowa = new LiniaParagonowa();
							nowa.nazwa = l.nazwa;
							nowa.stawka = l.stawka;
							nowa.ilosc = -l.ilosc;
							nowa.cena = l.cena;
							nowa.wartosc = -l.wartosc;
							przetworzony.Add(nowa);
						}
						paragon.listaPozycji.Clear();
						paragon.listaPozycji.AddRange(przetworzony);
					}
					((DaneDoby)listaDob.Rows[wiersz].Cells[(int)kolumnyDoby.daneDoby].Value).listaParagonow.Add(paragon);
				}
			}
			// Goes over every receipt stored in the day's listaParagonow to build the day's
			// totals.
			foreach (Paragon rcpt in dd.listaParagonow)
			{
				foreach (LiniaParagonowa lp in rcpt.listaPozycji)
				{
					if (lp.cena.Equals(""))
					{
						continue;
					}
					String nazwa = lp.nazwa;
					String stawka = lp.stawka;
					// Each line with a non-zero price adds an entry to that name's price-change
					// list. The lists are sorted by date at the end.
					if (lp.cena != 0.0)
					{
						if (listaZmianCen.ContainsKey(nazwa))
						{
							System.Collections.Generic.List<zmianaCeny> lst = (System.Collections.Generic.List<zmianaCeny>)listaZmianCen[nazwa];
							zmianaCeny zc = new zmianaCeny();
							zc.data = rcpt.data;
							zc.cena = lp.cena.ToString();
							zc.stawkaVat = lp.stawka;
							zc.ilosc = lp.ilosc.ToString();
							lst.Add(zc);
						}
						else
						{
							zmianaCeny zc = new zmianaCeny();
							zc.data = rcpt.data;
							zc.cena = lp.cena.ToString();
							zc.stawkaVat = lp.stawka;
							zc.ilosc = lp.ilosc.ToString();
							System.Collections.Generic.List<zmianaCeny> lst = new System.Collections.Generic.List<zmianaCeny>();
							lst.Add(zc);
							listaZmianCen.Add(nazwa, lst);
						}
					}
					if (wszystkieStawki.ContainsKey(nazwa))
					{
						// Turns the rate letter into a number, so 'A' gives 1 and 'B' gives 2. The
						// last line seen for a name sets its value.
						wszystkieStawki[nazwa] = (byte)(lp.stawka[0] - 'A' + 1);
					}
					else
					{
						wszystkieStawki.Add(nazwa, (byte)(lp.stawka[0] - 'A' + 1));
					}
					if (wszystkieNazwy.Contains(nazwa))
					{
						if (dane.ContainsKey(nazwa))
						{
							object[] info = (object[])dane[nazwa];
							String stawki = (String)info[0];
							double ilosc = (double)info[1];
							double wart = (double)info[2];
							bool ano = (bool)info[3];
							// A rate not yet in the text is appended after "/", so "A" becomes
							// "A/B". The check is a substring search.
							if (stawki.IndexOf(lp.stawka) < 0)
							{
								stawki += "/" + stawka;
							}
							double il = lp.ilosc;
							double wrt = lp.wartosc;
							// A negative value with a positive quantity counts as a negative
							// quantity, so 1 piece at −4.00 adds −1. Any negative quantity marks
							// the name as cancelled and adds it to anulowaneNazwy.
							if (wrt < 0 && il > 0)
							{
								il = -il;
							}
							ilosc += il;
							wart += lp.wartosc;
							if (il < 0)
							{
								ano = true;
								anulowaneNazwy.Add(lp.nazwa);
							}
							dane[nazwa] = new object[] { stawki, ilosc, wart, ano };
						}
						else
						{
							double il = lp.ilosc;
							double wrt = lp.wartosc;
							if (wrt < 0 && il > 0)
							{
								il = -il;
							}
							dane.Add(nazwa, new object[] { stawka, il, lp.wartosc, il < 0 });
							if (il < 0)
							{
								anulowaneNazwy.Add(lp.nazwa);
							}
						}
					}
				}
			}
			// A packaging line with a positive quantity adds to sold. Otherwise its absolute
			// values add to returned, so −3 pieces at −1.50 add 3 and 1.50 to returns.
			foreach (Paragon rcpt in dd.listaParagonow)
			{
				foreach (LiniaParagonowa lp in rcpt.listaZwrotow)
				{
					String nazwa = lp.nazwa;
					if (!wszystkieOpakowania.Contains(nazwa))
					{
						wszystkieOpakowania.Add(nazwa);
					}
					if (daneOpakowan.ContainsKey(nazwa))
					{
						object[] info = (object[])daneOpakowan[nazwa];
						double sprzIlosc = (double)info[0];
						double sprzWart = (double)info[1];
						double zwrotIlosc = (double)info[2];
						double zwrotWart = (double)info[3];
						if (lp.ilosc > 0)
						{
							daneOpakowan[nazwa] = new object[] { sprzIlosc + lp.ilosc, sprzWart + lp.wartosc, zwrotIlosc, zwrotWart };
						}
						else
						{
							daneOpakowan[nazwa] = new object[] { sprzIlosc, sprzWart, zwrotIlosc + Math.Abs(lp.ilosc), zwrotWart + Math.Abs(lp.wartosc) };
						}
					}
					else
					{
						if (lp.ilosc > 0)
						{
							daneOpakowan.Add(nazwa, new object[] { lp.ilosc, lp.wartosc, 0.0, 0.0 });
						}
						else
						{
							daneOpakowan.Add(nazwa, new object[] { 0.0, 0.0, Math.Abs(lp.ilosc), Math.Abs(lp.wartosc) });
						}
					}
				}
			}
			foreach (String nazwa in listaZmianCen.Keys)
			{
				System.Collections.Generic.List<zmianaCeny> lst = (System.Collections.Generic.List<zmianaCeny>)listaZmianCen[nazwa];
				// Dates must be in dd.MM.yyyy form, or ParseExact throws.
				lst.Sort(new System.Comparison<zmianaCeny>((z1, z2) => DateTime.ParseExact(z1.data, "dd.MM.yyyy", null).CompareTo(DateTime.ParseExact(z2.data, "dd.MM.yyyy", null))));
			}
			// Only payment lines whose name ends in a digit, the amount, are used. Letters stuck
			// to the amount are split off and inserted before the word in front of it. For
			// example, [w0, w1, w2, "1250XY"] becomes [w0, w1, "XY", w2, "1250"].
			foreach (LiniaPlatnosci lp in liniePlatnosci)
			{
				if (char.IsDigit(lp.nazwa[lp.nazwa.Length - 1]))
				{
					String[] slowa = lp.nazwa.Split(' ');
					string slowo = System.Text.RegularExpressions.Regex.Replace(slowa[slowa.Length - 1], "[^A-Za-z]", "");
					if (slowo.Length > 0)
					{
						// there are inexplicably added letter to an amount, let'ts move them outside
						System.Collections.Generic.List<string> tmp = new System.Collections.Generic.List<string>();
						tmp.AddRange(slowa);
						tmp[tmp.Count - 1] = System.Text.RegularExpressions.Regex.Replace(slowa[slowa.Length - 1], "[^0-9]", "");
						tmp.Insert(tmp.Count - 2, slowo);
						slowa = tmp.ToArray();
					}
					// The hour (0–23) from czas picks the slot in the payment array. Slot 24 is
					// kept for the total.
					int godz = int.Parse(lp.czas.Split(':')[0]);
					// A line whose first word is in the '|'-separated ZAPLACONOZAPL list names its
					// payment from the first and the last non-empty words between the first word
					// and the amount. The amount keeps digits only, so "12,50" adds 1250 to that
					// hour.
					if (Array.IndexOf(Lang.ZAPLACONOZAPL.Split('|'), slowa[0]) >= 0)
					{
						String platnosc = "";
						for (int j = 1; j < slowa.Length - 1; j++)
						{
							if (slowa[j] != "")
							{
								platnosc += slowa[j] + " ";
								break;
							}
						}
						for (int j = slowa.Length - 2; j > 0; j--)
						{
							if (slowa[j] != "")
							{
								platnosc += slowa[j];
								break;
							}
						}
						if (!platnosci.ContainsKey(platnosc))
						{
							platnosci.Add(platnosc, new long[25]);
						}
						((long[])platnosci[platnosc])[godz] += long.Parse(System.Text.RegularExpressions.Regex.Replace(slowa[slowa.Length - 1], "[^0-9]", ""));
					}
					else
					{
						// Any other line is subtracted from a cash payment. The currency word is
						// slowa[2] if it is non-empty, otherwise slowa[1]. The code looks first
						// for a key of the day starting with GOTOWK that holds that word. Next it
						// tries wszystkiePlatnosci, where the last match wins. Failing both, it
						// creates a new cash name.
						String platnosc = "";
						String pln = slowa[1];
						if (slowa[2] != "")
						{
							pln = slowa[2];
						}
						foreach (string p in platnosci.Keys)
						{
							if (p.StartsWith(Lang.GOTOWK))
							{
								String[] slw = p.Split(' ');
								for (int j = 1; j < slw.Length; j++)
								{
									if (slw[j] == pln)
									{
										platnosc = p;
										break;
									}
								}
								if (platnosc != "")
								{
									break;
								}
							}
						}
						if (platnosc == "")
						{
							foreach (string pl in wszystkiePlatnosci)
							{
								if (pl.StartsWith(Lang.GOTOWK))
								{
									// p zawiera "gotów[k][ę] MODEL_KSIF PLN  nr stanowiska"
									// a pln to co siedzi w oryginalnej nazwie pomiedzy walutami
									if (pl.IndexOf(pln) > 0)
									{
										platnosc = pl;
									}
								}
							}
							if (platnosc == "")
							{
								platnosc = Lang.GOTOWKA + " " + pln + " ";
							}
							platnosci.Add(platnosc, new long[25]);
						}
						((long[])platnosci[platnosc])[godz] -= long.Parse(System.Text.RegularExpressions.Regex.Replace(slowa[slowa.Length - 1], "[^0-9]", ""));
					}
				}
			}
			// Registers each payment name in wszystkiePlatnosci and adds the 24 hourly slots into
			// slot 24, the day total read by the payment chart.
			foreach (String platnosc in platnosci.Keys)
			{
				if (!wszystkiePlatnosci.Contains(platnosc))
				{
					wszystkiePlatnosci.Add(platnosc);
				}
				for (int j = 0; j < 24; j++)
				{
					((long[])platnosci[platnosc])[24] += ((long[])platnosci[platnosc])[j];
				}
			}
		}
		/// <summary>
		/// Works line by line and finds ESC (27) by the line's ISO 8859-2 bytes. ESC ! skips one
		/// parameter byte and ESC " skips two. ESC % l m writes character m (l − 32) times, with
		/// 254 meaning '-'; so '(' (40) and '=' give eight '='. Any other escape drops only its
		/// command byte. Plain characters are copied from linia by the same index, which needs one
		/// byte per character. Every line, the last included, ends with "\n".
		/// </summary>
		string paragonRzeczywisty(string wydruk)
		{
			string rcpt = "";
			String[] tmp = wydruk.Split('\n');
			for (int i = 0; i < tmp.Length; i++)
			{
				String linia = tmp[i];
				byte[] bajtyLinii = System.Text.Encoding.GetEncoding("ISO8859-2").GetBytes(linia);
				String nLinia = "";
				byte b;
				byte p;
				byte l;
				for (int j = -1; j < bajtyLinii.Length - 1; )
				{
					if ((b = bajtyLinii[++j]) == 27) // escape
					{
						switch (b = bajtyLinii[++j])
						{
							case (byte)'!':
								j++;   // ESC ! n
								break;
							case (byte)'\"':
								j++;   // ESC " n1 n2
								j++;
								break;
							case (byte)'%':
								l = (byte)(bajtyLinii[++j] - 32);   // ESC % l m -- drukuj znak m na l pozycjach, jeżeli m = 254 to separator
								p = bajtyLinii[++j];
								char znak = linia[j];
								if (p == 254) {
									znak = '-';
								}
								while (l-- > 0)
								{
									nLinia += znak;
								}
								break;
							default:
								break;
						}
					}
					else
					{
						nLinia += linia[j];
					}
				}
				rcpt += nLinia + "\n";
			}
			return rcpt;
		}
	}

}
