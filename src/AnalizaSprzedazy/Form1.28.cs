/*
 * The day's printout viewer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void mPokazWydruki_Click(object sender, EventArgs e)
        {
            // Issue: The day's printout viewer
        }
    }
}
