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
        /// <summary>
        /// Moving the current cell to the clicked row matters because
        /// menuHistoriiGodzinowej_Opening reads the product name from CurrentRow. Clicks on the
        /// header (RowIndex -1) are ignored.
        /// </summary>
        private void daneTowarow_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
                daneTowarow.CurrentCell = daneTowarow[0, e.RowIndex];
                menuHistoriiGodzinowej.Show(Control.MousePosition);
            }
        }

        private void menuHistoriiCalej_Opening(object sender, CancelEventArgs e)
        {
            // The caption is Lang._Sprzedaz followed by the name in column 0 of the row made
            // current by sprzedazLaczna_CellMouseUp.
            SprzedażCalaMenuSTrip.Text = Lang._Sprzedaz + " " + sprzedazLaczna.CurrentRow.Cells[0].Value;
        }

        private void menuHistoriiGodzinowej_Opening(object sender, CancelEventArgs e)
        {
            sprzedażToolStripMenuItem.Text = Lang._Sprzedaz + " " + daneTowarow.CurrentRow.Cells[0].Value;
        }

        /// <summary>
        /// Works like daneTowarow_CellMouseUp, but opens the whole-period menu for the total-sales
        /// grid.
        /// </summary>
        private void sprzedazLaczna_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
                sprzedazLaczna.CurrentCell = sprzedazLaczna[0, e.RowIndex];
                menuHistoriiCalej.Show(Control.MousePosition);
            }
        }
    }
}
