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
        /// <summary>
        /// Printer settings chosen here are stored in prints.ps and preset the next time the dialog
        /// opens. Only OK prints, and the false argument sends the output to the printer.
        /// </summary>
        private void toolStripMenuItem8_Click_1(object sender, EventArgs e)
        {
            PrintDialog pr = new PrintDialog();
            pr.UseEXDialog = true;
            if (prints.ps != null)
                pr.PrinterSettings = prints.ps;
            if (pr.ShowDialog(this) == DialogResult.OK)
            {
                prints.ps = pr.PrinterSettings;       
                drukowanieZFiltrem(false);
            }
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            // An empty name from zapiszPlik skips printing; otherwise drukowanieZFiltrem(true)
            // produces the PDF, with the chosen name kept in nazwaPliku.
            nazwaPliku = zapiszPlik(pdf);
            if (nazwaPliku != "")
            {
                drukowanieZFiltrem(true);
            }
        }
    }
}
