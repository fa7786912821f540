// Fiskalne > Kopia danych against the register stand-in (stubs/kasa.py, LAN family over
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
    /// <summary>
    /// stubs/kasa.py serving a card on 127.0.0.1, as the LAN modem of a Kasa E: on the first free
    /// port of 5170-5178 (5179 stays free: no register there).
    /// </summary>
    sealed class KasaLAN : IDisposable
    {
        /// <summary>
        /// Shared by every instance and by other test classes. The constructor resets it to 5170
        /// and raises it until a stub starts, so after construction it holds the port in use.
        /// </summary>
        public static int Port = 5170;
        /// <summary>
        /// The constructor's loop gives up before reaching this port, so connecting here always
        /// finds no register. Ports 5170-5178 are tried and 5179 never is.
        /// </summary>
        public const int PortBrak = 5179;
        public const string Haslo = "HASLO123";
        readonly Process p;

        /// <summary>
        /// Extra options in opcje are appended to the stub's command line. The readonly p can be
        /// reassigned inside the loop only because this is the constructor.
        /// </summary>
        public KasaLAN(string karta, params string[] opcje)
        {
            for (Port = 5170; ; Port++)
            {
                p = Process.Start(new ProcessStartInfo("python3", string.Join(" ", new[] { Path.Combine(Ui.Repo, "stubs", "kasa.py"),
                    "--family lan --tcp", Port.ToString(), "--password", Haslo, "--root", karta }.Concat(opcje)))
                { UseShellExecute = false, RedirectStandardError = true });
                // A stub that closes stderr without writing a line gives null, which is turned
                // into "" so the StartsWith check simply fails.
                string linia = p.StandardError.ReadLine() ?? "";
                // A first stderr line starting with "kasa.py:" means the stub is up; any other
                // line means it did not start on this port.
                if (linia.StartsWith("kasa.py:")) break;
                // Waits for the failed stub to end before the next port is tried. The assert then
                // stops the loop once 5178 has failed, showing the stub's line.
                p.WaitForExit();
                Assert.True(Port < PortBrak - 1, linia);
            }
            // Saves this port in the settings, overwriting any earlier Ustaw such as one pointing
            // at PortBrak.
            Ustaw(Port);
        }

        /// <summary>
        /// Not connected, as when the program starts: the LAN connect sets neither comm's protocol
        /// nor its model, which an earlier serial connection in the same run may have changed.
        /// </summary>
        public static void Rozlacz()
        {
            connectDialog.polaczonyZKasa = connectDialog.polaczonyZKasaPrzezLAN = false;
            // Resets the protocol and model alongside the two connection flags, because a serial
            // test earlier in the same run may have changed them.
            comm.typProtokolu = comm.typEsc;
            comm.model = 0;
        }

        /// <summary>The connect dialog restores the saved LAN connection (its tab, address and password).</summary>
        public static void Ustaw(int port)
        {
            Ui.Ustawienie("connectType", "1");
            Ui.Ustawienie("connectLAN", "127.0.0.1|" + port + "|" + Haslo + "|1|9600");
        }

        public void Dispose()
        {
            // A stub already gone is not killed; the wait then reaps it in either case.
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
        }

        /// <summary>A card with several days in subfolders, named as the backup filters read them.</summary>
        public static string Karta()
        {
            // Starts from the copy that Ui.KopiaDanych returns, whose dziennik holds 0001-0003 as
            // .dat and .xml. Each day is moved into a year/month folder. For example, i = 2 gives
            // dziennik/2016/01/R_20160105_ABC12345678_0002.dat, the month "01" coming from
            // Substring(4, 2) of "20160105".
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
            // Every file gets the same write time, so the full copy can compare dates and the
            // incremental test can single out the files it changes.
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
            // Replaces okna.Obsluz outright and returns false for windows it does not know.
            // BeginInvoke posts the clicks to the message loop, so they run after the handler has
            // returned and the form is running.
            okna.Obsluz = f =>
            {
                if (f is connectDialog)
                    Ui.Polacz(f);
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
                    // The dialog does its reading while open, so a 50 ms timer watches it. When
                    // the button reads Zamknij, the log is handed over once and the button is
                    // clicked. With przerwij, the button is clicked on the first "download
                    // started" line and przerwij is cleared, so that click happens only once.
                    Timer t = new Timer { Interval = 50 };
                    Button b = Ui.Pole<Button>(f, "bPrzerwijOdczyt");
                    RichTextBox rtb = Ui.Pole<RichTextBox>(f, "rtb");
                    t.Tick += (s, e) =>
                    {
                        if (f.IsDisposed) t.Stop();
                        else if (b.Text == Lang.Zamknij) { t.Stop(); log(rtb.Text); b.PerformClick(); }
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
        /// <summary>
        /// Where a card file lands in the backup: the unique number, then the label folder, then
        /// the file's path relative to the card. For example, metryka.txt lands at
        /// &lt;kopia&gt;/ABC12345678/EJ_ABC12345678_0001/metryka.txt.
        /// </summary>
        static string Cel(string kopia, string plik) => Path.Combine(kopia, "ABC12345678", "EJ_ABC12345678_0001", plik);

        /// <summary>Runs Fiskalne > Kopia danych with the given settings; returns the dialog's log.</summary>
        static string Kopia(Form1 f, Okna okna, string kopia, string typ, string filtr, string[] wybierz = null, bool przerwij = false)
        {
            // typ "1" copies every file and "0" fetches only changed ones, as the incremental test
            // shows. filtr is "1" for all files, "2|y|m|d|y|m|d" for dates, "3|from|to" for report
            // numbers, or "4" for the list.
            Ui.Ustawienie("backupPath", kopia);
            Ui.Ustawienie("backupType", typ);
            Ui.Ustawienie("backupPostActivity", filtr);
            // Stays empty if cardReadingInfoDialog never reaches Zamknij, for example when
            // connecting fails.
            string log = "";
            KasaLAN.Obsluz(okna, l => log = l, wybierz, przerwij);
            Ui.Kliknij(f, "kopiaDanychToolStripMenuItem_Click");
            return log;
        }

        [Fact]
        public void FullCopyWritesEveryFileWithItsDateAndReadsAsAJournal()
        {
            // A fresh, GUID-named folder, so earlier runs leave nothing for the copy to find.
            string karta = KasaLAN.Karta(), kopia = Path.Combine(Path.GetTempPath(), "as-kopia-" + Guid.NewGuid().ToString("N"));
            KasaLAN.Rozlacz();
            using (new KasaLAN(karta))
            using (Okna okna = new Okna { Odpowiedz = DialogResult.Yes })
            {
                Form1 f = Ui.Start();
                string log = Kopia(f, okna, kopia, "1", "1");
                string[] pliki = Directory.GetFiles(karta, "*", SearchOption.AllDirectories);
                // Ten files across the card: the six moved day files plus the others in the copy.
                Assert.True(pliki.Length == 10, log + okna.Wszystkie);
                foreach (string z in pliki)
                {
                    // Strips the card folder and its separator, giving the relative path that Cel
                    // expects.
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

        /// <summary>The card's files (relative, '/') found in the backup.</summary>
        static string[] Pobrane(string karta, string kopia)
        {
            // Paths are relative to the card and ordered with the default string comparer, so
            // "dziennik/..." sorts before "metryka.txt" in the expected arrays.
            return Directory.GetFiles(karta, "*", SearchOption.AllDirectories).Select(z => z.Substring(karta.Length + 1))
                .Where(z => File.Exists(Cel(kopia, z))).OrderBy(z => z).ToArray();
        }

        [Fact]
        public void IncrementalCopyFetchesOnlyTheChangedFile()
        {
            string karta = KasaLAN.Karta(), kopia = Path.Combine(Path.GetTempPath(), "as-kopia-" + Guid.NewGuid().ToString("N"));
            string zmieniony = Path.Combine(karta, "dziennik", "2016", "01", "R_20160105_ABC12345678_0002.dat");
            KasaLAN.Rozlacz();
            // No, so the backup is not read as a journal after each copy.
            using (Okna okna = new Okna { Odpowiedz = DialogResult.No })
            {
                Form1 f = Ui.Start();
                using (new KasaLAN(karta))
                    Kopia(f, okna, kopia, "1", "1");
                Assert.Equal(10, Pobrane(karta, kopia).Length);
                // The appended byte changes both the size and the date of day 2's .dat.
                File.AppendAllText(zmieniony, "X");
                File.SetLastWriteTime(zmieniony, new DateTime(2016, 1, 8, 9, 0, 0));
                // same size, an hour earlier on another day: not a clock change, so fetched again
                string tenSamRozmiar = Path.Combine(karta, "dziennik", "2016", "01", "R_20160106_ABC12345678_0003.xml");
                File.SetLastWriteTime(tenSamRozmiar, new DateTime(2016, 1, 8, 9, 20, 30));
                // Reset again before the second connection, since the first LAN session changed
                // the connection flags.
                KasaLAN.Rozlacz();
                using (new KasaLAN(karta))
                {
                    // typ "0" must fetch exactly the two touched files. The other eight have the
                    // same size and date as in the first copy.
                    string log = Kopia(f, okna, kopia, "0", "1");
                    Assert.Equal(2, log.Split('\n').Count(l => l.Contains(Lang.Rozpoczeto_pobieranie_pliku)));
                    Assert.Contains(Lang.Rozpoczeto_pobieranie_pliku + " R_20160105_ABC12345678_0002.dat", log);
                    Assert.Contains(Lang.Rozpoczeto_pobieranie_pliku + " R_20160106_ABC12345678_0003.xml", log);
                }
                // The second copy overwrote the backup's old version with the changed file.
                Assert.Equal(File.ReadAllBytes(zmieniony), File.ReadAllBytes(Cel(kopia, "dziennik/2016/01/R_20160105_ABC12345678_0002.dat")));
                Ui.Zamknij(f);
            }
        }

        /// <summary>One backup of a fresh card into a fresh folder; returns the files it wrote.</summary>
        static string[] Jedna(string filtr, string[] wybierz = null, bool przerwij = false)
        {
            string karta = KasaLAN.Karta(), kopia = Path.Combine(Path.GetTempPath(), "as-kopia-" + Guid.NewGuid().ToString("N"));
            KasaLAN.Rozlacz();
            using (new KasaLAN(karta))
            using (Okna okna = new Okna { Odpowiedz = DialogResult.No })
            {
                Form1 f = Ui.Start();
                string log = Kopia(f, okna, kopia, "1", filtr, wybierz, przerwij);
                Ui.Zamknij(f);
                // A cancelled run must say so in the log. Without przerwij the check always
                // passes.
                Assert.True(!przerwij || log.Contains(Lang.Przerwano_odczyt), log);
                return Pobrane(karta, kopia);
            }
        }

        [Fact]
        public void DateFilterFetchesOnlyTheDaysInTheRange()
        {
            // A one-day range, 5 January 2016, keeps only day 2's .dat and .xml.
            Assert.Equal(new[] { "dziennik/2016/01/R_20160105_ABC12345678_0002.dat", "dziennik/2016/01/R_20160105_ABC12345678_0002.xml" },
                Jedna("2|2016|01|05|2016|01|05"));
        }

        [Fact]
        public void NumberFilterFetchesOnlyTheReportsInTheRange()
        {
            // Reports 0002 to 0003 keep days 2 and 3, two files each.
            Assert.Equal(new[] { "dziennik/2016/01/R_20160105_ABC12345678_0002.dat", "dziennik/2016/01/R_20160105_ABC12345678_0002.xml",
                "dziennik/2016/01/R_20160106_ABC12345678_0003.dat", "dziennik/2016/01/R_20160106_ABC12345678_0003.xml" },
                Jedna("3|0002|0003"));
        }

        [Fact]
        public void ListFilterFetchesOnlyTheChosenFiles()
        {
            Assert.Equal(new[] { "dziennik/2016/01/R_20160106_ABC12345678_0003.xml", "metryka.txt" },
                Jedna("4", new[] { "_0003.xml", "metryka.txt" }));
        }

        [Fact]
        public void CancelStopsBetweenFiles()
        {
            // The stub starts one download before the cancel click, and that file is the only one
            // written.
            Assert.Single(Jedna("1", przerwij: true));
            // a cancelled reading is not reported as read
            Assert.False(dataBackupForm.odczytOK);
        }

        [Fact]
        public void NoRegisterOrNoFolderGetsTheProgramsMessage()
        {
            KasaLAN.Rozlacz();
            // Points the saved LAN connection at the port where no stub runs, so the connect
            // fails.
            KasaLAN.Ustaw(KasaLAN.PortBrak);
            string plik = Path.GetTempFileName();
            using (Okna okna = new Okna { Odpowiedz = DialogResult.No })
            {
                Form1 f = Ui.Start();
                Kopia(f, okna, plik, "1", "1");
                Assert.Contains("Błąd połączenia", okna.Wszystkie);
                // The folder message must not appear when the register cannot be reached.
                Assert.DoesNotContain(Lang.Wybierz_katalog, okna.Wszystkie);
                // This constructor saves its own port, replacing PortBrak for the two runs below.
                using (new KasaLAN(KasaLAN.Karta()))
                {
                    Kopia(f, okna, "", "1", "1");
                    Assert.Contains(Lang.Wybierz_katalog, okna.Wszystkie);
                    // A folder inside a temp file cannot be created, so the program's message must
                    // name that path.
                    Kopia(f, okna, Path.Combine(plik, "kopia"), "1", "1");
                    Assert.Contains(string.Format(Lang.Brak_katalogu__i_nie_mozna_go_utworzyc, Path.Combine(plik, "kopia")), okna.Wszystkie);
                }
                Ui.Zamknij(f);
            }
        }
    }
}
