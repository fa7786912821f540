// The goods list export (towary.txt in cp852) and the card consistency check, from the
// Fiskalne menu, on the journal in tests/data/karta.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// Each test calls Form1's private handlers through Ui. Dialogs the program opens are answered
    /// by the Okna.Obsluz callback.
    /// </summary>
    public class TowaryTests
    {
        /// <summary>Answers Mono's file and folder dialogs: names the path and presses OK.</summary>
        static bool Dialog(Form o, string sciezka)
        {
            // Mono shows both file and folder dialogs as a DialogForm. For any other window this
            // returns false, so Okna records its text and closes it as a message box.
            if (o.GetType().Name != "DialogForm") return false;
            // Ui.Zapisz handles only a DialogForm owned by a FileDialog. Past it the owner is cast
            // to FolderBrowserDialog, which throws for any other dialog type.
            if (Ui.Zapisz(o, sciezka)) return true;
            ((FolderBrowserDialog)Ui.Pole<CommonDialog>(o, "owner")).SelectedPath = sciezka;
            // The DialogResult is set before Close, so the code that opened the dialog sees OK and
            // reads SelectedPath or the file name.
            o.DialogResult = DialogResult.OK;
            o.Close();
            // True makes Okna add the form to its known set, so its timer neither records nor
            // closes it again.
            return true;
        }

        [Fact]
        public void EksportTowarowZapisujeTowaryTxtWCp852()
        {
            // Each test edits its own temporary copy, so tests/data itself never changes.
            string karta = Ui.KopiaDanych();
            // a name with a Polish letter: the same byte length in the .dat (ISO-8859-2); the first
            // day moves to the year before, so that MLEKO's last price (3,10) is the later day's
            string dat = Path.Combine(karta, "dziennik", "0001.dat"), xml = Path.Combine(karta, "dziennik", "0001.xml");
            Encoding iso = Encoding.GetEncoding("ISO-8859-2");
            // The .dat is read and written back as ISO-8859-2, so the new letter is stored as one
            // byte there. The .xml gets the same name and date edits.
            File.WriteAllText(dat, File.ReadAllText(dat, iso).Replace("MASLO", "MASŁO").Replace("04.01.2016", "30.12.2015"), iso);
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("MASLO", "MASŁO").Replace("04.01.2016", "30.12.2015"));
            string plik = Path.Combine(Path.GetTempPath(), "as-towary-" + Guid.NewGuid().ToString("N") + ".txt");
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Start(karta);
                // Before any reading there is nothing to export. The only message is
                // Lang.Brak_danych_do_eksportu, closed by Okna's default OK.
                Ui.Kliknij(f, "eksportTowarówToolStripMenuItem_Click");
                Assert.Equal(Lang.Brak_danych_do_eksportu, okna.Wszystkie);
                Ui.Kliknij(f, "pOdczyt_Click");
                DataGridView laczna = Ui.Pole<DataGridView>(f, "sprzedazLaczna");
                Assert.True(Ui.Czekaj(() => laczna.RowCount > 0), okna.Wszystkie);
                // After the grid has rows, the message loop is pumped for another 200 ms before
                // the dialogs are answered.
                Ui.Pompuj(200);
                // Drops the first message, so Wszystkie below holds only this export's texts.
                okna.Teksty.Clear();
                okna.Obsluz = o =>
                {
                    // The price form picks the latest day's price for each good, which is why the
                    // first day was moved back into 2015 above.
                    if (o is itemPriceForm)
                    {
                        Ui.Pole<RadioButton>(o, "rCenaOstatnia").Checked = true;
                        Ui.Pole<Button>(o, "bZapisz").PerformClick();
                        return true;
                    }
                    // Every other window goes to Dialog. The save dialog gets plik, and anything
                    // else falls through to being recorded.
                    return Dialog(o, plik);
                };
                Ui.Kliknij(f, "eksportTowarówToolStripMenuItem_Click");
                // Six positions means five goods plus the one packaging line, matching the
                // expected file text below.
                Assert.Equal(string.Format(Lang.Zapisano__poz, 6), okna.Wszystkie);
                byte[] bajty = File.ReadAllBytes(plik);
                // ISO-8859-1 maps each byte to exactly one char, so this checks the exact single
                // byte written after MAS.
                Assert.Contains("MAS\x9dO", Encoding.GetEncoding("ISO-8859-1").GetString(bajty));
                // the goods' rates (A = 1) and their last prices in grosze, then the packaging
                Assert.Equal("#1\r\n#\r\n#\r\n" +
                    "$00001\tCHLEB\t2\t1\t3\t1\t0\t0000000000000\t350\t0\t0\t0\t0\t0\t0\t0\r\n" +
                    "$00002\tMASŁO 200G\t1\t1\t3\t1\t0\t0000000000000\t520\t0\t0\t0\t0\t0\t0\t0\r\n" +
                    "$00003\tMLEKO 3,2%\t3\t1\t3\t1\t0\t0000000000000\t310\t0\t0\t0\t0\t0\t0\t0\r\n" +
                    "$00004\tPARKING\t1\t1\t3\t1\t0\t0000000000000\t600\t0\t0\t0\t0\t0\t0\t0\r\n" +
                    "$00005\tPIWO JASNE 0,5L\t1\t1\t3\t1\t0\t0000000000000\t400\t0\t0\t0\t0\t0\t0\t0\r\n" +
                    "$00006\tOPAK. ZW. #1\t7\t1\t3\t1\t0\t0000000000000\t1\t1\t0\t0\t0\t0\t0\t0\r\n",
                    Encoding.GetEncoding(852).GetString(bajty));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void SprawdzenieSpojnosciKartyWskazujeBrakujaceIObcePliki()
        {
            string karta = Ui.KopiaDanych();
            using (Okna okna = new Okna())
            {
                // Started with no command line. The folder to check comes from the folder dialog
                // that Dialog answers with karta.
                Form1 f = Ui.Start();
                okna.Obsluz = o => Dialog(o, karta);
                Ui.Kliknij(f, "sprawdzenieSpójnościKartyToolStripMenuItem_Click");
                // On the untouched copy the check reports the data as valid and nothing else.
                Assert.Equal(Lang.Wskazane_dane_kopii_elektronicznej_sa_prawidlowe, okna.Wszystkie);
                okna.Teksty.Clear();
                // Deleting one .dat and renaming one .xml makes both originals missing, while the
                // .bak becomes a file that is not part of the data.
                File.Delete(Path.Combine(karta, "dziennik", "0002.dat"));
                File.Move(Path.Combine(karta, "dziennik", "0003.xml"), Path.Combine(karta, "dziennik", "0003.bak"));
                // Yes answers the question whether to delete the foreign files. The summary then
                // counts one file deleted (the .bak) and no folders.
                okna.Odpowiedz = DialogResult.Yes;
                Ui.Kliknij(f, "sprawdzenieSpójnościKartyToolStripMenuItem_Click");
                // Three messages in order: the deletion question, the counts, then every missing
                // file as karta joined with forward slashes.
                Assert.Equal(new[] {
                    Lang.W_podanej_sciezce_znajduja_sie_pliki_niebedace_czescia_danych_kopii_elektronicznejCzy_chcesz_je_usunac,
                    Lang.Usunietych_plikow + ": 1\n" + Lang.Usunietych_katalogow + ": 0",
                    Lang.W_danych_kopii_sa_bledy + ":\n" + Lang.Brak_pliku + " " + karta + "/dziennik/0002.dat\n" + Lang.Brak_pliku + " " + karta + "/dziennik/0003.xml\n" }, okna.Teksty);
                // Confirms the Yes answer actually removed the .bak.
                Assert.False(File.Exists(Path.Combine(karta, "dziennik", "0003.bak")));
                // an index that names no file: a message, not an exception out of the handler
                okna.Teksty.Clear();
                // Well-formed XML whose Index root is empty.
                File.WriteAllText(Path.Combine(karta, "index.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Index>\n</Index>\n");
                Ui.Kliknij(f, "sprawdzenieSpójnościKartyToolStripMenuItem_Click");
                // The empty index produces a read-error message naming index.xml.
                Assert.Equal(Lang.Blad_odczytu_pliku_xml + ": index.xml", okna.Wszystkie);
                okna.Teksty.Clear();
                File.Delete(Path.Combine(karta, "index.xml"));
                Ui.Kliknij(f, "sprawdzenieSpójnościKartyToolStripMenuItem_Click");
                // With no index.xml the check stops with its own message.
                Assert.Equal(Lang.Brak_pliku_indexxml_w_podanej_lokalizacji, okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }
    }
}
