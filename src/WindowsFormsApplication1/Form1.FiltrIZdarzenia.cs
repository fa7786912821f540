/*
 * Filters, navigates and summarises the grids of day-report data. zastosujFiltr rebuilds the
 * tables through pokazDanewTabelach and then hides rows in the per-day and, optionally, the total
 * grids, using the shared filter fields nazwaFiltrowana, iloscMin/iloscMax, wartoscMin/wartoscMax
 * and pozycjeAnulowane. Double-clicking a total grid gathers one product's entries across all days
 * from daneDni and shows them in a dialog. If a day is picked there, the handler selects that day
 * in listaDob, waits for the day grids to be refilled (signalled through wpisanoNazwy or
 * wpisanoOpakowania) and then selects the product row. All folder-watcher events go through
 * zmianaPliku, guarded by wZmianie. The remaining handlers restrict filter boxes to numeric input,
 * apply settings colours, manage the floating filter window and print per-rate sums.
 */
using WindowsFormsApplication1.Properties;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// czyWszysko also decides whether the total grids are filtered and re-sorted. The
        /// asterisks added to the tab captions mark that a filter is in effect. Rows start from
        /// whatever pokazDanewTabelach produced, and the checks on the sale grids below only ever
        /// hide rows.
        /// </summary>
        private void zastosujFiltr(bool czyWszysko)
        {
            // Pending window messages are processed before the tables are rebuilt.
            Application.DoEvents();
            pokazDanewTabelach(czyWszysko);
            tabSprzedaz.Text = "Sprzedaż*";
            tabOpakowania.Text = "Opak. zwr.*";
            tabLaczna.Text = "Sprzedaż całkowita*";
            tabOpakowaniaLacznie.Text = "Opak. zwr. łącznie*";
            DataGridViewRow rzad;
            for (int i = 0; i < daneTowarow.ColumnCount; i++)
            {
                for (int n = 0; n < daneTowarow.RowCount; n++)
                {
                    rzad = daneTowarow.Rows[n];
                    // When pozycjeAnulowane is set, only rows whose cell 4 holds true stay
                    // visible. Any other row is hidden and skips the remaining checks. The cast
                    // requires cell 4 to hold a boxed bool.
                    if (pozycjeAnulowane && !(bool)rzad.Cells[4].Value)
                    {
                        rzad.Visible = false;
                        continue;
                    }
                    string nazwaTowaru = rzad.Cells[0].Value.ToString();
                    // An empty nazwaFiltrowana means there is no name filter, so sprawdzNazwe is
                    // not consulted.
                    if (nazwaFiltrowana != "")
                    {
                        if (!sprawdzNazwe(nazwaTowaru))
                        {
                            rzad.Visible = false;
                            continue;
                        }
                    }
                    // Cells 2 and 3 hold quantity and value, which are parsed with the current
                    // culture. Text that does not parse throws a FormatException.
                    double ilosc = double.Parse(rzad.Cells[2].Value.ToString());
                    double wartosc = double.Parse(rzad.Cells[3].Value.ToString());
                    // A maximum of 0 means no upper limit, while the minimums are always applied.
                    // The chain stops at the first failed test. Example: iloscMax 0 and iloscMin 2
                    // with ilosc 1 skips the first test and hides the row on the second.
                    if (iloscMax > 0 && ilosc > iloscMax)
                        rzad.Visible = false;
                    else
                        if (ilosc < iloscMin)
                            rzad.Visible = false;
                    else
                        if (wartoscMax > 0 && wartosc > wartoscMax)
                        rzad.Visible = false;
                    else
                        if (wartosc < wartoscMin)
                        rzad.Visible = false;
                }
            }
            // Packaging rows carry no cancelled flag, so every one of them is hidden in
            // cancelled-only mode.
            if (pozycjeAnulowane)
            {
                for (int i = 0; i < opakowania.RowCount; i++)
                    opakowania.Rows[i].Visible = false;
            }
            else
            {
                for (int i = 0; i < opakowania.ColumnCount; i++)
                {
                    for (int n = 0; n < opakowania.RowCount; n++)
                    {
                        rzad = opakowania.Rows[n];
                        string nazwaTowaru = rzad.Cells[0].Value.ToString();
                        if (nazwaFiltrowana != "")
                        {
                            if (!sprawdzNazwe(nazwaTowaru))
                            {
                                rzad.Visible = false;
                                continue;
                            }
                        }
                        // Each packaging row holds two quantity/value pairs: cells 1 and 2 form
                        // the first pair, cells 3 and 4 the second.
                        double ilosc1 = double.Parse(rzad.Cells[1].Value.ToString());
                        double ilosc2 = double.Parse(rzad.Cells[3].Value.ToString());
                        double wartosc1 = double.Parse(rzad.Cells[2].Value.ToString());
                        double wartosc2 = double.Parse(rzad.Cells[4].Value.ToString());
                        // The row passes the quantity filter when either quantity lies in
                        // [iloscMin, imax]. With iloscMax 0, imax becomes ilosc1 + ilosc2 + 1,
                        // which exceeds both non-negative quantities, so the upper bound is open.
                        // Example: min 5, max 0, ilosc1 3 and ilosc2 7 give imax 11. The first
                        // quantity fails, the second passes, and the row is made visible.
                        if (iloscMin != 0 || iloscMax != 0)
                        {
                            bool j = false;
                            double imax = iloscMax;
                            if (imax == 0)
                                imax = ilosc1 + ilosc2 + 1;
                            if (ilosc1 >= iloscMin && ilosc1 <= imax)
                                j = true;
                            else
                                rzad.Visible = false;
                            if (j == false)
                            {
                                if (ilosc2 >= iloscMin && ilosc2 <= imax)
                                    rzad.Visible = true;
                                else
                                {
                                    rzad.Visible = false;
                                    // A row that fails both quantities is not tested on value. A
                                    // row that passes goes on to the value test below.
                                    continue;
                                }
                            }
                        }
                        // Values use the same either-pair rule. When wartoscMax is 0, wmax =
                        // wartosc1 + wartosc2 + 1 leaves the upper end open.
                        if (wartoscMin != 0 || wartoscMax != 0)
                        {
                            bool j = false;
                            double wmax = wartoscMax;
                            if (wmax == 0)
                                wmax = wartosc1 + wartosc2 + 1;
                            if (wartosc1 >= wartoscMin && wartosc1 <= wmax)
                                j = true;
                            else
                                rzad.Visible = false;
                            if (j == false)
                            {
                                if (wartosc2 >= wartoscMin && wartosc2 <= wmax)
                                    rzad.Visible = true;
                                else
                                    rzad.Visible = false;
                            }
                        }
                    }
                }
            }
            // The total grids are only filtered when the caller asks for everything.
            if (czyWszysko == true)
            {
                for (int i = 0; i < sprzedazLaczna.ColumnCount; i++)
                {
                    for (int n = 0; n < sprzedazLaczna.RowCount; n++)
                    {
                        rzad = sprzedazLaczna.Rows[n];
                        if (pozycjeAnulowane && !(bool)rzad.Cells[4].Value)
                        {
                            rzad.Visible = false;
                            continue;
                        }
                        string nazwaTowaru = rzad.Cells[0].Value.ToString();
                        if (nazwaFiltrowana != "")
                        {
                            if (!sprawdzNazwe(nazwaTowaru))
                            {
                                rzad.Visible = false;
                                continue;
                            }
                        }
                        double ilosc = double.Parse(rzad.Cells[2].Value.ToString());
                        double wartosc = double.Parse(rzad.Cells[3].Value.ToString());
                        if (iloscMax > 0 && ilosc > iloscMax)
                            rzad.Visible = false;
                        else
                            if (ilosc < iloscMin)
                            rzad.Visible = false;
                        else
                            if (wartoscMax > 0 && wartosc > wartoscMax)
                            rzad.Visible = false;
                        else
                            if (wartosc < wartoscMin)
                            rzad.Visible = false;
                    }
                }
                // Once filtering is done the totals grid is sorted again. With no sorted column
                // yet it sorts by column 0 ascending. Otherwise it keeps the user's column and
                // direction, and any order other than Descending is treated as ascending.
                if (sprzedazLaczna.SortedColumn == null)
                {
                    this.sprzedazLaczna.Sort(this.sprzedazLaczna.Columns[0], ListSortDirection.Ascending);
                }
                else
                {
                    ListSortDirection co;
                    if (sprzedazLaczna.SortOrder == SortOrder.Descending)
                        co = ListSortDirection.Descending;
                    else
                        co = ListSortDirection.Ascending;
                    this.sprzedazLaczna.Sort(this.sprzedazLaczna.SortedColumn, co);
                }
                // This is the same handling as for the per-day packaging grid: hide all rows in
                // cancelled-only mode, otherwise apply the either-pair range filters.
                if (pozycjeAnulowane)
                {
                    for (int i = 0; i < opakowaniaLacznie.RowCount; i++)
                        opakowaniaLacznie.Rows[i].Visible = false;
                }
                else
                {
                    for (int i = 0; i < opakowaniaLacznie.ColumnCount; i++)
                    {
                        for (int n = 0; n < opakowaniaLacznie.RowCount; n++)
                        {
                            rzad = opakowaniaLacznie.Rows[n];
                            string nazwaTowaru = rzad.Cells[0].Value.ToString();
                            if (nazwaFiltrowana != "")
                            {
                                if (!sprawdzNazwe(nazwaTowaru))
                                {
                                    rzad.Visible = false;
                                    continue;
                                }
                            }
                            double ilosc1 = double.Parse(rzad.Cells[1].Value.ToString());
                            double ilosc2 = double.Parse(rzad.Cells[3].Value.ToString());
                            double wartosc1 = double.Parse(rzad.Cells[2].Value.ToString());
                            double wartosc2 = double.Parse(rzad.Cells[4].Value.ToString());
                            if (iloscMin != 0 || iloscMax != 0)
                            {
                                bool j = false;
                                double imax = iloscMax;
                                if (imax == 0)
                                    imax = ilosc1 + ilosc2 + 1;
                                if (ilosc1 >= iloscMin && ilosc1 <= imax)
                                    j = true;
                                else
                                    rzad.Visible = false;
                                if (j == false)
                                {
                                    if (ilosc2 >= iloscMin && ilosc2 <= imax)
                                        rzad.Visible = true;
                                    else
                                    {
                                        rzad.Visible = false;
                                        continue;
                                    }
                                }
                            }
                            if (wartoscMin != 0 || wartoscMax != 0)
                            {
                                bool j = false;
                                double wmax = wartoscMax;
                                if (wmax == 0)
                                    wmax = wartosc1 + wartosc2 + 1;
                                if (wartosc1 >= wartoscMin && wartosc1 <= wmax)
                                    j = true;
                                else
                                    rzad.Visible = false;
                                if (j == false)
                                {
                                    if (wartosc2 >= wartoscMin && wartosc2 <= wmax)
                                        rzad.Visible = true;
                                    else
                                        rzad.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the shared cyfra flag on KeyDown, and the KeyPress handler reads it to drop the
        /// character when it is false. Top-row and numpad digits plus Backspace are allowed. The
        /// Decimal or comma key is accepted only while the box has no comma yet, so at most one
        /// separator can be typed. KeyData includes modifier flags, so for example Shift+digit
        /// falls outside the digit ranges and is rejected. The sender must be a TextBox.
        /// </summary>
        private void czyCyfra(object sender, Keys znak)
        {
            cyfra = true;
            if ((int)znak < (int)Keys.D0 || (int)znak > (int)Keys.D9)
                if ((int)znak < (int)Keys.NumPad0 || (int)znak > (int)Keys.NumPad9)
                    cyfra = false;
            if (znak == Keys.Back)
                cyfra = true;
            if (((TextBox)sender).Text.IndexOf(',') < 0)
                if (znak == Keys.Decimal || znak == Keys.Oemcomma)
                    cyfra = true;
            // Enter runs the filter and clears cyfra so that the Enter character itself is
            // suppressed.
            if (znak == Keys.Enter)
            {
                cyfra = false;
                pFiltruj_Click(sender, null);
            }
        }

        private void fIlosc1_KeyDown(object sender, KeyEventArgs e)
        {
            czyCyfra(sender, e.KeyData);
        }

        /// <summary>
        /// cyfra is reset after every KeyPress, so the verdict from one KeyDown never lets a later
        /// character through.
        /// </summary>
        private void fIlosc1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (cyfra == false)
                e.Handled = true;
            cyfra = false;
        }

        /// <summary>
        /// Leaving the filter tab while no filter is active clears the activation checkbox.
        /// </summary>
        private void tabFiltr_Leave(object sender, EventArgs e)
        {
            if (filtrAktywny == false)
            {
                cFiltAktywny.Checked = false;
            }
        }

        /// <summary>
        /// The toolbar is enabled or disabled together with the export menu item.
        /// </summary>
        private void eksportujToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            toolStrip1.Enabled = eksportujToolStripMenuItem.Enabled;
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            cFiltAktywny.Checked = false;
        }

        /// <summary>
        /// Checking the box opens the label dropdown unless etykietaOtwarta says it is already
        /// open. Unchecking resets the flag so the next check opens the list again.
        /// </summary>
        private void cEtykieta_CheckedChanged(object sender, EventArgs e)
        {
            if (cEtykieta.Checked)
            {
                if (!etykietaOtwarta)
                    this.etykiety.DroppedDown = true;
            }
            else
                etykietaOtwarta = false;
        }

        /// <summary>
        /// This handler does the same for the tax-rate dropdown, using stawkaOtwarta.
        /// </summary>
        private void cStawka_CheckedChanged(object sender, EventArgs e)
        {
            if (cStawka.Checked)
            {
                if (!stawkaOtwarta)
                    this.wStawka.DroppedDown = true;
            }
            else
                stawkaOtwarta = false;
        }

        /// <summary>
        /// Columns 1 to 4 are compared as numbers instead of as text. Any other column leaves
        /// Handled false, so the grid uses its default comparison. Example: "1 200" against "950"
        /// would sort first as text; as numbers, 1200 &gt; 950 gives SortResult 1.
        /// </summary>
        private void opakowaniaLacznie_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int kol = 0;
            if (e.Column == opakowaniaLacznie.Columns[1])
                kol = 1;
            if (e.Column == opakowaniaLacznie.Columns[3])
                kol = 3;
            if (e.Column == opakowaniaLacznie.Columns[2])
                kol = 2;
            if (e.Column == opakowaniaLacznie.Columns[4])
                kol = 4;
            if (kol == 0)
                return;
            double l = 0, m = 0;
            // Spaces that the grouping format puts into the cell text are removed before parsing
            // with the current culture.
            l = double.Parse(opakowaniaLacznie.Rows[e.RowIndex1].Cells[kol].Value.ToString().Replace(" ", ""));
            m = double.Parse(opakowaniaLacznie.Rows[e.RowIndex2].Cells[kol].Value.ToString().Replace(" ", ""));
            if (l < m)
                e.SortResult = -1;
            else if (l == m)
                e.SortResult = 0;
            else
                e.SortResult = 1;
            e.Handled = true;
        }

        /// <summary>
        /// Builds the per-day history of one product taken from the totals grid. Each
        /// daneDni[i].sprzedaz is a keyed collection whose entry is an object[] of a string, a
        /// double quantity, a double value and a bool cancelled flag.
        /// </summary>
        private void sprzedazLaczna_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR) { mostraBR(); return; }
            DataGridViewRow rzad = sprzedazLaczna.CurrentRow;
            if (rzad == null) return;
            string nazwa = rzad.Cells[0].Value.ToString();
            List<string[]> ld = new List<string[]>();
            object[] o;
            for (int i = 0; i < daneDni.Length; i++)
            {
                if (daneDni != null)
                    if (daneDni[i].sprzedaz != null)
                        if (daneDni[i].sprzedaz.Contains(nazwa))
                        {
                            o = (object[])daneDni[i].sprzedaz[nazwa];
                            // In cancelled-only mode only flagged entries are listed. Each row
                            // carries the day's data and numer, the formatted numbers, the day
                            // index i as text, and "t" when the entry is cancelled.
                            if (!pozycjeAnulowane || (bool)o[3])
                                ld.Add(new string[] { daneDni[i].data, daneDni[i].numer, (string)o[0], String.Format("{0:# ### ##0.#####}", (double)o[1]), String.Format("{0:# ### ##0.00}", (double)o[2]), i.ToString(), ((bool)o[3]) ? "t" : "" });
                        }
            }
            if (ld.Count == 0) { blad("Brak danych!"); return; }
            // The dialog gets the highlight colours and whether cancelled highlighting is switched
            // on.
            oknoSprzedazy ok = new oknoSprzedazy(nazwa, ld, opcjeProgramu.cancelCheck == "1", kolorAnulowany, kolorPodswietlony);
            ok.ShowDialog(this);
            // nrDoby is the day index i taken from the chosen row, and column 6 of listaDob holds
            // the same index as an int.
            if (ok.nrDoby != null)
            {
                // wpisanoNazwy is cleared before the day row is selected. The loop below then
                // polls it up to 50 times at 20 ms intervals, about one second, waiting for it to
                // be set once the day's products have been written.
                wpisanoNazwy = false;
                int ilosc = int.Parse(ok.nrDoby);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    if ((int)listaDob.Rows[i].Cells[6].Value == ilosc)
                    {
                        this.listaDob.CurrentCell = this.listaDob.Rows[i].Cells[0];
                        break;
                    }
                }
                for (int n = 0; n < 50; n++)
                {
                    if(wpisanoNazwy)
                        break;
                    Thread.Sleep(20);
                }
                // Looks for the product in the newly filled day grid. If a filter hides its row,
                // the user may clear the filter by unchecking cFiltAktywny. Answering No returns
                // without selecting anything.
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    rzad = daneTowarow.Rows[i];
                    string s = rzad.Cells[0].Value.ToString();
                    if (nazwa == s)
                    {
                        if (rzad.Visible == false)
                            if (pytanie("Dane wybranego towaru są ukryte przez filtr.\nUsunąć fitrowanie?") != DialogResult.No)
                            {
                                cFiltAktywny.Checked = false;
                                do
                                {
                                } while (!rzad.Visible);
                            }
                            else
                                return;

                        // Selects the product's first cell and switches to the per-day sales tab.
                        this.daneTowarow.CurrentCell = rzad.Cells[0];
                        daneTowarow.CurrentCell.Selected = true;
                        taby.SelectedTab = tabSprzedaz;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// After sorting, the selection is moved back to the row index held in wybranyRzad,
        /// provided that index still exists.
        /// </summary>
        private void listaDob_Sorted(object sender, EventArgs e)
        {
            if (listaDob.RowCount > 0 && wybranyRzad < listaDob.RowCount)
                this.listaDob.CurrentCell = this.listaDob.Rows[wybranyRzad].Cells[0];
        }

        /// <summary>
        /// Works like the sales history, but for returnable packaging. Each zwroty entry holds four
        /// doubles (two quantity/value pairs) and is never filtered by the cancelled flag. The day
        /// index is appended as the last column.
        /// </summary>
        private void opakowaniaLacznie_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (vuoleBR) { mostraBR(); return; }
            DataGridViewRow rzad = opakowaniaLacznie.CurrentRow;
            string nazwa = rzad.Cells[0].Value.ToString();
            List<string[]> ld = new List<string[]>();
            object[] o;
            for (int i = 0; i < daneDni.Length; i++)
            {
                if (daneDni != null)
                    if (daneDni[i].zwroty != null)
                        if (daneDni[i].zwroty.Contains(nazwa))
                        {
                            o = (object[])daneDni[i].zwroty[nazwa];
                            ld.Add(new string[] { daneDni[i].data, daneDni[i].numer,
                                String.Format("{0:# ### ##0.#####}", (double)o[0]),
                                String.Format("{0:# ### ##0.00}", (double)o[1]),
                                String.Format("{0:# ### ##0.#####}", (double)o[2]),
                                String.Format("{0:# ### ##0.00}", (double)o[3]), i.ToString() });
                        }
            }
            if (ld.Count == 0) { blad("Brak danych!"); return; }
            oknoZwrotow ok = new oknoZwrotow(nazwa, ld);
            ok.ShowDialog(this);
            if (ok.nrDoby != null)
            {
                // The same handshake as for sales, this time waiting on wpisanoOpakowania for the
                // packaging grid to be filled.
                wpisanoOpakowania = false;
                int ilosc = int.Parse(ok.nrDoby);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    if ((int)listaDob.Rows[i].Cells[6].Value == ilosc)
                    {
                        this.listaDob.CurrentCell = this.listaDob.Rows[i].Cells[0];
                        break;
                    }
                }
                for (int n = 0; n < 50; n++)
                {
                    if (wpisanoOpakowania)
                        break;
                    Thread.Sleep(20);
                }
                for (int i = 0; i < opakowania.RowCount; i++)
                {
                    rzad = opakowania.Rows[i];
                    string s = rzad.Cells[0].Value.ToString();
                    if (nazwa == s)
                    {
                        if (rzad.Visible == false)
                            if (pytanie("Dane tego opakowania są ukryte przez filtr.\nUsunąć fitrowanie?") != DialogResult.No)
                            {
                                cFiltAktywny.Checked = false;
                                do
                                {
                                } while (!rzad.Visible);
                            }
                            else
                                return;

                        this.opakowania.CurrentCell = rzad.Cells[0];
                        opakowania.CurrentCell.Selected = true;
                        taby.SelectedTab = tabOpakowania;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The hint is placed 15 px right of and 50 px below the cursor, in form coordinates, and
        /// lasts 1000 ms.
        /// </summary>
        private void sprzedazLaczna_MouseHover(object sender, EventArgs e)
        {
            if (sprzedazLaczna.RowCount > 0)
                toolTip.Show("Klinij wiersz 2 razy, żeby zobaczyć sprzedaż [Ctrl-W]", this,
                    PointToClient(Control.MousePosition).X + 15, PointToClient(Control.MousePosition).Y + 50, 1000);
        }

        private void opakowaniaLacznie_MouseHover(object sender, EventArgs e)
        {
            if (opakowaniaLacznie.RowCount > 0)
                toolTip.Show("Klinij wiersz 2 razy, żeby zobaczyć sprzedaż/zwrot [Ctrl-Z]", this,
                    PointToClient(Control.MousePosition).X + 15, PointToClient(Control.MousePosition).Y + 50, 1000);
        }

        /// <summary>
        /// All four watcher events (changed, deleted, created, renamed) lead to the same
        /// re-analysis prompt.
        /// </summary>
        private void fileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            zmianaPliku();
        }

        private void fileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            zmianaPliku();
        }

        private void fileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            zmianaPliku();
        }

        private void fileWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            zmianaPliku();
        }

        /// <summary>
        /// wZmianie makes the method ignore further events while an earlier one is still being
        /// handled; a single change on disk can raise several watcher events. When ponownyOdczyt is
        /// set, the first question is skipped. poKasowaniu stays true until preanaliza has
        /// succeeded. Only after that is the user asked whether to read the data by clicking
        /// pOdczyt.
        /// </summary>
        private void zmianaPliku()
        {
            if (wZmianie) return;
            wZmianie = true;
            poKasowaniu = true;
            if (!ponownyOdczyt && pytanie("Nastąpiła zmiana danych w wybranym folderze.\nPrzeprowadzić ponowną analizę?") == DialogResult.No)
            {
                wZmianie = false;
                return;
            }
            if (!preanaliza(fileWatcher.Path)) { wZmianie = false; return; }
            poKasowaniu = false;
            if (pytanie("Wykonać odczyt danych?") == DialogResult.Yes)
                pOdczyt.PerformClick();
            wZmianie = false;
        }

        /// <summary>
        /// Any existing preview window is closed first, so at most one exists. A new one is created
        /// only while a filter is active, and the main form then takes focus back.
        /// </summary>
        private void pokazOknoFiltra()
        {
            zamknijOknoFiltra();
            if (filtrAktywny)
            {
                ofp = new oknoFiltrPodgladu(opcjeFiltrowania);
                ofp.Show(this);
            }
            Activate();
        }

        /// <summary>
        /// ofp is set to null even when the window was already hidden, so later checks treat the
        /// window as gone.
        /// </summary>
        private void zamknijOknoFiltra()
        {
            if (ofp != null && ofp.Visible)
                ofp.Close();
            ofp = null;
        }

        /// <summary>
        /// wynik above 0 means the settings dialog was accepted. The old cancelCheck is saved
        /// before the settings object is replaced, so a change of that option can be detected
        /// below.
        /// </summary>
        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            opcje op = new opcje(opcjeProgramu);
            op.ShowDialog(this);
            if (op.wynik > 0)
            {
                string pokAnul = opcjeProgramu.cancelCheck;
                opcjeProgramu = op.ustawienia;
                if (opcjeProgramu.filterActiveWindow != "1")
                    zamknijOknoFiltra();
                else
                    pokazOknoFiltra();
                // With repeat marking on, zaznaczDoby recolours the day list using the new
                // colours. With it off, every day row gets the default background and selection
                // colours back.
                if (opcjeProgramu.repeatCheck == "1")
                {
                    kolorPowtorzony = op.kolorD;
                    kolorAktywnyPowtorzony = op.kolorAD;
                    zaznaczDoby();
                }
                else
                {
                    DataGridViewRow rzad;
                    for (int y = 0; y < listaDob.RowCount; y++)
                    {
                        rzad = listaDob.Rows[y];
                        rzad.DefaultCellStyle.BackColor = kolorTla;
                        rzad.DefaultCellStyle.SelectionBackColor = kolorBelki;
                    }
                }
                // Cancelled rows are repainted only when a colour or the cancelCheck option
                // changed. Only rows whose name is in anulowaneNazwy are touched, in both sale
                // grids: they get the highlight colours when the option is on and the default
                // colours when it is off.
                if (kolorAnulowany != op.kolorA || kolorPodswietlony != op.kolorP || pokAnul != opcjeProgramu.cancelCheck)
                {
                    kolorAnulowany = op.kolorA;
                    kolorPodswietlony = op.kolorP;
                    if (opcjeProgramu.cancelCheck == "1")
                    {
                        for (int y = 0; y < sprzedazLaczna.RowCount; y++)
                        {
                            DataGridViewRow rzad = sprzedazLaczna.Rows[y];
                            if (anulowaneNazwy.Contains((string)rzad.Cells[0].Value))
                            {
                                rzad.DefaultCellStyle.BackColor = kolorAnulowany;
                                rzad.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                            }
                        }
                        for (int y = 0; y < daneTowarow.RowCount; y++)
                        {
                            DataGridViewRow rzad = daneTowarow.Rows[y];
                            if (anulowaneNazwy.Contains((string)rzad.Cells[0].Value))
                            {
                                rzad.DefaultCellStyle.BackColor = kolorAnulowany;
                                rzad.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                            }
                        }
                    }
                    else
                    {
                        DataGridViewRow rzad;
                        for (int y = 0; y < sprzedazLaczna.RowCount; y++)
                        {
                            rzad = sprzedazLaczna.Rows[y];
                            if (anulowaneNazwy.Contains((string)rzad.Cells[0].Value))
                            {
                                rzad.DefaultCellStyle.BackColor = kolorTla;
                                rzad.DefaultCellStyle.SelectionBackColor = kolorBelki;
                            }
                        }
                        for (int y = 0; y < daneTowarow.RowCount; y++)
                        {
                            rzad = daneTowarow.Rows[y];
                            if (anulowaneNazwy.Contains((string)rzad.Cells[0].Value))
                            {
                                rzad.DefaultCellStyle.BackColor = kolorTla;
                                rzad.DefaultCellStyle.SelectionBackColor = kolorBelki;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// After an update, a leftover file is deleted and the new version is reported.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            if (zaktualizowano)
            {
                fileFunctions.skasujPlik("WinIP.dll", false);
                info("Program został zaktualizowany.\nAktualna wersja: " + wersja + " z dnia " + wersjaZDnia);
                Activate();
            }
            // The analysis only runs when the path box is not empty.
            if (opcjeProgramu.autoRead == "1" || sciezkaZLiniiOK) //uruchomienie z linii poleceń (ze wskazaniem ścieżki, argument z menu kontekstowego)
                if (tSciezka.Text != "")
                    preanaliza(tSciezka.Text);
        }

        /// <summary>
        /// While the main form is inactive, the preview window loses TopMost. schowany records this
        /// so that Activated can show the window again.
        /// </summary>
        private void Form1_Deactivate(object sender, EventArgs e)
        {
            this.Refresh();
            this.Update();
            if (ofp != null && ofp.Visible)
            {
                ofp.TopMost = false;
                schowany = true;
            }
        }

        /// <summary>
        /// The splash window is brought forward through BeginInvoke, which runs the code on the
        /// thread that owns the splash window's handle.
        /// </summary>
        private void Form1_Activated(object sender, EventArgs e)
        {
            if (splash != null)
                if (splash.Created)
                    splash.BeginInvoke((MethodInvoker)delegate ()
                    {
                        splash.BringToFront();
                        splash.Activate();
                    });
            // pokazOknoFiltra recreates the preview window, and Activate gives focus back to the
            // main form.
            if (schowany)
            {
                schowany = false;
                pokazOknoFiltra();
                Activate();
            }
        }

        /// <summary>
        /// Sums gross sales per tax rate, and only on the per-day sales tab. Cell 1 holds the rate
        /// letter: its first character minus 65 ('A') gives the slot, so 'C' maps to t[2]. Letters
        /// after G fall outside the seven slots and are skipped.
        /// </summary>
        private void plusButton_Click(object sender, EventArgs e)
        {
            double[] t = new double[7];
            System.Array.Clear(t, 0, t.Length);
            bool maix = false;
            if (taby.SelectedTab == tabSprzedaz)
            {
                DataGridViewRow rzad;
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    rzad = daneTowarow.Rows[i];
                    string s = (string)rzad.Cells[1].Value;
                    // Rate text longer than one character sets maix, and only its first letter is
                    // counted.
                    if (s.Length > 1)
                        maix = true;
                    int jz = s[0] - 65;
                    if (jz < t.Length)
                        t[jz] += double.Parse((string)(rzad.Cells[3].Value));
                }
                string wy = "Suma wartości sprzedaży brutto\nw poszczególnych stawkach:";
                wy += "\nA = " + string.Format("{0:# ### ### ##0.00}", t[0]).Trim();
                wy += "\nB = " + string.Format("{0:# ### ### ##0.00}", t[1]).Trim();
                wy += "\nC = " + string.Format("{0:# ### ### ##0.00}", t[2]).Trim();
                wy += "\nD = " + string.Format("{0:# ### ### ##0.00}", t[3]).Trim();
                wy += "\nE = " + string.Format("{0:# ### ### ##0.00}", t[4]).Trim();
                wy += "\nF = " + string.Format("{0:# ### ### ##0.00}", t[5]).Trim();
                wy += "\nG = " + string.Format("{0:# ### ### ##0.00}", t[6]).Trim();
                if (maix)
                    wy += "\n\nWystąpiły towary z różnymi stawkami!\nPoliczono sumę dla pierwszej wartości.";
                // The report title comes from cells 0 and 1 of the current day row, so a day must
                // be selected.
                wydruki form = new wydruki(false, new[] { wy}, "Raport " + listaDob.CurrentRow.Cells[0].Value.ToString() + " (" + listaDob.CurrentRow.Cells[1].Value.ToString()
                    + ")", false, true);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// A middle click reuses the double-click handler with null arguments. The handlers shown
        /// in this file read CurrentRow rather than the event arguments.
        /// </summary>
        private void daneTowarow_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                daneTowarow_CellDoubleClick(sender, null);
        }

        private void opakowania_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                opakowania_CellDoubleClick(sender, null);
        }

        private void sprzedazLaczna_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                sprzedazLaczna_CellDoubleClick(sender, null);
        }

        private void opakowaniaLacznie_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                opakowaniaLacznie_CellDoubleClick(sender, null);
        }

        private void listaDob_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                listaDob_CellDoubleClick(sender, null);
        }

        /// <summary>
        /// The print-copy menu opens at the cursor's screen position.
        /// </summary>
        private void bDrukujKopie_Click(object sender, EventArgs e)
        {
            if (vuoleBR) { mostraBR(); return; }
            menuDrukowanieWydrukow.Show(Cursor.Position);
        }
    }
}
