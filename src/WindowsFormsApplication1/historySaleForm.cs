/*
 * Shows one product's sales lines in a read-only grid and charts quantity or price over them. The
 * rows are filled on Load from the list passed to the constructor. The grid sorts the quantity and
 * price columns numerically. Both chart buttons read the grid in its current display order, so a
 * user's sort changes the order of the chart points.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class historySaleForm : Form
    {
        /// <summary>
        /// These indices match the designer's column order: date, VAT rate, quantity, price.
        /// </summary>
        const int KOLUMNA_DATA = 0;
        const int KOLUMNA_STAWKA = 1;
        const int KOLUMNA_ILOSC = 2;
        const int KOLUMNA_CENA = 3;

        List<Form1.zmianaCeny> zmianyCen;
        string towar;

        public historySaleForm(List<Form1.zmianaCeny> zmianyCen, string towar, string data)
        {
            InitializeComponent();
            this.zmianyCen = zmianyCen;
            this.towar = towar;
            // When data is null, the caption names only the product.
            this.Text = "Historia sprzedaży towaru " + towar + ((data != null) ? " w dniu " + data : "");
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void historySaleForm_Load(object sender, EventArgs e)
        {
            foreach (var zmiana in zmianyCen)
            {
                // Adds one row per entry, in list order.
                linieSprzedazy.Rows.Add(new object[] { zmiana.data, zmiana.stawkaVat, zmiana.ilosc, zmiana.cena });
            }

        }

        /// <summary>
        /// For quantity and price, parses the cell text with the current culture and compares the
        /// numbers, so 9 sorts before 10 where a text comparison would put "10" first. Other
        /// columns keep the grid's default comparison because Handled stays false.
        /// </summary>
        private void linieSprzedazy_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Try to sort based on the cells in the current column.
            if (e.Column == linieSprzedazy.Columns[KOLUMNA_ILOSC] || e.Column == linieSprzedazy.Columns[KOLUMNA_CENA])
            {
                double d1 = 0.0;
                double d2 = 0.0;

                d1 = double.Parse(linieSprzedazy.Rows[e.RowIndex1].Cells[e.Column.Index].Value.ToString(), System.Globalization.NumberStyles.Any);
                d2 = double.Parse(linieSprzedazy.Rows[e.RowIndex2].Cells[e.Column.Index].Value.ToString(), System.Globalization.NumberStyles.Any);

                if (d1 < d2)
                {
                    e.SortResult = -1;
                }
                else if (d1 == d2)
                {
                    e.SortResult = 0;
                }
                else
                {
                    e.SortResult = 1;
                }

                e.Handled = true;
            }
        }


        private void pHistoriaIlosci_Click(object sender, EventArgs e)
        {
            // Labels come from the date column and values from the quantity column, row by row as
            // displayed.
            string[] os = new string[linieSprzedazy.RowCount];
            double[] wa = new double[linieSprzedazy.RowCount];

            for (int i = 0; i < linieSprzedazy.RowCount; i++)
            {
                os[i] = linieSprzedazy[KOLUMNA_DATA, i].Value.ToString();
                wa[i] = double.Parse(linieSprzedazy[KOLUMNA_ILOSC, i].Value.ToString());
            }
            using (Wykres w = new Wykres(os, wa, "Historia ilości towaru " + towar))
                w.ShowDialog(this);
        }

        private void pHistoriaCeny_Click(object sender, EventArgs e)
        {
            string[] os = new string[linieSprzedazy.RowCount];
            double[] wa = new double[linieSprzedazy.RowCount];

            for (int i = 0; i < linieSprzedazy.RowCount; i++)
            {
                os[i] = linieSprzedazy[KOLUMNA_DATA, i].Value.ToString();
                // Same as the quantity chart, but values are read from the price column.
                wa[i] = double.Parse(linieSprzedazy[KOLUMNA_CENA, i].Value.ToString());
            }
            using (Wykres w = new Wykres(os, wa, "Historia ceny towaru " + towar))
                w.ShowDialog(this);
        }
    }
}
