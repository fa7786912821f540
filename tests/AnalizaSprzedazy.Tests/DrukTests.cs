// Printing (issue 7): the text report, the filtered receipt copies on the printer and into a
// two-column PDF, the wydruki window's print and PDF, and how prints lays out lines. The printer
// is the stand-in stubs/drukarka.sh (CUPS with its PDF printer as the default), which the tests
// start themselves; each print job comes out as a PDF in the folder the script prints.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    public class DrukTests
    {
        /// <summary>Starts the stand-in printer (if need be) and returns its output folder.</summary>
        internal static string Drukarka()
        {
            string skrypt = Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "..", "..", "..", "..", "..", "stubs", "drukarka.sh");
            return Uruchom("bash", "\"" + skrypt + "\"").Trim();
        }

        static string Uruchom(string program, string argumenty)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, argumenty) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string wynik = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, program + " " + argumenty);
                return wynik;
            }
        }

        /// <summary>Waits for a PDF that was not in the folder before and returns its text.</summary>
        internal static string NowyWydruk(string folder, HashSet<string> bylo, Okna okna)
        {
            string plik = null;
            Assert.True(Ui.Czekaj(() => (plik = Directory.GetFiles(folder, "*.pdf").FirstOrDefault(p => !bylo.Contains(p) && new FileInfo(p).Length > 0)) != null, 30000), okna.Wszystkie);
            Ui.Pompuj(500);
            return Uruchom("pdftotext", "-layout \"" + plik + "\" -");
        }

        static Form1 Odczytaj(Okna okna)
        {
            Form1 f = Ui.Start(Ui.KopiaDanych());
            Ui.Kliknij(f, "pOdczyt_Click");
            DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
            Assert.True(Ui.Czekaj(() => listaDob.RowCount == 3), okna.Wszystkie);
            return f;
        }

        [Fact]
        public void RaportSprzedazyDobyWychodziNaDrukarce()
        {
            string folder = Drukarka();
            HashSet<string> bylo = new HashSet<string>(Directory.GetFiles(folder));
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                okna.Obsluz = o =>
                {
                    File.AppendAllText("/tmp/h5-okna.txt", o.GetType().FullName + " " + o.Text + "\n");
                    if (o is pytanieXLS) { Ui.Pole<Button>(o, "pOK").PerformClick(); return true; }
                    return false;
                };
                Ui.Kliknij(f, "drukowanieToolStripMenuItem_Click");
                string tekst = NowyWydruk(folder, bylo, okna);
                File.WriteAllText("/tmp/h5-raport.txt", tekst);
                Assert.Contains("CHLEB", tekst);
                Ui.Zamknij(f);
            }
        }
    }
}
