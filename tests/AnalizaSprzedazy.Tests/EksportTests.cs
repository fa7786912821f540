/*
 * Drives each export menu handler of the main form end to end against the sample journal and
 * checks what lands in the written file. Eksportuj is the shared path: it installs a window
 * handler on okna that answers the option dialog and then the save dialog, and invokes the
 * handler. It then clears that window handler, forgets the save dialog's window so a later export
 * in the same test can answer it again, and reads the file back as text. The xlsx and pdf tests
 * first export without the needed dll and expect the program's message and no file. They then
 * export again after program.ZBudowania has been called with the dll's name. The last two tests
 * call the program's writers and the option dialog directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// Export to xlsx, txt, csv, pdf and html (Plik > Eksport do pliku) of the sample journal: day
    /// 1 sells CHLEB 3 (10,50), MLEKO 3,2% 1 (2,90), PIWO 2 (7,60) and sells and takes back 2
    /// OPAK. ZW. #1 (1,00); day 2 CHLEB 10 (35,00), MLEKO 3 (9,30), PARKING 1 (6,00); day 3 nothing.
    /// </summary>
    public class EksportTests
    {
        /// <summary>
        /// Full type name of the save dialog's window, used to drop that window from the set of
        /// windows okna has already seen.
        /// </summary>
        const string Okno = "System.Windows.Forms.CommonDialog+DialogForm";

        /// <summary>
        /// Runs an export handler as a user does: ticks the option in pytanieXLS (with a comment
        /// when given), presses OK and names the file in the save dialog.
        /// Returns the file's text (null when no file was written) and leaves its path in plik.
        /// </summary>
        static string Eksportuj(Form1 f, Okna okna, string handler, string opcja, string rozszerzenie, out string plik, string komentarz = null)
        {
            // A fresh GUID per call gives each export its own temp file, so a file left by an
            // earlier call can never satisfy File.Exists; sciezka copies the path because the
            // lambda below cannot capture an out parameter.
            string sciezka = plik = Path.Combine(Path.GetTempPath(), "as-eksport-" + Guid.NewGuid().ToString("N") + rozszerzenie);
            // The handler returns true when it dealt with a window; the option dialog is answered
            // first, and any other window is taken as the save dialog and given sciezka.
            okna.Obsluz = o =>
            {
                if (o is pytanieXLS)
                {
                    // Checking the option's RadioButton chooses which content is exported; the
                    // index this gives is checked in the last test.
                    Ui.Pole<RadioButton>(o, opcja).Checked = true;
                    // what cKomentarz keeps once oknoKomentarza is confirmed
                    if (komentarz != null) { Ui.Ustaw(o, "komentarz", komentarz); Ui.Ustaw(o, "komOK", true); }
                    // pOK is clicked last, because wybor is set by its click (see the last test),
                    // after the option and comment are in place.
                    Ui.Pole<Button>(o, "pOK").PerformClick();
                }
                else return Ui.Zapisz(o, sciezka);
                return true;
            };
            Ui.Kliknij(f, handler);
            // The handler is cleared so windows opened later in the test are not answered by this
            // export's lambda.
            okna.Obsluz = null;
            // the save dialog keeps its window: let the next export answer it again
            Ui.Pole<HashSet<Form>>(okna, "znane").RemoveWhere(o => o.GetType().FullName == Okno);
            // xlsx returns null even when written, because its content is binary and its test
            // reads it with ExcelPackage; for the other formats null means no file was written.
            if (!File.Exists(plik) || plik.EndsWith(".xlsx")) return null;
            // html declares its charset (windows-1250) and is written in it
            return plik.EndsWith(".html") ? File.ReadAllText(plik, System.Text.Encoding.GetEncoding("windows-1250")) : File.ReadAllText(plik);
        }

        /// <summary>
        /// Asserts that the text exists and holds each fragment somewhere, in any order.
        /// </summary>
        static void Zawiera(string tekst, params string[] fragmenty)
        {
            Assert.NotNull(tekst);
            foreach (string s in fragmenty) Assert.Contains(s, tekst);
        }

        [Fact]
        public void XlsxAllDaysNeedsEPPlusDllAndReadsBack()
        {
            using (FolderProgramu program = new FolderProgramu())
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                // First run: without EPPlus.dll the handler writes nothing and says so in a
                // message.
                Eksportuj(f, okna, "doxlsToolStripMenuItem_Click", "rWszystkie", ".xlsx", out string plik);
                Assert.False(File.Exists(plik));
                Assert.Contains("Brak pliku EPPlus.dll!\nNie można zrobić eksportu do xlsx", okna.Wszystkie);
                // After program.ZBudowania is called with EPPlus.dll and styles.xml, the same
                // export is repeated with a comment, which lands in cell A1.
                program.ZBudowania("EPPlus.dll", "styles.xml");
                Eksportuj(f, okna, "doxlsToolStripMenuItem_Click", "rWszystkie", ".xlsx", out plik, "Eksport próbny");
                // EndsWith checks only the last message, so the earlier missing-dll message does
                // not get in the way.
                Assert.EndsWith("Dane zostały zapisane", okna.Wszystkie);
                using (ExcelPackage p = new ExcelPackage(new FileInfo(plik)))
                {
                    ExcelWorksheet s = p.Workbook.Worksheets["Dane całości sprzedaży"];
                    Assert.Equal("Eksport próbny", s.Cells[1, 1].Value);
                    Assert.Equal("Raport dobowy nr 2", s.Cells[18, 5].Value);
                    // day 1's report text (13 lines from row 2) stays whole, its amounts come below it
                    Assert.StartsWith("Stawki VAT", (string)s.Cells[14, 2].Value);
                    // Day 1's due amount: 10,50 + 2,90 + 7,60 = 21,00, with the packaging sold and
                    // taken back cancelling out.
                    Assert.Equal("Należność: 21,00", s.Cells[15, 2].Value);
                    Assert.Equal("CHLEB", s.Cells[21, 1].Value);
                    // Row 21, columns 5 to 7, hold day 2's CHLEB: rate B, quantity 10 and value
                    // 35,00, stored as numbers rather than text.
                    Assert.Equal(new object[] { "B", 10.0, 35.0 }, new[] { s.Cells[21, 5].Value, s.Cells[21, 6].Value, s.Cells[21, 7].Value });
                    Assert.Equal("c3", s.Cells[21, 5].StyleName);
                    // the period, right of the three days: Łączna należność, then CHLEB's total quantity and value
                    Assert.Equal("Łączna należność", s.Cells[15, 15].Value);
                    // 21,00 + 50,30 = 71,30; compared to six decimals because the cell holds a
                    // double.
                    Assert.Equal(71.3, (double)s.Cells[15, 17].Value, 6);
                    // CHLEB over the period: 3 + 10 = 13 pieces and 10,50 + 35,00 = 45,50.
                    Assert.Equal(new object[] { 13.0, 45.5 }, new[] { s.Cells[21, 15].Value, s.Cells[21, 17].Value });
                }
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void TxtAllDaysAndPackagingDayByDay()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                // The comment's \n comes out as \r\n, followed by a blank line before the filter
                // options.
                string t = Eksportuj(f, okna, "dotxtToolStripMenuItem_Click", "rWszystkie", ".txt", out _, "Uwaga:\nżółć");
                // The name column is padded to 40 characters; day 2's due amount is 35,00 + 9,30 +
                // 6,00 = 50,30.
                Zawiera(t, "Uwaga:\r\nżółć\r\n\r\nOpcje filtrowania odczytu",
                    "Raport dobowy nr 2\r\n", "Należność: 50,30\r\nŁączna suma: 50,30\r\n",
                    "CHLEB".PadRight(40) + "|     B |         10 |      35,00 |",
                    "Łączna należność: 71,30\r\nŁączna suma: 71,30\r\n",
                    "CHLEB".PadRight(40) + "|              13  |           45,50  |",
                    "PARKING".PadRight(40) + "|               1  |            6,00  |");
                // rZwrot writes packaging day by day: each day has a 40-wide row of sold and
                // returned quantity and value, followed by a line starting with tildes. Day 3
                // still gets a header though nothing was sold, and the period summary uses a
                // 28-wide name column.
                t = Eksportuj(f, okna, "dotxtToolStripMenuItem_Click", "rZwrot", ".txt", out _);
                Zawiera(t, "Raport dobowy nr 1 (04.01.2016)\r\n",
                    "OPAK. ZW. #1".PadRight(40) + "|              2 |           1,00 |              2 |           1,00 |\r\n~~~",
                    "Raport dobowy nr 3 (06.01.2016)\r\n",
                    "OPAK. ZW. #1".PadRight(28) + "|            2  |         1,00  |            2  |         1,00  |\r\n");
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void CsvAllDaysAndPackagingDayByDay()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                // Fields are separated by semicolons and most rows end with one; amounts use a
                // decimal comma.
                string t = Eksportuj(f, okna, "docsvToolStripMenuItem_Click", "rWszystkie", ".csv", out _);
                // The header of the period product list has no trailing semicolon, while its rows
                // do.
                Zawiera(t, "Raport dobowy nr;1;\r\n", "Należność;21,00;\r\n", "PIWO JASNE 0,5L;A;2;7,60;\r\n",
                    "Łączna należność;71,30;\r\nŁączna suma;71,30;\r\nNazwa towaru;Ilość całkowita;Wartość całkowita\r\nCHLEB;13;45,50;\r\n");
                // Packaging day by day: each day opens with a Raport dobowy line carrying its
                // number and date, then column headers and the packaging row, with a blank line
                // between days.
                t = Eksportuj(f, okna, "docsvToolStripMenuItem_Click", "rZwrot", ".csv", out _);
                Zawiera(t, "Raport dobowy;1;04.01.2016;\r\nNazwa;Ilość sp.;Wartość sp.;Ilość zw.;Wartość zw.;\r\nOPAK. ZW. #1;2;1,00;2;1,00;\r\n\r\nRaport dobowy;2;05.01.2016;",
                    "Ilość całk. zwrotów;Wartość całk. zwrotów;\r\nOPAK. ZW. #1;2;1,00;2;1,00;\r\n");
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void PdfTotalSalesNeedsITextSharpDllAndKeepsThePolishLetters()
        {
            using (FolderProgramu program = new FolderProgramu())
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                // rLaczna is chosen because the pdf dialog disables rWszystkie and rZwrot, as the
                // last test shows.
                Eksportuj(f, okna, "dopdfToolStripMenuItem_Click", "rLaczna", ".pdf", out string plik);
                Assert.False(File.Exists(plik));
                Assert.Contains("Brak pliku iTextSharp.LGPLv2.Core.dll!\nNie można zrobić eksportu do pdf", okna.Wszystkie);
                program.ZBudowania("iTextSharp.LGPLv2.Core.dll");
                Eksportuj(f, okna, "dopdfToolStripMenuItem_Click", "rLaczna", ".pdf", out plik);
                // The extracted text is split on spaces and newlines and rejoined with single
                // spaces, so fragments match however the pdf breaks its lines.
                string t = string.Join(" ", DrukTests.Pdf(plik).Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                // The Polish letters in the heading must survive writing and extraction.
                Zawiera(t, "ODCZYT SPRZEDAŻY Z DANYCH POCHODZĄCYCH Z NOŚNIKA", "Łączna należność raportów dobowych 71,30",
                    "Nazwa towaru Ilość Wartość CHLEB 13 45,50", "Łączna suma: 71,30");
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void HtmlAllDaysAndPackagingDayByDay()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Odczytaj(okna);
                string t = Eksportuj(f, okna, "dohtmlToolStripMenuItem_Click", "rWszystkie", ".html", out _);
                Zawiera(t, "<h1 align=center>Dane całości sprzedaży</h1>", "<h2>Raport dobowy nr 2</h2>",
                    "<td align=left>CHLEB</td><td align=right>B</td><td align=right>10</td><td align=right>35,00</td>",
                    "<tr><td>Łączna należność</td><td>71,30</td></tr>",
                    "<td align=left>CHLEB</td><td align=right>13</td><td align=right>45,50</td>");
                t = Eksportuj(f, okna, "dohtmlToolStripMenuItem_Click", "rZwrot", ".html", out _);
                Zawiera(t, "<h2>Raport dobowy 1 (04.01.2016)</h2>",
                    "<td align=left>OPAK. ZW. #1</td><td align=right>2</td><td align=right>1,00</td><td align=right>2</td><td align=right>1,00</td>",
                    "<th>Ilość całk. zwrotów</th>");
                // receipt lines and timed services day by day: one document, ended once, after the last day
                foreach (string opcja in new[] { "rLinieDzienPoDniu", "rUslugiDzienPoDniu" })
                {
                    t = Eksportuj(f, okna, "dohtmlToolStripMenuItem_Click", opcja, ".html", out _);
                    // The first </body></html> sits exactly at the end, so the closing tags appear
                    // once, after the last day, not after each day.
                    Assert.Equal(t.Length - "</body></html>".Length, t.IndexOf("</body></html>"));
                }
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void NothingReadGetsTheProgramsMessages()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Start(Ui.KopiaDanych());
                // the export menu and buttons stay off until a read lists days
                foreach (string h in new[] { "doxlsToolStripMenuItem_Click", "dotxtToolStripMenuItem_Click", "docsvToolStripMenuItem_Click", "dopdfToolStripMenuItem_Click", "dohtmlToolStripMenuItem_Click" })
                    Ui.Kliknij(f, h);
                // Messages are pumped for 300 ms so that any window a click raised would have been
                // recorded; the list stays empty.
                Ui.Pompuj(300);
                Assert.Empty(okna.Teksty);
                // Calling the five writers directly with an empty path bypasses the disabled menu,
                // and each reports once that nothing was read.
                foreach (string w in new[] { "zapiszTXTW", "zapiszCSVW", "zapiszHTMLW", "zapiszZOCSV", "zapiszHTMLZO" })
                    Ui.Wywolaj(f, w, "");
                Assert.Equal(Enumerable.Repeat("Nie odczytano żadnych danych", 5), okna.Teksty);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void PytanieXLSReturnsTheEksportZawartosciOfEachOption()
        {
            string[] opcje = { "rWybrany", "rWszystkie", "rLaczna", "rZwrot", "rOpakowania", "rLinieDoby", "rLinieDzienPoDniu", "rLinieLacznie", "rUslugiDoby", "rUslugiDzienPoDniu", "rUslugiLacznie" };
            // Options are checked in dialog order, and wybor after pOK_Click must equal the
            // option's position, 0 to 10.
            for (int i = 0; i < opcje.Length; i++)
                using (pytanieXLS p = new pytanieXLS(Form1.csv))
                {
                    Ui.Pole<RadioButton>(p, opcje[i]).Checked = true;
                    Ui.Kliknij(p, "pOK_Click");
                    Assert.Equal(i, p.wybor);
                }
            // pdf has no writer of all days nor of packaging day by day; printing has its caption
            using (pytanieXLS p = new pytanieXLS(Form1.pdf))
                Assert.Equal(new[] { false, false }, new[] { Ui.Pole<RadioButton>(p, "rWszystkie").Enabled, Ui.Pole<RadioButton>(p, "rZwrot").Enabled });
            using (pytanieXLS p = new pytanieXLS((int)Form1.eksportZawartosci.DRUKUJSPRZEDAZ))
                Assert.Equal("Drukowanie", p.Text);
        }
    }
}
