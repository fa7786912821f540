/*
 * The day's printout viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens dayViewer for the right-clicked day. The names of the currently visible rows of
        /// daneTowarow and the hour filter settings are passed on.
        /// </summary>
        private void mPokazWydruki_Click(object sender, EventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            if (wierszDoby < 0) return;
            List<string> tableFilter = new List<string>();
            foreach (DataGridViewRow row in daneTowarow.Rows)
                if (row.Visible) tableFilter.Add(row.Cells[0].Value.ToString());
            dayViewer dV = new dayViewer(this, listaDob.Rows[wierszDoby].Cells[(int)kolumnyDoby.plikDoby].Value.ToString(),
                                          godzOd, godzDo, tableFilter, jestFiltrGodzinowy,
                                          listaDob.Rows[wierszDoby].Cells[(int)kolumnyDoby.numerUnikatowy].Value.ToString());
            dV.ShowDialog(this);
        }
    }
}
