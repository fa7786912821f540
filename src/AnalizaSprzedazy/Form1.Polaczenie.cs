/*
 * The register connection (isConnected, what the connected device is), the SHA-1 of a day's file,
 * the read-filter number and date limits, and the program's validity date: a journal dated after
 * it stops every job and shows f007sp.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The program's validity end: one year after wersjaZDnia (29/01/2016).
        /// </summary>
        static readonly DateTime koniecWaznosci = new DateTime(2017, 1, 29);

        private void połaczToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isConnected(true);
        }

        public bool isConnected(bool pokazForm)
        {
            if (connectDialog.polaczonyZKasaPrzezLAN && !lann.sck.Connected)
            {
                lann.closeSocket();
                connectDialog.polaczonyZKasaPrzezLAN = false;
            }

            if (!pokazForm)
            {
                if (connectDialog.polaczonyZKasa || connectDialog.polaczonyZKasaPrzezLAN)
                {
                    return true;
                }
            }

            using (connectDialog cd = new connectDialog(this))
            {
                cd.ShowDialog(this);

                if (connectDialog.polaczonyZKasa || connectDialog.polaczonyZKasaPrzezLAN)
                {
                    if (connectDialog.polaczonyZKasa) statusPolaczenie.Text = comm.typPodlaczonejKasy + "/" + connectDialog.portPolaczenia + "/" + connectDialog.predkoscPolaczenia;
                    else statusPolaczenie.Text = comm.typPodlaczonejKasy + "/" + lann.ip + ":" + lann.port;
                    ustawStatus(Lang.Numer_unikatowy + ": " + connectDialog.numerUnikatowy);
                    return true;
                }
                else
                {
                    statusPolaczenie.Text = "";
                    return false;
                }
            }
        }

        /// <summary>
        /// The device with this unique number is taken for a fiscal printer when it is the one
        /// connected and comm read it as one of the Mera family (printer framing: verification by
        /// ESC 0xB0 "ls"), as a DF5e, or as a D10 or Zeta (models 149, 150): each prints copies.
        /// </summary>
        public static bool drukarka(string numerUnikatowy)
        {
            return numerUnikatowy == connectDialog.numerUnikatowy
                && (comm.typPodlaczonejKasy.IndexOf("Mera", StringComparison.InvariantCultureIgnoreCase) >= 0
                    || comm.typProtokolu == comm.typDF5e || comm.model == comm.typ10_D10 || comm.model == comm.typ10_Zeta);
        }

        /// <summary>
        /// Printouts of the K10 and Zeta models carry the STX control sequences.
        /// </summary>
        public static bool kopiaK10(string model)
        {
            return model.Contains("10") || model.ToUpper().Contains("ZETA");
        }

        static bool kopiaSTX(string model)
        {
            return kopiaK10(model);
        }

        public static string CalculateSHA1(string file)
        {
            using (SHA1CryptoServiceProvider SHA1Provider = new SHA1CryptoServiceProvider())
            {
                byte[] dane = File.ReadAllBytes(file);
                if (comm.nowaWeryfikacja)
                {
                    for (int i = dane.Length - 35; i >= 0; i--)
                    {
                        if (dane[i] == 10)
                        {
                            Array.Resize<byte>(ref dane, i + 1);
                            break;
                        }
                    }
                }
                return BitConverter.ToString(SHA1Provider.ComputeHash(dane)).Replace("-", "");
            }
        }

        private void numer1_ValueChanged(object sender, EventArgs e)
        {
            numer2.Minimum = numer1.Value;
        }

        private void data1_ValueChanged(object sender, EventArgs e)
        {
            data2.MinDate = data1.Value;
        }

        private void numer1_Validating(object sender, CancelEventArgs e)
        {
            numer1.Text = numer1.Value.ToString();
        }

        private void numer2_Validating(object sender, CancelEventArgs e)
        {
            numer2.Text = numer2.Value.ToString();
        }

        /// <summary>
        /// Sets vuoleBR when the journal's date (day.month.year, 04.01.2016 or 4.1.2016) lies after the
        /// validity end.
        /// </summary>
        void controllaladata(string data)
        {
            DateTime d;
            if (DateTime.TryParseExact(data.Trim(), "d.M.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                && d > koniecWaznosci)
            {
                vuoleBR = true;
            }
        }

        /// <summary>
        /// A grid row that holds its values before it is added: Mono's Rows.Add(values) raises
        /// RowsAdded before it sets them, and the RowsAdded handlers read them.
        /// </summary>
        public static DataGridViewRow nowyWiersz(DataGridView grid, params object[] wartosci)
        {
            DataGridViewRow r = new DataGridViewRow();
            r.CreateCells(grid, wartosci);
            return r;
        }

        void mostraBR()
        {
            using (f007sp f = new f007sp())
            {
                f.ShowDialog(this);
            }
        }
    }
}
