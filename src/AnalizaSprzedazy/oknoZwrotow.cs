/*
 * Lists one packaging type's sales and returns per report. It returns in wybranyWiersz the hidden
 * sequence number of the chosen row, or null when closed with Zamknij. The caller's string arrays
 * fill the seven columns in order, and the last column is hidden. SortCompare orders the number,
 * date and amount columns by value rather than as text.
 */
using AnalizaSprzedazy;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoZwrotow : Form
    {
        public oknoZwrotow(String nazwa, List<String[]> dane)
        {
            InitializeComponent();
            this.Text = Lang.Zwrot_i_sprzedaz_dla_opakowania + " \"" + nazwa + "\"";
            daneOpakowan.Columns[0].HeaderText = Lang._Data_raportu;
            daneOpakowan.Columns[1].HeaderText = Lang.Numer_raportu;
            daneOpakowan.Columns[2].HeaderText = Lang._Ilosc_sprzedana;
            daneOpakowan.Columns[3].HeaderText = Lang._Wartosc_sprzedazy;
            daneOpakowan.Columns[4].HeaderText = Lang.Ilosc_zwrocona;
            daneOpakowan.Columns[5].HeaderText = Lang.Wartosc_zwrotow;
            pIdzDo.Text = Lang.Idz_do_raportu;
            pZamknij.Text = Lang._____Zamknij;
            for (int i = 0; i < dane.Count; i++)
                daneOpakowan.Rows.Add((object[])dane[i]);
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            this.wybranyWiersz = null;
            this.Close();
        }

        private void pIdzDo_Click(object sender, EventArgs e)
        {
            // wybranyWiersz is read from the hidden seventh column, so every row needs a value there.
            this.wybranyWiersz = daneOpakowan.CurrentRow.Cells[kolumnaKolejnyNumer].Value.ToString();
            this.Close();
        }

        private void daneOpakowan_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have a negative row index and are ignored; the null event args
            // are never read.
            if (e.RowIndex >= 0)
                this.pIdzDo_Click(sender, null);
        }

        private void daneOpakowan_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Integer comparison keeps 9 before 10, where text comparison would put it after.
            if (e.Column == this.daneOpakowan.Columns[kolumnaNumer])
            {
                int i1 = 0, i2 = 0;
                i1 = int.Parse(this.daneOpakowan.Rows[e.RowIndex1].Cells[kolumnaNumer].Value.ToString());
                i2 = int.Parse(this.daneOpakowan.Rows[e.RowIndex2].Cells[kolumnaNumer].Value.ToString());
                if (i1 < i2) e.SortResult = -1;
                else if (i1 == i2) e.SortResult = 0;
                else e.SortResult = 1;
                e.Handled = true;
            }
            else if (e.Column == this.daneOpakowan.Columns[kolumnaData])
            {
                string s1 = "", s2 = "";
                s1 = this.daneOpakowan.Rows[e.RowIndex1].Cells[kolumnaData].Value.ToString();
                s2 = this.daneOpakowan.Rows[e.RowIndex2].Cells[kolumnaData].Value.ToString();
                // Swapping day.month.year into year, month, day makes string comparison
                // chronological.
                string[] d1 = s1.Split('.'), d2 = s2.Split('.');
                s1 = d1[2] + d1[1] + d1[0];
                s2 = d2[2] + d2[1] + d2[0];
                e.SortResult = s1.CompareTo(s2);
                e.Handled = true;
            }
            else
            {
                // Every other column, the sold and returned quantities and values, is parsed as a
                // double with the current culture, so each of those cells must hold a number.
                double presortKwota1 = double.Parse(this.daneOpakowan.Rows[e.RowIndex1].
                    Cells[e.Column.Index].Value.ToString());
                double presortKwota2 = double.Parse(this.daneOpakowan.Rows[e.RowIndex2].
                    Cells[e.Column.Index].Value.ToString());
                e.SortResult = presortKwota1.CompareTo(presortKwota2);
                e.Handled = true;
            }

        }


    }
}
