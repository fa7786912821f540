// Printing: the text report, the filtered receipt copies on the printer and into a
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
            string skrypt = Path.Combine(Ui.Repo, "stubs", "drukarka.sh");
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

        /// <summary>
        /// Waits for a complete PDF that was not in the folder before and whose text is the job's
        /// (other runs may print at the same time), and returns its text.
        /// </summary>
        internal static string NowyWydruk(string folder, HashSet<string> bylo, Okna okna, Func<string, bool> nasz)
        {
            string tekst = null;
            Assert.True(Ui.Czekaj(() => Directory.GetFiles(folder, "*.pdf").Where(p => !bylo.Contains(p) && Zapisany(p))
                .Any(p => { bylo.Add(p); return nasz(tekst = Pdf(p)); }), 30000), okna.Wszystkie);
            return tekst;
        }

        /// <summary>cups-pdf has written the whole file: it ends with the PDF trailer.</summary>
        static bool Zapisany(string plik)
        {
            byte[] b = File.ReadAllBytes(plik);
            return System.Text.Encoding.ASCII.GetString(b, Math.Max(0, b.Length - 16), Math.Min(16, b.Length)).Contains("%%EOF");
        }

        /// <summary>In dataPrintForm, ticks only the given printout types (by position) and prints.</summary>
        internal static void WybierzWydruki(Form o, bool tylkoNiepuste, params int[] typy)
        {
            Ui.Pole<CheckBox>(o, "cWszystko").Checked = false;
            foreach (int t in typy) Ui.Pole<CheckedListBox>(o, "cLista").SetItemChecked(t, true);
            Ui.Pole<CheckBox>(o, "cDrukujTylkoNiepusteDoby").Checked = tylkoNiepuste;
            Ui.Pole<Button>(o, "pDrukuj").PerformClick();
        }

        /// <summary>
        /// Runs akcja on a window once its Load has returned (Mono shows it while Load still pumps
        /// messages), then closes it.
        /// </summary>
        internal static bool PoZaladowaniu(Form o, Action akcja)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                if (new StackTrace().GetFrames().Any(r => r.GetMethod().Name.EndsWith("_Load"))) return;
                t.Dispose();
                try { akcja(); }
                finally { o.Close(); }
            };
            t.Start();
            return true;
        }

        internal static string Pdf(string plik) { return Uruchom("pdftotext", "-layout \"" + plik + "\" -"); }

        [Fact]
        public void RaportSprzedazyDobyWychodziNaDrukarce()
        {
            string folder = Drukarka();
            HashSet<string> bylo = new HashSet<string>(Directory.GetFiles(folder));
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                okna.Obsluz = o =>
                {
                    if (!(o is pytanieXLS)) return false;
                    Ui.Pole<Button>(o, "pOK").PerformClick();   // the chosen day
                    return true;
                };
                Ui.Kliknij(f, "drukowanieToolStripMenuItem_Click");
                string tekst = NowyWydruk(folder, bylo, okna, t => t.Contains("OPAKOWANIA"));
                Assert.Contains("Print", okna.Wszystkie);   // the print dialog, answered OK
                Assert.Matches(@"1\)\s+CHLEB\s+\| B \|\s+3 \|\s+10,50", tekst);
                Assert.Matches(@"4\)\s+PIWO JASNE 0,5L\s+\| A \|\s+2 \|\s+7,60", tekst);
                Assert.Matches(@"1\)\s+OPAK. ZW. #1\s+\|\s+2 \|\s+1,00 \|\s+2 \|\s+1,00", tekst);
                Assert.Contains("Strona 1", tekst);
                // the main window works again (Mono's modal loops disable it through XplatUI)
                Assert.True(Ui.Czekaj(() => (bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { f.Handle }), 5000));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void KopieParagonowNaDrukarceDobaNaStronie()
        {
            string folder = Drukarka();
            HashSet<string> bylo = new HashSet<string>(Directory.GetFiles(folder));
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                okna.Obsluz = o =>
                {
                    if (!(o is dataPrintForm)) return false;
                    WybierzWydruki(o, false, 0);   // Paragon
                    return true;
                };
                Ui.Kliknij(f, "toolStripMenuItem8_Click_1");
                string tekst = NowyWydruk(folder, bylo, okna, t => t.Contains("Filtr:Paragon;"));
                Assert.Contains("Dane zostały wydrukowane", okna.Wszystkie);
                // a page per day, each with its header; the day without receipts says so
                string[] strony = tekst.Split('\f').Where(s => s.Trim() != "").ToArray();
                Assert.Equal(3, strony.Length);
                Assert.Contains("Numer unikatowy: ABC12345678; data: 04.01.2016; numer: 1", strony[0]);
                Assert.Contains("Filtr:Paragon;", strony[0]);
                Assert.Contains("Numer unikatowy: ABC12345678; data: 06.01.2016; numer: 3", strony[2]);
                Assert.Contains("Brak wydruk", strony[2]);
                Assert.Contains("PIWO JASNE 0,5L            2 x4,00 8,00A", strony[0]);
                Assert.Contains("PARAGON ANULOWANY", strony[0]);
                Assert.DoesNotContain("RAPORT FISKALNY DOBOWY", tekst);
                Assert.DoesNotContain("ZWROT OPAKOWAN", tekst);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void KopieParagonowDoPdf()
        {
            string plik = Path.GetTempFileName() + ".pdf";
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                okna.Obsluz = o =>
                {
                    if (o is dataPrintForm) { WybierzWydruki(o, true, 0); return true; }
                    return Ui.Zapisz(o, plik);
                };
                Ui.Kliknij(f, "toolStripMenuItem11_Click");
                Assert.Contains("Dane zostały zapisane w pliku pdf", okna.Wszystkie);
                string tekst = Pdf(plik);
                // a page for each day with receipts: their text under the day's header
                string[] strony = tekst.Split('\f').Where(s => s.Trim() != "").ToArray();
                Assert.Equal(2, strony.Length);
                Assert.Contains("Filtr:Paragon;", strony[0]);
                Assert.Matches(@"Numer unikatowy: ABC12345678; data raportu: 04.01.2016; numer\s+raportu: 1", strony[0]);
                Assert.Matches(@"Numer unikatowy: ABC12345678; data raportu: 05.01.2016; numer\s+raportu: 2", strony[1]);
                Assert.Contains("PIWO JASNE 0,5L", strony[0]);
                Assert.Contains("PARAGON ANULOWANY", strony[0]);
                Assert.DoesNotContain("RAPORT FISKALNY DOBOWY", tekst);
                Assert.DoesNotContain("ZWROT OPAKOWAN", tekst);
                File.Delete(plik);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void KopieBezWyboruLubBezPasujacychWydrukowMowiaCoNieTak()
        {
            string plik = Path.GetTempFileName() + ".pdf";
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                okna.Obsluz = o =>
                {
                    if (o is dataPrintForm)
                    {
                        o.BeginInvoke(new Action(() =>
                        {
                            WybierzWydruki(o, true);   // nothing ticked: said, and the dialog stays
                            WybierzWydruki(o, true, 25);   // Kwit parkingowy: the journal has none
                        }));
                        return true;
                    }
                    return Ui.Zapisz(o, plik);
                };
                Ui.Kliknij(f, "toolStripMenuItem11_Click");
                Assert.Equal("Odczytano 3 poz.\nZaznacz dane do wydruku\nCzy chcesz przed wydrukiem zweryfikować dane z urządzeniem?\nBrak wydruków spełniających wybrane filtry", okna.Wszystkie);
                Assert.False(File.Exists(plik));
                Ui.Zamknij(f);
            }
        }

        /// <summary>
        /// Copies of a K10 register's printouts go through the control sequences of their text:
        /// the third day becomes a K10 day whose deposit printout is styled, with Polish letters
        /// (the journal's ISO-8859-2) before and after the sequences.
        /// </summary>
        [Fact]
        public void KopieK10CzytajaSekwencjeSterujacePrzyPolskichLiterach()
        {
            string karta = Ui.KopiaDanych();
            string dat = Path.Combine(karta, "dziennik", "0003.dat"), xml = Path.ChangeExtension(dat, "xml");
            System.Text.Encoding iso = System.Text.Encoding.GetEncoding("ISO-8859-2");
            string tekst = File.ReadAllText(dat, iso);
            string wplata = tekst.Substring(0, 326)
                .Replace("             WPŁATA DO KASY", "\x1b!#WPŁATA DO KASY\x1b!\"")
                .Replace("GOTÓWKA PLN", "\x1b%(\u0163\nGOTÓWKA PLN");
            File.WriteAllText(dat, wplata + tekst.Substring(326), iso);
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("model=\"Jota E\"", "model=\"K10\"")
                .Replace("EndPosition=\"325\"", "EndPosition=\"" + (wplata.Length - 1) + "\"")
                .Replace("BeginPosition=\"326\" EndPosition=\"737\"", "BeginPosition=\"" + wplata.Length + "\" EndPosition=\"" + (wplata.Length + 411) + "\""));
            string plik = Path.GetTempFileName() + ".pdf";
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Start(karta);
                Ui.Kliknij(f, "pOdczyt_Click");
                Assert.True(Ui.Czekaj(() => Ui.Pole<DataGridView>(f, "listaDob").RowCount == 3), okna.Wszystkie);
                okna.Obsluz = o =>
                {
                    if (o is dataPrintForm) { WybierzWydruki(o, true, 11); return true; }   // Wpłata do kasy
                    return Ui.Zapisz(o, plik);
                };
                Ui.Kliknij(f, "toolStripMenuItem11_Click");
                Assert.Contains("Dane zostały zapisane w pliku pdf", okna.Wszystkie);
                string[] linie = Pdf(plik).Split('\n').Select(l => l.Trim()).ToArray();
                Assert.Contains("WPŁATA DO KASY", linie);
                Assert.Contains("--------", linie);
                Assert.Contains(linie, l => l.StartsWith("GOTÓWKA PLN") && l.EndsWith("200,00"));
                File.Delete(plik);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void OknoWydrukowDrukujeIZapisujePdf()
        {
            string folder = Drukarka();
            HashSet<string> bylo = new HashSet<string>(Directory.GetFiles(folder));
            string plik = Path.GetTempFileName() + ".pdf";
            // the window saves a PDF only with iTextSharp.LGPLv2.Core.dll beside the program (here: the test runner)
            string biblioteka = Path.Combine(Application.StartupPath, "iTextSharp.LGPLv2.Core.dll");
            bool bylaBiblioteka = File.Exists(biblioteka);
            if (!bylaBiblioteka) File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "iTextSharp.LGPLv2.Core.dll"), biblioteka);
            try
            {
                using (Okna okna = new Okna())
                {
                    Form1 f = Ui.Odczytaj(okna);
                    okna.Obsluz = o =>
                    {
                        if (!(o is wydruki)) return Ui.Zapisz(o, plik);
                        return PoZaladowaniu(o, () =>
                        {
                            Ui.Kliknij(o, "toolStripMenuItem4_Click");          // Drukuj
                            Ui.Kliknij(o, "zapiszDoPDFToolStripMenuItem_Click"); // Zapisz do PDF
                        });
                    };
                    Ui.Kliknij(f, "pPokazRaport_Click");   // the daily report in the wydruki window
                    string tekst = NowyWydruk(folder, bylo, okna, t => t.Contains("RAPORT FISKALNY DOBOWY") && !t.Contains("PARAGON FISKALNY"));
                    Assert.Contains("RAPORT FISKALNY DOBOWY", tekst);
                    Assert.Contains("LACZNA NALEZNOSC                   21,00", tekst);
                    Assert.Contains("Dane zostały zapisane", okna.Wszystkie);
                    tekst = Pdf(plik);
                    Assert.Contains("RAPORT FISKALNY DOBOWY", tekst);
                    Assert.Contains("LACZNA NALEZNOSC", tekst);
                    Ui.Zamknij(f);
                }
            }
            finally
            {
                if (!bylaBiblioteka) File.Delete(biblioteka);
                File.Delete(plik);
            }
        }

        [Fact]
        public void PodgladWydrukowDobyDrukujeZaznaczonyParagon()
        {
            string folder = Drukarka();
            HashSet<string> bylo = new HashSet<string>(Directory.GetFiles(folder));
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                okna.Obsluz = o =>
                {
                    if (!(o is dayViewer)) return false;
                    return PoZaladowaniu(o, () =>
                    {
                        DataGridView lista = Ui.Pole<DataGridView>(o, "listaWydrukow");
                        lista.ClearSelection();
                        lista.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "2").Selected = true;
                        Ui.Kliknij(o, "bDukuj_Click");   // Drukuj (Alt+D)
                    });
                };
                Ui.Kliknij(f, "mPokazWydruki_Click");   // Pokaż wydruki (Ctrl+F5) of the first day
                string tekst = NowyWydruk(folder, bylo, okna, t => t.Contains("nr wydr.2") && !t.Contains("nr wydr.1"));
                Assert.Contains("PIWO JASNE 0,5L            2 x4,00 8,00A", tekst);
                Assert.Contains("nr wydr.2", tekst);
                Assert.DoesNotContain("nr wydr.1", tekst);
                Ui.Zamknij(f);
            }
        }

        /// <summary>
        /// Before a read the print commands do nothing (the menu and the toolbar wait for data):
        /// Ctrl+K opens no copy menu, even though Mono's PerformClick fires a disabled button.
        /// </summary>
        [Fact]
        public void BezOdczytuDrukowanieNicNieRobi()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Start(Ui.KopiaDanych());
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.K));
                Ui.Kliknij(f, "drukowanieToolStripMenuItem_Click");   // Ctrl+Shift+P
                Ui.Pompuj(1000);
                Assert.False(Ui.Pole<ContextMenuStrip>(f, "menuDrukowanieWydrukow").Visible);
                Assert.Empty(okna.Teksty);
                Ui.Zamknij(f);
            }
        }

        /// <summary>
        /// prints.wydrukTekstu turns each line's control sequences into chunks tagged with their
        /// generator (what the printer and the windows draw): ESC ! g switches the generator, ESC %
        /// n c repeats c (n - 32) times (0xFE: '-'), ESC space (logo) and ESC " a b (bar code) draw
        /// nothing, other ESC x are dropped, a trailing CR goes, and a sequence cut off at the end
        /// of the line keeps the text before it.
        /// </summary>
        [Fact]
        public void PrintsDzieliLinieNaKawalkiWgSekwencjiSterujacych()
        {
            Type prints = typeof(Form1).Assembly.GetType("AnalizaSprzedazy.prints");
            List<X10Line> linie = Ui.Pole<List<X10Line>>(prints, "printOuts");
            linie.Clear();
            using (RichTextBox pole = new RichTextBox())
            {
                Ui.Wywolaj(prints, "wydrukTekstu",
                    "\x1b SKLEP\x1b!#SUMA\x1b!\" 9,90\r\n" +
                    "\x1b%#=\x1b%(\u0163|\x1b\"ab\x1bXok\n" +
                    "KONIEC\x1b!", pole, true);
                string[] opis = linie.Select(l => string.Join("+", l.printLine.Select(c => c.txt + "/" + c.generator.ToString("x")))).ToArray();
                Assert.Equal(new[] { "SKLEP/22+SUMA/23+ 9,90/22", "===--------|ok/22", "KONIEC/22" }, opis);
                string[] tekst = pole.Text.Split('\n');
                Assert.Equal("SKLEPSUMA 9,90", tekst[0]);
                Assert.Equal("===--------|ok", tekst[1]);
                Assert.Equal("KONIEC", tekst[2]);
            }
        }
    }
}
