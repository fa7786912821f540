/*
 * Talks to a networked device over one static TCP socket: openSocket connects, autoryzuj sends the
 * speed and 8-character password and sets the frame type bytes, and later calls send commands and
 * read replies. Every exchange follows the same path: a caller appends a payload to daneDoWysylki,
 * wyslijDane frames it with konwertujdane (count byte, CRC16, 7-bit encoding) and sends it, then
 * odbierzDane reads raw bytes with readData and unpacks them with dekodujDane into statusZKasy and
 * daneOdebrane. Because this buffer and status state is shared and static, each exchange must
 * finish before the next starts, and kasujBuforLAN clears stale input first. Results and errors go
 * to comm.wyjscieRaportu, and the boolean or list returned says whether the caller can use comm's
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;

namespace AnalizaSprzedazy
{
    class lann
    {
        const byte ACK = 06;
        const byte NAK = 21;
        /// <summary>
        /// ESC comes just before the command code in every command payload built below.
        /// </summary>
        const byte ESC = 27;

        /// <summary>
        /// Looked up by typKasy with the second decoded reply byte. Some codes map to the same
        /// name.
        /// </summary>
        public static Dictionary<byte, string> models = new Dictionary<byte, string>() {
            {137, "Alfa Max E 8191 PLU"},
            {138, "Alfa Max E 16383 PLU"},
            {139, "Mini E"},
            {140, "Delta Max E 20479 PLU"},
            {141, "Delta Max E 40959 PLU"},
            {142, "Delta Max E 61439 PLU"},
            {143, "Jota E 4095 PLU"},
            {145, "Jota E 6143 PLU"},
            {154, "Jota E 4095 PLU"},
            {155, "Jota E 6143 PLU"}
        };
        public static int model = 0; //wykryty model pierwszego podeczonego urządzenia KasaE

        /// <summary>
        /// Shared by every exchange. openSocket closes it and replaces it, so callers must not keep
        /// their own reference.
        /// </summary>
        public static Socket sck;
        public static string ip = "";
        /// <summary>
        /// These three values are kept by autoryzuj so that wyslijDane and polaczPonownie can
        /// reconnect and re-authorize without the caller.
        /// </summary>
        static string hasloA = "";
        static int kanalA = 0;
        static int predkoscA = 0;
        public static int port = 0;
        /// <summary>
        /// Both are set by autoryzuj and are the first payload byte of most commands, so autoryzuj
        /// must run before any other command. byteTypeSplit is byteType with bit 0x10 set.
        /// </summary>
        static byte byteType = 0;
        static byte byteTypeSplit = 0;
        /// <summary>
        /// Encoded frame last built by konwertujdane. kasujBuforLAN also uses it as scratch space
        /// when it drains the socket.
        /// </summary>
        static byte[] data;

        /// <summary>
        /// Taken from the second decoded byte of the last reply with its top bit cleared. 0 means
        /// no error, and pokazStatus turns other values into text.
        /// </summary>
        public static byte statusZKasy = 0;
        /// <summary>
        /// Decoded payload of the last reply. The two leading bytes, which include the status, are
        /// removed by odbierzDane.
        /// </summary>
        static List<byte> daneOdebrane = new List<byte>();
        /// <summary>
        /// Callers append a payload here. konwertujdane consumes it and clears it, so anything
        /// queued and not sent is carried into the next frame.
        /// </summary>
        static List<byte> daneDoWysylki = new List<byte>();
        public static string opisBledu = "";

        public static string devNotSupported = Lang.Nie_odnaleziono_modulu_KasaE;

        /// <summary>
        /// Raw reply without its first byte, which readData keeps in bajt0.
        /// </summary>
        static byte[] bytesGot;

        /// <summary>
        /// Closes any earlier socket before connecting. ip and port are stored only after Connect
        /// succeeds. On any exception, opisBledu gets the message and false is returned.
        /// </summary>
        public static bool openSocket(string ip, int port)
        {
            try
            {
                if (sck != null)
                    sck.Close();
                sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sck.Connect(ip, port);
                lann.ip=ip;
                lann.port=port;
                return true;
            }
            catch (Exception e)
            {
                opisBledu = e.Message;
                fileFunctions.loguj(e.ToString());
                return false;
            }
        }

        public static void closeSocket()
        {
            sck.Close();
        }

        /// <summary>
        /// Builds the type byte from the channel and a flag, then runs five exchanges in order:
        /// speed, password, two further commands, and speed again. Example: kanal 2 and predkosc
        /// 19200 give byteType 0x22, byteTypeSplit 0x32, byteAut 0x02, and speedByte 0xA9. Only the
        /// status of the fourth reply is checked, and the return values of odbierzDane are not
        /// used.
        /// </summary>
        public static bool autoryzuj(string haslo, int kanal, int predkosc)
        {
            hasloA = haslo;
            kanalA = kanal;
            predkoscA = predkosc;

            kasujBuforLAN();

            byteType = 0x20;

            // Only the value 1 sets this flag. That value also falls into the default branch of
            // the switch below, so speedByte stays 0xA8.
            if ((predkosc == 1)) // dla komunikatora
            {
                byteType = (byte)(byteType | 0x08);
            }
            byteType = (byte)(byteType | (byte)kanal);
            byteTypeSplit = (byte)(byteType | 0x10); // wysylamy z reaktywacja
            byte byteAut = (byte)(byteType & 0xDF); // kasujemy reaktywację dla autoryzacji

            byte speedByte = (byte)(0xA8);
            switch (predkosc)
            {
                case 19200:
                    speedByte |= 1;
                    break;
                case 28800:
                    speedByte |= 2;
                    break;
                case 38400:
                    speedByte |= 3;
                    break;
                case 57600:
                    speedByte |= 4;
                    break;
                case 115200:
                    speedByte |= 5;
                    break;
                default:
                    speedByte &= 0xF8;
                    break;
            }

            // The speed message is sent before the password length is checked, so it goes out even
            // when the password is then rejected.
            daneDoWysylki.AddRange(new byte[] { byteAut, 0, 0, 0, 0x09, speedByte, 0 });
            wyslijDane();
            odbierzDane();


            // The password must be exactly 8 characters. Each char is cast to byte, keeping only
            // its low 8 bits.
            if (haslo.Length != 8)
                return false;
            daneDoWysylki.AddRange(new byte[] { byteAut, 0,0,0,3 });
            for (int k=0;k<haslo.Length;k++)
                daneDoWysylki.Add((byte)haslo[k]);
            wyslijDane();
            odbierzDane();

            daneDoWysylki.AddRange(new byte[] { byteAut, 0, 0, 0, 0x04 ,0x05, 0 });
            wyslijDane();
            odbierzDane();

            daneDoWysylki.AddRange(new byte[] { byteAut, 0, 0, 0, 0x05 ,0x05, 0 });
            wyslijDane();
            odbierzDane();

            // statusZKasy here comes from the reply to the fourth message. A nonzero value leaves
            // the reason in comm.wyjscieRaportu.
            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return false;
            }
 
            // Sends the speed byte again with its top two bits cleared, for example 0xA9 & 0x3F =
            // 0x29. Its reply status is not checked here, and polaczPonownie tests it afterwards.
            daneDoWysylki.AddRange(new byte[] { byteAut, 0, 0, 0, 0x09, (byte)(speedByte&0x3F), 0 });
            wyslijDane();
            odbierzDane();

            return true;
        }

        /// <summary>
        /// Asks for the device type and stores the matching name in comm.typPodlaczonejKasy. An
        /// unknown code sets opisBledu to devNotSupported, which makes pokazStatus return that text
        /// at once.
        /// </summary>
        public static bool typKasy()
        {
            kasujBuforLAN();
            daneDoWysylki.AddRange(new byte[] { byteType, 0x04, 0, 0, ESC, 0xFE });
            wyslijDane();
            odbierzDane();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return false;
            }

            if (models.ContainsKey(daneOdebrane[1]))
            {
                comm.typPodlaczonejKasy = models[daneOdebrane[1]];
                return true;
            }
            else
            {
                opisBledu = devNotSupported;
                comm.wyjscieRaportu = devNotSupported;
                return false;
            }
        }

        /// <summary>
        /// A reply whose first byte is 1 means Lang.Skasowana_pamiec_RAM. A first byte of 6 with
        /// more than two bytes gives comm.numerU from the rest, one char per byte. Any other reply
        /// throws, including a 6 followed by only one byte.
        /// </summary>
        public static bool numerUnik()
        {
            int k;
            kasujBuforLAN();
            daneDoWysylki.AddRange(new byte[] { byteType, 0x0C, 0, 0, ESC, 0x71 });
            wyslijDane();
            odbierzDane();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return false;
            }

            if (daneOdebrane[0] == 1)
            {
                opisBledu = Lang.Skasowana_pamiec_RAM;
                return false;
            }
            if ((daneOdebrane.Count > 2) && (daneOdebrane[0] == 6))
            {
                comm.numerU = "";
                for (k = 1;k<daneOdebrane.Count; k++)
                    comm.numerU += (char)daneOdebrane[k];
            }
            else
                throw new Exception(Lang.Nieznana_odpowiedz+": " + daneOdebrane[0]);

            return true;
        }

        /// <summary>
        /// Returns the first payload byte. 0 is also returned when statusZKasy is nonzero, so a
        /// caller cannot tell the two cases apart by the return value alone.
        /// </summary>
        public static byte status1()
        {
            kasujBuforLAN();
            daneDoWysylki.AddRange(new byte[] { byteType, 0x01, 0, 0, ESC, 0x94 });
            wyslijDane();
            odbierzDane();

            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = pokazStatus();
                return 0;
            }

            return daneOdebrane[0];
        }

        /// <summary>
        /// Frames and sends whatever is queued. On a SocketException it reconnects, re-authorizes
        /// and sends the same frame once more. An exception during that retry is logged and passed
        /// on.
        /// </summary>
        private static void wyslijDane()
        {
            konwertujdane();
            try
            {
                if (comm.logujTransmisje)
                {
                    string s = "lan write: ";
                    for (int i = 0; i < data.Length; i++)
                        s += String.Format("|{0:X2}h", data[i]);
                    fileFunctions.loguj(s);
                }
                sck.Send(data);
            }
            catch (SocketException e)
            {
                try
                {
                    fileFunctions.loguj(e.ToString());
                    // The frame is copied first because autoryzuj calls wyslijDane itself, which
                    // overwrites the static data array with its own frames.
                    byte[] ramka = (byte[])data.Clone();
                    sck.Close();
                    openSocket(ip, port);
                    autoryzuj(hasloA, kanalA, predkoscA);
                    data = ramka;
                    sck.Send(data);
                }
                catch (Exception e2)
                {
                    fileFunctions.loguj(e2.ToString());
                    throw e2;
                }
            }
        }

        /// <summary>
        /// Returns false only when the frame header or CRC check fails. Status 8 means the reply
        /// continues: the first part is saved, a continuation is requested with the 0x20 bit
        /// cleared, and the two parts are joined. Example: first part [a,b,p1,p2] and continuation
        /// [c,d,q1] give [q1] after the removal below, then [a,b,p1,p2,q1], and finally [p1,p2,q1].
        /// </summary>
        private static bool odbierzDane()
        {
            readData();

            if (!dekodujDane(true))
            {
                comm.wyjscieRaportu = Lang.Blad_odebranych_danych;
                return false;
            }

            if (statusZKasy == 8)
            {
                // When the cancel flag is set, this returns with statusZKasy still 8 and the two
                // leading bytes still in daneOdebrane.
                if (cardReadingInfoDialog.zakoncz)
                    return true;
                List<byte> poprzednie = new List<byte>(daneOdebrane);
                daneDoWysylki.AddRange(new byte[] { (byte)(byteType & 0xDF), 0, 0, 0, 0x08 });
                wyslijDane();
                readData();

                if (!dekodujDane(true))
                {
                    comm.wyjscieRaportu = Lang.Blad_odebranych_danych;
                    return false;
                }
                daneOdebrane.RemoveRange(0, 2);
                daneOdebrane.InsertRange(0, poprzednie);
                // Reset so callers see the joined reply as successful.
                statusZKasy = 0;
            }
            daneOdebrane.RemoveRange(0, 2);

            return true;
        }

        /// <summary>
        /// Builds the outgoing frame in data and clears daneDoWysylki. The frame is five fixed
        /// header bytes, then the count byte, payload and CRC, encoded 7 bits at a time.
        /// </summary>
        private static void konwertujdane()
        {
            data = new byte[512];

            data[0] = 0x45;
            data[1] = 0x4C;
            data[2] = 0x5A;
            data[3] = 0x41;
            data[4] = 0x42;

            // n is the payload count before the count byte is inserted. Example: n = 6 (typKasy)
            // gives (9 * 8) / 7 = 10.29, which Math.Ceiling rounds up to 11.
            float count = ((7 + daneDoWysylki.Count - 4) * 8) / 7.0f;
            byte byteCount = (byte)Math.Ceiling(count);
            daneDoWysylki.Insert(0, byteCount);

            // obliczanie crc16
            byte[] bytes = new byte[daneDoWysylki.Count];
            int i;
            for (i = 0; i < bytes.Length; i++)
                bytes[i] = daneDoWysylki[i];
            // ComputeChecksumBytes leaves its result in Crc16.crc_l and crc_h. Low then high is
            // appended after the count byte and payload it covers.
            Crc16.ComputeChecksumBytes(bytes);
            daneDoWysylki.Add(Crc16.crc_l);
            daneDoWysylki.Add(Crc16.crc_h);

            // dodawanie kontrolnych bitów
            int ind = 5;
            int j = 0;
            // Each group of up to 7 bytes is sent as one mask byte followed by the bytes with bit
            // 7 forced on. The mask keeps the real top bits: bit 6 for the first byte, bit 5 for
            // the second, and so on. The 1 shifted in first ends at bit 7, so every byte after the
            // header has bit 7 set. In a short group, the extra shifts leave the low mask bits at
            // zero.
            while (j < daneDoWysylki.Count)
            {
                byte mask = 1;
                int j1 = j;
                for (int p = 0; p < 7; p++)
                {
                    mask <<= 1;
                    if (j != daneDoWysylki.Count)
                    {
                        byte d = daneDoWysylki[j];
                        mask |= (byte)(d >> 7);
                        j++;
                    }
                }
                data[ind++] = mask;
                while (j1 < j)
                {
                    data[ind++] = (byte)(daneDoWysylki[j1] | 0x80);
                    j1++;
                }
            }
            // data starts at 512 bytes and is cut to the length actually written.
            Array.Resize<byte>(ref data, ind);

            daneDoWysylki.Clear();
        }

        /// <summary>
        /// Checks in order: cancellation, an unsupported device, and status 0. For status 0 it asks
        /// the device for its extended error, which sends a command. Otherwise bit 0x10 alone
        /// returns the authorization message. Bits 0x40 and 0x20 each add a line, and the low
        /// nibble adds one description. Example: 0x45 gives the receive-timeout line plus case 5,
        /// while nibble values 11 to 15 add nothing.
        /// </summary>
        public static string pokazStatus()
        {
            if (cardReadingInfoDialog.zakoncz)
                return Lang.Odczyt_zostal_przerwany;
            if (opisBledu == devNotSupported)
                return devNotSupported;
            if (statusZKasy == 0)
                return bladRozszerzonyKasaE();
            string ret = "";

            if ((statusZKasy & 0x10) != 0)
            {
                return Lang.Blad_autoryzacji_nieprawidlowe_kaslo+"\n";
            }
            if ((statusZKasy & 0x40)!=0)
            {
                ret+=Lang.Nie_ustawiony_timeout_odbierania_z_kasy+"\n";
            }
            if ((statusZKasy&0x20)!=0)
            {
                ret+=Lang.Nie_ustawiony_timeout_nadawania_z_kasy+"\n";
            }

            int s = statusZKasy & 0x0F;

            switch (s) //nadpisuje bity odds,ords
            {
                case 0:
                    ret += Lang.Brak_bledu_danych;
                    break;
                case 1:
                    ret += Lang.Blad_CRC_odebranej_ramki_z_komputera;
                    break;
                case 2:
                    ret += Lang.Blad_skladni_rozkazu_przeslanego_z_komputera;
                    break;
                case 3:
                    ret += Lang.Modem_kasowy_zablokowany_wymagany_reset;
                    break;
                case 4:
                    ret += Lang.Blad_odczytu_lub_zapisu_z_pamieci_EEPROM;
                    break;
                case 5:
                    ret += Lang.Wystapil_timeout_nadawania_modemu_kasowego_do_kasy;
                    break;
                case 6:
                    ret += Lang.Wystapil_timeout_odbierania_modemu_kasowego_z_kasy;
                    break;
                case 7:
                    ret += Lang.Blad_parzystosci_w_komunikacji_miedzy_modemem_kasowym_a_kasa;
                    break;
                case 8:
                    ret += Lang.Kasa_odeslala_wiecej_niz__bajtow;
                    break;
                case 9:
                    ret += Lang.Nie_jest_mozliwe_odeslanie_pozostalych_danych_gdyz_ostatnio_odeslano_mniej_niz__bajtow;
                    break;
                case 10:
                    ret += Lang.Sekwencja_nieobslugiwana;
                    break;
            }
            return ret;
        }

        static byte bajt0 = 0;
        /// <summary>
        /// Checks the five header bytes that konwertujdane writes, then reverses its 7-bit
        /// encoding: a clear mask bit clears bit 7 of the matching byte. It returns false on a
        /// short frame, a wrong header, or a CRC mismatch. When kasujDaneOdebrane is false, decoded
        /// bytes are appended to the earlier reply instead of replacing it.
        /// </summary>
        private static bool dekodujDane(bool kasujDaneOdebrane)
        {
            if (bytesGot.Length < 5)
                return false;

            if (bytesGot[0] != 0x45 || bytesGot[1] != 0x4C
                || bytesGot[2] != 0x5A || bytesGot[3] != 0x41 || bytesGot[4] != 0x42)
                return false;

            if (kasujDaneOdebrane)
                daneOdebrane.Clear();

            int i = 5;

            while (i < bytesGot.Length)
            {
                byte mask = (byte)(bytesGot[i++] & 0x7F);
                for (int j = 6; j >= 0; j--)
                {
                    byte b = (byte)(mask & (1 << j));
                    if (i >= bytesGot.Length)
                        break;
                    daneOdebrane.Add(b == 0 ? (byte)(bytesGot[i] & ~0x80) : bytesGot[i]);
                    ++i;
                }
            }

            // Index 5 is the first mask byte, so index 7 is the second payload byte. It is read
            // raw, and only bit 7 is cleared.
            statusZKasy = (byte)(bytesGot[7] & 0x7F); // kopiujemy status
            byte crcl = 0, crch = 0;
            // With this first byte, the frame ends in CRC low, CRC high and one more byte. The CRC
            // covers everything before them, and all three are removed. Otherwise the last two
            // bytes are the CRC.
            if (bajt0 == 0x78) //jeżeli odebrany pakiet ma zawierać status
            {
                byte[] bytes = new byte[daneOdebrane.Count - 3];
                for (i = 0; i < bytes.Length; i++)
                    bytes[i] = daneOdebrane[i];
                Crc16.ComputeChecksumBytes(bytes); 
                crch = daneOdebrane[daneOdebrane.Count - 2];
                crcl = daneOdebrane[daneOdebrane.Count - 3];
                daneOdebrane.RemoveRange(daneOdebrane.Count - 3, 3);
            }
            else
            {
                byte[] bytes = new byte[daneOdebrane.Count - 2];
                for (i = 0; i < bytes.Length; i++)
                    bytes[i] = daneOdebrane[i];
                Crc16.ComputeChecksumBytes(bytes);
                crch = daneOdebrane[daneOdebrane.Count - 1];
                crcl = daneOdebrane[daneOdebrane.Count - 2];
                daneOdebrane.RemoveRange(daneOdebrane.Count - 2, 2);
            }

            if (Crc16.crc_h != crch || Crc16.crc_l != crcl)
                return false;
            return true;
        }

        /// <summary>
        /// Polls every 20 ms until at least 5 bytes are waiting. After about 10 s it sets an empty
        /// bytesGot, which dekodujDane rejects.
        /// </summary>
        private static void readData()
        {
            byte[] buffer = new byte[1024];
            int bytesReceived = 0;
            int i = 0;
            while (sck.Available < 5)
            {
                Thread.Sleep(20);
                i += 20;
                if (i > 10000) // 10 sekund na odpowiedź
                {
                    bytesGot = new byte[0];
                    return;
                }
            }
            // Keeps reading while bytes arrive, pausing 50 ms between reads. A longer gap ends the
            // reply, and everything lands in one 1024-byte buffer.
            while (sck.Available > 0)
            {
                bytesReceived += sck.Receive(buffer, bytesReceived, sck.Available, SocketFlags.None);
                Thread.Sleep(50);
            }
            if (comm.logujTransmisje)
            {
                string s = "lan read: ";
                for (i = 0; i < bytesReceived; i++)
                    s += String.Format("|{0:X2}h", buffer[i]);
                fileFunctions.loguj(s);
                byte[] b = new byte[bytesReceived + 1];
                Array.Copy(buffer, b, bytesReceived);
                b[bytesReceived] = 0x0a;
                fileFunctions.logujTablice(b);
            }
            // The first byte is split off into bajt0. dekodujDane uses it to choose the CRC
            // layout.
            bytesGot = new byte[bytesReceived - 1];
            Array.Copy(buffer, 1, bytesGot, 0, bytesGot.Length);
            bajt0 = buffer[0];
        }

        public static string xx = "";

        /// <summary>
        /// Decodes a hex string such as a logged frame: spaces are removed, pairs become bytes, and
        /// the same 7-bit decoding starts at index 5. The last two bytes are dropped without a CRC
        /// check, and the result is also stored as ASCII text in xx. A string with an odd number of
        /// hex digits makes Substring throw.
        /// </summary>
        public static List<byte> gt(string xstr)
        {
            string x = xstr.Replace(" ", "");
            List<byte> bytesDec = new List<byte>();
            List<byte> bytesDone = new List<byte>();
            int i;
            string s1;
            for (i = 0; i < x.Length; i++, i++)
            {
                s1 = x.Substring(i, 2);
                bytesDec.Add(Convert.ToByte(s1, 16));
            }

            i = 5;

            while (i < bytesDec.Count)
            {
                byte mask = (byte)(bytesDec[i++] & 0x7F);
                for (int j = 6; j >= 0; j--)
                {
                    byte b = (byte)(mask & (1 << j));
                    if (i < bytesDec.Count)
                    {
                        if (b == 0)
                            bytesDone.Add((byte)(bytesDec[i] & ~0x80));
                        else
                            bytesDone.Add(bytesDec[i]);
                    }
                    ++i;
                }
            }
            bytesDone.RemoveRange(bytesDone.Count - 2, 2);
            xx = Encoding.ASCII.GetString(bytesDone.ToArray());
            return bytesDone;
        }

        /// <summary>
        /// Drains pending input so a late or stale reply is not read as the answer to the next
        /// command.
        /// </summary>
        private static void kasujBuforLAN()
        {
            while (sck.Available > 0)
                sck.Receive(data);
        }

        /// <summary>
        /// Reconnects with the stored address and credentials. On failure it puts the reason after
        /// Lang.Blad_polaczenia in comm.wyjscieRaportu. A false from autoryzuj with status 0, such
        /// as a password that is not 8 characters, is reported as an authorization error.
        /// </summary>
        private static bool polaczPonownie()
        {
            if (!openSocket(ip, port))
            {
                comm.wyjscieRaportu = Lang.Blad_polaczenia + ":\n" + opisBledu;
                return false;
            }
            if (!autoryzuj(hasloA, kanalA, predkoscA) && statusZKasy == 0)
            {
                comm.wyjscieRaportu = Lang.Blad_polaczenia + ":\n" + Lang.Blad_autoryzacji_nieprawidlowe_kaslo;
                return false;
            }

            // Catches a nonzero status even when autoryzuj returned true, because the status from
            // its last reply was never tested there.
            if (statusZKasy != 0)
            {
                comm.wyjscieRaportu = Lang.Blad_polaczenia + ":\n" + pokazStatus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reconnects first, then sends command 0x68 with sub-code 0, and clears comm.numerU and
        /// comm.etykietaKarty before reading. The same command is used with sub-codes 1 and 2 to
        /// list files and 3 and 4 to download them. A reply of 0x06 followed by a byte other than
        /// 0x86 carries two zero-terminated strings from index 2: numerU, then etykietaKarty.
        /// </summary>
        public static bool inicjowanieKasaE()
        {
            if (!polaczPonownie())
                return false;

            kasujBuforLAN();

            comm.numerU = comm.etykietaKarty = "";
            daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0x00, ESC, 0x68, 0x00 });
            wyslijDane();
            odbierzDane();
            if (daneOdebrane.Count==1 && daneOdebrane[0]==1)
            {
                comm.wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
                return false;
            }

            if (daneOdebrane[0] == 0x06)
            {
                if (daneOdebrane[1] == 0x86)
                {
                    comm.wyjscieRaportu = bladRozszerzonyKasaE();
                    return false;
                }
                else
                {
                    int j = 2;
                    while ((j<daneOdebrane.Count)&&( daneOdebrane[j] != 0))
                    {
                        comm.numerU += (char)daneOdebrane[j];
                        j++;
                    }
                    j++;

                    while ((j < daneOdebrane.Count) && (daneOdebrane[j] != 0))
                    {
                        comm.etykietaKarty += (char)daneOdebrane[j];
                        j++;
                    }
                }
            }
            else
            {
                comm.wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the file list, or null with the reason in comm.wyjscieRaportu. Sub-code 1 starts
        /// the listing, and each reply beginning 0x06, 0x00 carries one entry. Sub-code 2 then asks
        /// for the next entry, until an entry has flag bit 0 clear. The finally block sets
        /// comm.opEnd on every exit.
        /// </summary>
        public static List<comm.plikDanych> listujKasaE()
        {
            comm.opEnd = false;
            List<comm.plikDanych> l = new List<comm.plikDanych>();
            kasujBuforLAN();

            try
            {
                if (!inicjowanieKasaE()) 
                    return null;

                daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0x00, ESC, 0x68, 0x01 });
                wyslijDane();

                while (true)
                {
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        comm.wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
                        return null;
                    }

                    if (!odbierzDane())
                        return null;
                    if (statusZKasy!=0)
                    {
                        comm.wyjscieRaportu = pokazStatus();
                        return null;
                    }
                    if (daneOdebrane.Count == 0)
                    {
                        comm.wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                        return null;
                    }

                    if (daneOdebrane[0] == 0x06 && daneOdebrane[1] == 0)
                    {
                        byte b = daneOdebrane[2];
                        if ((b & 0x01) != 0) // jest to plik
                        {
                            comm.plikDanych p = new comm.plikDanych();
                            
                            if ((b & 0x02) == 0x02) // plik do odczytu automatycznego
                            {
                                p.typ = 0;
                                // comm.iloscPlikow is only incremented here and is never reset, so
                                // the caller must reset it between listings.
                                comm.iloscPlikow++;
                            }
                            else
                            {
                                p.typ = 1;
                            }


                            // Little-endian 32-bit size: bytes 10 27 00 00 give 10000.
                            p.rozmiar = daneOdebrane[3] + (daneOdebrane[4] << 8) + (daneOdebrane[5] << 16) +
                                (daneOdebrane[6] << 24);

                            p.data = "";
                            // Seven bytes from index 7 become 14 characters, each nibble plus '0'.
                            // Example: 0x25 becomes "25".
                            for (int j = 0; j < 7; j++)
                            {
                                p.data += (char)((daneOdebrane[j + 7] >> 4) + 0x30);
                                p.data += (char)((daneOdebrane[j + 7] & 0x0F) + 0x30);
                            }

                            p.nazwa = "";
                            for (int j = 15; (j < daneOdebrane.Count) && (daneOdebrane[j] != 0); j++)
                                p.nazwa += (char)daneOdebrane[j];
                            l.Add(p);
                        }
                        else
                        {
                            // A record without the file bit ends the listing successfully.
                            return l;
                        }
                    }
                    else
                    {
                        if (daneOdebrane[1] == 0x6C)
                        {
                            comm.wyjscieRaportu = Lang._Parametr_poza_zakresem;
                            return null;
                        }
                        else { if (daneOdebrane[1] == 0x86)
                            {
                                comm.wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                                return null;
                            }
                        }
                    }

                    // A reply starting 0x06 but not 0x00, and not 0x6C or 0x86, still asks for the
                    // next entry. Any other first byte leaves the loop with a read error.
                    if (daneOdebrane.Count > 0 && daneOdebrane[0] == 0x06)
                        daneDoWysylki.AddRange(new byte[] { (byte)(byteType | 0x10), 0x01, 0xD7, 0x00, ESC, 0x68, 0x02 });
                    else
                        break;
                    wyslijDane();
                }

                comm.wyjscieRaportu = Lang.Blad_odczytu + " (" + daneOdebrane.Count + "; " + daneOdebrane[0] + ")";
                return null;
            }
            catch (Exception e)
            {
                comm.wyjscieRaportu = e.Message;
                fileFunctions.loguj(e.ToString());
                return null;
            }
            finally
            {
                comm.opEnd = true;
            }
        }

        static string bladRozszerzonyKasaE()
        {
            kasujBuforLAN();
            string wynik = "";
            daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0x03, 0x00, ESC, 0x1D, 0x01 });
            wyslijDane();
            odbierzDane();
            try
            {
                if (daneOdebrane[0]==0x06)
                {
                    if (daneOdebrane[1]==0x00)
                    {
                        if (daneOdebrane[3] ==0x00) { wynik += Lang.Brak_komunikacji_z_karta_SD; }
                        if (daneOdebrane[3]==0x02) { wynik += Lang.Brak_mozliwosci_odczytu_brak_karty_zapis_weryfikacja_lub_bledne_dane; }
                        if (daneOdebrane[3]==0x03) { wynik += Lang.Dane_zostaly_zmienione_podczas_zapisu; }
                        if (daneOdebrane[3]==0x04) { wynik += Lang.Nie_podano_nazwy_pliku; }
                        if (daneOdebrane[3]==0x05) { wynik += Lang.Podany_plik_nie_istnieje; }
                    }
                    else
                        wynik = Lang._Nieznany_blad;
                }
                else
                    wynik = Lang._Nieznany_blad+" (" + daneOdebrane[0] + ")";
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                wynik = Lang.Nie_mozna_odczytac_przyczyny_bleduPojawil_sie_wyjatek+": " + e.Message;
            }

            return wynik;
        }
  
        /// <summary>
        /// Downloads one file into danePliku, which the caller must allocate large enough. The
        /// method never resizes it, and a chunk that would pass its end fails. Sub-code 3 sends
        /// "0", the path and a NUL, padded with zeros to 208 queued bytes. Each reply beginning
        /// 0x06, 0x00 has its chunk length at index 2 and its data from index 3. Sub-code 4 asks
        /// for the next chunk, and a zero-length chunk ends with true.
        /// </summary>
        public static bool pobierzPlikKasaE(string sciezka, ref byte[] danePliku)
        {
            comm.opEnd = false;
            comm.wyjscieRaportu = "";

            kasujBuforLAN();

            try
            {
                daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0x00, ESC, 0x68, 0x03 });
                string s = "0" + sciezka + '\0';
                for (int j = 0; j < s.Length; j++)
                    daneDoWysylki.Add((byte)s[j]);
                while (daneDoWysylki.Count < 208)
                    daneDoWysylki.Add(0);

                long licznik = 0;
                while (true)
                {
                    // The cancel flag is checked before every send, so a stop takes effect between
                    // chunks.
                    if (cardReadingInfoDialog.zakoncz)
                    {
                        comm.wyjscieRaportu = Lang._Odczyt_zostal_przerwany;
                        return false;
                    }
                    wyslijDane();

                    if (!odbierzDane())
                        return false;
                    if (statusZKasy != 0)
                    {
                        comm.wyjscieRaportu = pokazStatus();
                        return false;
                    }
                    if (daneOdebrane.Count==0)
                    {
                        comm.wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                        return false;
                    }
                    if (daneOdebrane[0] == 0x06 && daneOdebrane[1] == 0)
                    {
                        if (daneOdebrane[2] == 0x00) // bajty w bieżącym pakiecie
                        {
                            break;
                        }
                        else
                        {
                            int dlugoscPakietu = daneOdebrane[2];
                            if (danePliku == null || dlugoscPakietu > daneOdebrane.Count - 3
                                || licznik + dlugoscPakietu > danePliku.Length)
                            {
                                comm.wyjscieRaportu = Lang.Blad_odebranych_danych;
                                return false;
                            }
                            // Both comm counters grow with each chunk and are not reset here.
                            comm.iloscBajtow += daneOdebrane[2];
                            comm.odczytano1Plik += daneOdebrane[2];
                            Array.Copy(daneOdebrane.ToArray(), 3, danePliku, licznik, daneOdebrane[2]);
                            licznik += daneOdebrane[2];
                        }
                    }
                    else
                    {
                        // A reply starting with something other than 0x06, 0x00 and not flagged
                        // 0x86 is ignored, and the next chunk is requested.
                        if (daneOdebrane[1] == 0x86)
                        {
                            comm.wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
                            return false;
                        }
                    }
                    daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0xD7, 0x00, ESC, 0x68, 0x04 });
                }
                return true;
            }
            catch (Exception ex)
            {
                comm.wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
                return false;
            }
            finally
            {
                comm.opEnd = true;
            }
        }
  
        /// <summary>
        /// Sends the report number and the computed signature for the device to compare. true means
        /// a verdict was read: match, mismatch (0x87) or an unexpected second byte, and comm.verOK
        /// says which. false means the exchange itself failed. A report number that is not an
        /// integer throws in int.Parse and ends in the catch.
        /// </summary>
        public static bool weryfikacjaDoby(string podpisObliczony, string podpisZPliku, string numerRaportu)
        {
            kasujBuforLAN();
            try
            {
                daneDoWysylki.AddRange(new byte[] { byteTypeSplit, 0x01, 0x01, 0x00, ESC, 0xF6 });
                
                // The number is split into low and high byte. Example: "300" gives d = 44 and m =
                // 1.
                byte d = (byte)(int.Parse(numerRaportu) % 256);
                byte m = (byte)(int.Parse(numerRaportu) / 256);
                
                daneDoWysylki.Add(d); // numer dobowego raportu fiskalnego
                daneDoWysylki.Add(m);
                // Each char of the signature is cast to one byte. The string podpisZPliku is not
                // sent.
                char[] ks = podpisObliczony.ToCharArray();
                for (int j = 0;j<ks.Length;j++)
                    daneDoWysylki.Add((byte)ks[j]);

                wyslijDane();

                if (!odbierzDane())
                    return false;
                if (statusZKasy != 0)
                {
                    comm.wyjscieRaportu = pokazStatus();
                    return false;
                }
                if (daneOdebrane.Count==0)
                {
                    comm.wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
                    return false;
                }
                if (daneOdebrane.Count > 0 && daneOdebrane[0] == 1)
                {
                    comm.wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
                    return false;
                }
                if (daneOdebrane[0] == 0x06)
                {
                    if (daneOdebrane[1] == 0) // dane zgadzają się
                    {
                        comm.wyjscieRaportu = comm.verifiedOK;
                        comm.verOK = true;
                        return true;
                    }
                    else if (daneOdebrane[1] == 0x87) // dane nie zgadzają się
                    {
                        comm.wyjscieRaportu = comm.notVerified;
                        comm.verOK = false;
                        return true;
                    }
                    else
                    {
                        comm.verOK = false;
                        comm.wyjscieRaportu = Lang.Bledna_odpowiedz;
                        return true;
                    }
                }
                else
                {
                    comm.wyjscieRaportu = Lang.Bledna_odpowiedz;
                    return false;
                }
            }
            catch (Exception e)
            {
                fileFunctions.loguj(e.ToString());
                comm.verOK = false;
                comm.wyjscieRaportu = e.Message;
                return false;
            }
        }
    }
}
