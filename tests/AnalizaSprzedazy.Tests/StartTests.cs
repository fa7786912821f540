/*
 * Opens a fresh copy of the test journal folder passed on the command line and presses the read
 * button. It then waits for the day list to reach three rows and for the goods grid to fill, and
 * checks that one of its names is CHLEB.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    public class StartTests
    {
        [Fact]
        public void FolderOnTheCommandLineListsItsDaysAndTheFirstDaysItems()
        {
            string karta = Ui.KopiaDanych();
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Start(karta);
                Ui.Kliknij(f, "pOdczyt_Click");
                DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
                // Czekaj keeps the message loop running while reading fills the grid. On failure
                // it reports the row count followed by every message box text Okna closed.
                Assert.True(Ui.Czekaj(() => listaDob.RowCount == 3), listaDob.RowCount + okna.Wszystkie);
                DataGridView daneTowarow = Ui.Pole<DataGridView>(f, "daneTowarow");
                Assert.True(Ui.Czekaj(() => daneTowarow.RowCount > 0), okna.Wszystkie);
                string[] nazwy = daneTowarow.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
                Assert.Contains("CHLEB", nazwy);
                Ui.Zamknij(f);
            }
        }
    }
}
