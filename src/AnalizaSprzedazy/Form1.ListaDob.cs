/*
 * Choosing and browsing the journal folder: the folder history, the day list's menus, deleting a
 * day's file and the read filter by hours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        private void cSprzedazWGodzinach_CheckedChanged(object sender, EventArgs e)
        {
			// The hour range controls can be edited only while hour-based filtering is checked.
			godzminDo.Enabled = godzminOd.Enabled = cSprzedazWGodzinach.Checked;
        }

        /// <summary>
        /// A folder picked from the history is opened as one chosen in the folder dialog.
        /// </summary>
        private void historiaWczytywanychFolderowMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (vuoleBR)
            {
                mostraBR();
                return;
            }
            sciezka = e.ClickedItem.Text;
            tSciezka.Text = sciezka;
            preanaliza(sciezka);
        }

		/// <summary>
		/// A right click on a data row (RowIndex is -1 on the header) stores wierszDoby for the
		/// context-menu actions. It also moves the current cell there so the row is visibly
		/// selected.
		/// </summary>
		private void listaDob_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				wierszDoby = e.RowIndex;
				if (wierszDoby >= 0)
				{
					listaDob.CurrentCell = listaDob[0, e.RowIndex];
					menuDoby.Show(Control.MousePosition);
				}
			}
		}

        private void menuDoby_Opening(object sender, CancelEventArgs e) {

        }

        private void menuStrip1_MenuActivate(object sender, EventArgs e) {

        }

        /// <summary>
        /// The history submenu lists the folders pOdczyt_Click keeps in folder_history, newest
        /// first.
        /// </summary>
        private void plikToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            historiaWczytywanychFolderowMenuItem.DropDownItems.Clear();
            foreach (string s in rejestr.odczytRejestru("folder_history").Split('|'))
            {
                if (s != "") historiaWczytywanychFolderowMenuItem.DropDownItems.Add(s);
            }
            historiaWczytywanychFolderowMenuItem.Enabled = historiaWczytywanychFolderowMenuItem.DropDownItems.Count > 0;
        }

		/// <summary>
		/// Deletes the text file of the day row that was right-clicked, together with its XML. The
		/// row then shows in red strikeout, and the data can optionally be reread through
		/// zmianaPliku.
		/// </summary>
		private void usunPlikDobyZDysku_Click(object sender, EventArgs e)
		{
			if (wierszDoby < 0) return;
			System.Drawing.Font newFont = new System.Drawing.Font(listaDob.Font.FontFamily, listaDob.Font.Size, FontStyle.Strikeout);
			try
			{
				// The watcher is turned off so these deletions raise no file events. The finally
				// block turns it back on, also after an early return.
				fileWatcher.EnableRaisingEvents = false;
				// Mono still delivers the watcher's events for these deletions; the latch of
				// zmianaPliku keeps them from asking a second time.
				wZmianie = true;
				string name = listaDob[3, wierszDoby].Value.ToString();
				if (!File.Exists(name))
				{
					blad("Plik już został usunięty!");
					return;
				}
				if(wierszDoby >= 0 && pytanie("Na pewno chcesz usunąć ten plik doby?\n" + name) == DialogResult.No)
					return;
				fileFunctions.skasujPlik(name, false);
				fileFunctions.skasujPlik(System.IO.Path.ChangeExtension(name, "xml"), false);
				// poKasowaniu and ponownyOdczyt are left set for other code to read.
				poKasowaniu = true;
				listaDob.Rows[wierszDoby].DefaultCellStyle.Font = newFont;
				listaDob.Rows[wierszDoby].DefaultCellStyle.ForeColor = listaDob.Rows[wierszDoby].DefaultCellStyle.SelectionForeColor = Color.Red;
				if(pytanie("Plik został usunięty z dysku.\nChcesz ponownie odczytać dane?") == DialogResult.Yes)
				{
					ponownyOdczyt = true;
					wZmianie = false;
					zmianaPliku();
				}
				else ponownyOdczyt = false;
			}
			catch(Exception er)
			{
				fileFunctions.loguj(er.ToString());
				blad("Błąd podczas usuwania pliku:\n" + er.Message);
				return;
			}
			finally
			{
				fileWatcher.EnableRaisingEvents = true;
				wZmianie = false;
			}
		}
    }
}
