/*
 * Tests private parsing members of Form1, called by name through the Ui helpers. podzielNazwe
 * splits a receipt line into name, rate, quantity, price and value, and analizaParagonu turns a
 * printout into item, return and payment lists. controllaladata sets vuoleBR from a date. Each
 * test builds its own Form1 with no arguments and disposes of it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>The rules the read rests on: rows of a printout, the number tail and the validity date.</summary>
    public class AnalizaParagonuTests
    {
        /// <summary>
        /// Left-pads the tail so that name and tail fill 40 columns; for R("COLA", "1 x2,00
        /// 2,00A"), the 13-character tail is padded to 36. A name longer than 40 makes PadLeft
        /// throw.
        /// </summary>
        static string R(string nazwa, string reszta) { return nazwa + reszta.PadLeft(40 - nazwa.Length); }

        static string Linie(object paragon, string lista)
        {
            // Formats each line object as "nazwa ilosc/cena/wartosc stawka", joined by "; ". The
            // doubles use the current culture, so the expected strings assume a decimal comma.
            return string.Join("; ", Ui.Pole<IList>(paragon, lista).Cast<object>().Select(l =>
                Ui.Pole<string>(l, "nazwa") + " " + Ui.Pole<double>(l, "ilosc") + "/" + Ui.Pole<double>(l, "cena") + "/" + Ui.Pole<double>(l, "wartosc") + Ui.Pole<string>(l, "stawka")));
        }

        [Fact]
        public void PodzielNazweSplitsQuantityPriceValueAndRate()
        {
            Form1 f = new Form1(new string[0]);
            // Each row holds the input, then the expected name, rate, quantity, price and value;
            // \0 separates the name from its tail. With no \0 every output is empty, and a lone
            // value gives quantity and price "0".
            foreach (string[] p in new[] {
                new[] { "MLEKO\0 2 * 3,50 = 7,00 A", "MLEKO", "A", "2", "3,50", "7,00" },
                new[] { "CHLEB\0 10 x3,50 35,00", "CHLEB", "", "10", "3,50", "35,00" },
                new[] { "SER\0 1 szt. x 2,50 zł   2,50B", "SER", "B", "1", "2,50", "2,50" },
                new[] { "RABAT\0 -0,40A", "RABAT", "A", "0", "0", "-0,40" },
                new[] { "BEZ ZERA", "", "", "", "", "" } })
            {
                // The five null slots receive the outputs, which are read back from a[1..5].
                object[] a = { p[0], null, null, null, null, null };
                Ui.Wywolaj(f, "podzielNazwe", a);
                Assert.Equal(p.Skip(1).ToArray(), a.Skip(1).Cast<string>().ToArray());
            }
            f.Dispose();
        }

        [Fact]
        public void AnalizaParagonuReadsItemsDiscountsPackagingAndPayments()
        {
            Form1 f = new Form1(new string[0]);
            // Covers an item on one line, a name with its tail on the next line, discounts before
            // and after P O D S U M A, packaging sold and returned, and payments.
            string wydruk = string.Join("\n", new[] {
                "            PARAGON FISKALNY",
                R("COLA", "1 x2,00 2,00A"),
                R("COLA ZERO", "2 x2,50 5,00A"),
                "SER ŻÓŁTY PLASTRY",
                "              0,25 x40,00 10,00B",
                R("RABAT 10%", "-1,00B"),
                R("P O D S U M A", "16,00"),
                R("RABAT 5%", "-0,80B"),
                R("OPAK. ZW. #1", "2 x0,50 1,00"),
                "OPAK. ZW. #1",
                "             -1 x0,50 -0,50",
                "ZAPŁACONO KARTA PLN",
                R("", "15,70"),
                R("RESZTA GOTÓWKA PLN", "0,30") });
            List<string> nazwy = new List<string> { "COLA\0A", "COLA ZERO\0A", "SER ŻÓŁTY PLASTRY\0B", "OPAK. ZW. #1\0", "OPAK.ZWROTNE #" };
            object p = Ui.Wywolaj(f, "analizaParagonu", wydruk, nazwy, false, "04.01.2016", "09:15");
            // The discount before the subtotal becomes a line with quantity and price 0 under the
            // previous item; the discount after it is not listed.
            Assert.Equal("COLA 1/2/2A; COLA ZERO 2/2,5/5A; SER ŻÓŁTY PLASTRY 0,25/40/10B; SER ŻÓŁTY PLASTRY 0/0/-1B", Linie(p, "listaPozycji"));
            // Packaging goes to listaZwrotow, and the returned one keeps its negative quantity and
            // value.
            Assert.Equal("OPAK. ZW. #1 2/0,5/1; OPAK. ZW. #1 -1/0,5/-0,5", Linie(p, "listaZwrotow"));
            // The payment line with an empty name is joined to the heading before it.
            Assert.Equal(new[] { "ZAPŁACONO KARTA PLN" + R("", "15,70"), R("RESZTA GOTÓWKA PLN", "0,30") },
                Ui.Pole<IList>(f, "liniePlatnosci").Cast<object>().Select(l => Ui.Pole<string>(l, "nazwa")));

            // a printout of a K10/Zeta model: ESC sequences are dropped and Polish letters kept
            p = Ui.Wywolaj(f, "analizaParagonu", "\x1b!!PARAGON\x1b!\"\n\x1b%Hţ\n" + R("SER ŻÓŁTY PLASTRY", "1 x9,99 9,99B"), nazwy, true, "", "");
            // With the flag true, the header and the sequence line yield no item; only the padded
            // line is read.
            Assert.Equal("SER ŻÓŁTY PLASTRY 1/9,99/9,99B", Linie(p, "listaPozycji"));
            f.Dispose();
        }

        [Fact]
        public void OnlyADateAfterTheValidityEndSetsVuoleBR()
        {
            Form1 f = new Form1(new string[0]);
            // 29.01.2017 leaves vuoleBR false and 30.1.2017 sets it, so the limit lies between
            // these days and a one-digit month is accepted.
            Ui.Wywolaj(f, "controllaladata", "29.01.2017");
            Assert.False(Ui.Pole<bool>(f, "vuoleBR"));
            Ui.Wywolaj(f, "controllaladata", "30.1.2017");
            Assert.True(Ui.Pole<bool>(f, "vuoleBR"));
            f.Dispose();
        }
    }
}
