/*
 * One payment row of a receipt: the printed row text (payment name and amount, possibly joined
 * from two rows) together with the receipt's date and time ("HH:mm..." - the hour is read from
 * czas when payments are summed per hour).
 */
namespace AnalizaSprzedazy
{
    class LiniaPlatnosci
    {
        public string nazwa = "";
        public string data = "";
        public string czas = "";
    }
}
