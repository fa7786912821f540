// Verifying a day's signature (the day list's "Weryfikuj") and the whole card
// (Fiskalne > Weryfikacja karty, verifyForm) against the register stand-in over LAN.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// Each test reads a fresh copy of the sample card in the main window and closes it at the end.
    /// The KasaLAN created in a using block answers over LAN from its own separate copy, and
    /// Dispose ends it. Because only the program's copy of day 2 is altered, that day fails
    /// verification while days 1 and 3 pass.
    /// </summary>
    public class WeryfikacjaTests
    {
        /// <summary>
        /// The journal folder read in the main window (day 2's .dat changed by one byte when
        /// zmieniona), with the connect dialog answered by Połącz (Anuluj when that fails).
        /// </summary>
        static Form1 Start(Okna okna, bool zmieniona, Action<Form> inne = null)
        {
            string karta = Ui.KopiaDanych();
            if (zmieniona)
            {
                // Byte 13 of day 2's journal file is overwritten with 's'. The hash the program
                // computes for that day then no longer matches the register's, while days 1 and 3
                // stay byte for byte as copied.
                byte[] dat = File.ReadAllBytes(Path.Combine(karta, "dziennik", "0002.dat"));
                dat[13] = (byte)'s';
                File.WriteAllBytes(Path.Combine(karta, "dziennik", "0002.dat"), dat);
            }
            // Rozlacz runs before the window starts, so the test does not begin on a connection
            // left by an earlier test.
            KasaLAN.Rozlacz();
            // The handler returns true for the windows it answers itself. Returning false leaves a
            // window unhandled here, and the test reads its text later through Teksty or
            // Wszystkie.
            okna.Obsluz = f =>
            {
                if (f is connectDialog)
                    Ui.Polacz(f);
                else if (inne != null && f is verifyForm) inne(f);
                else return false;
                return true;
            };
            Form1 okno = Ui.Start(karta);
            Ui.Kliknij(okno, "pOdczyt_Click");
            // Waits until the read has listed all three days of the sample card; on timeout the
            // message is every text the windows showed.
            Assert.True(Ui.Czekaj(() => Ui.Pole<DataGridView>(okno, "listaDob").RowCount == 3), okna.Wszystkie);
            return okno;
        }

        static CheckState Weryfikuj(Form1 okno, int doba)
        {
            DataGridView listaDob = Ui.Pole<DataGridView>(okno, "listaDob");
            // Single throws when no row, or more than one row, has this day number in column 0, so
            // a missing or duplicated day fails here.
            DataGridViewRow r = listaDob.Rows.Cast<DataGridViewRow>().Single(x => x.Cells[0].Value.ToString() == doba.ToString());
            // weryfikujMenuItem_Click acts on the current row, so the row is made current before
            // the click.
            listaDob.CurrentCell = r.Cells[0];
            Ui.Kliknij(okno, "weryfikujMenuItem_Click");
            // Column 9 holds the verification result. Per these tests it is Checked when the hash
            // matched, Unchecked when it differed, and Indeterminate when no answer could be
            // compared: no connection, or a different unique number.
            return (CheckState)r.Cells[9].Value;
        }

        [Fact]
        public void DayVerifiedWhenUntouchedAndNotWhenChanged()
        {
            using (new KasaLAN(Ui.KopiaDanych()))
            using (Okna okna = new Okna())
            {
                Form1 okno = Start(okna, true);
                Assert.Equal(CheckState.Checked, Weryfikuj(okno, 1));
                Assert.Equal(Lang.Zweryfikowano_prawidlowo, okna.Teksty.Last());
                Assert.Equal(CheckState.Unchecked, Weryfikuj(okno, 2));
                Assert.Equal(Lang.Dane_nie_zostaly_zweryfikowane_prawidlowo, okna.Teksty.Last());
                Ui.Zamknij(okno);
            }
        }

        [Fact]
        public void WholeCardVerifiedDayByDayIntoTheDayList()
        {
            using (new KasaLAN(Ui.KopiaDanych()))
            using (Okna okna = new Okna())
            {
                // The click and the Close are queued with BeginInvoke, so they run once the shown
                // verifyForm is pumping messages, not inside the handler that reported it.
                Form1 okno = Start(okna, true, f => f.BeginInvoke((Action)(() =>
                {
                    Ui.Kliknij(f, "bWeryfikuj_Click");
                    f.Close();
                })));
                Ui.Kliknij(okno, "weryfikacjaKartyToolStripMenuItem_Click");
                // With only day 2 changed, the summary counts 2 days correct and 1 incorrect, on
                // two lines.
                Assert.Equal(Lang.Zweryfikowanych_prawidlowo + ": 2\n" + Lang.Zweryfikowanych_nieprawidlowo + ": 1", okna.Teksty.Last());
                DataGridView listaDob = Ui.Pole<DataGridView>(okno, "listaDob");
                // The rows are sorted as text, so the check does not depend on the order in which
                // the grid lists the days.
                Assert.Equal(new[] { "1 Checked", "2 Unchecked", "3 Checked" },
                    listaDob.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[9].Value).OrderBy(x => x));
                Ui.Zamknij(okno);
            }
        }

        [Fact]
        public void NoRegisterOrAnotherRegisterGetsTheProgramsMessage()
        {
            using (Okna okna = new Okna())
            {
                // PortBrak is set before any KasaLAN is created, so the first verification finds
                // no register and ends Indeterminate with a connection error.
                KasaLAN.Ustaw(KasaLAN.PortBrak);
                Form1 okno = Start(okna, false);
                bool dialog = false;
                // The earlier handler is wrapped, not replaced: connectDialog is still answered by
                // Ui.Polacz, and the flag only records that the dialog appeared.
                Func<Form, bool> obsluz = okna.Obsluz;
                okna.Obsluz = f => { dialog |= f is connectDialog; return obsluz(f); };
                Assert.Equal(CheckState.Indeterminate, Weryfikuj(okno, 1));
                Assert.True(dialog, okna.Wszystkie);
                Assert.Contains("Błąd połączenia", okna.Wszystkie);
                // Another register (its own number, its own day 1) answers "not verified".
                string inna = Ui.KopiaDanych(), dat = Path.Combine(inna, "dziennik", "0001.dat");
                File.WriteAllText(dat, "X" + File.ReadAllText(dat));
                // The extra arguments give this register the unique number XYZ00000000, unlike the
                // card's. The result is Indeterminate rather than Unchecked, with the
                // unique-number message.
                using (new KasaLAN(inna, "--unique", "XYZ00000000"))
                    Assert.Equal(CheckState.Indeterminate, Weryfikuj(okno, 1));
                Assert.Equal(Lang.Blad_weryfikacjiNiezgodny_numer_unikatowy, okna.Teksty.Last());
                Ui.Zamknij(okno);
            }
        }

        [Fact]
        public void HashIsOfTheWholeFileOrOfTheFileCutAfterItsLastLineEnd()
        {
            string plik = Path.GetTempFileName();
            byte[] dane = System.Text.Encoding.ASCII.GetBytes("linia 1\nlinia 2\n" + new string('#', 20) + "\n" + new string('#', 20));
            File.WriteAllBytes(plik, dane);
            // The expected hash of the first n bytes, as uppercase hex without dashes, in the same
            // form CalculateSHA1 returns.
            Func<int, string> sha = n => BitConverter.ToString(SHA1.Create().ComputeHash(dane, 0, n)).Replace("-", "");
            // nowaWeryfikacja is a static flag of the program, so its value is saved here and
            // restored in finally for every other test.
            bool nowa = comm.nowaWeryfikacja;
            try
            {
                comm.nowaWeryfikacja = false;
                Assert.Equal(sha(dane.Length), Form1.CalculateSHA1(plik));
                // New-verification models: cut after the last LF at or before length - 35, here
                // the one ending "linia 2" (the LF after the first 20 '#' lies past that limit).
                comm.nowaWeryfikacja = true;
                // Worked numbers: the data is 8 + 8 + 21 + 20 = 57 bytes, so the limit is 57 - 35
                // = 22. The LF at index 15 is within the limit; the one at index 36 is not. The
                // cut falls after index 15, which gives a hashed length of 16.
                Assert.Equal(sha(16), Form1.CalculateSHA1(plik));
            }
            finally
            {
                comm.nowaWeryfikacja = nowa;
            }
        }
    }
}
