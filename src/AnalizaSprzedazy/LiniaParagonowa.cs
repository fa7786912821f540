/*
 * One item line of a receipt (or a returned-packaging line): product name, VAT rate letter,
 * quantity, unit price and value. Discount and surcharge lines set only nazwa, stawka and
 * wartosc, so ilosc and cena stay 0.
 */
namespace AnalizaSprzedazy
{
    class LiniaParagonowa
    {
        public string nazwa = "";
        /// <summary>
        /// VAT rate letter as printed on the receipt ("A" to "G"); may stay empty on invoices until
        /// it is filled from the product list.
        /// </summary>
        public string stawka = "";
        public double ilosc;
        public double cena;
        public double wartosc;
    }
}
