/*
 * Holds one day's data: its receipts, header fields, cancellation counts, hourly sales arrays and
 * hashtables of sales, returns and payments. Only listaParagonow and sciezkaPliku start non-null.
 * The arrays, hashtables and nazwyUslugCzasowych must be created before use, and Hashtable entries
 * come back as object and need casting.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace AnalizaSprzedazy
{
    class DaneDoby
    {
        public List<Paragon> listaParagonow = new List<Paragon>();
        public string etykieta;
        public string nip;
        public string numerUnikatowy;
        public string model;
        public String tryb;
        public string poczatekDoby, poczatekDobyC, koniecDoby, koniecDobyC;
        public string waluta;
        public string sumaWartosci;
        public int anulParagonow, anulPozycji;

        public string nr1, numerDoby, dataPocz, godzinaPocz;

        public string iloscParagonow;
        public string dataOst;
        public string godzinaOst;
        public string naleznosc;
        public double[] sprzedazGodzinowa;
        public int[] iloscParagonowGodzinowa;
        public string podpisDoby;
        public string sciezkaPliku = "";

        public Hashtable sprzedaz, zwroty, platnosci;

        public List<string> nazwyUslugCzasowych;
    }
}
