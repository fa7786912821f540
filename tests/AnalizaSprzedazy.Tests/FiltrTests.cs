// The preview filter, the product drill-down windows and the VAT-rate sums, on the
// journal in tests/data/karta (day 1: CHLEB on receipts 1, 3 cancelled and 4; day 2: CHLEB on
// the invoice; MASLO sold and voided on receipt 4).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// Each test reads the journal afresh through Odczytaj and closes the form at the end; okna's
    /// recorded texts are compared with "" or with the program's Lang strings, so any unexpected
    /// message fails the test.
    /// </summary>
    public class FiltrTests
    {
        /// <summary>
        /// Names from the first column of the visible rows, sorted so assertions do not depend on
        /// grid order; hidden rows are the ones the filter removed.
        /// </summary>
        static string[] Widoczne(DataGridView g)
        {
            return g.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[0].Value).OrderBy(s => s).ToArray();
        }

        static Form1 Odczytaj(Okna okna)
        {
            Form1 f = Ui.Start(Ui.KopiaDanych());
            // cancelled receipts left out (the box is kept in the settings between runs)
            Ui.Pole<CheckBox>(f, "cAnulowane").Checked = false;
            Ui.Kliknij(f, "pOdczyt_Click");
            DataGridView daneTowarow = Ui.Pole<DataGridView>(f, "daneTowarow");
            // Waits for the product grid to fill; on timeout the recorded messages become the
            // failure text.
            Assert.True(Ui.Czekaj(() => daneTowarow.RowCount > 0), okna.Wszystkie);
            Ui.Pompuj(200);
            // Messages raised by the read are cleared, so each test sees only those its own steps
            // raise.
            okna.Teksty.Clear();
            return f;
        }

        static void Wiersz(DataGridView g, string nazwa)
        {
            // First throws if no row has that name; setting CurrentCell makes that row the one the
            // menu and key handlers act on.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == nazwa).Cells[0];
        }

        /// <summary>Fills the filter tab as a user would and presses Zastosuj filtr.</summary>
        static void Filtruj(Form1 f, string nazwa = "", int sposob = 0, string ilosc1 = "", string ilosc2 = "", string wartosc1 = "", string wartosc2 = "", bool anulowane = false)
        {
            Ui.Pole<TabControl>(f, "taby").SelectedTab = Ui.Pole<TabPage>(f, "tabFiltr");
            Ui.Pole<CheckBox>(f, "cFiltAktywny").Checked = true;
            Ui.Pole<TextBox>(f, "fNazwa").Text = nazwa;
            // sposob is cFiltr's index; the name rules it picks are shown by the results in the
            // second test. Empty range fields set no bound.
            Ui.Pole<ComboBox>(f, "cFiltr").SelectedIndex = sposob;
            Ui.Pole<TextBox>(f, "fIlosc1").Text = ilosc1;
            Ui.Pole<TextBox>(f, "fIlosc2").Text = ilosc2;
            Ui.Pole<TextBox>(f, "fWartosc1").Text = wartosc1;
            Ui.Pole<TextBox>(f, "fWartosc2").Text = wartosc2;
            // With cPokazAnulowane true, only voided lines remain (MASLO 200G in the second test).
            Ui.Pole<CheckBox>(f, "cPokazAnulowane").Checked = anulowane;
            Ui.Kliknij(f, "pFiltruj_Click");
            // A short pump lets the grids update before row visibility is read.
            Ui.Pompuj(100);
        }

        [Fact]
        public void FiltrPodgladuUkrywaWierszeAUsunFiltrJePrzywraca()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                // The settings are read, changed and written back, so the change holds whether
                // ustawienia is a class or a struct; with filterActiveWindow at "1", applying the
                // filter leaves ofp open.
                Form1.ustawienia opcje = Ui.Pole<Form1.ustawienia>(f, "opcjeProgramu");
                opcje.filterActiveWindow = "1";
                Ui.Ustaw(f, "opcjeProgramu", opcje);
                DataGridView daneTowarow = Ui.Pole<DataGridView>(f, "daneTowarow");
                DataGridView laczna = Ui.Pole<DataGridView>(f, "sprzedazLaczna");
                // Lower-case "chleb" matches CHLEB, so name matching ignores case, and both the
                // day grid and the period grid are filtered.
                Filtruj(f, "chleb");
                Assert.Equal(new[] { "CHLEB" }, Widoczne(daneTowarow));
                Assert.Equal(new[] { "CHLEB" }, Widoczne(laczna));
                // The sales tab's caption gains a trailing asterisk while a filter is active.
                Assert.EndsWith("*", Ui.Pole<TabPage>(f, "tabSprzedaz").Text);
                Assert.NotNull(Ui.Pole<Form>(f, "ofp"));
                // toolStripButton10 removes the filter: all 4 day rows and 5 period rows come back
                // and ofp is set back to null.
                Ui.Kliknij(f, "toolStripButton10_Click");
                Ui.Pompuj(100);
                Assert.Equal(4, Widoczne(daneTowarow).Length);
                Assert.Equal(5, Widoczne(laczna).Length);
                Assert.Null(Ui.Pole<Form>(f, "ofp"));
                Assert.Equal("", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void RegulyFiltraNazwyIlosciWartosciIAnulowanych()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                DataGridView daneTowarow = Ui.Pole<DataGridView>(f, "daneTowarow");
                DataGridView laczna = Ui.Pole<DataGridView>(f, "sprzedazLaczna");
                // With "m", index 1 keeps the two names that have no M and index 2 the two that
                // have one; index 3 with "5l" keeps only PIWO JASNE 0,5L.
                Filtruj(f, "m", 1);
                Assert.Equal(new[] { "CHLEB", "PIWO JASNE 0,5L" }, Widoczne(daneTowarow));
                Filtruj(f, "m", 2);
                Assert.Equal(new[] { "MASLO 200G", "MLEKO 3,2%" }, Widoczne(daneTowarow));
                Filtruj(f, "5l", 3);
                Assert.Equal(new[] { "PIWO JASNE 0,5L" }, Widoczne(daneTowarow));
                // Quantity bounds are inclusive: 2 to 2 keeps PIWO, sold in quantity 2.
                Filtruj(f, ilosc1: "2", ilosc2: "2");
                Assert.Equal(new[] { "PIWO JASNE 0,5L" }, Widoczne(daneTowarow));
                // Only a lower value bound is set: CHLEB at 10,50 and PIWO at 7,60 pass 7,5, while
                // MLEKO at 2,90 does not.
                Filtruj(f, wartosc1: "7,5");
                Assert.Equal(new[] { "CHLEB", "PIWO JASNE 0,5L" }, Widoczne(daneTowarow));
                // With cancelled lines shown, only MASLO 200G, sold and voided on receipt 4,
                // remains.
                Filtruj(f, anulowane: true);
                Assert.Equal(new[] { "MASLO 200G" }, Widoczne(daneTowarow));
                Assert.Equal("", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void PolaFiltraPrzyjmujaTylkoLiczbyAMinPowyzejMaxJestOdrzucane()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                DataGridView daneTowarow = Ui.Pole<DataGridView>(f, "daneTowarow");
                TextBox ilosc = Ui.Pole<TextBox>(f, "fIlosc1");
                // wpisz sends a key down and a key press to fIlosc1 and reports whether the
                // character got through, that is, whether Handled was left false.
                Func<Keys, char, bool> wpisz = (k, c) =>
                {
                    Ui.Wywolaj(f, "fIlosc1_KeyDown", ilosc, new KeyEventArgs(k));
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    Ui.Wywolaj(f, "fIlosc1_KeyPress", ilosc, e);
                    return !e.Handled;
                };
                // Letters are refused; digits and the decimal comma are accepted.
                Assert.False(wpisz(Keys.A, 'a'));
                Assert.True(wpisz(Keys.D5, '5'));
                Assert.True(wpisz(Keys.Oemcomma, ','));
                // A filter with nothing filled in is refused with a prompt to choose filter
                // options.
                Filtruj(f);
                Assert.Equal(Lang.Wybierz_opcje_filtrowania, okna.Wszystkie);
                okna.Teksty.Clear();
                Filtruj(f, ilosc1: "x");
                Assert.Equal(Lang.Bledna_wartosc_w_polu, okna.Wszystkie);
                okna.Teksty.Clear();
                // A minimum of 5 above a maximum of 2 is rejected for quantity and for value
                // alike, each with its own message.
                Filtruj(f, ilosc1: "5", ilosc2: "2");
                Assert.Equal(Lang.Bledne_dane_dla_pol_ilosci, okna.Wszystkie);
                okna.Teksty.Clear();
                Filtruj(f, wartosc1: "5", wartosc2: "2");
                Assert.Equal(Lang.Bledne_dane_dla_pol_wartosci, okna.Wszystkie);
                // After every refusal the grid still shows all 4 rows, so no rejected filter was
                // applied.
                Assert.Equal(4, Widoczne(daneTowarow).Length);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void ParagonyZTowaremOtwierajaSieZSiatkiDnia()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                List<string> paragony = new List<string>();
                // Each receipt window is recorded as its title plus its text and closed at once,
                // so the next one can open.
                okna.Obsluz = w =>
                {
                    if (!(w is wydruki)) return false;
                    paragony.Add(w.Text + "\n" + Ui.Pole<RichTextBox>(w, "poleText").Text);
                    w.Close();
                    return true;
                };
                DataGridView daneTowarow = Ui.Pole<DataGridView>(f, "daneTowarow");
                Wiersz(daneTowarow, "CHLEB");
                // Ctrl+W on the selected product opens its receipts for the day.
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.W));
                Assert.True(Ui.Czekaj(() => paragony.Count == 1), okna.Wszystkie);
                // Two receipts: CHLEB is on receipts 1, 3 and 4 of day 1, and receipt 3 is
                // cancelled and left out by Odczytaj.
                Assert.StartsWith(Lang.Wydruk + " 1 " + Lang.z + " 2", paragony[0]);
                Assert.Contains("nr wydr.1", paragony[0]);
                Ui.Pole<TabControl>(f, "taby").SelectedTab = Ui.Pole<TabPage>(f, "tabOpakowania");
                // On the packaging tab, Ctrl+Z opens the packaging receipt.
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.Z));
                Assert.True(Ui.Czekaj(() => paragony.Count == 2), okna.Wszystkie);
                Assert.Contains("OPAK. ZW. #1", paragony[1]);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void SprzedazTowaruWDobachPrzechodziDoWybranejDoby()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                List<string> doby = new List<string>();
                // The window's day rows are recorded, the row of day 2 is made current, and
                // pIdzdo_Click moves the main form to it.
                okna.Obsluz = w =>
                {
                    if (!(w is oknoSprzedazy)) return false;
                    DataGridView g = Ui.Pole<DataGridView>(w, "daneTowarow");
                    foreach (DataGridViewRow r in g.Rows) doby.Add(string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "2").Cells[0];
                    Ui.Kliknij(w, "pIdzdo_Click");
                    return true;
                };
                DataGridView laczna = Ui.Pole<DataGridView>(f, "sprzedazLaczna");
                Ui.Pole<TabControl>(f, "taby").SelectedTab = Ui.Pole<TabPage>(f, "tabLaczna");
                Wiersz(laczna, "CHLEB");
                // Double-clicking CHLEB in the period grid lists its sales per day.
                Ui.Kliknij(f, "sprzedazLaczna_CellDoubleClick", new DataGridViewCellEventArgs(0, laczna.CurrentRow.Index));
                // Day 1: 3 pieces for 10,50; day 2: 10 pieces for 35,00. Each row's cells are
                // joined with | in grid order.
                Assert.Equal(new[] { "04.01.2016|1|B|  3|  10,50|0|", "05.01.2016|2|B|  10|  35,00|1|" }, doby);
                DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
                // The day list's current row carries day 2 and CHLEB is current in the product
                // grid, so the jump set both the day and the product.
                Assert.Equal("2", Ui.Pole<string>(listaDob.CurrentRow.Cells[7].Value, "numerDoby"));
                Assert.Equal("CHLEB", Ui.Pole<DataGridView>(f, "daneTowarow").CurrentRow.Cells[0].Value);
                okna.Obsluz = w =>
                {
                    if (!(w is oknoZwrotow)) return false;
                    DataGridView g = Ui.Pole<DataGridView>(w, "daneOpakowan");
                    // These rows are appended after the two sales rows, so the packaging rows
                    // start at index 2.
                    foreach (DataGridViewRow r in g.Rows) doby.Add(string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                    // No row is chosen before pIdzDo_Click; the asserts below show that day 1 and
                    // OPAK. ZW. #1 are reached.
                    Ui.Kliknij(w, "pIdzDo_Click");
                    return true;
                };
                Ui.Pole<TabControl>(f, "taby").SelectedTab = Ui.Pole<TabPage>(f, "tabOpakowaniaLacznie");
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.Z));
                Assert.Equal("04.01.2016|1|  2|  1,00|  2|  1,00|0", doby[2]);
                Assert.Equal("1", Ui.Pole<string>(listaDob.CurrentRow.Cells[7].Value, "numerDoby"));
                Assert.Equal("OPAK. ZW. #1", Ui.Pole<DataGridView>(f, "opakowania").CurrentRow.Cells[0].Value);
                Assert.Equal("", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void MenuKontekstoweSiatekSprzedazyNazywaTowar()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                foreach (string[] s in new[] { new[] { "sprzedazLaczna", "menuHistoriiCalej", "SprzedażCalaMenuSTrip" }, new[] { "daneTowarow", "menuHistoriiGodzinowej", "sprzedażToolStripMenuItem" } })
                {
                    DataGridView g = Ui.Pole<DataGridView>(f, s[0]);
                    int wiersz = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "MLEKO 3,2%").Index;
                    // A right-button release on MLEKO 3,2% in each grid must show that grid's
                    // context menu, with the product named in its sales item.
                    Ui.Wywolaj(f, s[0] + "_CellMouseUp", g, new DataGridViewCellMouseEventArgs(0, wiersz, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                    ContextMenuStrip menu = Ui.Pole<ContextMenuStrip>(f, s[1]);
                    Assert.True(Ui.Czekaj(() => menu.Visible));
                    Assert.Equal(Lang._Sprzedaz + " MLEKO 3,2%", Ui.Pole<ToolStripMenuItem>(f, s[2]).Text);
                    // Closing the menu keeps it from being seen as Visible when the next grid is
                    // checked.
                    menu.Close();
                }
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void SumyStawekVatDlaDoby()
        {
            using (Okna okna = new Okna())
            {
                Form1 f = Odczytaj(okna);
                string suma = null;
                okna.Obsluz = w =>
                {
                    if (!(w is wydruki)) return false;
                    suma = Ui.Pole<RichTextBox>(w, "poleText").Text;
                    w.Close();
                    return true;
                };
                // Ctrl+1 opens the VAT-rate sums of the current day in a wydruki window.
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.D1));
                Assert.True(Ui.Czekaj(() => suma != null), okna.Wszystkie);
                // by hand from 0001.dat: A = beer 8,00 - 0,40 discount (+ butter 5,20 - 5,20),
                // B = bread 7,00 + 3,50 (the cancelled receipt 3 not counted), C = milk 2,90
                Assert.Contains("A = 7,60\nB = 10,50\nC = 2,90\nD = 0,00", suma);
                Ui.Zamknij(f);
            }
        }
    }
}
