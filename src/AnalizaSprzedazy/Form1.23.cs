/*
 * The product drill-down from the total grids: their context menus and the product's history.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void daneTowarow_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Issue: Preview filter, product drill-down and VAT-rate sums
        }

        private void menuHistoriiCalej_Opening(object sender, CancelEventArgs e)
        {
            // Issue: Preview filter, product drill-down and VAT-rate sums
        }

        private void menuHistoriiGodzinowej_Opening(object sender, CancelEventArgs e)
        {
            // Issue: Preview filter, product drill-down and VAT-rate sums
        }

        private void sprzedazLaczna_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Issue: Preview filter, product drill-down and VAT-rate sums
        }
    }
}
