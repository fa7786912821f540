/*
 * Help.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void pomocMenuItem_Click(object sender, EventArgs e)
        {
            // Issue: Options, language, about, help, logging and closing
        }
    }
}
