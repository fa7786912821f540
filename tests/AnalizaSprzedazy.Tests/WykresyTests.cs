// The chart jobs of the main window (toolbar "Wykresy" -> menuBars, the day list's "Wykres
// sprzedaży"): each opens Wykres with the bars and title computed from the journal read.
// tests/data/karta: day 1 (04.01.2016), day 2 (05.01.2016: an invoice at 10, a parking timed
// service of price list 2 begun at 12:10 and paid at 13, a receipt at 18 paid by card and cash)
// and an empty day 3.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so wykresy, inne and f start empty. Wczytaj
    /// installs a window handler that records every Wykres and closes it. Each test opens a chart
    /// through a menu, Wykres returns the newly recorded chart, and the test checks its title,
    /// labels and values.
    /// </summary>
    public class WykresyTests
    {
        /// <summary>
        /// A chart's title, bar labels and bar values, copied from the Wykres form's fields before
        /// it closes.
        /// </summary>
        class Wynik
        {
            public string Tytul;
            public string[] Opisy;
            public double[] Wartosci;
            /// <summary>
            /// Looks up a value by its label. An unknown label makes IndexOf return -1, and
            /// indexing with -1 throws IndexOutOfRangeException.
            /// </summary>
            public double this[string opis] => Wartosci[Array.IndexOf(Opisy, opis)];
        }

        /// <summary>
        /// The labels "0" to "23" that every hourly chart must have.
        /// </summary>
        static readonly string[] Godziny = Enumerable.Range(0, 24).Select(i => i.ToString()).ToArray();
        /// <summary>
        /// The three days' dates, which are the labels of every whole-period chart.
        /// </summary>
        static readonly string[] Dni = { "04.01.2016", "05.01.2016", "06.01.2016" };

        readonly List<Wynik> wykresy = new List<Wynik>();
        readonly List<Form> inne = new List<Form>();
        Okna okna;
        Form1 f;

        /// <summary>Starts Form1 on the sample journal, reads it and clicks the given day's row.</summary>
        Form1 Wczytaj(Okna o, int wiersz)
        {
            okna = o;
            okna.Obsluz = okno =>
            {
                // A historySaleForm is not a chart. It is stored in inne, and its quantity chart
                // is opened. That Wykres then comes back into this same handler and is recorded.
                if (okno is historySaleForm)
                {
                    // its quantity chart, then close it (after this tick, which cannot nest)
                    inne.Add(okno);
                    okno.BeginInvoke((Action)(() => { Ui.Kliknij(okno, "pHistoriaIlosci_Click"); okno.Close(); }));
                    return true;
                }
                // Other windows, such as message boxes, return false, so Okna keeps their text for
                // the asserts.
                if (!(okno is Wykres))
                    return false;
                // The fields are read while the form is still open; closing it then ends its modal
                // loop.
                wykresy.Add(new Wynik { Tytul = Ui.Pole<string>(okno, "tytul"), Opisy = Ui.Pole<string[]>(okno, "opisy"), Wartosci = Ui.Pole<double[]>(okno, "wartosci") });
                okno.Close();
                return true;
            };
            f = Ui.Start(Ui.KopiaDanych());
            Ui.Kliknij(f, "pOdczyt_Click");
            DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
            // Waits also for thread t1 to end, so the read is finished and not just far enough to
            // fill the list.
            Assert.True(Ui.Czekaj(() => listaDob.RowCount == 3 && !Ui.Pole<System.Threading.Thread>(f, "t1").IsAlive), okna.Wszystkie);
            Wybierz(wiersz);
            return f;
        }

        void Wybierz(int wiersz)
        {
            DataGridView listaDob = Ui.Pole<DataGridView>(f, "listaDob");
            // Both the current cell and the click handler are set, as a mouse click on the row
            // would set them.
            listaDob.CurrentCell = listaDob.Rows[wiersz].Cells[0];
            Ui.Wywolaj(f, "listaDob_CellClick", listaDob, new DataGridViewCellEventArgs(0, wiersz));
            Ui.Pompuj(100);
        }

        T Pozycja<T>(string nazwa) => Ui.Pole<T>(f, nazwa);

        /// <summary>
        /// Opens the charts menu with the toolbar button, as the user does (so its Opening handler
        /// relabels and fills it), clicks the item and returns the chart it opened.
        /// </summary>
        Wynik Wykres(Func<ToolStripItem> pozycja)
        {
            // The count is taken beforehand, so the assert below can require exactly one new chart
            // from this click.
            int przed = wykresy.Count;
            // The toolbar button opens menuBars, whose Opening handler labels and fills its items
            // before the item is clicked.
            Pozycja<ToolStripButton>("chartsButton").PerformClick();
            Ui.Pompuj(100);
            pozycja().PerformClick();
            // The wait's result is not checked here; the assert two lines below fails with all
            // window texts instead.
            Ui.Czekaj(() => wykresy.Count > przed, 5000);
            Pozycja<ContextMenuStrip>("menuBars").Close();
            Assert.True(wykresy.Count == przed + 1, okna.Wszystkie);
            return wykresy.Last();
        }

        /// <summary>
        /// First throws when no subitem has this text, for example when the day has no such payment
        /// form.
        /// </summary>
        ToolStripItem Podpozycja(string menu, string tekst) =>
            Pozycja<ToolStripMenuItem>(menu).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == tekst);

        [Fact]
        public void SprzedazGodzinowaDniaIDobowaOkresu()
        {
            using (Okna o = new Okna())
            {
                Wczytaj(o, 1);
                Wynik w = Wykres(() => Pozycja<ToolStripMenuItem>("godzinowyDlaWybranejDobyToolStripMenuItem"));
                Assert.Equal("Sprzedaż w wybranym dniu godzinowo: doba numer 2; 05.01.2016; ABC12345678", w.Tytul);
                Assert.Equal(Godziny, w.Opisy);
                // Day 2's sales are the invoice of 35 at 10, the parking of 6 paid at 13, and the
                // receipt of 9.3 at 18, so 35 + 6 + 9.3 = 50.3. All other hours are 0.
                Assert.Equal(35.0, w["10"]);
                Assert.Equal(6.0, w["13"]);
                Assert.Equal(9.3, w["18"], 6);
                Assert.Equal(50.3, w.Wartosci.Sum(), 6);
                // Opening renames the item after the chosen day, here day 2.
                Assert.Equal("Sprzedaż w wybranym dniu &godzinowo (doba numer 2, 05.01.2016)", Pozycja<ToolStripMenuItem>("godzinowyDlaWybranejDobyToolStripMenuItem").Text);

                // right-click on day 1, "Wykres sprzedaży": the same chart for that day
                DataGridView listaDob = Pozycja<DataGridView>("listaDob");
                // A right mouse-up on row 0 chooses day 1 for the menuDoby context menu.
                Ui.Wywolaj(f, "listaDob_CellMouseUp", listaDob, new DataGridViewCellMouseEventArgs(0, 0, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
                Pozycja<ToolStripMenuItem>("menuDobyWykresSprzedazy").PerformClick();
                Assert.True(Ui.Czekaj(() => wykresy.Count == 2, 5000), o.Wszystkie);
                Pozycja<ContextMenuStrip>("menuDoby").Close();
                Assert.Equal("Sprzedaż w wybranym dniu godzinowo: doba numer 1; 04.01.2016; ABC12345678", wykresy[1].Tytul);
                Assert.Equal(9.9, wykresy[1]["9"], 6);

                w = Wykres(() => Pozycja<ToolStripMenuItem>("dobowyDlaCałegoOkresuToolStripMenuItem"));
                Assert.Equal("Sprzedaż w całym okresie", w.Tytul);
                Assert.Equal(Dni, w.Opisy);
                // Values are rounded to 2 places so the doubles compare exactly: 21 for day 1,
                // 50.3 for day 2 as traced above, 0 for the empty day 3.
                Assert.Equal(new[] { 21.0, 50.3, 0.0 }, w.Wartosci.Select(v => Math.Round(v, 2)));
                // The only texts allowed are the read's own "Odczytano" messages.
                Assert.Empty(o.Teksty.Where(t => !t.StartsWith("Odczytano")));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void IloscParagonowGodzinowaIWOkresie()
        {
            using (Okna o = new Okna())
            {
                Wczytaj(o, 1);
                Wynik w = Wykres(() => Pozycja<ToolStripMenuItem>("ilośćParagonówToolStripMenuItem"));
                Assert.Equal("Ilość paragonów w wybranym dniu godzinowo: doba numer 2; 05.01.2016; ABC12345678", w.Tytul);
                Assert.Equal(Godziny, w.Opisy);
                // Day 2 has one document each at 10, 13 and 18, and the invoice at 10 is counted
                // too.
                Assert.Equal(new[] { "10", "13", "18" }, w.Opisy.Where(g => w[g] == 1).ToArray());
                Assert.Equal(3.0, w.Wartosci.Sum());

                w = Wykres(() => Pozycja<ToolStripMenuItem>("iloscParagonowWCalymOkresieMenuItem"));
                Assert.Equal("Ilość paragonów w całym okresie", w.Tytul);
                Assert.Equal(Dni, w.Opisy);
                Assert.Equal(new[] { 3.0, 2.0, 0.0 }, w.Wartosci);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void FormyPlatnosciGodzinowoIWOkresie()
        {
            using (Okna o = new Okna())
            {
                Wczytaj(o, 1);
                Wynik w = Wykres(() => Podpozycja("formyPłatnościToolStripMenuItem", "GOTÓWKA PLN"));
                Assert.Equal("GOTÓWKA PLN; doba numer 2; 05.01.2016; ABC12345678", w.Tytul);
                Assert.Equal(Godziny, w.Opisy);
                // Cash on day 2 is the parking's 6 at 13 plus 4.3 of the 9.3 receipt at 18, so 6 +
                // 4.3 = 10.3.
                Assert.Equal(6.0, w["13"]);
                Assert.Equal(4.3, w["18"], 6);
                Assert.Equal(10.3, w.Wartosci.Sum(), 6);
                // the day's menu lists only that day's forms, with the total after them
                Assert.Equal(new[] { "GOTÓWKA PLN", "KARTA PLN", "PRZELEW PLN", "", "Płatności łącznie" },
                    Pozycja<ToolStripMenuItem>("formyPłatnościToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(t => t == "" ? 1 : t == "Płatności łącznie" ? 2 : 0).ThenBy(t => t));

                w = Wykres(() => Podpozycja("formyPłatnościToolStripMenuItem", "Płatności łącznie"));
                // The total chart puts all of day 2's 50.3 on its bars, including the invoice's 35
                // at 10.
                Assert.Equal(35.0, w["10"]);
                Assert.Equal(50.3, w.Wartosci.Sum(), 6);

                w = Wykres(() => Podpozycja("platnosciWCalymOkresieMenuItem", "KARTA PLN"));
                Assert.Equal("Płatność \"KARTA PLN\"", w.Tytul);
                Assert.Equal(Dni, w.Opisy);
                // The card part of day 2's receipt is 9.3 - 4.3 = 5.0.
                Assert.Equal(new[] { 8.6, 5.0, 0.0 }, w.Wartosci.Select(v => Math.Round(v, 2)));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void BestselleryDniaIOkresu()
        {
            using (Okna o = new Okna())
            {
                Wczytaj(o, 1);
                Wynik w = Wykres(() => Pozycja<ToolStripMenuItem>("bestselleryToolStripMenuItem"));
                Assert.Equal("Bestsellery w wybranym dniu: 05.01.2016", w.Tytul);
                Assert.Equal(new[] { "CHLEB", "MLEKO 3,2%", "PARKING" }, w.Opisy);
                // Day 2's quantities, largest first.
                Assert.Equal(new[] { 10.0, 3.0, 1.0 }, w.Wartosci);

                w = Wykres(() => Pozycja<ToolStripMenuItem>("bestselleryZaCałyOkresToolStripMenuItem"));
                Assert.Equal("Bestsellery w całym okresie", w.Tytul);
                Assert.Equal(new[] { "CHLEB", "MLEKO 3,2%", "PIWO JASNE 0,5L", "PARKING", "MASLO 200G" }, w.Opisy);
                // A product with a total of 0 is still listed, last.
                Assert.Equal(new[] { 13.0, 4.0, 2.0, 1.0, 0.0 }, w.Wartosci);

                // a day with nothing sold gets the program's answer instead of a chart
                Wybierz(2);
                Pozycja<ToolStripButton>("chartsButton").PerformClick();
                Pozycja<ToolStripMenuItem>("bestselleryToolStripMenuItem").PerformClick();
                Assert.True(Ui.Czekaj(() => o.Teksty.Contains("Brak danych o sprzedaży!"), 5000), o.Wszystkie);
                Pozycja<ContextMenuStrip>("menuBars").Close();
                Assert.Equal(2, wykresy.Count);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void HistoriaCenyProduktuWDniuIWOkresie()
        {
            using (Okna o = new Okna())
            {
                Wczytaj(o, 1);
                // the current product of the day's grid (CHLEB, 10 on the invoice of day 2)
                Wynik w = Wykres(() => Pozycja<ToolStripMenuItem>("historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem"));
                // inne[0] is the history window, named by its title; the recorded chart is the
                // quantity chart it opened.
                Assert.Equal("Historia sprzedaży towaru CHLEB w dniu 05.01.2016", inne[0].Text);
                Assert.Equal("Historia ilości towaru CHLEB", w.Tytul);
                Assert.Equal(new[] { 10.0 }, w.Wartosci);

                TabControl taby = Pozycja<TabControl>("taby");
                // The total tab is selected so that the context menu acts on the total grid's
                // current row.
                taby.SelectedTab = Pozycja<TabPage>("tabLaczna");
                Ui.Pompuj(100);
                // the total grid's context menu "Sprzedaż CHLEB" is wired to the period history
                Pozycja<ToolStripMenuItem>("SprzedażCalaMenuSTrip").PerformClick();
                Assert.True(Ui.Czekaj(() => wykresy.Count == 2, 5000), o.Wszystkie);
                w = wykresy[1];
                Assert.Equal("Historia sprzedaży towaru CHLEB", inne[1].Text);
                // CHLEB's quantity on each of its sales in the period: 2, 1, then the 10 on day
                // 2's invoice.
                Assert.Equal(new[] { 2.0, 1.0, 10.0 }, w.Wartosci);

                // a product not sold on the chosen day
                DataGridView laczna = Pozycja<DataGridView>("sprzedazLaczna");
                // Making PIWO JASNE 0,5L current, with no sale on day 2, yields a message instead
                // of a history window, so inne stays at 2.
                laczna.CurrentCell = laczna.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "PIWO JASNE 0,5L").Cells[0];
                Pozycja<ToolStripButton>("chartsButton").PerformClick();
                Pozycja<ToolStripMenuItem>("historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem").PerformClick();
                Assert.True(Ui.Czekaj(() => o.Teksty.Contains("Brak sprzedaży towaru PIWO JASNE 0,5L w dniu 05.01.2016"), 5000), o.Wszystkie);
                Pozycja<ContextMenuStrip>("menuBars").Close();
                Assert.Equal(2, inne.Count);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void UslugiCzasoweGodzinowoIWOkresie()
        {
            using (Okna o = new Okna())
            {
                Wczytaj(o, 1);
                // The "2" subitem is price list 2, the only timed-service list day 2 uses.
                Wynik w = Wykres(() => Podpozycja("usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem", "2"));
                Assert.Equal("Usługi czasowe \"2\"; doba numer 2; 05.01.2016; ABC12345678", w.Tytul);
                Assert.Equal(Godziny, w.Opisy);
                Assert.Equal(1.0, w["12"]);
                Assert.Equal(1.0, w.Wartosci.Sum());

                w = Wykres(() => Podpozycja("usługiCzasoweWCałymOkresieToolStripMenuItem", "2"));
                Assert.Equal("Usługi czasowe \"2\"", w.Tytul);
                Assert.Equal(Dni, w.Opisy);
                Assert.Equal(new[] { 0.0, 1.0, 0.0 }, w.Wartosci);

                // a day without timed services has nothing to choose
                Wybierz(0);
                Pozycja<ToolStripButton>("chartsButton").PerformClick();
                Ui.Pompuj(100);
                ToolStripMenuItem dzien = Pozycja<ToolStripMenuItem>("usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem");
                // Day 1 has no timed services, so its item is disabled and has no subitems.
                Assert.False(dzien.Enabled);
                Assert.Empty(dzien.DropDownItems);
                Pozycja<ContextMenuStrip>("menuBars").Close();
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void BezOdczytuIBezWybranejDobyWykresSieNieOtwiera()
        {
            using (Okna o = new Okna())
            {
                // Wczytaj is not called yet, so no handler is installed and wykresy is cleared
                // here directly.
                wykresy.Clear();
                okna = o;
                // Ui.Start without a folder leaves the window with nothing read.
                f = Ui.Start();
                // nothing read
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.G));
                Assert.True(Ui.Czekaj(() => o.Teksty.Contains("Nie odczytano żadnych danych"), 5000), o.Wszystkie);
                Assert.False(Pozycja<ContextMenuStrip>("menuBars").Visible);
                Ui.Zamknij(f);
                o.Teksty.Clear();

                // read, but no day chosen
                Wczytaj(o, 0);
                // Clearing CurrentCell removes the chosen day, and the answer is the same as when
                // nothing was read.
                Pozycja<DataGridView>("listaDob").CurrentCell = null;
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.Control | Keys.G));
                Assert.True(Ui.Czekaj(() => o.Teksty.Contains("Nie odczytano żadnych danych"), 5000), o.Wszystkie);
                Assert.False(Pozycja<ContextMenuStrip>("menuBars").Visible);
                Assert.Empty(wykresy);
                Ui.Zamknij(f);
            }
        }
    }
}
