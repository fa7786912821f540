/*
 * Turns a cash register's electronic journal into per-day figures and shows them in the form.
 * analizaDanych reads the journal text and its matching XML index, cuts out each receipt, invoice
 * or packaging printout and passes it to analizaParagonu. It then totals the resulting lines into
 * item sales (dane), packaging sales and returns (daneOpakowan), price changes (listaZmianCen),
 * VAT letters and hourly payment counters (platnosci). wpiszDane later copies one stored day from
 * daneDni into the grids, and the RowsAdded handlers colour returned or cancelled items as rows
 * arrive. Status helpers compare the daily report value with the item total, zaznaczDoby marks
 * repeated days, and the payment menu charts one payment across every listed day.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Charts one payment name, or all names added together when the clicked text equals
        /// platnosciLacznie, over every row of listaDob in the grid's current order. Each day's
        /// value is slot 24 of its long[25] array divided by 100, so a stored 12345 is plotted as
        /// 123.45.
        /// </summary>
        private void planosciWCalymOkresieMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Watcher events stay off while the modal chart is open; the finally block turns
                // them back on even if building the data or the dialog throws.
                fileWatcher.EnableRaisingEvents = false;
                String platnosc = e.ClickedItem.Text;
                double[] pobrane = new double[listaDob.RowCount];
                String[] daty = new String[listaDob.RowCount];
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // Column 6 holds the day's index into daneDni, so the right data is found even
                    // after the grid has been re-sorted.
                    int j = (int)listaDob.Rows[i].Cells[6].Value;
                    if (platnosc == platnosciLacznie)
                    {

                        // For the combined option every payment name's day total is added; a day
                        // with no payments stays 0.
                        foreach (string platnosciKey in daneDni[j].platnosci.Keys)
                        {
                            pobrane[i] += ((long[])daneDni[j].platnosci[platnosciKey])[24] / 100.0;
                        }

                    }
                    else
                    {
                        // A day without the chosen payment is charted as 0 instead of being
                        // skipped, which keeps daty and pobrane the same length and aligned.
                        if (daneDni[j].platnosci.ContainsKey(platnosc))
                        {
                            pobrane[i] = ((long[])daneDni[j].platnosci[platnosc])[24] / 100.0;
                        }
                        else
                        {
                            pobrane[i] = 0;
                        }
                    }
                    // The axis label comes from column 1, the day.month.year text that the
                    // column-1 sort also splits.
                    daty[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }
                Wykres w = new Wykres(daty, pobrane, "Płatność \"" + platnosc + "\"");
                w.ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }
        /// <summary>
        /// Checks each pair of rows once and gives both rows of any equal pair the repeated-day
        /// colours. Only colours are set here, so a row that is no longer repeated keeps whatever
        /// colour it already had.
        /// </summary>
        private void zaznaczDoby()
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
        /// Two rows are the same day when the text of their first three cells matches exactly; a
        /// null Value in any of those cells throws at ToString.
        /// </summary>
        private bool rowne(DataGridViewRow r1, DataGridViewRow r2)
        {
            for (int i = 0; i < 3; i++)
                if (r1.Cells[i].Value.ToString() != r2.Cells[i].Value.ToString())
                    return false;
            return true;
        }

        /// <summary>
        /// Every row added to sprzedazLaczna gets a return flag in column 4: true when its name is
        /// in anulowaneNazwy, false otherwise. The cancellation colours are applied only when the
        /// cancelCheck option is "1", but the flag is set either way.
        /// </summary>
        private void sprzedazLaczna_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridViewRow wiersz = sprzedazLaczna.Rows[e.RowIndex];
            if (anulowaneNazwy.Contains((string)wiersz.Cells[0].Value))
            {
                if (opcjeProgramu.cancelCheck == "1")
                {
                    wiersz.DefaultCellStyle.BackColor = kolorAnulowany;
                    wiersz.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                }
                wiersz.Cells[4].Value = true;
            }
            else
                wiersz.Cells[4].Value = false;
        }
        
      /// <summary>
      /// Custom sort for two columns; for any other column Handled stays false and the grid uses
      /// its default comparison.
      /// </summary>
      private void listaDob_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
      {
        if (e.Column == listaDob.Columns[0])
        {
          int val1 = 0, val2 = 0;
          // Column 0 is compared as whole numbers so that 10 sorts after 9; Int32.Parse throws if
          // the cell holds anything other than an integer.
          val1 = Int32.Parse(listaDob.Rows[e.RowIndex1].Cells[0].Value.ToString());
          val2 = Int32.Parse(listaDob.Rows[e.RowIndex2].Cells[0].Value.ToString());
          if (val1 < val2)
            e.SortResult = -1;
          else if (val1 == val2)
            e.SortResult = 0;
          else e.SortResult = 1;
          e.Handled = true;
        }
        else if (e.Column == listaDob.Columns[1])
        {
          string val1 = "";
          string val2 = "";
          val1 = listaDob.Rows[e.RowIndex1].Cells[1].Value.ToString();
          val2 = listaDob.Rows[e.RowIndex2].Cells[1].Value.ToString();
          // The dd.mm.yyyy text is rebuilt as yyyymmdd so that plain string comparison gives
          // chronological order; a value with fewer than three dot-separated parts makes tb[2]
          // throw.
          string[] tb1 = val1.Split(new Char[] { '.' });
          string[] tb2 = val2.Split(new Char[] { '.' });
          val1 = tb1[2] + tb1[1] + tb1[0];
          val2 = tb2[2] + tb2[1] + tb2[0];
          e.SortResult = val1.CompareTo(val2);
          e.Handled = true;
        }
      }



        /// <summary>
        /// Re-encodes text from ISO 8859-2 bytes into the system's default ANSI code page and then
        /// replaces every '|' with 'Ś', the same replacement analizaDanych applies to journal text.
        /// Characters missing from either code page come out as the encoder's fallback character.
        /// </summary>
        string convert(String iso)
        {
            Encoding iso_= Encoding.GetEncoding("ISO8859-2");
            Encoding win= Encoding.Default;
            byte[] siso  = iso_.GetBytes(iso);
            byte[] swin = Encoding.Convert(iso_, win, siso);            
            string rswin = win.GetString(swin);
            rswin = rswin.Replace('|', 'Ś');
            return rswin;
        }
        /// <summary>
        /// Converts the other way, from the default code page to ISO 8859-2, without any '|'
        /// handling. A '|' that went through convert comes back from here as 'Ś', so the two
        /// methods are not exact inverses.
        /// </summary>
        string convertW(String win)
        {
            Encoding iso_ = Encoding.GetEncoding("ISO8859-2");
            Encoding win_ = Encoding.Default;
            byte[] iso = win_.GetBytes(win);
            byte[] swin = Encoding.Convert(win_, iso_, iso);
            string wiso = iso_.GetString(swin);
            return wiso;
        }
        /// <summary>
        /// Writes the selected day's report total and its item value sum to the status line and
        /// highlights a mismatch in bold red, adding a note when the read filter is on. Any
        /// exception is logged and the status is cleared.
        /// </summary>
        void wpiszStatus()
        {
            try
            {
                // The row read below is wybranyRzad; CurrentRow is only tested for null.
                if (listaDob.RowCount == 0 || listaDob.CurrentRow == null) return;

                int rowIndex = (int)listaDob.Rows[wybranyRzad].Cells[6].Value;
                // The spaces in the format pattern are literal, so a short number leaves leading
                // spaces that Trim removes; 1234.5 becomes "1 234" followed by the culture's
                // decimal separator and "50". Both values are rounded to two decimals before the
                // strings are compared, so differences below a hundredth are not shown as a
                // mismatch.
                string sw = string.Format("{0:# ### ##0.00}", (double.Parse(daneDni[rowIndex].sumaWartosci))
                        , NumberStyles.Any).Trim();
                string naleznosc = string.Format("{0:# ### ##0.00}", (double.Parse(daneDni[rowIndex].naleznosc))
                        , NumberStyles.Any).Trim();
                ustawStatus("Wartość raportu dobowego: " + naleznosc + ". Suma wartości (bez rabatów i narzutów na paragon): " + sw);
                if (sw != naleznosc)
                {
                    status.ForeColor = Color.Red;
                    status.Font = new Font("Tahoma", 9, FontStyle.Bold);
                    if (filtrOdczytu) status.Text += " (Zastosowano filtr odczytu)";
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
        /// Adds the packaging sales value (column 2) and return value (column 4) over all rows by
        /// parsing the displayed text back into numbers; an empty grid gives 0 and 0. A parse
        /// failure is logged and clears the status.
        /// </summary>
        void wpiszStatusOpakowan()
        {
            try
            {
                double sprzedaz, zwroty;
                sprzedaz = zwroty = 0;
                for (int i = 0; i < opakowania.RowCount; i++)
                {
                    sprzedaz += double.Parse(opakowania.Rows[i].Cells[2].Value.ToString(), NumberStyles.Any);
                    zwroty += double.Parse(opakowania.Rows[i].Cells[4].Value.ToString(), NumberStyles.Any);
                }
                ustawStatus("Wartość sprzedaży opakowań: " + string.Format("{0:# ### ### ##0.00}", sprzedaz).Trim()
                 + ". Wartość zwrotów opakowań: " + string.Format("{0:# ### ### ##0.00}", zwroty).Trim());
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                ustawStatus("");
            }
        }
       
        /// <summary>
        /// Shows one listaDob row's day in the item and packaging grids. It clears the grids and
        /// working collections, copies the stored tables, fills and re-sorts both grids and selects
        /// their first row. It then refreshes the status for the visible tab and reapplies an
        /// active filter.
        /// </summary>
        void wpiszDane(int wiersz)
        {
            // When vuoleBR is set only the info area is cleared and none of the grids are touched.
            if (vuoleBR)
            {
                wpiszInfo("");
                return;
            }
            if (listaDob.RowCount == 0) return;
            daneTowarow.Rows.Clear();
            linieParagonowe.Clear();
            dane.Clear();
            daneOpakowan.Clear();
            opakowania.Rows.Clear();
            linieOpakowan.Clear();
            if (listaDob.RowCount == 0) return;
            // With no selection (a negative index) the first row is used and selected.
            if (wiersz < 0)
            {
                wiersz = 0;
                listaDob.Rows[0].Selected = true;
            }
            int rowIndex = (int)listaDob.Rows[wiersz].Cells[6].Value;
            wpiszInfo(listaDob.Rows[wiersz].Cells[4].Value.ToString());
            // Days without parsed sales show a message and stop here with empty grids and an empty
            // status.
            if (daneDni != null && rowIndex < daneDni.Length && daneDni[rowIndex].sprzedaz != null)
            {
                // new Hashtable(...) builds separate tables holding the same entries, so adding or
                // removing keys in dane or daneOpakowan leaves daneDni unchanged; the object[]
                // values are shared.
                dane = new Hashtable(daneDni[rowIndex].sprzedaz);
                daneOpakowan = new Hashtable(daneDni[rowIndex].zwroty);
                labelInfo.Visible = false;
            }
            else
            {
                labelInfo.Text = "Brak danych dla tej doby";
                labelInfo.Visible = true;
                ustawStatus("");
                return;
            }
            double lacznie = double.Parse(daneDni[rowIndex].sumaWartosci, NumberStyles.Any);

            foreach (String tw in dane.Keys)
            {
              object[] wartosci = (object[])dane[tw];
              // A sales entry is {VAT letters text, quantity, value, return flag}; quantity is
              // shown with up to five decimals and value with two. The flag goes to column 4,
              // which daneTowarow_RowsAdded reads.
              daneTowarow.Rows.Add(new object[] { tw, wartosci[0], 
                            string.Format("{0:# ### ### ##0.#####}", wartosci[1]).Trim(), 
                            string.Format("{0:# ### ### ##0.00}", wartosci[2]).Trim(), 
                            wartosci[3]});
            }
            if (daneTowarow.RowCount > 0)
              labelInfo.Visible = false;
            else
            {
              labelInfo.Text = "Brak zakończonych paragonów";
              labelInfo.Visible = true;
            }
            wpisanoNazwy = true;
            // Rows arrive in hashtable order, which has no fixed order, so the grid is sorted
            // again: by name ascending the first time, otherwise by the user's last column and
            // direction.
            if (daneTowarow.SortedColumn == null)
              daneTowarow.Sort(daneTowarow.Columns[0], ListSortDirection.Ascending);
            else
            {
              ListSortDirection direction;
              if (daneTowarow.SortOrder == SortOrder.Descending)
                direction = ListSortDirection.Descending;
              else
                direction = ListSortDirection.Ascending;
              daneTowarow.Sort(daneTowarow.SortedColumn, direction);
            }
            daneTowarow.ClearSelection();
            if (daneTowarow.RowCount > 0)
            {
              daneTowarow.Rows[0].Selected = true;
              daneTowarow.CurrentCell = daneTowarow.Rows[0].Cells[0];
            }

//          opakowania
            foreach (String tw in daneOpakowan.Keys)
            {
                object[] wartosci = (object[])daneOpakowan[tw];
                // A packaging entry is {sold quantity, sold value, returned quantity, returned
                // value}.
                opakowania.Rows.Add(new object[] { tw,
                            string.Format("{0:# ### ### ##0.###}", wartosci[0]).Trim(), 
                            string.Format("{0:# ### ### ##0.00}", wartosci[1]).Trim(), 
                            string.Format("{0:# ### ### ##0.###}", wartosci[2]).Trim(),
                            string.Format("{0:# ### ### ##0.00}", wartosci[3]).Trim()});
            }
            if (opakowania.SortedColumn == null)
                opakowania.Sort(opakowania.Columns[0], ListSortDirection.Ascending);
            else
            {
                ListSortDirection direction;
                if (opakowania.SortOrder == SortOrder.Descending)
                    direction = ListSortDirection.Descending;
                else
                    direction = ListSortDirection.Ascending;
                opakowania.Sort(opakowania.SortedColumn, direction);
            }
            opakowania.ClearSelection();
            if (opakowania.RowCount > 0)
            {
                opakowania.Rows[0].Selected = true;
                labelOpakowania.Visible = false;
            }
            else
                labelOpakowania.Visible = true;
            wpisanoOpakowania = true;
            // Only the status for the tab currently shown is refreshed; switching tabs is expected
            // to refresh the other one.
            if (taby.SelectedTab == tabSprzedaz)
                wpiszStatus();
            else if (taby.SelectedTab == tabOpakowania)
                wpiszStatusOpakowan();
            if (filtrAktywny)
                zastosujFiltr(false);
        }

       private void daneTowarow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

            DataGridViewRow wiersz = daneTowarow.Rows[e.RowIndex];
            // Column 4 always holds the bool written by wpiszDane, so the cast holds; the colours
            // appear only when cancelCheck is "1".
            if ((bool)wiersz.Cells[4].Value && opcjeProgramu.cancelCheck == "1" )
            {
                wiersz.DefaultCellStyle.BackColor = kolorAnulowany;
                wiersz.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
            }

        }
        /// <summary>
        /// Parses one day's journal: the printout text file named in column 3 and the XML file with
        /// the same name and a .xml extension. Results are added to dane, daneOpakowan, platnosci,
        /// linieParagonowe and the other collections without clearing them first, so the caller
        /// must reset them (see wpiszDane) or totals from an earlier run are counted again.
        /// </summary>
        void analizaDanych(int wiersz)
        {
          String plik = listaDob.Rows[wiersz].Cells[3].Value.ToString();
            String dane;
            String xmlFormatki = "";
            XmlDocument xmlFormat;
            bool anulowany = false;
            Encoding iso= Encoding.GetEncoding("ISO8859-2");
            Encoding win = Encoding.Default;
            using (StreamReader sr = new StreamReader(plik,iso))
            {                               
                dane = sr.ReadToEnd(); 
                sr.Close();
            }
              // The character-for-character replacement keeps the text length, so the Begin and
              // End positions from the XML still point at the same printout.
              dane = dane.Replace('|', 'Ś');
            try
            {
                xmlFormatki = Path.ChangeExtension(plik, "xml");
                xmlFormat = new XmlDocument();
                // A missing or unreadable XML index is logged and reported, and the method returns
                // without adding anything.
                xmlFormat.Load(xmlFormatki);
            }
            catch (Exception f)
            {
                fileFunctions.loguj(f.ToString());
                blad("Brak pliku " + xmlFormatki);
                return;
            }
            XmlNodeList transakcje = xmlFormat.GetElementsByTagName("Action");
            foreach (XmlNode node in transakcje)
            {
                string printType = node.Attributes.GetNamedItem("PrintoutName").InnerText;

                // Only receipts, invoices and packaging printouts are counted; every other action
                // type is skipped.
                if (printType != "rcpt" && printType != "inv" && printType != "package")
                    continue;
                anulowany = false;
                // Cancelled actions are dropped unless uwzgledniajAnulowane is set; when kept,
                // each of their lines is turned into a zero-value +1 and −1 pair further down.
                if (node.Attributes.GetNamedItem("Canceled").InnerText == "Y")
                {
                    anulowany = true;
                    if (!uwzgledniajAnulowane)
                        continue;
                }
                int poczatek = int.Parse(node.Attributes.GetNamedItem("BeginPosition").InnerText);
                int koniec = int.Parse(node.Attributes.GetNamedItem("EndPosition").InnerText);
                // Begin and End are character offsets into the decoded text; positions past its
                // end make Substring throw.
                string wydruk = dane.Substring(poczatek, koniec - poczatek);
                List<string> nazwyTowarow = new List<string>();
                List<string> zmianyCen = new List<string>();
                XmlNodeList nody = node.ChildNodes;
                String nazwa = null;
                String stawka = null;

                // With the hour filter on, the first po.time child decides. The action is kept
                // only when porownaj(godzOd, time) <= 0 and porownaj(godzDo, time) >= 0. An action
                // without po.time is kept.
                if (jestFiltrGodzinowy)
                {
                    bool pominac = false;
                    foreach (XmlNode node2 in nody)
                    {
                        if (node2.Name == "po.time")
                        {
                            string gg = node2.InnerText;
                            if (porownaj(godzOd, gg) <= 0 && porownaj(godzDo, gg) >= 0) break;
                            pominac = true;
                            break;
                        }
                    }
                    if (pominac) continue;
                }
                // Walks the children in order and pairs each itmname with the next itmvat. Once a
                // pair is complete it is stored as "name|rate", but only if the name is a known
                // item or packaging and the rate matches stawkaVAT (an empty stawkaVAT accepts any
                // rate). The pair is reset after every decision and duplicates are stored once.
                foreach (XmlNode node2 in nody)
                {
                    if (node2.Name == "po.time")
                        godzinaParagonu = node2.InnerText;
                    if (node2.Name == "po.date")
                        dataDobyDoListy = node2.InnerText;
                    if (node2.Name == "itmname")
                        nazwa = bezCudzyslowu(node2.InnerText);
                    if (node2.Name == "itmvat")
                        stawka = node2.InnerText;

                    if (nazwa != null && stawka != null && wartosc != null)
                    {
                        if (!wszystkieNazwy.Contains(nazwa) && !wszystkieOpakowania.Contains(nazwa))
                        {
                            stawka = null;
                            nazwa = null;
                        }
                        else
                        {
                            if (stawkaVAT != "" && stawkaVAT != stawka)
                            {
                                stawka = null;
                                nazwa = null;
                            }
                            else
                            {
                                string linia = nazwa + "|" + stawka;
                                if (nazwyTowarow.IndexOf(linia) < 0)
                                   nazwyTowarow.Add(linia);
                                stawka = null;
                                nazwa = null;
                            }
                        }

                    }

                }
                // The returnable-packaging name is always added so that analizaParagonu can
                // recognise it in every printout.
                if (!nazwyTowarow.Contains("OPAK.ZWROTNE #"))
                    nazwyTowarow.Add("OPAK.ZWROTNE #");

                //KOD KASY
                XmlNodeList pkos = xmlFormat.GetElementsByTagName("Info");
                // The model and end date come from the first Info element, and it is re-read for
                // every action. The flag passed to analizaParagonu is true when the model text
                // contains "10" or "ZETA".
                string kod = pkos.Item(0).Attributes.GetNamedItem("model").InnerText;
                dataDobyDoListy = pkos.Item(0).Attributes.GetNamedItem("end.date").InnerText;

                analizaParagonu(wydruk, nazwyTowarow, (kod.IndexOf("10") >= 0 || kod.IndexOf("ZETA") >= 0));
                // Receipt lines are kept only if their second '\0'-separated field ends with a
                // letter; lines whose field ends in a digit or symbol are dropped.
                if (printType == "rcpt") //paragon
                {
                    string[] t = new string[tmp.Count];
                    tmp.CopyTo(t);
                    tmp.Clear();
                    foreach (string s in t)
                    {
                        string ostSlowo=  s.Split('\0')[1].Trim(); 
                        Char endChar = ostSlowo[ostSlowo.Length - 1];
                        if (char.IsLetter(endChar))
                          tmp.Add(s);
                    }
                }
                // Invoice lines are rebuilt as "name\0qty * 0=price rate\0date, time". The rate
                // comes from the XML pairs when the name matches, otherwise the rate returned by
                // podzielNazwe is kept.
                if (printType == "inv") //faktura
                {
                    string[] t = new string[tmp.Count];
                    tmp.CopyTo(t);
                    tmp.Clear();
                    foreach (string s in t)
                    {
                        string nazwaTowaru = "";
                        string stawkaVat = "";
                        string ilosc = "";
                        string cenaSprzedazy = "";
                        string wartoscSprzedazy = "";
                        podzielNazwe(s, out nazwaTowaru, out stawkaVat, out ilosc, out wartoscSprzedazy, out cenaSprzedazy);
                        foreach (string s2 in nazwyTowarow) // dopasowanie stawki VAT
                        {
                            string[] ss2 = s2.Split('|');
                            if (nazwaTowaru == ss2[0])
                                stawkaVat = ss2[1];
                        }
                        tmp.Add(nazwaTowaru + "\0" + ilosc + " * 0=" + cenaSprzedazy + " " + stawkaVat
                            + "\0" 
                            +dataDobyDoListy +", " +godzinaParagonu);
                    }
                }
                // A cancelled printout is recorded as two zero-value lines per item with
                // quantities 1 and −1. The net quantity and value stay unchanged, but the −1 line
                // later sets the item's return flag and adds it to anulowaneNazwy.
                if (anulowany)
                {
                    string nt, vat, il, wart, cena;
                    nt = vat = il = wart = cena = "";
                    foreach (string wiersz3 in tmp)
                    {
                        podzielNazwe(wiersz3, out nt, out vat, out il, out cena, out wart);
                        linieParagonowe.Add(nt + "\01 * 0=0 " + vat +  "\0" + dataDobyDoListy +", " +godzinaParagonu);
                        linieParagonowe.Add(nt + "\0-1 * 0=0 " + vat + "\0" + dataDobyDoListy +", " +godzinaParagonu);
                    }
                    tmp.Clear();
                }
                else
                {
                    linieParagonowe.AddRange(tmp);
                    tmp.Clear();

                }
            }
            // Totals all collected printout lines; the third '\0' field is the "date, time" text
            // attached to each line.
            foreach (string s in linieParagonowe)
            {
                string nazwaTw = "";
                string stawkaTw = "";
                string il = "";
                string wart = "";
                string ce = "";          
                podzielNazwe(s, out nazwaTw, out stawkaTw, out il, out ce, out wart);
                string data = s.Split('\0')[2];
                // Lines with a non-empty, non-zero value in this field are recorded as a price
                // change for the item, keeping date, rate and quantity.
                if(ce != "" && double.Parse(ce) !=0 )
                {
                    if (listaZmianCen.ContainsKey(nazwaTw))
                    {
                        List<zmianaCeny> lista2 = (List<zmianaCeny>)listaZmianCen[nazwaTw];
                        zmianaCeny z = new zmianaCeny();
                        z.data= data;
                        z.cena = ce;
                        z.stawkaVat = stawkaTw;
                        z.ilosc = il;
                        lista2.Add(z);
                    }
                    else
                    {
                        zmianaCeny z = new zmianaCeny();
                        z.data = data;
                        z.cena = ce;
                        z.stawkaVat = stawkaTw;
                        z.ilosc = il;
                        List<zmianaCeny> nowaLista = new List<zmianaCeny>();
                        nowaLista.Add(z);
                        listaZmianCen.Add(nazwaTw, nowaLista);
                    }
                }
                if (wszystkieStawki.ContainsKey(nazwaTw))
                {
                    // The VAT letter is stored as a number with A=1, B=2 and so on, and the last
                    // line seen wins; an empty rate makes stawkaTw[0] throw.
                    wszystkieStawki[nazwaTw] = (byte)(stawkaTw[0] - 'A' + 1);

                }
                else
                    wszystkieStawki.Add(nazwaTw, (byte)(stawkaTw[0] - 'A' + 1));
                // Only names in wszystkieNazwy are totalled. A new rate is appended with "/", so A
                // followed by B gives "A/B"; the substring test also means a rate already inside
                // the text is not added twice.
                if (wszystkieNazwy.Contains(nazwaTw))
                {
                    if (this.dane.ContainsKey(nazwaTw))
                    {
                        object[] wartosci = (object[])this.dane[nazwaTw];
                        String stawkiVAT = (String)wartosci[0];
                        Double ile = (double)wartosci[1];
                        Double wartoscSprzedazy = (double)wartosci[2];
                        Boolean zwrot = (bool)wartosci[3];
                        if (stawkiVAT.IndexOf(stawkaTw) < 0)
                            stawkiVAT = stawkiVAT + "/" + stawkaTw;
                        double dIle = double.Parse(il, NumberStyles.Any);
                        double dValue = double.Parse(wart, NumberStyles.Any);
                        // A negative value with a positive quantity counts as a negative quantity:
                        // quantity 2 with value −5.00 adds −2. Any negative quantity sets the
                        // return flag and records the name in anulowaneNazwy.
                        if (dValue < 0 && dIle > 0)
                            dIle = -dIle;
                        ile += dIle;
                        wartoscSprzedazy += double.Parse(wart, NumberStyles.Any);
                        if (dIle < 0)
                        {
                            zwrot = true;
                            anulowaneNazwy.Add(nazwaTw);
                        }
                        this.dane[nazwaTw] = new object[] { stawkiVAT, ile, wartoscSprzedazy, zwrot };
                    }
                    else
                    {
                        double dIle = double.Parse(il, NumberStyles.Any);
                        double dValue = double.Parse(wart, NumberStyles.Any);
                        if (dValue < 0 && dIle > 0)
                            dIle = -dIle;
                        this.dane.Add(nazwaTw, new object[] { stawkaTw, dIle, (double.Parse(wart, NumberStyles.Any)), dIle < 0 });
                        if (dIle < 0)
                            anulowaneNazwy.Add(nazwaTw);
                    }
                }
            }
            // Packaging lines: a positive quantity adds to sales, while zero or negative adds
            // absolute values to returns. For example −3 with −1.50 adds 3 and 1.50 to the
            // returned quantity and value. Unseen packaging names are added to
            // wszystkieOpakowania.
            foreach (string s in linieOpakowan)
            {
                string nazwaTw = "";
                string stawkaTw = "";
                string il = "";
                string wart = "";
                string zwroc = "";
                podzielNazwe(s, out nazwaTw, out stawkaTw, out il, out zwroc, out wart);

                if (!wszystkieOpakowania.Contains(nazwaTw))
                    wszystkieOpakowania.Add(nazwaTw);
                if (daneOpakowan.ContainsKey(nazwaTw))
                {
                    object[] wartosci = (object[])daneOpakowan[nazwaTw];
                    Double sprzedaz = (double)wartosci[0];
                    Double wartoscSprzedazy = (double)wartosci[1];
                    Double zwroty = (double)wartosci[2];
                    Double wartoscZwrotow = (double)wartosci[3];

                    if (double.Parse(il, NumberStyles.Any) > 0)
                    {
                        daneOpakowan[nazwaTw] = new object[] { sprzedaz + double.Parse(il, NumberStyles.Any),
                          wartoscSprzedazy + double.Parse(wart, NumberStyles.Any), zwroty, wartoscZwrotow};
                    }
                    else
                    {

                        daneOpakowan[nazwaTw] = new object[] { sprzedaz, wartoscSprzedazy,
                            zwroty + Math.Abs(double.Parse(il, NumberStyles.Any)),
                        wartoscZwrotow + Math.Abs(double.Parse(wart, NumberStyles.Any))};
                    }
                }
                else
                {

                    if (double.Parse(il, NumberStyles.Any) > 0)
                        daneOpakowan.Add(nazwaTw, new object[] { double.Parse(il, NumberStyles.Any), double.Parse(wart, NumberStyles.Any), 0.00, 0.00 });
                    else
                        daneOpakowan.Add(nazwaTw, new object[] { 0.00, 0.00, Math.Abs(double.Parse(il, NumberStyles.Any)),
                        Math.Abs(double.Parse(wart, NumberStyles.Any))});
                }

            }
            // Each item's price changes are ordered by comparing their "date, time" text as
            // strings.
            foreach (string s3 in listaZmianCen.Keys)
            {
                List<zmianaCeny> lista2 = (List<zmianaCeny>)listaZmianCen[s3];
                lista2.Sort(delegate(zmianaCeny z1, zmianaCeny z2)
                            {  return z1.data.CompareTo(z2.data); }); 
            }
            // Payment lines are used only when their first field ends with a digit. If the last
            // token also has letters, for example "12,50EUR", the letters become a separate token
            // inserted at index Count−2 and the digits stay last. So
            // ["ZAPŁACONO","GOTÓWKA","12,50EUR"] becomes ["ZAPŁACONO","EUR","GOTÓWKA","1250"].
            foreach (string s in liniePlatnosci)
            {
                string[] tb = s.Split('\0');
                if (char.IsDigit(tb[0][tb[0].Length - 1]))
                {
                    string[] trescPlatnosci = tb[0].Split(' ');
                    string iloscWaluty = Regex.Replace(trescPlatnosci[trescPlatnosci.Length - 1], "[^A-Za-z]", "");
                    if (iloscWaluty.Length > 0)
                    {
                        List<string> nowaTrescPlatnosci = new List<string>();
                        nowaTrescPlatnosci.AddRange(trescPlatnosci);
                        nowaTrescPlatnosci[nowaTrescPlatnosci.Count - 1] =
                            Regex.Replace(trescPlatnosci[trescPlatnosci.Length - 1], "[^0-9]", "");
                        nowaTrescPlatnosci.Insert(nowaTrescPlatnosci.Count - 2, iloscWaluty);
                        trescPlatnosci = nowaTrescPlatnosci.ToArray();
                    }
                    // The hour before ':' in the third field chooses counter slot 0–23 of the
                    // payment's long[25].
                    int ind = int.Parse(tb[2].Split(':')[0]);
                    // The name is built from the tokens between the first and the last, skipping
                    // empty ones and any containing XXXX (any case) or ****. Each kept token is
                    // followed by a space, so keys end with a space, such as "GOTÓWKA ". Only the
                    // digits of the amount are kept, so "12,50" adds 1250 hundredths.
                    if (trescPlatnosci[0] == "ZAPŁACONO" || trescPlatnosci[0] == "ZAPŁ.")
                    {
                        string nazwaPlatnosci = "";
                        for (int i = 1; i < trescPlatnosci.Length - 1; i++)
                        {
                            if (trescPlatnosci[i] != ""
                               && trescPlatnosci[i].IndexOf("XXXX", 0, StringComparison.InvariantCultureIgnoreCase) < 0
                               && trescPlatnosci[i].IndexOf("****", 0) < 0)
                                nazwaPlatnosci += trescPlatnosci[i] + ' ';

                        }
                        if (!platnosci.ContainsKey(nazwaPlatnosci))
                            platnosci.Add(nazwaPlatnosci, new long[25]);
                        ((long[])platnosci[nazwaPlatnosci])[ind] += long.Parse(Regex.Replace(trescPlatnosci[trescPlatnosci.Length - 1],
                            "[^0-9]", ""));
                    }
                    else // wplata
                    {
                        // Any other line subtracts its amount from a cash entry for its currency,
                        // which is token 2 when non-empty and token 1 otherwise. The method first
                        // searches this day's names starting with "GOTÓWK" for a later word equal
                        // to the currency. Failing that, it searches every name seen so far for
                        // one containing the currency, where the last match wins. Failing both, it
                        // creates "GOTÓWKA <currency> ".
                        string nazwaPlatnosci = "";
                        string waluta = trescPlatnosci[1];
                        if (trescPlatnosci[2] != "")
                            waluta = trescPlatnosci[2];
                        foreach (string p in platnosci.Keys)
                        { // szukaj w odrebnie zapisanych platnosciach
                            if (p.StartsWith("GOTÓWK"))
                            {
                                string[] w1 = p.Split(' ');
                                for (int i = 1; i < w1.Length; i++)
                                {
                                    if (w1[i] == waluta)
                                    {
                                        nazwaPlatnosci = p;
                                        break;
                                    }
                                }
                            }
                            if (nazwaPlatnosci != "")
                                break;
                        }
                        if (nazwaPlatnosci == "")
                        {
                            foreach (string p in wszystkiePlatnosci)
                            { // szukaj w odrebnie zapisanych platnosciach
                                if (p.StartsWith("GOTÓWK") && p.IndexOf(waluta) > 0)
                                {
                                    nazwaPlatnosci = p;
                                }
                            }
                            if (nazwaPlatnosci == "")
                                nazwaPlatnosci = "GOTÓWKA " + waluta + ' ';
                            platnosci.Add(nazwaPlatnosci, new long[25]);
                        }
                        ((long[])platnosci[nazwaPlatnosci])[ind] -= long.Parse(Regex.Replace(trescPlatnosci[trescPlatnosci.Length - 1],
                            "[^0-9]", ""));
                    }
                }
            }
            // Slot 24 is increased by the sum of hours 0–23, so it is the day total only when it
            // starts at zero, as new arrays do. Every name is also remembered in
            // wszystkiePlatnosci for the payment menu.
            foreach (string s in platnosci.Keys)
            {
                if (!wszystkiePlatnosci.Contains(s))
                    wszystkiePlatnosci.Add(s);
                for (int i = 0; i < 24; i++)
                    ((long[])platnosci[s])[24] += ((long[])platnosci[s])[i];
            }

        }
        /// <summary>
        /// Rebuilds printable text from a printout by removing ESC (0x1B) sequences. ESC ! skips
        /// one parameter byte and ESC " skips two. ESC % reads a count byte minus 32 and a
        /// character and repeats that character, drawing byte 0xFE as '-'; count byte 37 gives five
        /// copies. Any other ESC code drops only the code byte. Lines are rejoined with "\n".
        /// </summary>
        string paragonRzeczywisty(string wydruk)
        {
            string wynik = "";
            string[] wydrukTab = wydruk.Split(new char[] { '\n' });
            foreach (string linia in wydrukTab)
            {
                if (linia.EndsWith("\r"))
                    linia.Substring(0, linia.Length - 1);

                byte[] lin = Encoding.Default.GetBytes(linia);
                string linia2 = "";
                int v=-1;
                // v is advanced before each read and by the sequence handlers, so the loop ends
                // once the last byte has been consumed.
                while(v< lin.Length-1)
                {
                    byte c = lin[++v];
                    if (c == 0x1B)
                    {
                        c = lin[++v];
                        switch (c)
                        {
                            case 33:// ! font size
                                v++;
                                continue;
                            case 34: // " magnify
                                v++;
                                v++;
                                continue;
                            case 37: //%
                                byte ile = (byte)(lin[++v]-32);
                                byte ch =  lin[++v];
                                char ch2 = linia[v];
                                if (ch == 0xFE)
                                    ch2 = '-';
                                while (ile-- > 0)
                                    linia2 = linia2 + ch2;
                                continue;
                        }
                        continue;
                    }
                    linia2 = linia2 + linia[v];
                }
                wynik +=linia2 +"\n";
            }
            return wynik;
        }

    }
}
