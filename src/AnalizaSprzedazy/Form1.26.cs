/*
 * Printing the filtered receipt copies on the printer or into a two-column PDF.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            // Issue: Printing: reports, filtered receipt copies and the printout window
        }

        private void toolStripMenuItem8_Click_1(object sender, EventArgs e)
        {
            // Issue: Printing: reports, filtered receipt copies and the printout window
        }
    }
}
