// Issue 9: Fiskalne > Kopia danych against the register stand-in (stubs/kasa.py, LAN family over
// TCP): dataBackupForm runs cardReadingInfoDialog, which lists the card and downloads its files
// under <backup>\<unique number>\<label>\.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>stubs/kasa.py serving a card on 127.0.0.1, as the LAN modem of a Kasa E.</summary>
    sealed class KasaLAN : IDisposable
    {
        public const int Port = 5170;
        public const string Haslo = "HASLO123";
        readonly Process p;

        public KasaLAN(string karta, params string[] opcje)
        {
            string stubs = Path.Combine(Path.GetDirectoryName(typeof(KasaLAN).Assembly.Location), "..", "..", "..", "..", "..", "stubs");
            p = Process.Start(new ProcessStartInfo("python3", string.Join(" ", new[] { Path.Combine(stubs, "kasa.py"),
                "--family lan --tcp", Port.ToString(), "--password", Haslo, "--root", karta }.Concat(opcje)))
            { UseShellExecute = false, RedirectStandardError = true });
            p.StandardError.ReadLine();
            // The connect dialog restores the saved LAN connection (its tab, address and password).
            KasaLAN.Zapisz("connectType", "1");
            KasaLAN.Zapisz("connectLAN", "127.0.0.1|" + Port + "|" + Haslo + "|1|9600");
        }

        /// <summary>Saves a setting through the program's rejestr.</summary>
        public static void Zapisz(string klucz, string wartosc)
        {
            Ui.Wywolaj(typeof(comm).Assembly.GetType("AnalizaSprzedazy.rejestr"), "zapisRejestru", klucz, wartosc);
        }

        public void Dispose()
        {
            p.Kill();
            p.WaitForExit();
        }

        /// <summary>A card with several days in subfolders, named as the backup filters read them.</summary>
        public static string Karta()
        {
            string karta = Ui.KopiaDanych();
            string[] daty = { "20160104", "20160105", "20160106" };
            for (int i = 1; i <= 3; i++)
            {
                string kat = Path.Combine(karta, "dziennik", "2016", daty[i - 1].Substring(4, 2));
                Directory.CreateDirectory(kat);
                foreach (string ext in new[] { ".dat", ".xml" })
                    File.Move(Path.Combine(karta, "dziennik", i.ToString("0000") + ext),
                        Path.Combine(kat, "R_" + daty[i - 1] + "_ABC12345678_" + i.ToString("0000") + ext));
            }
            foreach (string f in Directory.GetFiles(karta, "*", SearchOption.AllDirectories))
                File.SetLastWriteTime(f, new DateTime(2016, 1, 7, 10, 20, 30));
            return karta;
        }

        /// <summary>
        /// Answers the windows of the backup as a user would: Połącz in the connect dialog, Wykonaj
        /// in dataBackupForm, the given files in the list, and Zamknij (or, with przerwij, Przerwij
        /// odczyt once the first file is on its way) in cardReadingInfoDialog, whose log it keeps.
        /// </summary>
        public static void Obsluz(Okna okna, Action<string> log, string[] wybierz = null, bool przerwij = false)
        {
            okna.Obsluz = f =>
            {
                if (f is connectDialog) f.BeginInvoke((Action)(() => Ui.Kliknij(f, "bPolacz_Click")));
                else if (f is dataBackupForm)
                    f.BeginInvoke((Action)(() =>
                    {
                        Ui.Kliknij(f, "bOK_Click");
                        // After a failed or cancelled reading the form stays open: Zamknij.
                        if (f.DialogResult != DialogResult.Yes) f.DialogResult = DialogResult.Cancel;
                    }));
                else if (f is fileChooserForm)
                    f.BeginInvoke((Action)(() =>
                    {
                        foreach (ListViewItem lvi in Ui.Pole<ListView>(f, "lista").Items)
                            lvi.Checked = wybierz.Any(w => lvi.Text.EndsWith(w));
                        Ui.Kliknij(f, "pOK_Click");
                    }));
                else if (f is cardReadingInfoDialog)
                {
                    Timer t = new Timer { Interval = 50 };
                    Button b = Ui.Pole<Button>(f, "bPrzerwijOdczyt");
                    RichTextBox rtb = Ui.Pole<RichTextBox>(f, "rtb");
                    t.Tick += (s, e) =>
                    {
                        if (b.Text == Lang.Zamknij) { t.Stop(); log(rtb.Text); b.PerformClick(); }
                        else if (przerwij && rtb.Text.Contains(Lang.Rozpoczeto_pobieranie_pliku)) { przerwij = false; b.PerformClick(); }
                    };
                    t.Start();
                }
                else return false;
                return true;
            };
        }
    }

    public class KopiaTests
    {
        static string Cel(string kopia, string plik) => Path.Combine(kopia, "ABC12345678", "EJ_ABC12345678_0001", plik);

        /// <summary>Runs Fiskalne > Kopia danych with the given settings; returns the dialog's log.</summary>
        static string Kopia(Form1 f, Okna okna, string kopia, string typ, string filtr, string[] wybierz = null, bool przerwij = false)
        {
            KasaLAN.Zapisz("backupPath", kopia);
            KasaLAN.Zapisz("backupType", typ);
            KasaLAN.Zapisz("backupPostActivity", filtr);
            string log = "";
            KasaLAN.Obsluz(okna, l => log = l, wybierz, przerwij);
            Ui.Kliknij(f, "kopiaDanychToolStripMenuItem_Click");
            return log;
        }

        [Fact]
        public void FullCopyWritesEveryFileWithItsDateAndReadsAsAJournal()
        {
            string karta = KasaLAN.Karta(), kopia = Path.Combine(Path.GetTempPath(), "as-kopia-" + Guid.NewGuid().ToString("N"));
            connectDialog.polaczonyZKasaPrzezLAN = false;
            using (new KasaLAN(karta))
            using (Okna okna = new Okna { Odpowiedz = DialogResult.Yes })
            {
                Form1 f = Ui.Start();
                string log = Kopia(f, okna, kopia, "1", "1");
                string[] pliki = Directory.GetFiles(karta, "*", SearchOption.AllDirectories);
                Assert.True(pliki.Length == 10, log + okna.Wszystkie);
                foreach (string z in pliki)
                {
                    string c = Cel(kopia, z.Substring(karta.Length + 1));
                    Assert.True(File.Exists(c), c + "\n" + log + okna.Wszystkie);
                    Assert.Equal(File.ReadAllBytes(z), File.ReadAllBytes(c));
                    Assert.Equal(File.GetLastWriteTime(z), File.GetLastWriteTime(c));
                }
                DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
                Assert.True(Ui.Czekaj(() => listaDob.RowCount == 3), listaDob.RowCount + okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }
    }
}
