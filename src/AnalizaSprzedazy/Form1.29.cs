/*
 * The goods list export and the card consistency check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void eksportTowarówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Goods list export and the card consistency check
        }

        private void sprawdzenieSpójnościKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Goods list export and the card consistency check
        }
    }
}
