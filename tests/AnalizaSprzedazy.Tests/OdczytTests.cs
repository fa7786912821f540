/*
 * Reads journal folders through Form1's own handlers and checks what each step leaves in the
 * grids, info panel, status and message windows. Folders come from Ui.KopiaDanych, from the
 * history menu or from an .ekps pointer file. OknaProgramu answers every question Yes and records
 * the program's f007sp and wydruki windows next to the message texts. Tests compare
 * okna.Wszystkie, clearing okna.Teksty just before the step under test so only that step's texts
 * are matched. After clicks and selections the message loop is pumped for a fixed time so the read
 * and the grid refresh finish first.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>Opening a journal folder, reading it with the read filters and browsing its days.</summary>
    public class OdczytTests
    {
        /// <summary>
        /// Column k of every row as text. Convert.ToString turns an empty cell into "".
        /// </summary>
        static string[] Kolumna(Form1 f, string siatka, int k = 0)
        {
            return Ui.Pole<DataGridView>(f, siatka).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[k].Value)).ToArray();
        }

        static string Wiersz(Form1 f, string siatka, string nazwa)
        {
            // Takes the first row whose first cell equals nazwa, and fails if there is none. All
            // of that row's cells are joined with '|', so "MLEKO 3,2%||4|12,20|False" has an empty
            // second cell.
            DataGridViewRow r = Ui.Pole<DataGridView>(f, siatka).Rows.Cast<DataGridViewRow>().First(x => (string)x.Cells[0].Value == nazwa);
            return string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
        }

        /// <summary>Records the program's own windows by type (f007sp, wydruki with its text) and closes them.</summary>
        static Okna OknaProgramu()
        {
            // Yes confirms deletions and the offers to read again, as the deletion and
            // folder-change tests expect.
            Okna okna = new Okna { Odpowiedz = DialogResult.Yes };
            okna.Obsluz = f =>
            {
                // Other windows return false and are left to the default handling of Okna.
                if (!(f is f007sp || f is wydruki)) return false;
                // A wydruki window is recorded with its printout text joined; an f007sp window is
                // recorded with nothing after the colon.
                okna.Teksty.Add(f.GetType().Name + ":" + (f is wydruki ? string.Join("", Ui.Pole<string[]>(f, "wydruki1")) : ""));
                f.Close();
                return true;
            };
            return okna;
        }

        /// <summary>A day's payment forms: the total in grosz and the hour it falls in.</summary>
        static string Platnosci(Form1 f, int doba)
        {
            // Cell 7 of the day's row holds an object whose platnosci maps each payment form to a
            // long[]. Index 24 is the total in grosz and the first non-zero index gives the hour.
            // For example, "PRZELEW PLN 149900@9" is 1 499,00 paid at 9:00.
            Hashtable p = Ui.Pole<Hashtable>(Ui.Pole<DataGridView>(f, "listaDob").Rows[doba].Cells[7].Value, "platnosci");
            return string.Join("; ", p.Keys.Cast<string>().OrderBy(k => k).Select(k => k + " " + ((long[])p[k])[24] + "@" + System.Array.FindIndex((long[])p[k], v => v != 0)));
        }

        static void Odczyt(Form1 f)
        {
            Ui.Kliknij(f, "pOdczyt_Click");
            // The read shows its result window and fills the grids through the message loop, hence
            // the pump.
            Ui.Pompuj(200);
        }

        static void WybierzDobe(Form1 f, int i)
        {
            DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
            // Selecting a cell in the day's row is what makes the form show that day.
            listaDob.CurrentCell = listaDob.Rows[i].Cells[0];
            Ui.Pompuj(100);
        }

        [Fact]
        public void FolderFromTheHistoryMenuIsPreanalysedWithItsLabels()
        {
            string karta = Ui.KopiaDanych("karta2");
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                // The first read, then a restart, puts the folder into the history that the new
                // Form1 shows.
                Odczyt(f);
                Ui.Zamknij(f);
                f = Ui.Start();
                ToolStripMenuItem plik = Ui.Pole<ToolStripMenuItem>(f, "plikToolStripMenuItem");
                ToolStripMenuItem historia = Ui.Pole<ToolStripMenuItem>(f, "historiaWczytywanychFolderowMenuItem");
                // The history entries are checked only after Plik's drop-down has been opened and
                // pumped.
                plik.ShowDropDown();
                Ui.Pompuj(100);
                Assert.Equal(karta, historia.DropDownItems[0].Text);
                historia.ShowDropDown();
                historia.DropDownItems[0].PerformClick();
                Ui.Pompuj(200);
                Assert.Equal(karta, Ui.Pole<TextBox>(f, "tSciezka").Text);
                // Choosing from the history preanalyses the folder: its one label is listed and
                // the read button is enabled.
                Assert.Equal(new object[] { "EJ_XYZ98765432_0001" }, Ui.Pole<ComboBox>(f, "etykiety").Items.Cast<object>());
                Assert.True(Ui.Pole<Button>(f, "pOdczyt").Enabled);
                Ui.Zamknij(f);
                // a pointer file (.ekps) names the folder on its first line
                string wskaznik = Path.Combine(Path.GetTempPath(), "h1-" + Guid.NewGuid().ToString("N") + ".ekps");
                // The pointer file ends its line with CRLF; only the folder on the first line is
                // used.
                File.WriteAllText(wskaznik, karta + "\r\n");
                f = Ui.Start(wskaznik);
                Assert.Equal(karta, Ui.Pole<TextBox>(f, "tSciezka").Text);
                Assert.True(Ui.Pole<Button>(f, "pOdczyt").Enabled);
                Ui.Zamknij(f);
                File.Delete(wskaznik);
            }
        }

        [Fact]
        public void ReadFiltersNarrowTheDaysAndAWrongRangeGetsTheProgramsMessage()
        {
            string karta = Ui.KopiaDanych();
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                Ui.Pole<RadioButton>(f, "rDaty").Checked = true;
                DateTimePicker data1 = Ui.Pole<DateTimePicker>(f, "data1"), data2 = Ui.Pole<DateTimePicker>(f, "data2");
                // Only data2 is set for this first read, and the program answers with its
                // wrong-dates message.
                data2.Value = new DateTime(2016, 1, 5);
                Odczyt(f);
                Assert.Equal("Błędnie ustawione daty raportów!", okna.Wszystkie);
                // a range over the turn of a month
                data1.Value = new DateTime(2015, 12, 31);
                data2.Value = new DateTime(2016, 1, 5);
                okna.Teksty.Clear();
                Odczyt(f);
                // 31.12.2015 to 05.01.2016 keeps days 1 and 2.
                Assert.Equal("Odczytano 2 poz.", okna.Wszystkie);
                Assert.Equal(new[] { "1", "2" }, Kolumna(f, "listaDob"));
                Assert.Equal(new[] { "CHLEB", "MASLO 200G", "MLEKO 3,2%", "PARKING", "PIWO JASNE 0,5L" }, Kolumna(f, "sprzedazLaczna"));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void EachReadFilterKeepsWhatItNames()
        {
            string karta = Ui.KopiaDanych();
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                TextBox tNazwa = Ui.Pole<TextBox>(f, "tNazwa");
                // Lowercase "mleko" still finds MLEKO 3,2%, so the name filter ignores case.
                tNazwa.Text = "mleko";
                Odczyt(f);
                Assert.Equal(new[] { "1", "2" }, Kolumna(f, "listaDob"));
                Assert.Equal("MLEKO 3,2%||4|12,20|False", Wiersz(f, "sprzedazLaczna", "MLEKO 3,2%"));
                tNazwa.Text = "KAWA";
                okna.Teksty.Clear();
                Odczyt(f);
                Assert.Equal("Nie znaleziono pozycji spełniających podane wymagania", okna.Wszystkie);
                // pWyczysc_Click clears the filters, so each case below starts from an unfiltered
                // read.
                Ui.Kliknij(f, "pWyczysc_Click");

                Ui.Pole<RadioButton>(f, "rNumery").Checked = true;
                Ui.Pole<NumericUpDown>(f, "numer1").Value = 2;
                Ui.Pole<NumericUpDown>(f, "numer2").Value = 3;
                Odczyt(f);
                Assert.Equal(new[] { "2", "3" }, Kolumna(f, "listaDob"));
                Ui.Kliknij(f, "pWyczysc_Click");

                Ui.Pole<ComboBox>(f, "etykiety").SelectedIndex = 0;   // *** Doby o nieznanej etykiecie ***
                Odczyt(f);
                Assert.Equal(new[] { "3" }, Kolumna(f, "listaDob"));
                Ui.Kliknij(f, "pWyczysc_Click");

                // Keeps only positions with the letter C.
                Ui.Pole<ComboBox>(f, "wStawka").SelectedItem = "C";
                Odczyt(f);
                Assert.Equal(new[] { "MLEKO 3,2%" }, Kolumna(f, "sprzedazLaczna"));
                Ui.Kliknij(f, "pWyczysc_Click");

                // hours 11:00-13:00 and no cancelled receipts: only the beer at 11:40 is left
                CheckBox godziny = Ui.Pole<CheckBox>(f, "cSprzedazWGodzinach");
                godziny.Checked = true;
                Assert.True(Ui.Pole<godzmin>(f, "godzminOd").Enabled);
                Ui.Pole<godzmin>(f, "godzminOd").ustaw("od", 11, 0);
                Ui.Pole<godzmin>(f, "godzminDo").ustaw("do", 13, 0);
                Ui.Pole<CheckBox>(f, "cAnulowane").Checked = false;
                Odczyt(f);
                Assert.Equal(new[] { "1" }, Kolumna(f, "listaDob"));
                Assert.Equal(new[] { "PIWO JASNE 0,5L" }, Kolumna(f, "daneTowarow"));
                // "From" 14:00 after "to" 13:00 is refused. The program's message is matched
                // without its ending punctuation.
                Ui.Pole<godzmin>(f, "godzminOd").ustaw("od", 14, 0);
                okna.Teksty.Clear();
                Odczyt(f);
                Assert.Equal("Nieprawidłowo ustawiony filtr godzinowy", okna.Wszystkie.TrimEnd('!', '.'));
                godziny.Checked = false;
                Assert.False(Ui.Pole<godzmin>(f, "godzminOd").Enabled);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void SelectingADayFillsItsGridsInfoAndDailyReport()
        {
            string karta = Ui.KopiaDanych("karta2");
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                // Ticked here and saved with the read, which is why the test resets chkAnul at the
                // end.
                Ui.Pole<CheckBox>(f, "cAnulowane").Checked = true;
                Odczyt(f);
                WybierzDobe(f, 1);
                Assert.Equal(new[] { "CUKIER 1KG", "EKSPRES DO KAWY", "KAWA ZIARNISTA 1KG" }, Kolumna(f, "daneTowarow"));
                Assert.Equal("EKSPRES DO KAWY|A|1|1 499,00|False", Wiersz(f, "daneTowarow", "EKSPRES DO KAWY"));
                Assert.Equal("KAWA ZIARNISTA 1KG|A|2|106,20|True", Wiersz(f, "daneTowarow", "KAWA ZIARNISTA 1KG"));
                Assert.Equal("CUKIER 1KG|B|0|0,00|True", Wiersz(f, "daneTowarow", "CUKIER 1KG"));
                Assert.Equal("1/0002 (11.01.2016r, g. 09:30)", Kolumna(f, "poleInfo", 1)[0]);
                // Day 1's payments, one per form, each with its total in grosz and its hour.
                Assert.Equal("BON PLN 620@14; KARTA PLN 10000@14; PRZELEW PLN 149900@9", Platnosci(f, 1));
                Assert.Equal("GOTÓWKA PLN 3499@10", Platnosci(f, 0));
                Assert.Equal("Wartość raportu dobowego: 1 605,20. Suma wartości (bez rabatów i narzutów na paragon): 1 605,20", Ui.Wywolaj(f, "pobierzStatus"));

                // The grid and info panel must still show day 1, not the first row.
                Odczyt(f);   // a repeated read keeps the chosen day, in the grids as in the info panel
                Assert.Equal(new[] { "CUKIER 1KG", "EKSPRES DO KAWY", "KAWA ZIARNISTA 1KG" }, Kolumna(f, "daneTowarow"));
                Assert.Equal("1/0002 (11.01.2016r, g. 09:30)", Kolumna(f, "poleInfo", 1)[0]);
                okna.Teksty.Clear();
                // Ctrl+R opens the day's report in wydruki; the test waits until that window has
                // been recorded.
                Ui.Kliknij(f, "Form1_KeyDown", new KeyEventArgs(Keys.Control | Keys.R));
                Assert.True(Ui.Czekaj(() => okna.Wszystkie.StartsWith("wydruki:")), okna.Wszystkie);
                Assert.Contains("LACZNA NALEZNOSC                 1605,20", okna.Wszystkie);

                WybierzDobe(f, 0);
                Assert.Equal(new[] { "ŚMIETANA 18%", "ŻUBRÓWKA 0,5L" }, Kolumna(f, "daneTowarow"));
                Assert.Equal("ŚMIETANA 18%|C|2|5,00|False", Wiersz(f, "daneTowarow", "ŚMIETANA 18%"));
                Assert.Equal("OPAK. ZW. #2|3|2,40|1|0,80", Wiersz(f, "opakowania", "OPAK. ZW. #2"));
                Assert.Equal("1/0001 (10.01.2016r, g. 10:05)", Kolumna(f, "poleInfo", 1)[0]);
                Ui.Zamknij(f);
                // the read kept the ticked box in the settings; later tests start without it
                Ui.Ustawienie("chkAnul", "0");
            }
        }

        [Fact]
        public void DeletingADaysFileAsksRemovesBothFilesAndReadsAgain()
        {
            string karta = Ui.KopiaDanych();
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                Odczyt(f);
                // A right-button click on row 2, day 3, opens the day menu whose item is clicked
                // next.
                Ui.Kliknij(f, "listaDob_CellMouseUp", new DataGridViewCellMouseEventArgs(0, 2, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                okna.Teksty.Clear();
                Ui.Pole<ToolStripMenuItem>(f, "menuDobyUsunPlikZDysku").PerformClick();
                Ui.Pompuj(300);
                string dat = Path.Combine(karta, "dziennik", "0003.dat");
                // Each question in this chain is answered Yes, from the delete confirmation to the
                // repeated read.
                Assert.Equal("Na pewno chcesz usunąć ten plik doby?\n" + dat + "\nPlik został usunięty z dysku.\nChcesz ponownie odczytać dane?\nWykonać odczyt danych?\nOdczytano 2 poz.", okna.Wszystkie);
                Assert.False(File.Exists(dat) || File.Exists(Path.ChangeExtension(dat, "xml")));
                Assert.Equal(new[] { "1", "2" }, Kolumna(f, "listaDob"));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void AChangeInTheFolderAsksToAnalyseAndReadAgain()
        {
            string karta = Ui.KopiaDanych();
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                Odczyt(f);
                okna.Teksty.Clear();
                // Copying day 3 as 0004 changes the folder while it is open; the program's own
                // prompt then leads to a read of 4 days.
                File.Copy(Path.Combine(karta, "dziennik", "0003.dat"), Path.Combine(karta, "dziennik", "0004.dat"));
                File.Copy(Path.Combine(karta, "dziennik", "0003.xml"), Path.Combine(karta, "dziennik", "0004.xml"));
                Assert.True(Ui.Czekaj(() => okna.Wszystkie.Contains("Odczytano")), okna.Wszystkie);
                Assert.Equal("Nastąpiła zmiana danych w wybranym folderze.\nPrzeprowadzić ponowną analizę?\nWykonać odczyt danych?\nOdczytano 4 poz.", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void ADayAfterTheValidityEndShowsF007spAndEveryActionShowsItAgain()
        {
            string karta = Ui.KopiaDanych();
            string xml = Path.Combine(karta, "dziennik", "0003.xml");
            // Day 3's xml gets 30.01.2017 in place of 06.01.2016. The read then still counts 3
            // days, leaves both product grids empty and shows f007sp.
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("06.01.2016", "30.01.2017"));
            using (Okna okna = OknaProgramu())
            {
                Form1 f = Ui.Start(karta);
                Odczyt(f);
                Assert.Equal("Odczytano 3 poz.\nf007sp:", okna.Wszystkie);
                Assert.Empty(Kolumna(f, "daneTowarow"));
                Assert.Empty(Kolumna(f, "sprzedazLaczna"));
                okna.Teksty.Clear();
                Odczyt(f);
                Ui.Kliknij(f, "wybierzFolderToolStripMenuItem_Click");
                Ui.Kliknij(f, "Form1_KeyDown", new KeyEventArgs(Keys.Control | Keys.R));
                Ui.Pompuj(300);
                // Each of the three actions (read, choose folder, Ctrl+R) shows f007sp again.
                Assert.Equal("f007sp:\nf007sp:\nf007sp:", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }
    }
}
