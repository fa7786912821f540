/*
 * Reads the day files in pliki together with the XML beside each one, keeps the days that pass the
 * date or number, label, name, VAT and hour filters, and lists them in listaDob. A second pass
 * calls analizaDanych for each listed row, builds per-label summaries in daneDlaEtykiet and adds
 * up period totals per product and per package for sprzedazLaczna and opakowaniaLacznie. Filters
 * are checked, and described in opcjeWyboru, before any previous results are cleared. A splash
 * thread shows progress and can cancel the read. The outer finally re-enables the controls and
 * shows the current day through wpiszInfo and wpiszDane.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Ionic.Zip;


using System.Windows.Forms.DataVisualization.Charting;
using System.Collections;
using System.Xml;

namespace AnalizaSprzedazy
{
	partial class Form1
	{
		void pOdczyt_Click(object sender, EventArgs e)
		{
			rejestr.zapisRejestru("chkAnul", cAnulowane.Checked ? "1" : "0");

#region MENU - HISTORIA SCIEZEK
			// Moves the current path to the front of the '|'-separated history, removing an equal
			// entry first and keeping at most nine others. For example, history "A|B" read with
			// path B becomes "B|A". With an empty history, Split gives one empty entry, so the
			// result ends in "|"; the history submenu skips empty entries.
			string[] q = rejestr.odczytRejestru("folder_history").Split('|');
			List<string> list = new List<string>(q);
			if (tSciezka.Text != "")
			{
				string nowaSciezka = tSciezka.Text;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Equals(tSciezka.Text))
					{
						list.RemoveAt(i);
						break;
					};
				}

				while (list.Count > 9) list.RemoveAt(9);

				nowaSciezka += "|" + string.Join("|", list.ToArray());
				rejestr.zapisRejestru("folder_history", nowaSciezka);
			}
#endregion

			try
			{
				// The outer finally re-enables these controls on every exit, early returns
				// included.
				grupaParametryFiltrowania.Enabled = false;
				grupaSciezka.Enabled = false;
				listaDob.Enabled = false;

				zamknijOknoFiltra();

				// With vuoleBR set, mostraBR runs before anything is cleared or read.
				if (vuoleBR)
				{
					mostraBR();
					return;
				};

				numerDobyNaLiscie = null;
				// Remembers the current day number so the same day can be made current again once
				// the list is rebuilt.
				if (listaDob.RowCount > 0) numerDobyNaLiscie = listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerDoby].Value.ToString();

				// After a day file has been deleted, preanaliza rebuilds the file list before
				// reading; if it fails, the read stops.
				if (poKasowaniu)
				{
					poKasowaniu = false;
					if (!preanaliza(tSciezka.Text)) return;
				}

			    calkowitaSumaNaleznosci = 0.0;
				calkowitaSumaWartosci = 0.0;
				calkowitaIloscParagonow = 0;
				calkowitaIloscAnulowanychParagonow = 0;
				filtrOdczytu = false;
				uwzgledniajAnulowane = cAnulowane.Checked;

				int pominieteBledy = 0;

				// The splash thread is only created here. It starts after every check and clearing
				// step, so a rejected filter never shows the splash.
				t1 = new Thread(pokazSplash);

				string bledyOdczytu = "";
				bool filtryOdczytu = false;

				try
				{
				#region sprawdzenie filtrow
				// Every validation below returns before any grid is cleared, so an invalid filter
				// leaves the previous results on screen.
				if (rNumery.Checked)
				{
					if (numer1.Value > numer2.Value)
					{
						blad(Lang.Blednie_ustawione_numery_raportow);
						numer1.Focus();
						return;
					};
				};
				string dataOd = data1.Value.ToString("yyyy-MM-dd");
				string dataDo = data2.Value.ToString("yyyy-MM-dd");

				if (rDaty.Checked)
				{
					// Strings in yyyy-MM-dd form compare in date order, so an ordinal string
					// comparison is enough.
					if (dataOd.CompareTo(dataDo) > 0)
					{
						blad(Lang.Blednie_ustawione_daty_raportow);
						data1.Focus();
						return;
					};
				};

				if (cEtykieta.Checked)
				{
					string sEtykieta = ((string)etykiety.SelectedItem);
					if (sEtykieta == null || sEtykieta == "")
					{
						blad(Lang.Wybierz_etykiete_karty);
						return;
					};
				};

				// Builds a tab-separated description of the filters, one line per filter.
				opcjeWyboru = Lang.Opcje_filtrowania_odczytuFiltr_nazwy + "\t";


				if (tNazwa.Text == "")
				{
					opcjeWyboru += Lang.brak;
				}
				else
				{
					// Every active filter sets the local filtryOdczytu, which later drops days
					// with no matching item. The field filtrOdczytu is set only by the name, VAT
					// and hour filters.
					filtryOdczytu = true;
					filtrNazwy = tNazwa.Text;
					opcjeWyboru += filtrNazwy;
					filtrOdczytu = true;
				};
				opcjeWyboru += "\n" + Lang.Filtr_datnumerow + "\t";
				if (rCalosc.Checked)
				{
					opcjeWyboru += Lang.brak;
				}
				else
				{
					filtryOdczytu = true;
					if (rDaty.Checked)
					{
						filtrDat1 = data1.Value.ToShortDateString();
						filtrdat2 = data2.Value.ToShortDateString();
						opcjeWyboru += Lang.od_dnia + " " + filtrDat1 + " " + Lang.do_dnia + " " + filtrdat2;
					}
					else
					{
						filtrNumerow1 = numer1.Value.ToString();
						filtrNumerow2 = numer2.Value.ToString();
						opcjeWyboru += Lang.od_numeru + " " + filtrNumerow1 + " " + Lang.do_numeru + " " + filtrNumerow2;
					};
				};

				opcjeWyboru += "\n" + Lang.Filtr_etykiety + "\t";
				if (cEtykieta.Checked)
				{
					filtryOdczytu = true;
					filtrEtykiet = (string)etykiety.SelectedItem;
					opcjeWyboru += filtrEtykiet;
				}
				else
				{
					opcjeWyboru += Lang.brak;
				};

				opcjeWyboru += "\n" + Lang.Filtr_stawki_VAT + "\t";
				if (cStawka.Checked)
				{
					filtryOdczytu = true;
					filtrStawki = (string)wStawka.SelectedItem;
					opcjeWyboru += filtrStawki;
					filtrOdczytu = true;
				}
				else
				{
					opcjeWyboru += Lang.brak;
				};

				godzOd = godzminOd.czas();
				godzDo = godzminDo.czas();
				// The hour values are read even when hour filtering is off; a negative
				// porownaj(godzDo, godzOd) rejects the range.
				if (cSprzedazWGodzinach.Checked)
				{
					if (porownaj(godzDo, godzOd) < 0)
					{
						blad(Lang.Nieprawidlowo_ustawiony_filtr_godzinowy);
						return;
					};
					opcjeWyboru += "\n" + Lang.Filtr_godzinowy + ":\t" + Lang._od + " " + godzOd + " " + Lang.__do + " " + godzDo;
					filtryOdczytu = true;
					filtrOdczytu = true;
					jestFiltrGodzinowy = true;
				}
				else
				{
					opcjeWyboru += "\n" + Lang.Filtr_godzinowy + ":\t" + Lang.brak_cala_doba;
					jestFiltrGodzinowy = false;
				}

				opcjeWyboru += "\n" + Lang.Uwzglednienie_paragonow_anulowanych + " \t";
				opcjeWyboru += uwzgledniajAnulowane ? Lang.tak : Lang.nie;

				#endregion

				// Clearing starts only here, after all checks have passed.
				listaUslugCzasowych = new List<string>();

				listaDob.Visible = true;

				listaZmianCen.Clear();

				daneTowarow.Rows.Clear();
				opakowania.Rows.Clear();
				listaDob.Rows.Clear();

				wszystkieNazwy.Clear();
				wszystkieStawki.Clear();
				wszystkieOpakowania.Clear();
				wszystkiePlatnosci.Clear();
				daneOpakowan.Clear();
				dane.Clear();
				platnosci.Clear();
				linieOpakowan.Clear();
				poleInfo.Rows.Clear();

				ustawStatus("");

				sprzedazLaczna.Rows.Clear();
				opakowaniaLacznie.Rows.Clear();
				platnosciWCalymOkresieMenuItem.DropDownItems.Clear();
				usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Clear();

				// An empty stawkaVAT means the item loop applies no VAT filter.
				if (cStawka.Checked)
				{
					stawkaVAT = (string)wStawka.SelectedItem;
				}
				else
				{
					stawkaVAT = "";
				};

				// With no files, the method returns before the splash thread starts.
				if (pliki.Length == 0)
				{
					info(Lang.Brak_plikow_w_podanej_lokalizacji);
					pOdczyt.Enabled = false;
					grupaParametryFiltrowania.Enabled = false;
					listaDob.Visible = false;
					return;
				};

				// Waits in a loop until the splash thread is alive, then pauses briefly before the
				// first ustawSplash call.
				t1.Start();
				do
				{
				} while (!t1.IsAlive);
				Thread.Sleep(200);

				ustawSplash(Lang.Czekaj_trwa_odczyt, 0, pliki.Length);

				string pocz = "";
				string koniec = "";
				string godzinaOst = "";
				string godzinaPocz = "";
				string anulParag = "0";
				string sumaAnulowanych = "";
				string _1Parag = "1";
				string ostParag = "0";
                string cSerial = "";
				string cNumer = "";
				string cKoniecDoby = "";
				string cGodzinaKoniecaDoby = "";
				string cPoczatekDoby = "";
				string cGodzinaPoczatkuDoby = "";
				string cModel = "";
				string cFiskalna = "";
				string cNip = "";
				string cPodpisDoby = "";
				string cWaluta = "";
				string cVATs = "";

				int RCPTVOID = 0;



				#region petla

				int numerPliku = 0;
				// Exceptions inside one file are caught at its end and recorded in bledyOdczytu,
				// so one bad file does not stop the others.
				foreach (string plikRCP in pliki)
				{
					try
					{
						Thread.Sleep(1);

						// Cancelling in the splash returns from the whole method; both finally
						// blocks still close the splash and re-enable the controls.
						if (splash.koniec)
						{
							bledyOdczytu += Lang._Odczyt_zostal_przerwany;
							return;
						};

						// numerPliku is incremented before any file can be skipped, so numerPliku
						// - 1 indexes etykietyPlikow in step with pliki.
						ustawSplash("", numerPliku++, 0);
						string plikxml = "";

						if (cEtykieta.Checked)
						{
							string etykietaFiltra = ((string)etykiety.SelectedItem);
							// brakEtykiety selects files whose label entry is null; any other
							// choice needs an exact match.
							if (etykietaFiltra == brakEtykiety)
							{
								if (etykietyPlikow[numerPliku - 1] != null) continue;
							}
							else
							{
								if (etykietyPlikow[numerPliku - 1] != etykietaFiltra) continue;
							}
						}

						XmlDocument doc = null;
						try
						{
							// The XML must sit beside the day file under the same name. An empty
							// day file or XML is skipped without a message, while a missing one
							// makes FileInfo.Length throw and is reported.
							plikxml = Path.ChangeExtension(plikRCP, "xml");

							FileInfo tmpFI = new FileInfo(plikRCP);
							if (tmpFI.Length == 0) continue;

							tmpFI = new FileInfo(plikxml);
							if (tmpFI.Length == 0) continue;


							doc = new XmlDocument();
							doc.Load(plikxml);
						}
						catch (Exception exc1)
						{
							fileFunctions.loguj(exc1.ToString());
							if (infoDebug && exc1 is XmlException)
							{
								bledyOdczytu += plikRCP + ":\n" + exc1.ToString();
							}
							else
							{
								// Error messages stop at about 1200 characters. Later errors are
								// only counted in pominieteBledy, and that count is appended when
								// the errors are shown. With infoDebug on, an XmlException is
								// added in full instead.
								if (bledyOdczytu.Length < 1200)
								{
									bledyOdczytu += Lang.Blad_danych_lub_brak_pliku + " " + plikxml + "\r\n";
								}
								else
								{
									pominieteBledy++;
								};
							};

							continue;
						}

						XmlNodeList akcje = doc.GetElementsByTagName("Action");
						XmlNodeList xmlInfo = doc.GetElementsByTagName("Info");

						// Per-day counters are reset for each file because they are declared
						// outside the loop.
						pocz = "";
						koniec = "";
						godzinaOst = "";
						godzinaPocz = "";
						anulParag = "0";
						_1Parag = "1";
						ostParag = "0";
						// There is one bucket per hour, indexed by the hour of a receipt's last
						// po.time.
						double[] sprzedazGodzinowa = new double[24];
						for (int yy = 0; yy < sprzedazGodzinowa.Length; yy++)
						{
							sprzedazGodzinowa[yy] = 0.0;
						};

						int[] iloscParagonowGodzinowa = new int[24];
						for (int yy = 0; yy < iloscParagonowGodzinowa.Length; yy++)
						{
							iloscParagonowGodzinowa[yy] = 0;
						};


						// All values come from the first Info element; a missing attribute throws,
						// and the file is reported as faulty.
						cSerial = xmlInfo.Item(0).Attributes.GetNamedItem("serial").InnerText;
						cNumer = xmlInfo.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
						cKoniecDoby = xmlInfo.Item(0).Attributes.GetNamedItem("end.date").InnerText;
						cGodzinaKoniecaDoby = xmlInfo.Item(0).Attributes.GetNamedItem("end.time").InnerText;
						cPoczatekDoby = xmlInfo.Item(0).Attributes.GetNamedItem("begin.date").InnerText;
						cGodzinaPoczatkuDoby = xmlInfo.Item(0).Attributes.GetNamedItem("begin.time").InnerText;
						cModel = xmlInfo.Item(0).Attributes.GetNamedItem("model").InnerText;
						cFiskalna = xmlInfo.Item(0).Attributes.GetNamedItem("fiscalmode").InnerText;
						cNip = xmlInfo.Item(0).Attributes.GetNamedItem("nip").InnerText;
						cPodpisDoby = xmlInfo.Item(0).Attributes.GetNamedItem("data.sign").InnerText.Substring(1);
						cWaluta = xmlInfo.Item(0).Attributes.GetNamedItem("currency").InnerText;
						cVATs = xmlInfo.Item(0).Attributes.GetNamedItem("vat_rates").InnerText;
						// After the two markers are replaced, the '/'-separated rates are rebuilt.
						// An entry whose remainder after the first character parses as an integer
						// becomes letter=two digits,rest%, so "A2300" becomes "A=23,00%". Other
						// entries are kept as they stand.
						cVATs = cVATs.Replace("????", "=REZ.").Replace("====", "=ZW.");
						string[] tbVATs = cVATs.Split('/');
						cVATs = "";
						foreach (string stawka in tbVATs)
						{
							string stawkaGetOnly = stawka.Substring(1);
							int dummyOut = 0;
							if (int.TryParse(stawkaGetOnly, out dummyOut))
							{
								cVATs += stawka.Substring(0, 1) + "=" + stawka.Substring(1, 2) + "," + stawka.Substring(3) + "%, ";
							}
							else
							{
								cVATs += stawka + ", ";
							};
						}
						// Removes the trailing ", ".
						if (cVATs.Length > 2)
						{
							cVATs = cVATs.Substring(0, cVATs.Length - 2);
						};


						if (!vuoleBR)
						{
							controllaladata(cKoniecDoby);
							controllaladata(cPoczatekDoby);
						};

						// Normalises the NIP to "NIP\t" followed by the number, with colons and
						// spaces removed; "NIP: 123 456" becomes "NIP\t123456". The tab survives,
						// and the label summary strips these 4 characters with Remove(0, 4).
						if (cNip.IndexOf("NIP") < 0)
						{
							cNip = "NIP\t" + cNip;
						}
						else
						{
							cNip = cNip.Replace("NIP", "NIP\t");
						}
						cNip = cNip.Replace(":", "").Replace(" ", "");


						#region filtracja plikow
						if (!rCalosc.Checked)
						{
							if (rDaty.Checked)
							{
								string OOdData = data1.Value.ToString("yyyy-MM-dd");
								string DDoData = data2.Value.ToString("yyyy-MM-dd");
								OOdData = OOdData.Replace("-", "");
								DDoData = DDoData.Replace("-", "");

								// The day's end date, in dd.MM.yyyy form, is rearranged to
								// yyyyMMdd so it compares as a string with the filter bounds; both
								// bounds are inclusive.
								string[] kDoby = cKoniecDoby.Split('.');
								string data = kDoby[2] + kDoby[1] + kDoby[0];

								if ((data.CompareTo(OOdData) < 0) || (data.CompareTo(DDoData) > 0))
									continue;
							}
							else if (rNumery.Checked)
							{
								// Both day-number bounds are inclusive.
								int aktualnyXnumer = int.Parse(cNumer);
								if ((aktualnyXnumer < numer1.Value) || (aktualnyXnumer > numer2.Value))
								{
									continue;
								};
							};
						};
						#endregion

						double naleznoscDoby = 0;
						RCPTVOID = 0;
						string licz = null;
						string licz2 = null;
						string godzinaLit = null;

						// Keeps the form repainting during the long read.
						this.Update();
						Application.DoEvents();

						bool jestPasujacaPozycja = false;
						// A rep.day action carries the day report counters and totals; rcpt,
						// package and inv actions are receipts whose items are matched against the
						// filters.
						foreach (XmlNode nodeCzas in akcje)
						{
							bool anul = false;
							string Pname = nodeCzas.Attributes.GetNamedItem("PrintoutName").InnerText;
							if (Pname == "rep.day")
							{
								XmlNodeList xmlCzas = nodeCzas.ChildNodes;
								foreach (XmlNode innyCzas in xmlCzas)
								{
									if (!vuoleBR && innyCzas.Name == "po.date")
									{
										controllaladata(innyCzas.InnerText);
									}
									else
									if (innyCzas.Name == "day_n.rcpt_clos") ostParag = innyCzas.InnerText;
									else
									if (innyCzas.Name == "day_n.rcpt_canc") anulParag = innyCzas.InnerText;
									else
									if (innyCzas.Name == "day.rcpt_tot_canc")
									{
										sumaAnulowanych = innyCzas.InnerText;
										if (sumaAnulowanych.StartsWith("+")) sumaAnulowanych = sumaAnulowanych.Substring(1);
									}
									else

									if (innyCzas.Name == "day.rcpt_tot.v" || innyCzas.Name == "day.inv_tot.v")
									{
										// Each '/'-separated part is parsed with pl-PL after '.'
										// is turned into ',', and all parts are added together;
										// "10.50/2.00" adds 12.50 to naleznoscDoby.
										string[] ss = innyCzas.InnerText.Split('/');
										foreach (string sss in ss)
										{
											double ddd = double.Parse(sss.Replace('.', ','), NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL"));

											naleznoscDoby += ddd;
										}
									};
								}
							}
                            else
							  if (Pname == "rcpt" || Pname == "package" || Pname == "inv")
							{

								// A cancelled receipt is skipped unless cancelled receipts are
								// included; when it is included, anul keeps its voided items out
								// of RCPTVOID.
								if (nodeCzas.Attributes.GetNamedItem("Canceled").InnerText == "Y")
								{
									anul = true;
									if (!uwzgledniajAnulowane) continue;
								};

								int beginPos = int.Parse(nodeCzas.Attributes.GetNamedItem("BeginPosition").InnerText);
								int endPos = int.Parse(nodeCzas.Attributes.GetNamedItem("EndPosition").InnerText);
								XmlNodeList xmlCzas = nodeCzas.ChildNodes;
								licz = null;
								string nn = null;
								string stawkaPozycji = null;

								// Only the receipt's first po.time decides; a receipt outside
								// godzOd..godzDo, both ends inclusive, is skipped. A receipt with
								// no po.time is not filtered.
								if (jestFiltrGodzinowy)
								{
									bool pozaGodzinami = false;
									foreach (XmlNode innyCzas in xmlCzas)
									{
										if (innyCzas.Name == "po.time")
										{
											string pot = innyCzas.InnerText;
											if ((porownaj(godzOd, pot) <= 0) && (porownaj(godzDo, pot) >= 0))
											{
											}
											else
											{
												pozaGodzinami = true;
											}

											break;
										};
									}

									if (pozaGodzinami) continue;
								}

								// Items are read as triplets of itmname, itmtype and itmvat. The
								// check runs after each child, so the triplet is handled once all
								// three are seen and then reset, taking several items per receipt
								// in document order.
								foreach (XmlNode innyCzas in xmlCzas)
								{
								   
									if (innyCzas.Name == "itmname")
									{
										nn = convert(bezCudzyslowu(innyCzas.InnerText));
									}
									else if (innyCzas.Name == "itmtype")
									{
										licz = innyCzas.InnerText;
									}
									else if (innyCzas.Name == "itmvat")
									{
										stawkaPozycji = innyCzas.InnerText;
									}
									else if (innyCzas.Name == "po.date")
									{
										koniec = innyCzas.InnerText;
										if (pocz == "")
										{
											pocz = koniec;
										}
										if (!vuoleBR) controllaladata(innyCzas.InnerText);
									}
									else if (innyCzas.Name == "po.time")
									{
										godzinaOst = godzinaLit = innyCzas.InnerText;
										if (godzinaPocz == "")
										{
											godzinaPocz = godzinaOst;
										}
									}
									else if (innyCzas.Name == "tra.tot.v")
									{
										licz2 = innyCzas.InnerText;
									};

									if (nn != null && stawkaPozycji != null && licz != null)
									{
										// A void item with a VAT rate, in a receipt that is not
										// cancelled, counts toward RCPTVOID before filtering.
										if (stawkaPozycji != "" && licz == "void" && anul == false) RCPTVOID++;
										// An item failing the VAT filter or the case-insensitive
										// name filter is dropped without being recorded.
										if (stawkaVAT != "" && stawkaVAT != stawkaPozycji)
										{
											stawkaPozycji = null;
											nn = null;
										}
										else if (tNazwa.Text != "" && (nn.IndexOf(tNazwa.Text, StringComparison.InvariantCultureIgnoreCase)) < 0)
										{
											stawkaPozycji = null;
											nn = null;
										}
										else
										{
											// Names starting with "OPAK. ZW. #" go to the package
											// list and all others to the product list; each list
											// holds every name once.
											if (nn.StartsWith("OPAK. ZW. #"))
											{
												if (!wszystkieOpakowania.Contains(nn))
													wszystkieOpakowania.Add(nn);
											}
											else
											{
												if (!wszystkieNazwy.Contains(nn))
													wszystkieNazwy.Add(nn);
											};
											jestPasujacaPozycja = true;

											licz = null;
											stawkaPozycji = null;
											nn = null;
										};
									};
								}

								// The receipt total goes into the bucket for the hour of its last
								// po.time, and the receipt is counted once there; "14:05:33" lands
								// in bucket 14.
								if (licz2 != null)
								{

									string[] ss = licz2.Split('/');

									int ora = int.Parse(godzinaLit.Split(':')[0]);

									foreach (string sss in ss)
									{
										double ddd = double.Parse(sss.Replace('.', ','), NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL"));
										sprzedazGodzinowa[ora] += ddd;
									}
									iloscParagonowGodzinowa[ora] += 1;
								}
								godzinaLit = null;
								licz2 = null;

							};
						};

						// A day with no closed receipts counts as matching unless a name, VAT or
						// hour filter is on.
						if (ostParag == "0" && tNazwa.Text == "" && !cStawka.Checked && !jestFiltrGodzinowy)
						{
							jestPasujacaPozycja = true;
						}
						// When any filter is active, a day without a matching item gets no row.
						if (filtryOdczytu && !jestPasujacaPozycja)
						{
							continue;
						};

						string fiskaln = Lang.nie;
						if (cFiskalna == "true") fiskaln = Lang.tak;

						// The label is taken by file position; a null label is shown as
						// Lang.Nieznana_etykieta.
						string etykieta = etykietyPlikow[numerPliku - 1];
						#region etykiety
						if (etykieta == null)
						{
							etykieta = Lang.Nieznana_etykieta;
						};
						#endregion

						// With no receipts, the first-receipt number is shown as 0.
						if (ostParag == "0")
						{
							_1Parag = "0";
						};

						DaneDoby dd = new DaneDoby();
						dd.sciezkaPliku = plikRCP;
						dd.etykieta = etykieta;
						dd.nip = cNip;
						dd.numerUnikatowy = cSerial;
						dd.model = cModel;
						dd.tryb = fiskaln;
						dd.poczatekDoby = cPoczatekDoby;
						dd.poczatekDobyC = cGodzinaPoczatkuDoby;
						dd.koniecDoby = cKoniecDoby;
						dd.koniecDobyC = cGodzinaKoniecaDoby;
						dd.waluta = cWaluta;
						dd.anulParagonow = int.Parse(anulParag);
						dd.nr1 = _1Parag;
						dd.numerDoby = cNumer;
						dd.dataPocz = pocz;
						dd.godzinaPocz = godzinaPocz;
						dd.iloscParagonow = ostParag;
						dd.dataOst = koniec;
						dd.godzinaOst = godzinaOst;
						dd.anulParagonow = RCPTVOID;
						dd.sprzedazGodzinowa = sprzedazGodzinowa;
						dd.iloscParagonowGodzinowa = iloscParagonowGodzinowa;

						dd.podpisDoby = cPodpisDoby;

						string opisDoby = "";
						if (ostParag.Equals("0"))
						{
							opisDoby +=
								Lang.Zakonczonych_paragonow + "\t" + "0" +
								"\n" + Lang.Anulowanych_paragonow + "\t" + anulParag;
						}
						else
						{
							// Receipt numbers are written as receipt/day, with the day padded to 4
							// digits, so receipt 15 of day 42 shows as 15/0042.
							opisDoby +=
								Lang.Pierwszy_paragon + "\t" + _1Parag + "/" + cNumer.PadLeft(4, '0') + " (" + pocz + Lang.r_g + godzinaPocz + ")\n" +
								Lang._Ostatni_paragon + ":\t" + ostParag + "/" +
								cNumer.PadLeft(4, '0') + " (" + koniec + Lang.r_g + godzinaOst + ")\n" +
								Lang.Anulowanych_paragonow + "\t" + anulParag + ((anulParag != "0") ? " (" + Lang.na_sume + " " + sumaAnulowanych + ")" : "") + "\n" +
								Lang.Anulowanych_pozycji_w_zakonczonych_paragonach + "\t" + RCPTVOID + "";
						};

						opisDoby += "\n" + Lang._Etykieta_karty + "\t" + etykieta +
							"\n" + cNip +
							"\n" + Lang.____Numer_unikatowy + "\t" + cSerial +
							"\n" + Lang.Model + "\t" + cModel +
							"\n" + Lang.Tryb_fiskalny + "\t" + fiskaln +
							"\n" + Lang.Poczatek_doby + "\t" + cPoczatekDoby + Lang.r_g + cGodzinaPoczatkuDoby +
							"\n" + Lang.Koniec_doby + "\t" + cKoniecDoby + Lang.r_g + cGodzinaKoniecaDoby +
							"\n" + Lang._Waluta + "\t" + cWaluta;
						opisDoby += "\n" + Lang.Stawki_VAT + "\t" + cVATs;

						calkowitaIloscParagonow += ulong.Parse(ostParag);
						calkowitaIloscAnulowanychParagonow += ulong.Parse(anulParag);
						// Column order: day number, end date, serial, file path, description,
						// amount due, 0, the DaneDoby object, model and verification state.
						listaDob.Rows.Add(cNumer, cKoniecDoby, cSerial, plikRCP, opisDoby, naleznoscDoby, 0, dd, cModel, CheckState.Indeterminate);
					}
					catch (Exception exc)
					{
						fileFunctions.loguj(exc.ToString());
						if (infoDebug)
						{
							bledyOdczytu += plikRCP + ":\n" + exc.ToString();
						}
						else
						{
							bledyOdczytu += Lang.Blad_w_pliku + " " + plikRCP + "\r\n";
						};
					};
				};
				#endregion petla

				// The list is sorted before the second pass, so row i there follows the sorted
				// order.
				listaDob.Sort(listaDob.Columns[0], ListSortDirection.Ascending);
				wszystkieNazwy.Sort();

				sprzedazLaczna.Rows.Clear();

				cFiltAktywny.Checked = false;

				// These accumulators run in parallel with wszystkieNazwy, sorted just above, and
				// with wszystkieOpakowania.
				double[] tmpIl = new double[wszystkieNazwy.Count];
				double[] tmpWart = new double[wszystkieNazwy.Count];

				double[] tmpOpSprzIl = new double[wszystkieOpakowania.Count];
				double[] tmpOpZwrIl = new double[wszystkieOpakowania.Count];
				double[] tmpOpSprzWart = new double[wszystkieOpakowania.Count];
				double[] tmpOpZwrWart = new double[wszystkieOpakowania.Count];

				Thread.Sleep(500);
				ustawSplash(Lang.Czekaj_trwa_analiza, 0, listaDob.RowCount);

				daneDlaEtykiet.Clear();

				// The per-day tables are cleared so that whatever dane, daneOpakowan and platnosci
				// hold after analizaDanych(i) belongs to this row only.
				for (int i = 0; i < listaDob.RowCount; i++)
				{
					dane.Clear();
					daneOpakowan.Clear();
					linieOpakowan.Clear();

					platnosci.Clear();
					liniePlatnosci.Clear();

					analizaDanych(i);

					this.Update();
					Application.DoEvents();

					DaneDoby d = (DaneDoby)listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
					double sumaWartosciDoby = 0;

					// Element 2 of each dane entry is a value and element 1 a quantity; the values
					// add up to the day's sum.
					foreach (object[] jjj in dane.Values)
					{
						sumaWartosciDoby += (double)jjj[2];
					}

					// Dates are rearranged to yyyy.MM.dd|time so a string comparison follows time
					// order. A label keeps its latest day end and last receipt, and its earliest
					// day start and first receipt. A stored "-" for the first receipt is always
					// replaced.
					if (daneDlaEtykiet.Contains(d.etykieta))
					{
						daneEtykiety dat = (daneEtykiety)daneDlaEtykiet[d.etykieta];

						string[] dK = d.koniecDoby.Split('.');
						string conf = dK[2] + "." + dK[1] + "." + dK[0] + "|" + d.koniecDobyC;
						if (conf.CompareTo(dat.kDoby) > 0) dat.kDoby = conf;

						string[] dP = d.dataOst.Split('.');
						if (dP.Length == 3)
						{
							conf = dP[2] + "." + dP[1] + "." + dP[0] + "|" + d.godzinaOst + "|" + d.iloscParagonow + "/" + ((string)listaDob.Rows[i].Cells[(int)kolumnyDoby.numerDoby].Value).PadLeft(4, '0');
							if (dat.oParagon.CompareTo(conf) < 0) dat.oParagon = conf;
						};

						dP = d.poczatekDoby.Split('.');
						conf = dP[2] + "." + dP[1] + "." + dP[0] + "|" + d.poczatekDobyC;
						if (conf.CompareTo(dat.pDoby) < 0) dat.pDoby = conf;


						dP = d.dataPocz.Split('.');
						if (dP.Length == 3)
						{
							conf = dP[2] + "." + dP[1] + "." + dP[0] + "|" + d.godzinaPocz + "|" + d.nr1 + "/" + ((string)listaDob.Rows[i].Cells[(int)kolumnyDoby.numerDoby].Value).PadLeft(4, '0');
							if ((conf.CompareTo(dat.pParagon) < 0) || (dat.pParagon == "-")) dat.pParagon = conf;
						};

						// Currencies and fiscal modes collect as distinct values joined with '/';
						// the check is a substring test.
						if (dat.waluta.IndexOf(d.waluta) < 0) dat.waluta += "/" + d.waluta;
						if (dat.fiskalna.IndexOf(d.tryb) < 0) dat.fiskalna += "/" + d.tryb;

						dat.iloscParagonow = int.Parse(d.iloscParagonow) + dat.iloscParagonow;
						// The amount due is taken back from column 5 and parsed with
						// NumberStyles.Any in the current culture.
						dat.lacznaNaleznosc = double.Parse(listaDob.Rows[i].Cells[5].Value.ToString(), NumberStyles.Any) + dat.lacznaNaleznosc;
						dat.lacznaSumaDobowa += sumaWartosciDoby;
						dat.anulParagonow += d.anulParagonow;
						dat.anulPozycji += d.anulPozycji;

						daneDlaEtykiet[d.etykieta] = dat;
					}
					else
					{
						daneEtykiety dat = new daneEtykiety();

						// Drops the "NIP\t" prefix added when the day was read.
						dat.nip = d.nip.Remove(0, 4);
						dat.numerUnikatowy = d.numerUnikatowy;
						dat.model = d.model;
						dat.fiskalna = d.tryb;

						string[] dP = d.poczatekDoby.Split('.');
						dat.pDoby = dP[2] + "." + dP[1] + "." + dP[0] + "|" + d.poczatekDobyC;

						string[] dK = d.koniecDoby.Split('.');
						dat.kDoby = dK[2] + "." + dK[1] + "." + dK[0] + "|" + d.koniecDobyC;


						dP = d.dataPocz.Split('.');
						if (dP.Length == 3)
						{
							dat.pParagon = dP[2] + "." + dP[1] + "." + dP[0] + "|" + d.godzinaPocz + "|" + d.nr1 + "/" + ((string)listaDob.Rows[i].Cells[(int)kolumnyDoby.numerDoby].Value).PadLeft(4, '0');
						}
						else
						{
							dat.pParagon = "-";
						};


						dP = d.dataOst.Split('.');
						if (dP.Length == 3)
						{
							dat.oParagon = dP[2] + "." + dP[1] + "." + dP[0] + "|" + d.godzinaOst + "|" + d.iloscParagonow + "/" + ((string)listaDob.Rows[i].Cells[(int)kolumnyDoby.numerDoby].Value).PadLeft(4, '0');
						}
						else
						{
							dat.oParagon = "-";
						};

						dat.waluta = d.waluta;
						dat.iloscParagonow = int.Parse(d.iloscParagonow);
						dat.lacznaNaleznosc = double.Parse(listaDob.Rows[i].Cells[5].Value.ToString(), NumberStyles.Any);
						dat.lacznaSumaDobowa = sumaWartosciDoby;
						dat.anulParagonow = d.anulParagonow;
						dat.anulPozycji = d.anulPozycji;

						daneDlaEtykiet.Add(d.etykieta, dat);
					};


					// The Hashtable copies are shallow; they keep this day's entries after the
					// shared tables are cleared for the next row.
					d.sumaWartosci = sumaWartosciDoby.ToString();
					d.naleznosc = listaDob.Rows[i].Cells[5].Value.ToString();
					d.sprzedaz = new Hashtable(dane);
					d.zwroty = new Hashtable(daneOpakowan);
					d.platnosci = new Hashtable(platnosci);


					listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value = d;

					calkowitaSumaWartosci += sumaWartosciDoby;
					calkowitaSumaNaleznosci += double.Parse(listaDob.Rows[i].Cells[5].Value.ToString(), NumberStyles.Any);

					// Cancelling is also checked once per day during analysis.
					if (splash.koniec)
					{
						bledyOdczytu += Lang._Odczyt_zostal_przerwany;
						return;
					}
					ustawSplash("", i, 0);

					int iget = -1;

					// iget follows the position in wszystkieNazwy; names missing from this day's
					// dane give null and add nothing.
					foreach (string n in wszystkieNazwy)
					{
						iget++;

						object[] ee = (object[])dane[n];

						if (ee != null && ee.Length > 0)
						{
							tmpIl[iget] += (double)ee[1];
							tmpWart[iget] += (double)ee[2];
						};
					};


					// If wszystkieOpakowania has changed size since the arrays were made, all four
					// arrays are resized, keeping the sums so far and starting new entries at
					// zero.
					if (tmpOpSprzWart.Length != wszystkieOpakowania.Count)
					{
						Array.Resize<double>(ref tmpOpSprzWart, wszystkieOpakowania.Count);
						Array.Resize<double>(ref tmpOpZwrWart, wszystkieOpakowania.Count);
						Array.Resize<double>(ref tmpOpSprzIl, wszystkieOpakowania.Count);
						Array.Resize<double>(ref tmpOpZwrIl, wszystkieOpakowania.Count);
					};

					iget = -1;
					foreach (string n in wszystkieOpakowania)
					{
						iget++;

						object[] ee = (object[])daneOpakowan[n];

						if (ee != null && ee.Length > 0)
						{
							// Package entries hold sold quantity, sold value, returned quantity
							// and returned value, in that order.
							tmpOpSprzIl[iget] += (double)ee[0];
							tmpOpSprzWart[iget] += (double)ee[1];
							tmpOpZwrIl[iget] += (double)ee[2];
							tmpOpZwrWart[iget] += (double)ee[3];
						};
					}

				};

				if (!vuoleBR)
				{
					for (int i = 0; i < wszystkieNazwy.Count; i++)
					{
						// The spaces in the pattern group digits in threes, and Trim removes those
						// left in front of short numbers; 1234.5 shows as 1 234 followed by the
						// decimal part.
						sprzedazLaczna.Rows.Add(nowyWiersz(sprzedazLaczna, wszystkieNazwy[i], "",
							String.Format("{0:# ### ### ##0.#####}", tmpIl[i]).Trim(),
							String.Format("{0:# ### ### ##0.00}", tmpWart[i]).Trim()));
					}


					calkowitaSprzedazOpakowan = 0;
					calkowityZwrotOpakowan = 0;
					for (int i = 0; i < wszystkieOpakowania.Count; i++)
					{
						opakowaniaLacznie.Rows.Add(wszystkieOpakowania[i],
							String.Format("{0:# ### ### ##0.#####}", tmpOpSprzIl[i]).Trim(),
							String.Format("{0:# ### ### ##0.00}", tmpOpSprzWart[i]).Trim(),
							String.Format("{0:# ### ### ##0.#####}", tmpOpZwrIl[i]).Trim(),
							String.Format("{0:# ### ### ##0.00}", tmpOpZwrWart[i]).Trim());
						calkowitaSprzedazOpakowan += tmpOpSprzWart[i];
						calkowityZwrotOpakowan += tmpOpZwrWart[i];
					};

					wierszDoby = 0;
				};
			}
			catch (Exception exc)
			{
				fileFunctions.loguj(exc.ToString());
				bledyOdczytu += exc.ToString() + "\r\n";
			}
			finally
			{
				// Runs on every exit from the read, including errors and cancelling, so the splash
				// always closes and the form comes back to the front.
				if (splash != null && splash.Created)
				{
					zamknijSpl();
				};

				this.BringToFront();
				this.Enabled = true;

				Activate();
				this.Refresh();


				// Export and the active-filter box are enabled only when rows exist.
				if (listaDob.RowCount > 0)
				{
					eksportujToolStripMenuItem.Enabled = true;
					cFiltAktywny.Enabled = true;
				}
				else
				{
					eksportujToolStripMenuItem.Enabled = false;
					cFiltAktywny.Enabled = false;
				};
			}

			taby.SelectedTab = tabSprzedaz;
			plusButton.Enabled = true;

			// A sort the user already chose keeps its column and direction; otherwise the grid is
			// sorted by name.
			if (sprzedazLaczna.SortedColumn == null)
			{
				sprzedazLaczna.Sort(sprzedazLaczna.Columns[0], ListSortDirection.Ascending);
			}
			else
			{
				ListSortDirection dir;
				if (sprzedazLaczna.SortOrder == SortOrder.Descending)
				{
					dir = ListSortDirection.Descending;
				}
				else
				{
					dir = ListSortDirection.Ascending;
				};
				sprzedazLaczna.Sort(sprzedazLaczna.SortedColumn, dir);
			};

			if (opakowaniaLacznie.SortedColumn == null)
			{
				opakowaniaLacznie.Sort(opakowaniaLacznie.Columns[0], ListSortDirection.Ascending);
			}
			else
			{
				ListSortDirection dir;
				if (opakowaniaLacznie.SortOrder == SortOrder.Descending)
				{
					dir = ListSortDirection.Descending;
				}
				else
				{
					dir = ListSortDirection.Ascending;
				};
				opakowaniaLacznie.Sort(opakowaniaLacznie.SortedColumn, dir);
			};

			// Lists each payment form and adds a combined item only when there is more than one.
			if (wszystkiePlatnosci.Count > 0)
			{
				platnosciWCalymOkresieMenuItem.Enabled = true;

				foreach (string pw in wszystkiePlatnosci)
				{
					platnosciWCalymOkresieMenuItem.DropDownItems.Add(pw);
				};
				if (wszystkiePlatnosci.Count > 1)
				{
					platnosciWCalymOkresieMenuItem.DropDownItems.Add(new ToolStripSeparator());
					platnosciWCalymOkresieMenuItem.DropDownItems.Add(platnosciLacznie);
				}
			}
			else
			{
				platnosciWCalymOkresieMenuItem.Enabled = false;
			};



			#region uslugi czasowe
			//mniu sprzedaż wuslugach czasowych
			if (listaUslugCzasowych.Count > 0)
			{
				separatorUslugCzasowych.Visible =
				usługiCzasoweWCałymOkresieToolStripMenuItem.Visible =
				usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Visible =
					true;
				foreach (string uczac in listaUslugCzasowych)
				{
					usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Add(uczac);
				};
				if (listaUslugCzasowych.Count > 1)
				{
					usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
					usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItems.Add(uslugiCzasoweLacznie);
				}
			}
			else
			{
				separatorUslugCzasowych.Visible =
					usługiCzasoweWCałymOkresieToolStripMenuItem.Visible =
					usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Visible =
					false;
			};
			#endregion // uslugi czasowe

			// The TabCount check adds tabFiltr only once across repeated reads.
			if (taby.TabCount < 5)
			{
				taby.TabPages.Add(tabFiltr);
			};

			if (opcjeProgramu.repeatCheck == "1")
			{
				zaznaczDoby();
			};

			Activate();

			// All collected errors are shown together; with no errors, the user gets the row count
			// or a nothing-found message.
			if (bledyOdczytu != "")
			{
				if (pominieteBledy > 0)
				{
					bledyOdczytu += Lang.i_innych + ": " + pominieteBledy;
				};
				blad(Lang.Podczas_odczytu_pojawily_sie_bledy + ":\n" + bledyOdczytu);
			}
			else
			{
				if (listaDob.RowCount > 0)
				{
					info(String.Format(Lang.Odczytano__poz, listaDob.RowCount));
				}
				else
				{
					info(Lang.Nie_znaleziono_pozycji_spelniajacych_podane_wymagania);
				};
			};

			// Makes the day that was current before the read current again, matched by its number
			// in column 0.
			if (numerDobyNaLiscie != null)
			{
				foreach (DataGridViewRow row in listaDob.Rows)
				{
					if (row.Cells[0].Value.ToString() == numerDobyNaLiscie)
					{
						listaDob.CurrentCell = row.Cells[0];
						break;
					}
				}
			}

			if (vuoleBR)
			{
				mostraBR();
				return;
			};

			}
			finally
			{
				// Runs on every return, so the controls disabled at the start are always enabled
				// again.
				grupaSciezka.Enabled = true;
				grupaParametryFiltrowania.Enabled = true;
				listaDob.Enabled = true;

				if (listaDob.RowCount > 0)
				{
					// The day chosen before a repeated read stays current; its data, not the first
					// day's, fill the grids.
					listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerDoby].Selected = true;
					listaDob.CurrentRow.Selected = true;
					wpiszInfo(((string)listaDob.CurrentRow.Cells[4].Value));
					wpiszDane(listaDob.CurrentRow.Index);
				}
				else
				{
					labelInfo.Visible = false;
					labelOpakowania.Visible = false;
				};
			};
		}
	}
}
