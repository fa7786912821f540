/*
 * Lists one product's sales per report from string rows the caller supplies. It returns in wybranyWiersz
 * the hidden sequence number of the chosen row, or null when closed with Zamknij. Adding rows in
 * the constructor fires RowsAdded, which colours rows that have a cancellation marker. SortCompare
 * orders the number, date, quantity and value columns by value instead of as text.
 */
using AnalizaSprzedazy;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoSprzedazy : Form
    {
        public oknoSprzedazy(String nazwa, List<String[]> dane, Boolean pods,
            System.Drawing.Color kolorA, System.Drawing.Color kolorP)
        {
            InitializeComponent();
            // Highlighting and both colours must be set before rows are added, because RowsAdded
            // reads them during the loop below.
            podswietlac = pods;
            this.kolorAnulowany = kolorA;
            this.kolorPodswietlony = kolorP;
            this.Text = Lang.Sprzedaz_towaru + " \"" + nazwa + "\"";
            daneTowarow.Columns[0].HeaderText = Lang.Data_raportu;
            daneTowarow.Columns[1].HeaderText = Lang._Numer_raportu;
            daneTowarow.Columns[2].HeaderText = Lang.Stawka_VAT;
            daneTowarow.Columns[3].HeaderText = Lang._Ilosc;
            daneTowarow.Columns[4].HeaderText = Lang.___Wartosc;
            pIdzdo.Text = Lang.Idz_do_doby;
            pZamknij.Text = Lang.___Zamknij;
        for (int i = 0; i < dane.Count; i++)
            daneTowarow.Rows.Add(Form1.nowyWiersz(daneTowarow, (object[])dane[i]));
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            this.wybranyWiersz = null;
            this.Close();
        }

        private void pIdzdo_Click(object sender, EventArgs e)
        {
            // The hidden sequence-number column, not the visible report number, identifies the
            // report for the caller.
            this.wybranyWiersz = daneTowarow.CurrentRow.Cells[kolumnaKolejnyNumer].Value.ToString();
            this.Close();
        }

        private void daneTowarow_CellMouseDoubleClick(object sender,
            DataGridViewCellMouseEventArgs e)
        {
            // A negative row index means the header was double-clicked, which must not pick a
            // report; the null event args are never read.
            if (e.RowIndex >= 0)
                this.pIdzdo_Click(sender, null);
        }

        private void daneTowarow_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {

            // Report numbers compare as integers, so 9 sorts before 10 instead of after it as text
            // would.
            if (e.Column == this.daneTowarow.Columns[kolumnaNumer])
            {
                int i1 = 0, i2 = 0;
                i1 = int.Parse(this.daneTowarow.Rows[e.RowIndex1].Cells[kolumnaNumer].Value.ToString());
                i2 = int.Parse(this.daneTowarow.Rows[e.RowIndex2].Cells[kolumnaNumer].Value.ToString());
                if (i1 < i2) e.SortResult = -1;
                else if (i1 == i2) e.SortResult = 0;
                else e.SortResult = 1;
                e.Handled = true;
            }
            else if (e.Column == this.daneTowarow.Columns[kolumnaData])
            {
                string s1 = "", s2 = "";
                s1 = this.daneTowarow.Rows[e.RowIndex1].Cells[kolumnaData].Value.ToString();
                s2 = this.daneTowarow.Rows[e.RowIndex2].Cells[kolumnaData].Value.ToString();
                // Dates in day.month.year form are rebuilt as year, month, day, so plain string
                // comparison gives chronological order.
                string[] d1 = s1.Split('.'), d2 = s2.Split('.');
                s1 = d1[2] + d1[1] + d1[0];
                s2 = d2[2] + d2[1] + d2[0];
                e.SortResult = s1.CompareTo(s2);
                e.Handled = true;
            }
            else if (e.Column == this.daneTowarow.Columns[kolumnaIlosc] ||
                e.Column == this.daneTowarow.Columns[kolumnaWartosc])
            {
                // Quantities and values compare as numbers parsed with the current culture; the
                // VAT column keeps the grid's default text ordering.
                double presortKwota1 = double.Parse(this.daneTowarow
                    .Rows[e.RowIndex1].Cells[e.Column.Index].Value.ToString());
                double presortKwota2 = double.Parse(this.daneTowarow
                    .Rows[e.RowIndex2].Cells[e.Column.Index].Value.ToString());
                e.SortResult = presortKwota1.CompareTo(presortKwota2);
                e.Handled = true;
            }

        }

        private void daneTowarow_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (podswietlac)
            {
                DataGridViewRow row = daneTowarow.Rows[e.RowIndex];
                // Any non-empty value in the hidden cancellation column marks the row, and both
                // its background and its selected background take the constructor's colours.
                if ((String)row.Cells[kolumnaAnulowano].Value != "")
                {
                    row.DefaultCellStyle.BackColor = kolorAnulowany;
                    row.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                }
            }
        }
    }

}
