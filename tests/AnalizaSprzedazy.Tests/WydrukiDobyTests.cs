// The day's printout viewer (dayViewer), opened from the day list's "Pokaż wydruki" on
// tests/data/karta (register ABC12345678) and tests/data/karta2 (XYZ98765432); copies and
// verification against the register stand-in (stubs/kasa.py, Mera family; DF5e for its copy) on /dev/ttyS19.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// Each test starts the main window on a fresh copy of a card, reads it and opens dayViewer
    /// from the day list. The copy and verification tests also start a serial register through
    /// Kasa, then check what it printed by reading the log it wrote.
    /// </summary>
    public class WydrukiDobyTests
    {
        /// <summary>
        /// Every Kasa opens this same port. xUnit runs the tests of one class one after another, so
        /// two registers do not hold the port at the same time.
        /// </summary>
        const string Port = "/dev/ttyS19";

        /// <summary>Reads the folder and picks the day in row i of the day list, as a click does.</summary>
        static Form1 Odczyt(Form1 f, Okna okna, int i = 0)
        {
            Ui.Kliknij(f, "pOdczyt_Click");
            DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
            // The read runs in the background, so the test waits until the day list has row i and
            // the goods grid has rows.
            Assert.True(Ui.Czekaj(() => listaDob.RowCount > i && Ui.Pole<DataGridView>(f, "daneTowarow").RowCount > 0), okna.Wszystkie);
            // Pumping before Teksty is cleared lets messages left over from the read arrive first
            // and be discarded. Later asserts then see only the texts the test caused.
            Ui.Pompuj(200);
            okna.Teksty.Clear();
            // The handler is called directly with column 0 and row i, the same arguments a click
            // on that row passes.
            Ui.Wywolaj(f, "listaDob_CellClick", listaDob, new DataGridViewCellEventArgs(0, i));
            Ui.Pompuj(100);
            return f;
        }

        /// <summary>Opens the viewer through the day list's menu and runs akcja on it while it is shown.</summary>
        static void Podglad(Form1 f, Okna okna, Action<dayViewer> akcja)
        {
            // An exception thrown by akcja is captured and rethrown with its original stack once
            // the menu click returns, so the failure surfaces in the test rather than inside the
            // window handler.
            Exception blad = null;
            bool byl = false;
            // The previous handler is kept, so message boxes and dialogs reach it while the viewer
            // reaches akcja.
            Func<Form, bool> inne = okna.Obsluz;
            okna.Obsluz = o =>
            {
                // Windows other than the viewer go to the previous handler, or count as unhandled
                // when there is none.
                if (!(o is dayViewer)) return inne != null && inne(o);
                byl = true;
                // dayViewer_Load pumps messages (its rows' SelectionChanged): wait until it returns
                return DrukTests.PoZaladowaniu(o, () =>
                {
                    try { akcja((dayViewer)o); }
                    catch (Exception w) { blad = w; }
                });
            };
            Ui.Pole<ToolStripMenuItem>(f, "menuDobyPokazWydruki").PerformClick();
            // The handler is restored after PerformClick returns, so later windows no longer run
            // this akcja.
            okna.Obsluz = inne;
            // Fails when the menu click opened no viewer at all.
            Assert.True(byl, okna.Wszystkie);
            if (blad != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(blad).Throw();
        }

        /// <summary>The visible rows: number, receipt number, type, time.</summary>
        static string Wiersze(dayViewer v)
        {
            // Rows hidden by the viewer's filters are skipped. Only the first four cells are
            // joined with '|', and Convert.ToString turns a null cell into empty text, as in the
            // "5||..." rows.
            return string.Join("\n", Ui.Pole<DataGridView>(v, "listaWydrukow").Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(4).Select(c => Convert.ToString(c.Value)))));
        }

        static void Zaznacz(dayViewer v, params int[] wiersze)
        {
            DataGridView lista = Ui.Pole<DataGridView>(v, "listaWydrukow");
            // Clearing first makes the selection exactly the listed rows. DoEvents then lets the
            // viewer's SelectionChanged handler update poleText before the test reads it.
            lista.ClearSelection();
            foreach (int i in wiersze) lista.Rows[i].Selected = true;
            Application.DoEvents();
        }

        /// <summary>The register stand-in (by default Mera, a fiscal printer) serving tests/data/karta on Port, logging what it prints.</summary>
        sealed class Kasa : IDisposable
        {
            /// <summary>
            /// A new file name per instance means each register writes a log that no other test
            /// reads; Dispose deletes it.
            /// </summary>
            public readonly string Log = "/tmp/h9-druk-" + Guid.NewGuid().ToString("N") + ".log";
            readonly Tests.Kasa kasa;

            /// <summary>
            /// "--print-log" makes the register write each print job to Log, which the copy tests
            /// search as plain text.
            /// </summary>
            public Kasa(string rodzina = "mera") { kasa = new Tests.Kasa(rodzina, "--print-log " + Log, Port); }

            public void Polacz(Form1 f, Okna okna) { kasa.Polacz(f, okna); }

            public void Dispose()
            {
                // polaczonyZKasa is static. Clearing it before the register stops keeps the next
                // test from starting as if it were still connected.
                connectDialog.polaczonyZKasa = false;
                kasa.Dispose();
                File.Delete(Log);
            }
        }

        [Fact]
        public void PokazWydrukiListujeWydrukiDobyZTypamiICzasami()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych()), okna);
                string wiersze = null, tekst = null;
                Podglad(f, okna, v =>
                {
                    wiersze = Wiersze(v);
                    tekst = Ui.Pole<RichTextBox>(v, "poleText").Text;
                });
                // Wszystkie is empty, so the viewer opened without a single message.
                Assert.Equal("", okna.Wszystkie);
                // The cancelled receipt shows "anulowany" in place of a number. The packaging and
                // daily report rows have no receipt number, so the receipt after the cancelled one
                // is numbered 3 in row 4.
                Assert.Equal("1|1|Paragon|04.01.2016, g.09:15\n" +
                             "2|2|Paragon|04.01.2016, g.11:40\n" +
                             "3|anulowany|Paragon|04.01.2016, g.12:05\n" +
                             "4|3|Paragon|04.01.2016, g.15:30\n" +
                             "5||Sprzedaż/zwrot opakowań|04.01.2016, g.16:00\n" +
                             "6||Raport dobowy|04.01.2016, g.20:00", wiersze);
                // the first printout is shown at once
                Assert.StartsWith("             SKLEP TESTOWY\n", tekst);
                Assert.Contains("nr wydr.1\n", tekst);
                Assert.DoesNotContain("nr wydr.2", tekst);

                // a day whose file is gone gets the program's message
                string dat = (string)Ui.Pole<DataGridView>(f, "listaDob").Rows[0].Cells[3].Value;
                // The watcher is switched off first, so deleting the file raises no watcher event
                // in the main window before the menu click.
                Ui.Pole<FileSystemWatcher>(f, "fileWatcher").EnableRaisingEvents = false;
                File.Delete(dat);
                Ui.Pole<ToolStripMenuItem>(f, "menuDobyPokazWydruki").PerformClick();
                // No viewer opens for a missing file, so the menu is clicked directly rather than
                // through Podglad.
                Assert.Contains("Plik " + dat + " nie istnieje!", okna.Teksty);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void FiltryOdczytuIPodgladuUkrywajaWydruki()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych()), okna);
                // Snapshots are taken while the viewer is shown and compared after Podglad
                // returns.
                string[] widok = new string[5];
                Podglad(f, okna, v =>
                {
                    // the category boxes: receipts off, then the others off (the daily report is left)
                    Ui.Kliknij(v, "cParagony_Click");
                    widok[0] = Wiersze(v);
                    Ui.Kliknij(v, "cNiefiskalne_Click");
                    widok[1] = Wiersze(v);
                    // the last box checked stays checked
                    Ui.Kliknij(v, "cRaport_Click");
                    // Unchecking the only box still checked is refused, so at least one category
                    // remains visible.
                    Assert.True(Ui.Pole<CheckBox>(v, "cRaport").Checked);
                    Ui.Pole<Button>(v, "bTylkoAnulowane").PerformClick();
                    widok[2] = Wiersze(v);
                    Ui.Pole<Button>(v, "bPokazTylkoZPozycjami").PerformClick();
                    widok[3] = Wiersze(v);
                    // With receipts switched back on, receipts 1 to 4 show again. The text box
                    // still holds printout 4, the one shown before, as its fourth line proves.
                    Ui.Kliknij(v, "cParagony_Click");
                    widok[4] = Wiersze(v) + "|" + Ui.Pole<RichTextBox>(v, "poleText").Lines[3];
                });
                Assert.Equal("5||Sprzedaż/zwrot opakowań|04.01.2016, g.16:00\n6||Raport dobowy|04.01.2016, g.20:00", widok[0]);
                Assert.Equal("6||Raport dobowy|04.01.2016, g.20:00", widok[1]);
                Assert.Equal("3|anulowany|Paragon|04.01.2016, g.12:05", widok[2]);
                Assert.Equal("4|3|Paragon|04.01.2016, g.15:30", widok[3]);
                Assert.Equal("1|1|Paragon|04.01.2016, g.09:15\n2|2|Paragon|04.01.2016, g.11:40\n3|anulowany|Paragon|04.01.2016, g.12:05\n" +
                             "4|3|Paragon|04.01.2016, g.15:30|04.01.2016                     nr wydr.4", widok[4]);

                // the read's filters: the name and the hours 11:00-16:00 keep the butter receipt and the packaging
                Ui.Pole<TextBox>(f, "tNazwa").Text = "MASLO";
                Ui.Pole<CheckBox>(f, "cSprzedazWGodzinach").Checked = true;
                Ui.Pole<godzmin>(f, "godzminOd").ustaw("od", 11, 0);
                Ui.Pole<godzmin>(f, "godzminDo").ustaw("do", 16, 0);
                Odczyt(f, okna);
                Podglad(f, okna, v => widok[0] = Wiersze(v));
                // The 16:00 packaging row is kept, so a printout at exactly the "do" hour counts
                // as inside the range.
                Assert.Equal("4|3|Paragon|04.01.2016, g.15:30\n5||Sprzedaż/zwrot opakowań|04.01.2016, g.16:00", widok[0]);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void WybranyParagonPokazujeSwojTekst()
        {
            using (Okna okna = new Okna())
            {
                // karta2 is a different card, with register XYZ98765432.
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych("karta2")), okna);
                string raport = null, tekst = null;
                Podglad(f, okna, v =>
                {
                    // On karta2, row 2 is the daily report and row 0 is receipt 1.
                    Zaznacz(v, 2);
                    raport = Ui.Pole<RichTextBox>(v, "poleText").Text;
                    Zaznacz(v, 0);
                    tekst = Ui.Pole<RichTextBox>(v, "poleText").Text;
                });
                Assert.Equal("", okna.Wszystkie);
                Assert.Contains("RAPORT FISKALNY DOBOWY", raport);
                Assert.DoesNotContain("nr wydr.1", raport);
                // the receipt's own lines, Polish letters and the '|' the register writes for 'Ś'
                Assert.Contains("nr wydr.1\n", tekst);
                Assert.Contains("ŻUBRÓWKA 0,5L\n", tekst);
                Assert.Contains("ŚMIETANA 18%", tekst);
                Assert.DoesNotContain("RAPORT", tekst);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void PdfDobyWDwochKolumnach()
        {
            // A unique temporary name is used; the file is deleted once its text has been read.
            string pdf = "/tmp/h9-doba-" + Guid.NewGuid().ToString("N") + ".pdf";
            using (Okna okna = new Okna())
            {
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych()), okna);
                // Every window goes to Ui.Zapisz with the PDF path. No earlier handler is kept,
                // and Podglad wraps this one for the viewer.
                okna.Obsluz = o => Ui.Zapisz(o, pdf);
                Podglad(f, okna, v => Ui.Pole<Button>(v, "pPrintPDF").PerformClick());
                Assert.Equal(Lang.Dane_zostaly_zapisane, okna.Wszystkie);
                Ui.Zamknij(f);
            }
            // The PDF is read only after the main window is closed.
            string tekst = DrukTests.Pdf(pdf);
            File.Delete(pdf);
            Assert.Contains("KOPIE WYDRUKÓW", tekst);
            // Runs of spaces and line ends are collapsed to single spaces, so line wrapping in the
            // extracted text does not break the match.
            Assert.Contains("Numer unikatowy: ABC12345678; data raportu: 04.01.2016; numer raportu: 1", string.Join(" ", tekst.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
            Assert.Contains("ZAPŁACONO GOTÓWKA PLN", tekst);
            Assert.Contains("RAPORT FISKALNY DOBOWY", tekst);
            // two columns: the first receipt's lines stand beside the daily report's
            Assert.Contains(tekst.Split('\n'), l => l.Contains("nr wydr.1") && l.Contains("SPRZEDAZ OPODATK. C"));
        }

        [Fact]
        public void KopiaZaznaczonychParagonowIdzieDoKasy()
        {
            using (Okna okna = new Okna())
            using (Kasa kasa = new Kasa())
            {
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych()), okna);
                // Connecting before the viewer opens is what enables wydrukKopii, and wlaczony
                // records that.
                kasa.Polacz(f, okna);
                bool wlaczony = false;
                Podglad(f, okna, v =>
                {
                    wlaczony = Ui.Pole<Button>(v, "wydrukKopii").Enabled;
                    // Verification runs before the copy, so its message comes first in Wszystkie.
                    Ui.Pole<Button>(v, "bWeryfikacja").PerformClick();
                    // receipts 1 to 3, the cancelled one among them
                    Zaznacz(v, 0, 1, 2, 3);
                    Ui.Pole<Button>(v, "wydrukKopii").PerformClick();
                    ContextMenuStrip menu = Ui.Pole<ContextMenuStrip>(v, "menuDrukowaniaKopii");
                    // The copy menu appears asynchronously, so the test waits up to 3 s for it.
                    Assert.True(Ui.Czekaj(() => menu.Visible, 3000));
                    // Four rows are selected, yet one job covers receipt numbers 1 to 3. The
                    // cancelled row has no number of its own.
                    Ui.Pole<ToolStripMenuItem>(v, "zaznaczoneParagonyToolStripMenuItem").PerformClick();
                    menu.Close();
                });
                Assert.True(wlaczony);
                // Exactly two messages, in this order: the verification result, then the print
                // confirmation.
                Assert.Equal(Lang.Zweryfikowano_prawidlowo + "\n" + Lang.Dane_zostaly_wydrukowane_prawidlowo, okna.Wszystkie);
                string log = File.ReadAllText(kasa.Log);
                Assert.Contains("\"kind\": \"receipts\", \"day\": \"1\", \"from\": 1, \"to\": 3", log);
                Ui.Zamknij(f);
            }
        }

        /// <summary>A DF5e prints a copy of one receipt: the menu names it in the singular.</summary>
        [Fact]
        public void KopiaParagonuNaDF5e()
        {
            using (Okna okna = new Okna())
            using (Kasa kasa = new Kasa("df5e"))
            {
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych()), okna);
                kasa.Polacz(f, okna);
                string pozycja = null;
                Podglad(f, okna, v =>
                {
                    Zaznacz(v, 1);   // receipt 2
                    Ui.Pole<Button>(v, "wydrukKopii").PerformClick();
                    ContextMenuStrip menu = Ui.Pole<ContextMenuStrip>(v, "menuDrukowaniaKopii");
                    Assert.True(Ui.Czekaj(() => menu.Visible, 3000), okna.Wszystkie);
                    ToolStripMenuItem paragon = Ui.Pole<ToolStripMenuItem>(v, "zaznaczoneParagonyToolStripMenuItem");
                    pozycja = paragon.Text;
                    paragon.PerformClick();
                    menu.Close();
                });
                // The text carries the '&' mnemonic, and it is singular because the DF5e copies
                // one receipt.
                Assert.Equal("&Zaznaczony paragon", pozycja);
                Assert.Equal(Lang._Paragony_zostaly_wydrukowane_prawidlowo, okna.Wszystkie);
                // The DF5e job names its family and starts at receipt 2, the row selected.
                Assert.Contains("\"family\": \"df5e\", \"kind\": \"receipts\", \"day\": \"1\", \"from\": 2", File.ReadAllText(kasa.Log));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void DobaInnejKasyDostajeKomunikat()
        {
            using (Okna okna = new Okna())
            using (Kasa kasa = new Kasa())
            {
                // Kasa serves the card of register ABC12345678, while karta2 belongs to
                // XYZ98765432. The unique numbers differ.
                Form1 f = Odczyt(Ui.Start(Ui.KopiaDanych("karta2")), okna);
                kasa.Polacz(f, okna);
                // Starts as true, so the assert below passes only if the viewer really had the
                // copy button disabled.
                bool wlaczony = true;
                Podglad(f, okna, v =>
                {
                    wlaczony = Ui.Pole<Button>(v, "wydrukKopii").Enabled;
                    Ui.Pole<Button>(v, "bWeryfikacja").PerformClick();
                });
                // With the numbers differing, the copy button is disabled and verification answers
                // with the unique-number error.
                Assert.False(wlaczony);
                Assert.Equal(Lang.Blad_weryfikacjiNiezgodny_numer_unikatowy, okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }
    }
}
