/*
 * Tests the program's update check against a local FTP server run by a Python script. The fixture
 * builds an update zip, sets its write time to the given date, starts the server and waits until
 * the port accepts connections. Each test writes the address and credentials into the settings,
 * starts Form1, waits for the status label labelA to show the check's result, then clicks it. A
 * zip dated 2026 leads to the update prompt, extraction, a backup of the replaced file and a
 * restart with an argument. A zip dated 2015 reports the current version, and an unreachable port
 * reports an FTP error within 5 seconds.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// The update server stand-in (stubs/serwer_aktualizacji.py) on 127.0.0.1:5180, serving an
    /// update zip dated as given: a new styles.xml under "64bit/bez ins" and a file outside it.
    /// </summary>
    sealed class SerwerAktualizacji : IDisposable
    {
        /// <summary>
        /// The port must match the 5180 passed to the script and polled in the constructor.
        /// </summary>
        public const string Adres = "ftp://127.0.0.1:5180/aktualizacja.zip";
        /// <summary>
        /// A fresh temp folder per instance keeps concurrent runs from serving each other's zip;
        /// Dispose deletes it recursively.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "as-ftp-" + Guid.NewGuid().ToString("N"));
        readonly Process serwer;

        public SerwerAktualizacji(DateTime data)
        {
            Directory.CreateDirectory(folder);
            string zip = Path.Combine(folder, "aktualizacja.zip");
            using (Ionic.Zip.ZipFile z = new Ionic.Zip.ZipFile())
            {
                // Only this entry is expected to land in the program folder; the 32bit entry lets
                // the first test check that styles32.xml is not extracted.
                z.AddEntry("AS/64bit/bez ins/styles.xml", "nowy");
                z.AddEntry("AS/32bit/styles32.xml", "32");
                z.Save(zip);
            }
            // The tests rely on this timestamp alone to decide the outcome: 2026 gives the update
            // offer, 2015 gives "current version".
            File.SetLastWriteTime(zip, data);
            // The arguments are the served folder, the port and the login and password that
            // Ustawienia also writes into the settings.
            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3",
                "\"" + Path.Combine(Ui.Repo, "stubs", "serwer_aktualizacji.py") + "\" \"" + folder + "\" 5180 as tajne")
            { UseShellExecute = false, RedirectStandardError = true };
            serwer = Process.Start(psi);
            // Standard error is redirected and drained asynchronously by a no-op handler, so the
            // server's output cannot fill the pipe.
            serwer.ErrorDataReceived += (s, e) => { };
            serwer.BeginErrorReadLine();
            // Polls for a successful TCP connect for up to 10000 ms; if the server never listens,
            // the constructor fails the test.
            Assert.True(Ui.Czekaj(() =>
            {
                try { using (new TcpClient("127.0.0.1", 5180)) return true; } catch (SocketException) { return false; }
            }, 10000));
        }

        public void Dispose()
        {
            // WaitForExit after Kill makes sure the process is gone before its folder is deleted.
            if (!serwer.HasExited) serwer.Kill();
            serwer.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    public class AktualizacjaTests
    {
        /// <summary>The settings that point the check at a server; the monthly check at start is on.</summary>
        static void Ustawienia(string adres)
        {
            // The credentials match those given to the server script, and checkNewVersion "1"
            // makes Form1 check at start, which every test waits on through labelA.
            Ui.Ustawienie("adres", adres);
            Ui.Ustawienie("login", "as");
            Ui.Ustawienie("haslo", "tajne");
            Ui.Ustawienie("checkNewVersion", "1");
        }

        [Fact]
        public void NowszaPaczkaJestProponowanaRozpakowanaAProgramUruchomionyPonownie()
        {
            using (FolderProgramu program = new FolderProgramu())
            using (new SerwerAktualizacji(new DateTime(2026, 1, 1)))
            using (Okna okna = new Okna { Odpowiedz = DialogResult.Yes })
            {
                string obok(string plik) => Path.Combine(program.Sciezka, plik);
                program.ZBudowania("Ionic.Zip.dll");
                // After the update styles.xml must hold "nowy" from the zip, and this old content
                // must survive in the backup file.
                File.WriteAllText(obok("styles.xml"), "stary");
                // the program the restart starts: here it only notes its arguments
                File.WriteAllText(obok("AnalizaSprzedazy.exe"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/uruchomiono.txt\"\n");
                // The script must be executable for the restart to run it.
                Process.Start("chmod", "+x \"" + obok("AnalizaSprzedazy.exe") + "\"").WaitForExit();
                Ustawienia(SerwerAktualizacji.Adres);

                Form1 f = Ui.Start();
                // as a user reading the box would, let the download window close first
                okna.Obsluz = okno =>
                {
                    // Waits up to 5 s for the splash field to be null or disposed, then returns
                    // false so the box gets the default answer from Odpowiedz (Yes).
                    Splash s = Ui.Pole<Splash>(f, "splash");
                    Ui.Czekaj(() => s == null || s.IsDisposed, 5000);
                    return false;
                };
                ToolStripStatusLabel labelA = Ui.Pole<ToolStripStatusLabel>(f, "labelA");
                // "!" on green marks an available update; on failure the message shows every text
                // displayed so far.
                Assert.True(Ui.Czekaj(() => labelA.Text == "!"), okna.Wszystkie);
                Assert.Equal(Color.Green, labelA.BackColor);
                Ui.Kliknij(f, "labelA_Click");
                // Only the prompt appeared, so no error box was shown during download and
                // extraction.
                Assert.Equal("Jest dostępna aktualizacja programu.\nChcesz ją pobrać?\nProgram zostanie zresetowany", okna.Wszystkie);
                Assert.True(f.IsDisposed);
                Assert.Equal("nowy", File.ReadAllText(obok("styles.xml")));
                Assert.Equal("stary", File.ReadAllText(obok("!!!!.0")));
                Assert.False(File.Exists(obok("styles32.xml")));
                // The restart runs in another process, so the test waits for the script's output
                // file.
                Assert.True(Ui.Czekaj(() => File.Exists(obok("uruchomiono.txt"))));
                // echo writes its arguments and a newline, so this proves the restart passed
                // exactly the one argument "ASupd!!!".
                Assert.Equal("ASupd!!!\n", File.ReadAllText(obok("uruchomiono.txt")));

                // the program started again clears the old files and says it was updated
                okna.Teksty.Clear();
                // Starting with that argument takes the post-update path, which removes the backup
                // and reports the update.
                f = Ui.Start("ASupd!!!");
                Assert.False(File.Exists(obok("!!!!.0")));
                Assert.StartsWith("Program został zaktualizowany", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void StarszaPaczkaToAktualnaWersja()
        {
            using (new FolderProgramu())
            using (new SerwerAktualizacji(new DateTime(2015, 6, 1)))
            using (Okna okna = new Okna())
            {
                Ustawienia(SerwerAktualizacji.Adres);
                Form1 f = Ui.Start();
                ToolStripStatusLabel labelA = Ui.Pole<ToolStripStatusLabel>(f, "labelA");
                // "-" on blue means the served package is not newer.
                Assert.True(Ui.Czekaj(() => labelA.Text == "-"), okna.Wszystkie);
                Assert.Equal(Color.Blue, labelA.BackColor);
                Ui.Kliknij(f, "labelA_Click");
                Ui.Pole<ToolStripMenuItem>(f, "sprawdźaktualizacjeToolStripMenuItem").PerformClick();
                // The label click and the menu item each show the message, hence the text appears
                // twice.
                Assert.Equal("Posiadasz aktualną wersję programu\nPosiadasz aktualną wersję programu", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void BezSerweraMowiOBledzieIOknaNieWstrzymuje()
        {
            using (new FolderProgramu())
            using (Okna okna = new Okna())
            {
                // No server listens on port 5189, so the connection fails.
                Ustawienia("ftp://127.0.0.1:5189/aktualizacja.zip");
                Form1 f = Ui.Start();
                ToolStripStatusLabel labelA = Ui.Pole<ToolStripStatusLabel>(f, "labelA");
                Assert.True(Ui.Czekaj(() => labelA.Text == "!"), okna.Wszystkie);
                // Red marks a failed check, unlike green for an available update.
                Assert.Equal(Color.Red, labelA.BackColor);
                Ui.Kliknij(f, "labelA_Click");
                Stopwatch czas = Stopwatch.StartNew();
                Ui.Pole<ToolStripMenuItem>(f, "sprawdźaktualizacjeToolStripMenuItem").PerformClick();
                // The menu check must finish within 5000 ms, so a refused connection must not hold
                // the UI thread.
                Assert.True(czas.ElapsedMilliseconds < 5000, czas.ElapsedMilliseconds + " ms");
                // The label click shows the bare exception message, and the menu item shows the
                // same message under an FTP error heading.
                Assert.Equal("Unable to connect to the remote server\nBłąd połączenia FTP:\nUnable to connect to the remote server", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }
    }
}
