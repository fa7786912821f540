/*
 * CRC-16/ARC (polynomial 0x8005 reflected = 0xA001, initial value 0, no final XOR) used by the
 * STX protocol and by the LAN modem frames. ComputeChecksumBytes returns the checksum as four
 * upper-case ASCII hex digits, high byte first (the form the STX frame carries before ETX), and
 * leaves the low and high byte of the same CRC in crc_l and crc_h, which lann appends to (and
 * compares with) the binary frames. Example: "123456789" gives 0xBB3D, so the result is the
 * bytes of "BB3D", crc_l = 0x3D and crc_h = 0xBB.
 */
using System.Text;

namespace AnalizaSprzedazy
{
    static class Crc16
    {
        const ushort wielomian = 0xA001;

        /// <summary>
        /// Low byte of the last computed CRC.
        /// </summary>
        public static byte crc_l;
        /// <summary>
        /// High byte of the last computed CRC.
        /// </summary>
        public static byte crc_h;

        static ushort[] tablica = utworzTablice();

        private static ushort[] utworzTablice()
        {
            ushort[] t = new ushort[256];
            for (ushort i = 0; i < 256; i++)
            {
                ushort wartosc = i;
                for (int j = 0; j < 8; j++)
                {
                    if ((wartosc & 1) != 0)
                        wartosc = (ushort)((wartosc >> 1) ^ wielomian);
                    else
                        wartosc >>= 1;
                }
                t[i] = wartosc;
            }
            return t;
        }

        private static ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                byte indeks = (byte)(crc ^ bytes[i]);
                crc = (ushort)((crc >> 8) ^ tablica[indeks]);
            }
            return crc;
        }

        /// <summary>
        /// Computes the CRC of bytes, stores its low and high byte in crc_l and crc_h, and returns
        /// it as four ASCII characters "HHLL" (upper-case hex). A null array is treated as empty.
        /// </summary>
        public static byte[] ComputeChecksumBytes(byte[] bytes)
        {
            ushort crc = ComputeChecksum(bytes ?? new byte[0]);
            crc_l = (byte)(crc & 0xFF);
            crc_h = (byte)(crc >> 8);
            return Encoding.ASCII.GetBytes(crc.ToString("X4"));
        }
    }
}
