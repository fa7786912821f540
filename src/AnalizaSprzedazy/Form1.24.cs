/*
 * The charts of the main window: each handler computes labels, values and a title from the data
 * read and opens Wykres.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void bestselleryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void bestselleryZaCałyOkresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void dobowyDlaCałegoOkresuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void formyPłatnościToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Issue: Charts
        }

        private void godzinowyDlaWybranejDobyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void hourSaleButton_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void ilośćParagonówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void menuBars_Opening(object sender, CancelEventArgs e)
        {
            // Issue: Charts
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            // Issue: Charts
        }

        private void usługiCzasoweWCałymOkresieToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Issue: Charts
        }

        private void usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Issue: Charts
        }
    }
}
