/*
 * The register: backing up its card and verifying the whole card.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void kopiaDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Back up the register's card
        }

        private void weryfikacjaKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Verify a day's signature and the whole card
        }
    }
}
