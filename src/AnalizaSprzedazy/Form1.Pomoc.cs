/*
 * Help.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void pomocMenuItem_Click(object sender, EventArgs e) {
            // The help file as.chm is looked up in the program's startup folder.
            string s = Application.StartupPath + "\\as.chm";
            // A missing file shows an error message and returns instead of opening the help
            // viewer.
            if (!File.Exists(s)) {
                blad(Lang.Brak_pliku_pomocy);
                return;
            }
            Help.ShowHelp(this, s);
        }
    }
}
