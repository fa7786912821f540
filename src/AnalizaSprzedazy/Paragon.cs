/*
 * Models one receipt with its sold and returned lines, print range and timed services;
 * uslugiCzasowe starts null.
 */
using System.Collections.Generic;

namespace AnalizaSprzedazy
{
    class Paragon
    {
        public List<LiniaParagonowa> listaPozycji = new List<LiniaParagonowa>();
        public List<LiniaParagonowa> listaZwrotow = new List<LiniaParagonowa>();

        public int numerParagonu, numerFaktury, numerWydruku;
        public string data = "", czas = "";
        public int poczatekWydruku, koniecWydruku;

        public bool anulowany;

        public List<UslugaCzasowa> uslugiCzasowe;

        /// <summary>
        /// Cancellation wins over any number. Otherwise a non-negative numerParagonu is shown, else
        /// numerFaktury, so -1 with numerFaktury 15 gives "15".
        /// </summary>
        public string getNumer()
        {
            if (anulowany)
                return Lang.anulowany;
            if (numerParagonu >= 0)
                return numerParagonu.ToString();
            return numerFaktury.ToString();
        }
    }
}
