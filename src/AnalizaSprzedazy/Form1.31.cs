/*
 * The update check against the FTP server.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void labelA_Click(object sender, EventArgs e)
        {
            // Issue: Update check
        }

        private void sprawdźaktualizacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Update check
        }

        void checkA()
        {
            // Issue: Update check
        }
    }
}
