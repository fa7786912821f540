/*
 * Stores a timed service's start, end and price-list number, and formats both times with zero
 * padding.
 */
using System;

namespace AnalizaSprzedazy
{
    class UslugaCzasowa
    {
        public DateTime poczatekUslugi;
        public DateTime koniecUslugi;
        public int numerCennika;

        /// <summary>
        /// Builds the text from numeric parts, so it is dd.MM.yyyy HH:mm:ss whatever the culture:
        /// day 5, month 3 and hour 9 give "05.03." and "09:".
        /// </summary>
        public string getPoczatekUslugi()
        {
            return String.Format("{0:00}.{1:00}.{2:0000} {3:00}:{4:00}:{5:00}", poczatekUslugi.Day, poczatekUslugi.Month, poczatekUslugi.Year,
                poczatekUslugi.Hour, poczatekUslugi.Minute, poczatekUslugi.Second);
        }

        public string getKoniecUslugi()
        {
            return String.Format("{0:00}.{1:00}.{2:0000} {3:00}:{4:00}:{5:00}", koniecUslugi.Day, koniecUslugi.Month, koniecUslugi.Year,
                koniecUslugi.Hour, koniecUslugi.Minute, koniecUslugi.Second);
        }
    }
}
