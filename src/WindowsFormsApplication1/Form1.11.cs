using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Management;
using System.Xml;
using pdfw;
using excelw;

namespace WindowsFormsApplication1 {
    public partial class Form1 : Form {
        #region MENU_GŁÓWNE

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
            nazwaPliku = zapiszPlik(3);
            if (nazwaPliku != "")
            {
                drukowanieZFiltrem(true);
            }
        }

        #endregion

        #region MENU_NARZĘDZIA

        #endregion
        #region dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
