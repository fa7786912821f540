/*
 * Choosing and browsing the journal folder: the folder history, the day list's menus, deleting a
 * day's file and the read filter by hours.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void cSprzedazWGodzinach_CheckedChanged(object sender, EventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }

        private void historiaWczytywanychFolderowMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }

        private void listaDob_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }

        private void menuDoby_Opening(object sender, CancelEventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }

        private void menuStrip1_MenuActivate(object sender, EventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }

        private void plikToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }

        private void usunPlikDobyZDysku_Click(object sender, EventArgs e)
        {
            // Issue: Open a journal folder, read and analyse it, browse its days
        }
    }
}
