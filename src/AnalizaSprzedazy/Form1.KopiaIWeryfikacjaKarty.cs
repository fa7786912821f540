/*
 * The register: backing up its card and verifying the whole card.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shows the card backup dialog while the folder watcher is paused. On a Yes result, and if
        /// the user agrees, it points tSciezka at the backup folder and takes the card label from
        /// its metryka file. It then runs preanaliza on that folder and can start a read with the
        /// current filters.
        /// </summary>
        private void kopiaDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!isConnected(false))
            {
                return;
            }

            try
            {
                // The finally block turns the watcher back on only when tSciezka.Text names an
                // existing folder, and it does so after early returns too.
                fileWatcher.EnableRaisingEvents = false;

                using (dataBackupForm dbf = new dataBackupForm(this))
                {
                    if (dbf.ShowDialog(this) == DialogResult.Yes)
                    {
                        if (pytanie("Czy chcesz wczytać odczytane dane?") == DialogResult.No)
                        {
                            return;
                        }

                        tSciezka.Text = dbf.sciezkaKopii;

                        // Only a single metryka.txt anywhere under the backup is used; zero or
                        // several matches leave metrykaPoOdczycie as it was.
                        string[] metryki = Directory.GetFiles(tSciezka.Text, "metryka.txt", SearchOption.AllDirectories);
                        if (metryki.Length == 1)
                        {
                            try
                            {
                                // The split is on '\n' alone, so a line may keep a trailing '\r';
                                // the Trim calls below remove it.
                                string[] plikMetryki = File.ReadAllText(metryki[0], Encoding.GetEncoding("ISO8859-2")).Split(new char[] { '\n' });
                                string etyk = "";
                                for (int i = 0; i < plikMetryki.Length; i++)
                                {
                                    string l = plikMetryki[i];
                                    if (l.StartsWith("etykieta: "))
                                    {
                                        try
                                        {
                                            // Takes the text from "EJ_" onward. If "EJ_" is
                                            // absent, IndexOf gives -1, Substring throws, and the
                                            // catch falls back to everything after the first
                                            // colon. For example, "etykieta: EJ_01 " gives
                                            // "EJ_01".
                                            etyk = l.Substring(l.IndexOf("EJ_")).Trim();
                                        }
                                        catch
                                        {
                                            etyk = l.Substring(l.IndexOf(':') + 1).Trim();
                                        }
                                        break;
                                    }
                                }

                                // An empty label keeps the previous metrykaPoOdczycie; a read
                                // error sets it to null instead.
                                if (etyk != "") metrykaPoOdczycie = etyk;
                            }
                            catch (Exception exp)
                            {
                                fileFunctions.loguj(exp.ToString());
                                metrykaPoOdczycie = null;
                            }
                        }

                        if (!preanaliza(dbf.sciezkaKopii))
                        {
                            return;
                        }

                        if (pytanie("Wykonać odczyt danych zgodnie z ustawionymi filtrami?") == DialogResult.Yes)
                        {
                            // Runs pOdczyt_Click, the full read of the chosen folder.
                            pOdczyt.PerformClick();
                        }
                    }
                }
            }
            finally
            {
                if (Directory.Exists(tSciezka.Text))
                {
                    fileWatcher.Path = tSciezka.Text;
                    fileWatcher.EnableRaisingEvents = true;
                }
            }
        }

        /// <summary>
        /// Builds one daneDoWeryfikacji per day row and hands the list to verifyForm. After the
        /// dialog closes, it copies vf.stanWeryfikacji[i] back into column 9 of row i, so that
        /// array must follow the row order and cover every row.
        /// </summary>
        private void weryfikacjaKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listaDob.RowCount == 0)
            {
                blad("Brak danych do weryfikacji!");
                return;
            }

            if (!isConnected(false))
            {
                return;
            }
            List<daneDoWeryfikacji> lista = new List<daneDoWeryfikacji>();

            foreach (DataGridViewRow dgr in listaDob.Rows)
            {
                daneDoWeryfikacji czyt = new daneDoWeryfikacji();
                // The column indexes match pOdczyt_Click's Rows.Add order: 0 is the day number, 2
                // the serial, 3 the file path and 9 the verification state.
                czyt.numerDoby = dgr.Cells[0].Value.ToString();
                czyt.plik = dgr.Cells[3].Value.ToString();
                czyt.podpisPliku = ((DaneDoby)dgr.Cells[(int)kolumnyDoby.daneDoby].Value).podpisDoby;
                czyt.numerUnikatowy = dgr.Cells[2].Value.ToString();
                // pOdczyt_Click fills this cell with CheckState.Indeterminate, so the cast holds
                // until verification changes it.
                czyt.stanWeryfikacji = (CheckState)dgr.Cells[9].Value;
                lista.Add(czyt);
            }

            using (verifyForm vf = new verifyForm(lista))
            {
                vf.ShowDialog(this);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    listaDob[9, i].Value = vf.stanWeryfikacji[i];
                }
            }

        }
    }
}
