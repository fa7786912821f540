using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace AnalizaSprzedazy
{
	public static class comm
	{
        /// <summary>
        /// When true, portRead and portWrite log every transferred byte as a hex string and also
        /// log a raw copy of it followed by 0x0A.
        /// </summary>
        public static bool logujTransmisje = false;
        const byte ACK = 0x06;
        const byte NAK = 0x15;
        const byte ESC = 0x1B;
        /// <summary>
        /// Record separator placed between sub-values inside a single STX data field, for example
        /// between the day selector and the day number in drukujKopieSTX.
        /// </summary>
        const char RS = (char)30;
        /// <summary>
        /// Values for the typ argument of drukujKopie: daily report only, everything from a day, a
        /// range of receipts, or a range of printouts.
        /// </summary>
        public const int wydrukRaportuDobowego = 0;
        public const int wydrukWszystkiego = 1;
        public const int wydrukParagonow = 2;
        public const int wydrukWydruku = 3;
        /// <summary>
        /// Values of typProtokolu that choose the framing used by every dispatching method.
        /// </summary>
        public const int typEsc = 0;
        public const int typK10 = 1;
        public const int typDF5e = 2;
        // The names cardReadingInfoDialog gives the three protocol types.
        public const int DUDEK2 = typEsc, K10 = typK10, DF5e = typDF5e;
        /// <summary>
        /// Model numbers compared with the model field. D10 and Zeta switch on nowaWeryfikacja, and
        /// when they are found through the escape protocol they also switch the connection to STX
        /// with stxNaRS set.
        /// </summary>
        public const uint typ10_K11 = 257;
        public const uint typ10_K10 = 147;
        public const uint typ10_Zeta = 150;
        public const uint typ10_D10 = 149;
        /// <summary>
        /// Values for plikDanych.typ that tell a file apart from a directory in the card listings.
        /// </summary>
        public const byte typPlik = 0;
        public const byte typKatalog = 1;
        /// <summary>
        /// Control bytes of the STX protocol. STX opens a frame, GS separates fields, FS separates
        /// the header from the data fields and ETX closes the frame.
        /// </summary>
        public enum TelnelixSTXProtocol : byte
        {
            STX = 02,
            ETX = 03,

            FS = 28,
            GS = 29,
            RS = 30,

            SP = 32,
            DP = 44,
        }
        /// <summary>
        /// Maps the model byte from the escape-protocol identification reply to a display name. A
        /// code missing from the table raises KeyNotFoundException, which polaczZkasa turns into
        /// the unsupported-device message.
        /// </summary>
        public static System.Collections.Generic.Dictionary<byte, string> models = new System.Collections.Generic.Dictionary<byte, string>(){
					{137,"Alfa Max E 8191 PLU"},{138,"Alfa Max E 16383 PLU"},{139,"Mini E"},{140,"Delta Max E 20479 PLU"},
					{141,"Delta Max E 40959 PLU"},{142,"Delta Max E 61439 PLU"},{128,"Mera E"},{129,"Mera EFV"},{130,"Mera FE"},
					{143,"Jota E 4095 PLU"},{145,"Jota E 6143 PLU"},{154,"Jota E 4095 PLU"},{155,"Jota E 6143 PLU"},
					{164,"Jota E 12287 PLU"},{165,"Jota E 20479 PLU"},{160,"Mera E+"},{150,"Telnelix Zeta"},{149, "Telnelix D10"}};

		/// <summary>
		/// Holds either the model byte from the escape identification reply or the integer parsed
		/// from the STX 'C' field, depending on which path identified the device.
		/// </summary>
		public static int model = 0;

        /// <summary>
        /// Readable outcome of the last operation. Most methods store the result here and return a
        /// bool instead of throwing.
        /// </summary>
        public static string wyjscieRaportu = "";
		/// <summary>
		/// Set only by the verification paths. It records whether the signature matched, while the
		/// return value of weryfikacjaDoby only says whether a definite answer was obtained.
		/// </summary>
		public static bool verOK = false;
		/// <summary>
		/// The single serial port. It is null or closed until otworzPort runs, and zamknijPort sets
		/// it back to null.
		/// </summary>
		static SerialPort port = null;
        /// <summary>
        /// Socket used instead of the serial port whenever connectDialog.polaczonyZKasaPrzezWifi is
        /// set. It is created by openSocket.
        /// </summary>
        static System.Net.Sockets.Socket wifi = null;
		public static string ip_wifi = "";
		public static int numer_portu_wifi = 0;
		/// <summary>
		/// Texts copied into wyjscieRaportu on a positive or negative verification. This class
		/// never assigns them, so they must be set before verifying.
		/// </summary>
		public static string verifiedOK = "";
		public static string notVerified = "";
		/// <summary>
		/// Error text read back from the device by znajdzOdpowiedz, or the RAM message built in
		/// numerUnikatowy.
		/// </summary>
		public static string odpowiedz = "";
		/// <summary>
		/// Shared 2048-byte receive and send buffer. Each command overwrites it, so a reply must be
		/// fully used before the next command is sent.
		/// </summary>
		static byte [] dane = new byte[2048];
		/// <summary>
		/// cp852 is used to decode STX replies and the error text read by znajdzOdpowiedz.
		/// </summary>
		static System.Text.Encoding codePage = System.Text.Encoding.GetEncoding("cp852");
		/// <summary>
		/// DF5e error codes. odpowiedzDF5 parses the code text as hexadecimal before the lookup, so
		/// the text "0384" finds key 900.
		/// </summary>
		public static Dictionary<int, String> odpDF5e = new Dictionary<int,string>() {{1,Lang.Skasowana_pamiec_RAM},{900,"Brak karty"},{910,"Brak danych na karcie"},{911,"Trwa zapis na kartę"},
		{905,"Dane na karcie uszkodzone"},{908,"Trwa weryfikacja karty"},{904,"Karta obca"},{108,"Parametr poza zakresem"},
		{921,"Błąd poczas backupu karty"},{923,"Błąd otwarcia pliku"},{924,"Brak danych z kopii elektronicznej"},
		{1004,"Brak papieru"}};
		/// <summary>
		/// Display name of the connected device, filled from the 'B' field of an XTR reply, from
		/// the models table or set to a fixed name.
		/// </summary>
		public static string typPodlaczonejKasy = "";
		/// <summary>
		/// Message of the last connection or send failure. The catch blocks store it here instead
		/// of rethrowing.
		/// </summary>
		public static string bladPolaczenia = "";

		/// <summary>
		/// Version byte from the escape identification reply (dane[2]). Together with a "Mera E"
		/// name, a value of 2 or more renames the device to "Mera TE".
		/// </summary>
		public static int wersjaProgramu = 0;
		/// <summary>
		/// Last successfully read unique number with spaces removed. It is null when no number was
		/// read.
		/// </summary>
		public static string numerUnikatowyUrzadzenia = null;
		/// <summary>
		/// Sent as the only header field of every STX frame. Some callers increment it after use
		/// and others send the current value unchanged.
		/// </summary>
		static uint commandID = 0x01;
		/// <summary>
		/// Set when the DF5e version digits are 3 or more. It selects the newer unique-number
		/// command and the 14-character reply instead of 12 characters.
		/// </summary>
		static bool df5NewVersion = false;
		/// <summary>
		/// Cleared at the start of escape identification and set for the listed newer models or a
		/// new DF5e version.
		/// </summary>
		public static bool nowaWeryfikacja = false;
		/// <summary>
		/// Saved by polaczZkasa and numerUnikatowy. otworzPort itself reads the port name and speed
		/// from connectDialog, and ustawPredkosc restores this saved speed.
		/// </summary>
		static string portPolaczenia = ""; 
		static int predkoscPolaczenia = 0;
		/// <summary>
		/// Current framing. polaczZkasa, numerUnikatowy and polaczK10 overwrite it, and polaczZkasa
		/// may change it from escape to STX after identification.
		/// </summary>
		public static int typProtokolu = typEsc;
		/// <summary>
		/// True when a device identified through the escape protocol actually speaks STX.
		/// otworzPort then keeps even parity and the dialog speed instead of switching to no parity
		/// and 115200.
		/// </summary>
		public static bool stxNaRS = false;
		/// <summary>
		/// Set to true in the finally blocks of the listing and download methods and cleared at the
		/// start of each download. It is volatile so that a thread polling it sees the write.
		/// </summary>
		public static volatile bool opEnd = false;

		/// <summary>
		/// Unique number and card label read by the card initialisation methods. Each
		/// initialisation clears both first.
		/// </summary>
		public static string numerU = "", etykietaKarty = "";
		/// <summary>
		/// Running byte totals that every download adds to. This class never resets them.
		/// </summary>
		public static long iloscBajtow = 0, odczytano1Plik = 0;
        /// <summary>
        /// Incremented for every file entry, but not for directories, while listing a card.
        /// </summary>
        public static int iloscPlikow = 0;
		static System.Text.Encoding enc = System.Text.Encoding.ASCII;
		/// <summary>
		/// One entry of a card listing. rozmiar is in bytes, and the format of data depends on the
		/// device family that produced it.
		/// </summary>
		public struct plikDanych
        {
			public string nazwa;
			public byte typ;
			public long rozmiar;
			public string data;
        }
		/// <summary>
		/// Keeps only digits, dots and commas, and returns an empty string for null. Example: "12
		/// 345,6 zl" gives "12345,6".
		/// </summary>
		private static string tylkoCyfry(string s)
		{
			if (s == null) return "";
			string retu = "";
			foreach (char c in s)
				if (char.IsDigit(c) || c == '.' || c == ',')
					retu += c;
			return retu;
		}
		/// <summary>
		/// Does nothing unless the port is open. After closing it waits 500 ms and drops the
		/// object, so the next otworzPort creates a fresh SerialPort. The socket is not touched.
		/// </summary>
		public static void zamknijPort()
		{
			if (port != null && port.IsOpen)
			{
				port.Close();
				System.Threading.Thread.Sleep(500);
				port = null;
			}
		}
		/// <summary>
		/// The port parameter hides the static serial field of the same name. The address and port
		/// number are kept so polaczPrzezWifi can reconnect. On failure the message goes to
		/// wyjscieRaportu and the method returns false.
		/// </summary>
		public static bool openSocket(string ip, int port)
		{
			try
			{
                wifi = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
					System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                wifi.Connect(ip, port);
                ip_wifi = ip;
                numer_portu_wifi = port;
                return true;
			}
			catch(Exception ex)
			{
				wyjscieRaportu = ex.Message;
                fileFunctions.loguj(ex.ToString());
				return false;
			}
		}
		/// <summary>
		/// Closes the socket but keeps the reference, so polaczPrzezWifi can still test
		/// wifi.Connected.
		/// </summary>
		public static void closeSocket()
		{
			if(wifi != null)
				wifi.Close();
		}
		/// <summary>
		/// Does nothing in Wi-Fi mode or when the port is already open. The line starts as 8 data
		/// bits, even parity and one stop bit at the dialog speed. Non-escape protocols without
		/// stxNaRS drop the parity, DF5e is forced to 9600 baud and K10 without stxNaRS to 115200.
		/// Example: dialog speed "19200", K10 and stxNaRS false give 115200 with no parity.
		/// </summary>
		static void otworzPort()
		{
            if (!connectDialog.polaczonyZKasaPrzezWifi)
            {
                if (port == null || !port.IsOpen)
                {
                    port = new SerialPort(connectDialog.portPolaczenia, int.Parse(connectDialog.predkoscPolaczenia),
                        Parity.Even, 8, StopBits.One);
                    if (connectDialog.typProtokolu != comm.typEsc && !stxNaRS) port.Parity = Parity.None; // dotyczy pobierania w K10 i DF5e
                    if (connectDialog.typProtokolu == comm.typDF5e) port.BaudRate = 9600;
                    else if (connectDialog.typProtokolu == comm.typK10 && !stxNaRS) port.BaudRate = 115200;
                    // Reads block for at most 6 s and then throw TimeoutException, which the
                    // callers' catch blocks turn into an error message.
                    port.ReadTimeout = 6000;
                    port.WriteTimeout = 5000;
                    port.Open();
                }
            }
        }
        /// <summary>
        /// Returns the number of bytes actually read, which may be fewer than count. A serial read
        /// throws on timeout and a socket read returns 0 when the peer has closed. Every exception
        /// is logged and rethrown.
        /// </summary>
        static int portRead(byte[] dane, int start, int count)
        {
            try
            {
                int retu;
                if (connectDialog.polaczonyZKasaPrzezWifi)
                    retu = wifi.Receive(dane, start, count, System.Net.Sockets.SocketFlags.None);
                else retu = port.Read(dane, start, count);
                if (logujTransmisje)
                {
                    String s = "read:";
                    if (connectDialog.polaczonyZKasaPrzezWifi) s = "wifi read:";
                    for (int i = 0; i < retu; i++)
                        s += String.Format("|{0:X2}h", dane[start + i]);
                    fileFunctions.loguj(s);
                    byte[] d = new byte[retu + 1];
                    Array.Copy(dane, start, d, 0, retu);
                    d[retu] = 0x0A;
                    fileFunctions.logujTablice(d);
                }
                return retu;
            }
            catch(Exception ex)
            {
                fileFunctions.loguj("read exception: " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// The bytes are logged before sending, so the log shows the attempt even when the send
        /// then fails.
        /// </summary>
        static void portWrite(byte[] dane, int start, int count)
        {
            try
            {
                if (logujTransmisje)
                {
                    String s = "write:";
                    if (connectDialog.polaczonyZKasaPrzezWifi) s = "wifi write:";
                    for (int i = 0; i < count; i++)
                        s += String.Format("|{0:X2}h", dane[start + i]);
                    fileFunctions.loguj(s);
                    byte[] d = new byte[count + 1];
                    Array.Copy(dane, start, d, 0, count);
                    d[count] = 0x0A;
                    fileFunctions.logujTablice(d);
                }
                if (connectDialog.polaczonyZKasaPrzezWifi)
                    wifi.Send(dane, start, count, System.Net.Sockets.SocketFlags.None);
                else port.Write(dane, start, count);
            }
            catch(Exception ex)
            {
                fileFunctions.loguj("write exception: " + ex.ToString());
                throw ex;
            }
        }
		/// <summary>
		/// Returns true when the device gave a definite verdict, even a negative one, with verOK
		/// and wyjscieRaportu describing it. It returns false when no usable answer came. LAN
		/// connections go to lann before any port is opened. The port is closed only when
		/// zamknijPortCom is set, which lets a caller verify several reports over one open port.
		/// </summary>
		public static bool weryfikacjaDoby(string podpisObliczony, string podpisZPliku, string numerRaportu, bool zamknijPortCom)
		{
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.weryfikacjaDoby(podpisObliczony, podpisZPliku, numerRaportu);
			try
			{
				otworzPort();
				if (typProtokolu == typEsc)
				{
                    // Printer variant, sent as one frame: ESC, 0xB0, 'l', 's', the report number,
                    // LF, the signature, ESC, 0xB3. An ACK means verified. Any other byte fetches
                    // the device's error text and still returns true with verOK false.
                    if (Form1.drukarka(connectDialog.numerUnikatowy))
                    {
						// nowa weryf. drukarek
						dane[0] = 0x1B;
						dane[1] = 0xb0;
						dane[2] = (byte)'l';
						dane[3] = (byte)'s';

						char[] chars = numerRaportu.ToCharArray();
						int i = 0, ii = 4;
						for (; i < chars.Length; i++)
							dane[ii++] = (byte)chars[i];
						dane[ii++] = 0x0A;

						chars = podpisObliczony.ToCharArray();
						i = 0;
						for (; i < chars.Length; i++)
							dane[ii++] = (byte)chars[i];
						dane[ii++] = 0x1b;
						dane[ii++] = 0xb3;
						// Discarding stale input makes the one-byte read below return the reply to
						// this command rather than leftovers.
						port.DiscardInBuffer();
						portWrite(dane, 0, ii);
						System.Threading.Thread.Sleep(200);
						// A serial timeout throws rather than returning 0, so the else branch is
						// reached only by a zero-length read.
						int dl = portRead(dane, 0, 1);
						if(dl > 0)
						{
							if(dane[0] == ACK)
							{
								wyjscieRaportu = verifiedOK;
								verOK = true;
								return true;
							}
							znajdzOdpowiedz();
							wyjscieRaportu = Lang.Blad_weryfikacji + "\n" + odpowiedz;
							verOK = false;
							return true;
						}
						else return false;
					}
					
					// Register variant in two steps: a two-byte request, then a one-byte answer.
					// 0x01 is reported as cleared RAM, ACK allows the number and signature to
					// follow, and anything else is a wrong answer.
					dane[0] = 0x1B;
					dane[1] = 0xF6;
					port.DiscardInBuffer();
					portWrite(dane, 0, 2);
					System.Threading.Thread.Sleep(100);
					int length = portRead(dane, 0, 1);
					if (length == 1)
					{
						if (dane[0] == 0x01)
						{
							wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
							return false;
						}
						if (dane[0] == 0x06)
						{
							// The report number is sent as two little-endian bytes. Example: "300"
							// gives low 300 % 256 = 44 and high 300 / 256 = 1. A non-numeric
							// number throws FormatException, which the catch below turns into
							// false.
							byte lowerByte = (byte)(int.Parse(numerRaportu) % 0x100);
							byte upperByte = (byte)(int.Parse(numerRaportu) / 0x100);
							dane[0] = lowerByte;
							dane[1] = upperByte;
							char[] chars = podpisObliczony.ToCharArray();
							int i = 0;
							for (; i < chars.Length; i++)
								dane[i + 2] = (byte)chars[i];
							port.DiscardInBuffer();
							portWrite(dane, 0, i + 2);
							System.Threading.Thread.Sleep(200);
							// A reply of 0x00 means verified and 0x87 means not verified. Any
							// other byte is reported as a wrong answer, and all three cases return
							// true.
							length = portRead(dane, 0, 1);
							if (dane[0] == 0x00)
							{
								wyjscieRaportu = verifiedOK;
								verOK = true;
								return true;
							}
							else if (dane[0] == 0x87)
							{
								wyjscieRaportu = notVerified;
								verOK = false;
								return true;
							}
							else
							{
								verOK = false;
								wyjscieRaportu = Lang.Bledna_odpowiedz;
								return true;
							}
						}
						else
						{
							wyjscieRaportu = Lang.Bledna_odpowiedz;
							return false;
						}
					}
					else
					{
						wyjscieRaportu = Lang.Blad_polaczenia;
						return false;
					}
				}
                else if (typProtokolu == typK10)
                {
                    // K10 verification is one STX command with the signature in a 'D' field and
                    // the report number in a 'G' field. The first reply field starting with 'F'
                    // carries the verdict in its second character.
                    string[] headerFields = { commandID.ToString() };
                    string[] dataFields = { "FDC", "D" + podpisObliczony, "G" + numerRaportu };
                    SendSequenceEStx(headerFields, dataFields);
                    if (receiveSTX())
                    {
                        string[] fields = split(dane);
                        foreach (string field in fields)
                            if (field.StartsWith("F"))
                            {
                                if (field[1] == '1')
                                {
                                    wyjscieRaportu = verifiedOK;
                                    verOK = true;
                                }
                                else if (field[1] == '0')
                                {
                                    wyjscieRaportu = notVerified;
                                    verOK = false;
                                }
                                else
                                {
                                    wyjscieRaportu = Lang.Bledna_odpowiedz;
                                    verOK = false;
                                }
                                return true;
                            }
                        wyjscieRaportu = Lang.Bledna_odpowiedz;
                    }
                    else wyjscieRaportu = Lang.Blad_polaczenia;
                    return false;
                }
                else
                {
                    // DF5e verification: an "EL" handshake, then a 44-byte block. The signature
                    // goes at offset 0 with zeros after its end, and the report number,
                    // zero-padded to four digits, goes at offsets 40 to 43. Example: "7" is sent
                    // as "0007".
                    port.BaudRate = 9600;
                    byte[] sequence = { (byte)'E', (byte)'L' };

                    SendSequenceDF5E(sequence);

                    if (receiveDF5e())
                    {
                        byte[] dataToSend = new byte[44];
                        char[] chars = podpisObliczony.ToCharArray();
                        int i = 0;
                        for (; i < podpisObliczony.Length; i++)
                            dataToSend[i] = (byte)chars[i];

                        chars = numerRaportu.PadLeft(4, '0').ToCharArray();
                        i = 0;
                        for (; i < 4; i++)
                            dataToSend[i + 40] = (byte)chars[i];

                        SendSequenceDF5E(dataToSend);

                        if (receiveDF5e())
                        {
                            // Byte 7 of the reply is the first payload byte after the frame
                            // header. '1' means verified and '0' means not verified.
                            if (dane[7] == (byte)'1')
                            {
                                verOK = true;
                                wyjscieRaportu = verifiedOK;
                            }
                            else if (dane[7] == (byte)'0')
                            {
                                verOK = false;
                                wyjscieRaportu = notVerified;
                            }
                            else
                            {
                                wyjscieRaportu = Lang.Bledna_odpowiedz + ": " + dane[7];
                                verOK = false;
                            }
                            return true;
                        }
                        else return false;
                    }
                    else return false;
                }
			}
			catch (System.Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				verOK = false;
				wyjscieRaportu = ex.Message;
				return false;
			}
			finally
			{
				if (port != null && port.IsOpen)
					if (zamknijPortCom)
						zamknijPort();
			}
		}
		/// <summary>
		/// Sends a three-byte query, waits one second and reads whatever has arrived as cp852 text.
		/// It drops the first four characters and leaves an empty string if four or fewer arrived.
		/// It works only on the serial port and leaves port.Encoding set to cp852.
		/// </summary>
		private static void znajdzOdpowiedz()
		{
			dane[0] = 0x1b;
            dane[1] = 0xA0;
            dane[2] = (byte)'o';
			portWrite(dane, 0, 3);
			System.Threading.Thread.Sleep(1000);
			port.Encoding = codePage;
			odpowiedz = port.ReadExisting();
			if(odpowiedz.Length > 4) odpowiedz = odpowiedz.Substring(4);
			else odpowiedz = "";
		}
		/// <summary>
		/// Dispatches on typProtokolu and returns false for an unknown protocol value.
		/// </summary>
		public static bool drukujKopie(int typ, int nrP, int nrK, string numerDoby)
		{
			if (typProtokolu == typEsc) return drukujKopieESC(typ, nrP, nrK, numerDoby);
			if (typProtokolu == typDF5e) return drukujKopieDF5e(typ, nrP, nrK, numerDoby);
			if (typProtokolu == typK10) return drukujKopieSTX(typ, nrP, nrK, numerDoby);
			return false;
		}
		/// <summary>
		/// Every variant sends DPC with a "YC&lt;day&gt;RS D&lt;day&gt;" field to select the day
		/// and an optional third field for what to print. Example: day "123", receipts 5 to 9 gives
		/// "DPC", "YC123&lt;RS&gt;D123", "ZF5&lt;RS&gt;G9". A reply holding one empty field means
		/// success. Otherwise the first field is an error code that odpowiedzK10 translates with
		/// one more exchange.
		/// </summary>
		private static bool drukujKopieSTX(int typ, int nrP, int nrK, string numerDoby)
		{
			try
			{
				otworzPort();
				switch (typ)
				{
					case wydrukRaportuDobowego:
						{
							string[] headerFields = { commandID.ToString() };
							string[] dataFields = { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZA" };
							SendSequenceEStx(headerFields, dataFields);
							if (receiveSTX())
							{
								String[] fields = split(dane);
								if (fields.Length == 1 && (fields[0] == ""))
								{
									wyjscieRaportu = Lang.Raport_dobowy_zostal_wydrukowany_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = odpowiedzK10(fields[0]);
									return false;
								}
							}
							else break;
						}
					case wydrukWszystkiego:
						{
							string[] headerFields = { commandID.ToString() };
							string[] dataFields = { "DPC", "YC" + numerDoby + RS + "D" + numerDoby };
							SendSequenceEStx(headerFields, dataFields);
							if (receiveSTX())
							{
								String[] fields = split(dane);
								if (fields.Length == 1 && (fields[0] == ""))
								{
									wyjscieRaportu = Lang.Wydrukowano_wszystkie_dokumenty;
									return true;
								}
								else
								{
									wyjscieRaportu = odpowiedzK10(fields[0]);
									return false;
								}
							}
							else break;
						}
					case wydrukParagonow:
						{
							string[] headerFields = { commandID.ToString() };
							string[] dataFields = { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZF" + nrP + RS + "G" + nrK };
							SendSequenceEStx(headerFields, dataFields);
							if (receiveSTX())
							{
								String[] fields = split(dane);
								if (fields.Length == 1 && (fields[0] == ""))
								{
									wyjscieRaportu = Lang.Paragony_zostaly_wydrukowane_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = odpowiedzK10(fields[0]);
									return false;
								}
							}
							else break;
						}
					case wydrukWydruku:
						{
							string[] headerFields = { commandID.ToString() };
							string[] dataFields = { "DPC", "YC" + numerDoby + RS + "D" + numerDoby, "ZJ" + nrP + RS + "K" + nrK };
							SendSequenceEStx(headerFields, dataFields);
							if (receiveSTX())
							{
								String[] fields = split(dane);
								if (fields.Length == 1 && (fields[0] == ""))
								{
									wyjscieRaportu = Lang.Dokumenty_zostaly_wydrukowane_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = odpowiedzK10(fields[0]);
									return false;
								}
							}
							else break;
						}
				}
			}
			catch (System.Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				wyjscieRaportu = ex.Message;
				return false;
			}
			finally
			{
				zamknijPort();
			}
			wyjscieRaportu = Lang.Blad_polaczenia;
			return false;
		}
		/// <summary>
		/// Builds the frame first and opens the port afterwards. The frame is ESC, 0xB0, 'H', 'E',
		/// a letter Z, A or R, the day digits, then ESC, 0xB3. The receipt variant adds LF, the
		/// first number, LF and the last number. numerDoby must not be null, because an error while
		/// building the frame is not caught here.
		/// </summary>
		private static bool drukujKopieESC(int typ, int nrP, int nrK, String numerDoby)
		{
			int dl = 0;
			try
			{
				switch (typ)
				{
					case wydrukRaportuDobowego:
						dane[0] = 0x1B;
						dane[1] = 0xb0;
						dane[2] = (byte)'H';
						dane[3] = (byte)'E';
						dane[4] = (byte)'Z';
                        char[] chars = numerDoby.ToCharArray();
						int i = 0;
						for (; i < chars.Length; i++)
							dane[5 + i] = (byte)chars[i];

						// Length trace for day "12": the digits fill bytes 5 and 6, so i is 2. ESC
						// goes to byte 7 and i becomes 3, 0xB3 goes to byte 8, and dl = 3 + 6 = 9
						// bytes.
						dane[5 + (i++)] = 0x1B;
						dane[5 + i] = 0xB3;
						dl = (i) + 6;
						break;
					case wydrukWszystkiego:
						dane[0] = 0x1B;
						dane[1] = 0xb0;
						dane[2] = (byte)'H';
						dane[3] = (byte)'E';
						dane[4] = (byte)'A';
                        chars = numerDoby.ToCharArray();
						i = 0;
						for (; i < chars.Length; i++)
							dane[5 + i] = (byte)chars[i];

						dane[5 + (i++)] = 0x1B;
						dane[5 + i] = 0xB3;
						dl = (i) + 6;
						break;
					case wydrukParagonow:
						dane[0] = 0x1B;
						dane[1] = 0xb0;
						dane[2] = (byte)'H';
						dane[3] = (byte)'E';
						dane[4] = (byte)'R';
                        chars = numerDoby.ToCharArray();
						int ii = 5;
						i = 0;
						for (; i < chars.Length; i++)
							dane[ii++] = (byte)chars[i];

						dane[ii++] = 0x0A;
						chars = nrP.ToString().ToCharArray();
						i = 0;
						for (; i < chars.Length; i++)
							dane[ii++] = (byte)chars[i];
						dane[ii++] = 0x0A;

						chars = nrK.ToString().ToCharArray();
						i = 0;
						for (; i < chars.Length; i++)
							dane[ii++] = (byte)chars[i];

						dane[ii++] = 0x1B;
						dane[ii++] = 0xB3;
						dl = (ii);
						break;
				}
				// Only errors from the exchange itself are turned into a message here. The outer
				// finally closes the port in every case.
				try
				{
					otworzPort();
					portWrite(dane, 0, dl);
					System.Threading.Thread.Sleep(100);
					int length = portRead(dane, 0, 1);
					if (length == 1)
					{
						// An ACK means printed. A NAK fetches the device's error text, and any
						// other byte is reported as invalid. Both still return true because the
						// device answered, while an empty read returns false.
						if (dane[0] == ACK)
						{
							wyjscieRaportu = Lang.Dane_zostaly_wydrukowane_prawidlowo;
							return true;
						}
						else if (dane[0] == NAK)
						{
							znajdzOdpowiedz();
							wyjscieRaportu = Lang.Nie_mozna_wydrukowac_danych_z_kopii + "\n" + odpowiedz;
							return true;
						}
						else
						{
							wyjscieRaportu = Lang.Nieprawidlowy_znak;
							return true;
						}
					}
					else
					{
						wyjscieRaportu = Lang._Brak_danych;
						return false;
					}
				}
				catch (System.Exception ex)
				{
					fileFunctions.loguj(ex.ToString());
					wyjscieRaportu = ex.Message;
					return false;
				}
			}
			finally
			{
				zamknijPort();
			}
		}
		/// <summary>
		/// Parses the four-character code as hexadecimal and looks up its text. A bad hex string,
		/// an overflow or a missing key all give the unknown-code message with the raw code
		/// appended.
		/// </summary>
		private static String odpowiedzDF5(String s)
		{
			try
			{
				return odpDF5e[Convert.ToInt16(s, 16)];
			}
			catch
			{
				return Lang.Nieznany_kod_bledu + ":" + s;
			}
		}
		/// <summary>
		/// Each variant performs an "EE" handshake and then sends a 14-byte block prefilled with
		/// '0': a function letter, the day zero-padded to four digits at offsets 1 to 4, and an
		/// optional number. A handshake failure returns false. An error reply to the block returns
		/// true, with the translated df5response text in wyjscieRaportu.
		/// </summary>
		private static bool drukujKopieDF5e(int typ, int nrP, int nrK, string numerDoby)
		{
			try
			{
				otworzPort();
				byte[] func = new byte[14];
				for(int i = 0; i < func.Length; i++)
					func[i] = 0x30;
				switch (typ)
				{
					case wydrukRaportuDobowego:
						{
							byte[] sequence = { (byte)'E', (byte)'E' };
							SendSequenceDF5E(sequence);

							if (receiveDF5e())
							{
								func[0] = (byte)'B';
								char[] chars = numerDoby.PadLeft(4, '0').ToCharArray();
								for (int i = 0; i < 4; i++)
									func[i + 1] = (byte)chars[i];

								SendSequenceDF5E(func);

								if (receiveDF5e())
								{
									wyjscieRaportu = Lang.Raport_dobowy_zostal_wydrukowany_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
									return true;
								}
							}
							else
							{
								wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
								return false;
							}
						}
					case wydrukWszystkiego:
						{
							byte[] sequence = { (byte)'E', (byte)'E' };
							SendSequenceDF5E(sequence);

							if (receiveDF5e())
							{

								func[0] = (byte)'A';
								char[] chars = numerDoby.PadLeft(4, '0').ToCharArray();
								for (int i = 0; i < 4; i++)
									func[i + 1] = (byte)chars[i];

								SendSequenceDF5E(func);

								if (receiveDF5e())
								{
									wyjscieRaportu = Lang.Dane_z_calej_doby_zostaly_wydrukowane_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
									return true;
								}
							}
							else
							{
								wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
								return false;
							}
						}
					case wydrukParagonow:
						{
							byte[] sequence = { (byte)'E', (byte)'E' };
							SendSequenceDF5E(sequence);

							if (receiveDF5e())
							{

								func[0] = (byte)'C';
								char[] chars = numerDoby.PadLeft(4, '0').ToCharArray();
								for (int i = 0; i < 4; i++)
									func[i + 1] = (byte)chars[i];

								// For receipts the first number is padded to four digits at
								// offsets 10 to 13. Example: day "12" and number 7 give
								// "C0012000000007".
								chars = nrP.ToString().PadLeft(4, '0').ToCharArray();
								for (int i = 0; i < 4; i++)
									func[i + 10] = (byte)chars[i];

								SendSequenceDF5E(func);

								if (receiveDF5e())
								{
									wyjscieRaportu = Lang._Paragony_zostaly_wydrukowane_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
									return true;
								}
							}
							else
							{
								wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
								return false;
							}
						}
					case wydrukWydruku:
						{
							byte[] sequence = { (byte)'E', (byte)'E' };
							SendSequenceDF5E(sequence);

							if (receiveDF5e())
							{

								func[0] = (byte)'D';
								char[] chars = numerDoby.PadLeft(4, '0').ToCharArray();
								for (int i = 0; i < 4; i++)
									func[i + 1] = (byte)chars[i];

								// For printouts the number is padded to nine digits and fills
								// offsets 5 to 13, so no separate day-only padding remains.
								chars = nrP.ToString().PadLeft(9, '0').ToCharArray();
								for (int i = 0; i < 9; i++)
									func[i + 5] = (byte)chars[i];
								SendSequenceDF5E(func);

								if (receiveDF5e())
								{
									wyjscieRaportu = Lang.Dane_zostaly_wydrukowane_prawidlowo;
									return true;
								}
								else
								{
									wyjscieRaportu = Lang._Blad + ": " + odpowiedzDF5(df5response);
									return true;
								}

							}
							else
							{
								wyjscieRaportu = Lang.Nie_mozna_wykonac_wydruku;
								return false;
							}
						}
				}
			}
			catch (System.Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				wyjscieRaportu = ex.Message;
				return false;
			}
			finally
			{
				zamknijPort();
			}
			return true;
			
		}
		/// <summary>
		/// wifi must already exist from openSocket. If the socket has dropped, it reconnects with
		/// the saved address and port, identifies the device over STX and stores the unique number
		/// without spaces, or null if none was returned.
		/// </summary>
		public static void polaczPrzezWifi()
		{
            if(!wifi.Connected) // ponowne podlaczenie jak dziala wifi-LAN
                openSocket(ip_wifi, numer_portu_wifi);

			polaczK10();
			string numer = numerUnikatowyK10();
			if (numer != null)
				numerUnikatowyUrzadzenia = numer.Replace(" ", "");
			else
				numerUnikatowyUrzadzenia = null;
		}
		/// <summary>
		/// Sets the protocol to K10 and sends XTR. The 'B' field becomes the display name and the
		/// 'C' field the numeric model. D10 or Zeta turns on nowaWeryfikacja. A non-numeric 'C'
		/// field throws from Int32.Parse.
		/// </summary>
		public static void polaczK10()
		{
			typProtokolu = typK10;
			string[] headerFields = { (commandID++).ToString() };
			string[] dataFields = { "XTR" };
			SendSequenceEStx(headerFields, dataFields);
			if (receiveSTX())
			{
				String[] fields = split(dane);
				foreach (String mField in fields)
					if(!String.IsNullOrEmpty(mField))
					switch (mField[0])
					{
						case 'B':
							typPodlaczonejKasy = mField.Substring(1);
							break;
						case 'C':
							model = Int32.Parse(mField.Substring(1));
							if (model == typ10_D10 || model == typ10_Zeta) nowaWeryfikacja = true;
							break;
					}
			}
		}

		/// <summary>
		/// Resets the display name, saves the connection settings and identifies the device for the
		/// chosen protocol, then reads its unique number with numerUnikatowy. That call uses
		/// typProtokolu as it stands after identification, so a Zeta or D10 found through the
		/// escape protocol is queried over STX. Errors end up in bladPolaczenia rather than being
		/// thrown, and the port is closed at the end.
		/// </summary>
		public static void polaczZkasa(string portS, int predkosc, int typ)
		{
			typPodlaczonejKasy = "";
			portPolaczenia = portS;
			predkoscPolaczenia = predkosc;
			typProtokolu = typ;
			try
			{
				otworzPort();				
				// Non-escape protocols always get no parity here, even with stxNaRS set, unlike in
				// otworzPort.
				if(typ != typEsc) port.Parity = Parity.None;


                if (typ == typEsc)
				{
					// Escape identification reads up to 10 bytes. A NAK throws. An ACK with more
					// than two bytes gives the model in byte 1 and the version in byte 2, and any
					// other reply throws with the first byte in the message.
					portWrite(new byte[2] { 0x1B, 0xFE }, 0, 2);
					System.Threading.Thread.Sleep(200);
					int length = portRead(dane, 0, 10);
					if (dane[0] == NAK) throw new System.Exception(Lang.Kasa_odpowiedziala_NAK);
					if (length > 2 && dane[0] == ACK)
					{
						nowaWeryfikacja = false;
						wersjaProgramu = dane[2];
						model = dane[1];

						//dla Mera E i Mera EFV może być model Mera E jak i Mera TE
						if (model == 124 || model == 129)
						{
							//sytuacja pierwszego podłączenia kasy (po komendzie $XTR odpowie z modelem i datę fabryczną)
							int prevReadTimeout = port.ReadTimeout;
							try
							{
								port.ReadTimeout = 500;
								string[] headerFields = { (commandID++).ToString() };
								string[] dataFields = { "XTR" };
								SendSequenceEStx(headerFields, dataFields);
								if (receiveSTX())
								{
									String[] fields = split(dane);
									foreach (String mField in fields)
										if (!String.IsNullOrEmpty(mField))
											switch (mField[0])
											{
												case 'B':
													typPodlaczonejKasy = mField.Substring(1);
													break;
												case 'C':
													model = Int32.Parse(mField.Substring(1));
													break;
											}
								}
							}
							catch (System.Exception)
							{
								// Any failure of the probe, usually the short timeout, falls back
								// to the models table and keeps the escape model byte. A code
								// missing from the table then reaches the outer catch as
								// KeyNotFoundException.
								typPodlaczonejKasy = models[(byte)model];
							}
							finally
							{
								port.ReadTimeout = prevReadTimeout;
							}
						}
						else typPodlaczonejKasy = models[(byte)model];

						// Example: a table name "Mera EFV" with version byte 2 contains "Mera E",
						// so it is shown as "Mera TE".
						if (typPodlaczonejKasy.IndexOf("Mera E") >= 0 && wersjaProgramu >= 2)
							typPodlaczonejKasy = "Mera TE";

						//jeżeli kasa używa STX szuka po modelu albo wywołuje komendę $XTR
						// do takich kas oznaczy NEW Weryf
						if (model == 154 || model == 155 || model == comm.typ10_D10 || model == comm.typ10_Zeta)
							nowaWeryfikacja = true;
                        if (model == comm.typ10_Zeta || model == comm.typ10_D10)
						{
							typProtokolu = comm.typK10;
							stxNaRS = true;
						}
						
					}
					else
					{
						throw new System.Exception(Lang.Nieznana_odpowiedz + ": " + dane[0]);
					}
				}
				else if (typ == typK10)
				{
					polaczK10();
				}
				else if (typ == typDF5e)
				{
					// DF5e identification runs an "ES" handshake and then a 'W' query. Reply bytes
					// 11 to 13 hold three version digits. Example: "003" parses to 3 and sets both
					// df5NewVersion and nowaWeryfikacja. Non-digit text throws and is caught
					// below.
					port.BaudRate = 9600;
					byte[] sequence = { (byte)'E', (byte)'S' };
					SendSequenceDF5E(sequence);
					if (receiveDF5e())
					{
						sequence = new byte[] { (byte)'W' };
						SendSequenceDF5E(sequence);
						if (receiveDF5e())
						{
							df5NewVersion = false;
							string q = "" + (char)dane[11] + (char)dane[12] + (char)dane[13];
							if (int.Parse(q) >= 3)
								df5NewVersion = nowaWeryfikacja = true;
							typPodlaczonejKasy = "DF5e";
						}
					}

				}
				// pobierz Nr Unikatowy
				numerUnikatowy();
			}
			catch (System.Exception ex)
			{
				// KeyNotFoundException can only come from the models lookups above here, so it is
				// reported as an unsupported device.
				if (ex is KeyNotFoundException)
					bladPolaczenia = Lang.Program_nie_obsluguje_podlaczonego_urzadzenia;
				else
					bladPolaczenia = ex.Message;
				fileFunctions.loguj(ex.ToString());
			}
			finally
			{
				zamknijPort();
			}
		}
		/// <summary>
		/// Over Wi-Fi it queries directly with the STX FNR command. Otherwise it reuses the port,
		/// speed and protocol saved by the last connection.
		/// </summary>
		public static String numerUnikatowy()
		{
            if (connectDialog.polaczonyZKasaPrzezWifi)
                return numerUnikatowyK10()?.Replace(" ", "");
            return numerUnikatowy(portPolaczenia, predkoscPolaczenia, typProtokolu);
		}

		/// <summary>
		/// Returns the text after the 'B' of the first reply field starting with 'B', without
		/// removing spaces, or null when no such field or no reply arrives.
		/// </summary>
		private static String numerUnikatowyK10()
		{
			string[] headerFields = { (commandID++).ToString() };
			string[] dataFields = { "FNR" };
			SendSequenceEStx(headerFields, dataFields);
			if (receiveSTX())
			{
				String[] fields = split(dane);
				foreach (String mField in fields)
					if (mField.StartsWith("B"))
					{
						string s = mField.Substring(1);
						return s;
					}
			}

			return null;
		}

		/// <summary>
		/// On success the number is cached in numerUnikatowyUrzadzenia without spaces and returned.
		/// Example: "AB 1234 5678" gives "AB12345678". On any failure the exception message itself
		/// is returned and stored in bladPolaczenia, and the cache is left unchanged, so callers
		/// must check bladPolaczenia to tell a number from an error.
		/// </summary>
		public static String numerUnikatowy(string portS, int predkosc, int typ)
		{
			String retu = null;
			portPolaczenia = portS;
			predkoscPolaczenia = predkosc;
			typProtokolu = typ;
			try
			{
				otworzPort();
				if (typ != typEsc && !stxNaRS) port.Parity = Parity.None;


                if (typ == typEsc)
				{
					// The escape request reads up to 15 bytes. On a NAK a two-byte status query
					// follows, and bit 0x10 of its one-byte answer adds the cleared-RAM text to
					// the thrown message.
					portWrite(new byte[2] { 0x1B, 0x71 }, 0, 2);
					System.Threading.Thread.Sleep(200);
					int length = portRead(dane, 0, 15);
					if (dane[0] == NAK)
					{
						odpowiedz = "";
						portWrite(new byte[2] { 0x1B, 0x94 }, 0, 2);
						System.Threading.Thread.Sleep(100);
						portRead(dane, 0, 1);
						if ((dane[0] & 0x10) != 0) odpowiedz = Lang.Skasowana_pamiec_RAM;
						throw new System.Exception(Lang.Kasa_odpowiedziala_NAK + "\n" + odpowiedz);
					}
					if (dane[0] == 1) throw new System.Exception(Lang.Skasowana_pamiec_RAM);
					// Every byte after the ACK is appended as a character. retu starts as null,
					// and string concatenation treats null as empty.
					if (length > 2 && dane[0] == ACK)
					{
						for (int i = 1; i < length; i++)
							retu += (char)dane[i];
					}
					else
					{
						throw new System.Exception(Lang.Nieznana_odpowiedz + ": " + dane[0]);
					}
				}
				else if (typ == typK10)
				{
					retu = numerUnikatowyK10();
				}
				else if (typ == typDF5e)
				{
					// The request depends on df5NewVersion. The number starts at reply byte 7 and
					// is 12 characters for older versions and 14 for newer ones.
					port.BaudRate = 9600;
                    // DF5 nowe wersje maja inne polecenie do odczytu NU
                    byte[] sequence;
                    if (!df5NewVersion) sequence = new byte[] { 0x42, 0x35 };
                    else sequence = new byte[] { (byte)'P', (byte)'I' };

					SendSequenceDF5E(sequence);
					if (receiveDF5e())
					{
						if(!df5NewVersion)
							retu = Encoding.ASCII.GetString(dane, 7, 12);
						else
							retu = Encoding.ASCII.GetString(dane, 7, 14);
					}
					else
					{
						// Bytes 1 and 2 of a non-success reply hold its status. Two statuses throw
						// specific messages, and any other status returns null without setting an
						// error.
						String st = enc.GetString(dane, 1, 2);
						if (st == "I3") throw new System.Exception(Lang.Drukarka_zglasza_blad_w_pamieci_RAM);
						if (st == "I8") throw new System.Exception(Lang.Rozkaz_niemozliwy_w_trybie_transakcji);
					}
				}
			}
			catch (System.Exception ex)
			{
                fileFunctions.loguj(ex.ToString());
				bladPolaczenia = ex.Message;
				return ex.Message;
			}
			finally
			{
				zamknijPort();
			}
			return numerUnikatowyUrzadzenia = retu == null ? null : retu.Replace(" ","");
		}
		/// <summary>
		/// Expects the port to be open already. A 100-byte read gets a header of seven bytes and
		/// one trailing byte around text lines, with the unique number on the first line and the
		/// card label on the second. Example: a 40-byte reply decodes 32 characters. A NAK stores
		/// the device's error text in wyjscieRaportu and throws.
		/// </summary>
		public static void inicjowanieOdczytuMera()
		{
			numerU = etykietaKarty = "";
			portWrite(new byte[7] { 27, 176, (byte)'L', (byte)'e', (byte)'I', 27, 179 }, 0, 7);
			System.Threading.Thread.Sleep(200);
			int length = portRead(dane, 0, 100);
			if (length > 0 && dane[0] == NAK)
			{
				znajdzOdpowiedz();
				wyjscieRaportu = Lang.Nie_mozna_zainicjowac_drukarki_do_odczytu_Blad + ":\n" + odpowiedz;
				throw new System.Exception(Lang.NAK_na_inicjowanie_odczytu_karty + "\n" + wyjscieRaportu);
			}
			// A reply with fewer than two lines makes ss[1] throw.
			string s = enc.GetString(dane, 7, length - 8);
			string[] ss = s.Split(new char[1] { '\n' });
			numerU = ss[0];
			etykietaKarty = ss[1];
		}
		/// <summary>
		/// Opens the port, initialises the card and then requests chunks of the listing until a
		/// chunk with the "LeN" marker arrives. The port stays open afterwards for
		/// pobierzPlikMeraE. It returns null on a NAK, on cancellation or on any exception, with
		/// the reason in wyjscieRaportu.
		/// </summary>
		public static List<plikDanych> listujMeraE()
		{
			wyjscieRaportu = "";
			List<plikDanych> retu = new List<plikDanych>();
			otworzPort();
			try
			{
				try
				{
					inicjowanieOdczytuMera();
				}
				catch
				{
					throw;
				}
				portWrite(new byte[9] { 27, 176, (byte)'L', (byte)'e', (byte)'L', (byte)'B', (byte)'T', 27, 179 }, 0, 9);
				while (true)
				{
					// Polls for up to 500 rounds of 5 ms. It stops once the byte count reaches the
					// big-endian length in bytes 2 and 3 plus 4. Example: bytes 0x01 and 0x2C give
					// 300 + 4 = 304 bytes.
					int ii = 500;
					int j = 0;
					while (ii-- > 0)
					{
						if (port.BytesToRead > 0)
						{
							j += portRead(dane, j, 1024);
						}
						else
						{
							System.Threading.Thread.Sleep(5);
						}
						if (j > 5 && j >= (dane[2] << 8) + dane[3] + 4) break;
					}
					if (j == 0)
						throw new System.Exception(Lang.Timeout_odbierania);

	                if (j > 0 && dane[0] == NAK)
	                {
	                    znajdzOdpowiedz();
	                    wyjscieRaportu = Lang.Nie_mozna_pobrac_danych_z_kopii + "\n" + odpowiedz;
	                    retu = null;
	                    break;
	                }

					if(dane[4] == 'L' && dane[5] == 'e' && dane[6] == 'N')
					{
						break;
					}

					// Decodes the payload from byte 7 up to, but not including, the last byte.
					string s = enc.GetString(dane, 7, j - 8);
					string[] ss = s.Split(new char[1] { '\n' });
					plikDanych p = new plikDanych();
					for (int i = 0; i < ss.Length; i++)
					{
						if (cardReadingInfoDialog.zakoncz)
						{
							wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
							return null;
						}
						String line = ss[i];
						// Entries come as line triples: a type-and-name line where 'd' marks a
						// directory, the name from its third character with '/' turned into '\\',
						// a hex size and a date. i restarts at 0 for each chunk, so every chunk
						// must start at a triple boundary.
						switch(i % 3)
						{
							case 0:
								p = new plikDanych();
								if (line.StartsWith("d"))
									p.typ = typKatalog;
								else
								{
									p.typ = typPlik;
									iloscPlikow++;
	                            }
								p.nazwa = line.Substring(2).Replace('/', '\\');
								break;
							case 1:
								// The size line is hexadecimal. Example: "1A2B" gives 6699 bytes.
								p.rozmiar = Convert.ToInt32(line, 16);
								break;
							case 2:
								p.data = line;
								retu.Add(p);
								break;
						}
					}
					// Clearing the buffer stops the old length bytes from satisfying the
					// completion test for the next chunk.
					Array.Clear(dane, 0, dane.Length);
					portWrite(new byte[9] { 27, 176, (byte)'L', (byte)'e', (byte)'L', (byte)'C', (byte)'T', 27, 179 }, 0, 9);
				}
				return retu;
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return null;
			}
			finally
			{
				opEnd = true;
			}
		}
		/// <summary>
		/// Needs the port left open by listujMeraE. It requests the file by path and then copies
		/// each chunk's payload into danePliku until a chunk with the "LeE" marker arrives,
		/// acknowledging each chunk with a short request. danePliku must be large enough for the
		/// whole file, because copying past its end throws and the method returns false.
		/// </summary>
		public static bool pobierzPlikMeraE(String sciezka, ref byte[] danePliku)
		{
			opEnd = false;
			wyjscieRaportu = "";
			try
			{
				dane[0] = 27;
                dane[1] = 176;
                dane[2] = (byte)'L';
                dane[3] = (byte)'e';
                dane[4] = (byte)'B';
                dane[5] = (byte)'R';
                dane[6] = (byte)'A';
                dane[7] = (byte)'W';
                dane[8] = 0x0A;
                dane[9] = (byte)'0';
				int i = 0;
				for (; i < sciezka.Length; i++)
					dane[10 + i] = (byte)sciezka[i];
				dane[10 + (i++)] = 0x1B;
				dane[10 + (i++)] = 0xB3;
				// The request frame is the fixed prefix, LF, '0', the path characters cast to
				// bytes, then ESC and 0xB3.
				portWrite(dane, 0, 10 + i);
				int index = 0;
				while (true)
				{
					int ii = 500;
					int j = 0;
					while (ii-- > 0)
					{
						if (port.BytesToRead > 0)
						{
							j += portRead(dane, j, 1024);
						}
						else
						{
							System.Threading.Thread.Sleep(5);
						}
						// Reception stops once the byte count reaches the big-endian length in
						// bytes 2 and 3 plus 4, the same completion rule as in listing.
						if (j > 5 && j >= (dane[2] << 8) + dane[3] + 4) break;
					}
					if (j > 0 && dane[0] == NAK)
					{
						znajdzOdpowiedz();
						wyjscieRaportu = Lang.Nie_mozna_pobrac_danych_z_kopii + "\n" + odpowiedz;
						return false;
					}
					if (j == 0)
						throw new System.Exception("Timeout odbierania");

					if (cardReadingInfoDialog.zakoncz)
					{
						wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
						return false;
					}
					if (dane[4] == 'L' && dane[5] == 'e' && dane[6] == 'E')
					{
						break;
					}
					else
					{
						// The payload length is the declared length minus 6, copied from byte 7.
						// Example: 0x0206 = 518 declared gives 512 data bytes.
						j = (dane[2] << 8) + dane[3] - 6;
						Array.Copy(dane, 7, danePliku, index, j);
						index += j;
						iloscBajtow += j;
						odczytano1Plik += j;
					}
					Array.Clear(dane, 0, dane.Length);
					portWrite(new byte[7] { 27, 176, (byte)'L', (byte)'e', (byte)'C', 27, 179 }, 0, 7);
				}
				return true;
			}
			catch(System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return false;
			}
			finally
			{
				opEnd = true;
			}
		}
		/// <summary>
		/// Sends ESC 29 and, on ACK, the sub-code 0x03, then returns up to 500 reply bytes as
		/// ASCII. Without an ACK it returns the single byte already read.
		/// </summary>
		public static string x1()
		{
			port.DiscardInBuffer();
			portWrite(new byte[2] { 27, 29 }, 0, 2);
			System.Threading.Thread.Sleep(100);
			int length = portRead(dane, 0, 1);
			if (dane[0] == ACK)
			{
				portWrite(new byte[1] { 0x03 }, 0, 1);
				System.Threading.Thread.Sleep(300);
				length = portRead(dane, 0, 500);
			}
			return Encoding.ASCII.GetString(dane, 0, length);
		}
		/// <summary>
		/// Uses the same ESC 29 request with sub-code 0x01. When reply byte 0 is zero, byte 2
		/// selects one of the messages below, and other values of byte 2 give an empty string. A
		/// non-zero byte 0 gives the unknown-error text, and a missing ACK returns an empty string.
		/// </summary>
		static string bladRozszerzonyKasaE()
		{
			String retu = "";
			port.DiscardInBuffer();
			portWrite(new byte[2] { 27, 29 }, 0, 2);
			System.Threading.Thread.Sleep(100);
			portRead(dane, 0, 1);
			if (dane[0] == ACK)
			{
				portWrite(new byte[1] { 0x01 }, 0, 1);
				System.Threading.Thread.Sleep(300);
				portRead(dane, 0, 10);

				if (dane[0] == 0)
				{
					if (dane[2] == 0) retu += Lang.Brak_komunikacji_z_karta_SD;
					if (dane[2] == 2) retu += Lang.Brak_mozliwosci_odczytu_brak_karty_zapis_weryfikacja_lub_bledne_dane;
					if (dane[2] == 3) retu += Lang.Dane_zostaly_zmienione_podczas_zapisu;
					if (dane[2] == 4) retu += Lang.Nie_podano_nazwy_pliku;
					if (dane[2] == 5) retu += Lang.Podany_plik_nie_istnieje;
				}
				else
					retu = Lang._Nieznany_blad;
			}
			return retu;
		}
		/// <summary>
		/// Only after the device ACKs the change is the local port switched to 115200, so both ends
		/// keep the same speed. Without an ACK the speed is unchanged and false is returned.
		/// </summary>
		public static bool ustaw115200()
		{
			portWrite(new byte[2] { 0x1B, 0x70 }, 0, 2);
			System.Threading.Thread.Sleep(100);
			portRead(dane, 0, 1);
            if (dane[0] == ACK)
            {
                port.BaudRate = 115200;
                return true;
            }
            else return false;
		}
        /// <summary>
        /// Returns to the speed saved at connection, for example after ustaw115200. It does nothing
        /// when the port is closed.
        /// </summary>
        public static void ustawPredkosc()
        {
            if (port != null && port.IsOpen)
                port.BaudRate = predkoscPolaczenia;
        }
		/// <summary>
		/// LAN connections go to lann. Otherwise it sends ESC 104 and treats a reply of 0x01 as
		/// cleared RAM. It then sends sub-code 0 and drains everything that arrives, pausing 100 ms
		/// between reads. A reply with status 0 holds two NUL-terminated strings. Example: 00 'A'
		/// 'B' 00 'X' 00 gives numerU "AB" and label "X". Any other status fetches the extended
		/// error.
		/// </summary>
		public static bool inicjowanieKasyE()
		{
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.inicjowanieKasaE();
			numerU = etykietaKarty = "";
			portWrite(new byte[2] { 27, 104 }, 0, 2);
			System.Threading.Thread.Sleep(200);
			int length = portRead(dane, 0, 1);
			if (length == 1 && dane[0] == 0x01)
			{
				wyjscieRaportu = Lang.Skasowana_pamiec_RAM;
				return false;
			}
			byte[] d = new byte[1];
			portWrite(d, 0, 1);
			System.Threading.Thread.Sleep(500);
			length = 0;
			while (port.BytesToRead > 0) 
			{
				length += portRead(dane, length, 500);
				System.Threading.Thread.Sleep(100);
			}
			if (dane[0] == 0)
			{
				int i = 1;
				while (i < length && dane[i] != 0)
				{
					numerU += (char)dane[i];
					i++;
				}
				i++;
				while (i < length && dane[i] != 0)
				{
					etykietaKarty += (char)dane[i];
					i++;
				}
			}
			else
			{
				wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
				return false;
			}
			return true;
		}
		/// <summary>
		/// LAN connections go to lann. Otherwise it opens the port and initialises, then fetches
		/// one record per exchange: ESC 104, an ACK, and sub-code 1 for the first record or 2 for
		/// the next. The loop ends when a record's presence bit is clear. It returns null on
		/// cancellation, a missing ACK, no reply, an error status or an exception.
		/// </summary>
		public static List<plikDanych> listujKasaE()
		{
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.listujKasaE();
			Array.Clear(dane, 0, dane.Length);
			wyjscieRaportu = "";
			List<plikDanych> retu = new List<plikDanych>();
			otworzPort();
			try
			{
				if (!inicjowanieKasyE()) return null;
				bool first = true;
				byte by;
				for (; ; )
				{
					if (cardReadingInfoDialog.zakoncz)
					{
						wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
						return null;
					}
					port.DiscardInBuffer();
					portWrite(new byte[2] { 27, 104 }, 0, 2);
					int length = portRead(dane, 0, 1);
					if (length > 0 && dane[0] == ACK)
					{
						// Clearing the first 250 bytes makes sure that leftovers from the previous
						// record cannot show up in this one.
						Array.Clear(dane, 0, 250);
						if (first)
						{
							portWrite(new byte[1] { 1 }, 0, 1);
							first = false;
						}
						else
						{
							portWrite(new byte[1] { 2 }, 0, 1);
						}
					}
					else
					{
						wyjscieRaportu = Lang.Blad_odczytu + " (" + length + "; " + dane[0] + ")";
						return null;
					}
					// Waits up to 5000 polls of 1 ms until at least 215 bytes are pending, then
					// reads up to 250 bytes in one call.
					int ii = 5000;
					length = 0;
					while (ii-- > 0)
					{
						if (port.BytesToRead >= 215)
						{
							length += portRead(dane, length, 250);
							break;
						}
						else System.Threading.Thread.Sleep(1);
					}
					if (length == 0)
					{
						wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
						return null;
					}
					// Status 0 carries a record. Bit 0 of byte 1 marks an entry, and bit 1
					// separates a file from a directory. Statuses 108 and 134 end the listing with
					// an error, and any other status repeats the request.
					if (dane[0] == 0)
					{
						by = dane[1];
						if((by & 1) != 0)
						{
							plikDanych p = new plikDanych();
							if ((by & 2) == 2)
							{
								p.typ = typPlik;
                                iloscPlikow++;
                            }
							else
								p.typ = typKatalog;

							// The size is little-endian in bytes 2 to 5. Example: 00 10 00 00
							// gives 4096.
							p.rozmiar = dane[2] + (dane[3] << 8) + (dane[4] << 16) + (dane[5] << 24);
							p.data = "";
							for (int i = 0; i < 7; i++)
								p.data += "" + (char)((dane[i + 6] >> 4) + '0') + (char)((dane[i + 6] & 0xF) + '0');
							// The name is NUL-terminated from byte 14. The seven bytes before it,
							// at 6 to 12, are turned into the date text.
							p.nazwa = "";
							for (int i = 14; i < length && dane[i] != 0; i++)
								p.nazwa += (char)dane[i];
							retu.Add(p);
						}
						else break;
					}
					else if(dane[0] == 108)
					{
						wyjscieRaportu = Lang._Parametr_poza_zakresem;
						return null;
					}
					else if (dane[0] == 134)
					{
						wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
						return null;
					}
				}
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return null;
			}
			finally
			{
				opEnd = true;
			}
			return retu;
		}
		/// <summary>
		/// LAN connections go to lann. Otherwise it needs the port left open by listujKasaE. The
		/// first exchange sends the file request, every later one sends sub-code 4, and each
		/// reply's payload is appended to danePliku until a chunk of length zero arrives.
		/// </summary>
		public static bool pobierzPlikKasaE(String sciezka, ref byte[] danePliku)
		{
            if (connectDialog.polaczonyZKasaPrzezLAN)
                return lann.pobierzPlikKasaE(sciezka, ref danePliku);
			opEnd = false;
			wyjscieRaportu = "";
			try
			{
				bool first = true;

				// The request is kept at offset 10 so that the one-byte handshake reply read into
				// dane[0] cannot overwrite it before it is sent.
				Array.Clear(dane, 0, dane.Length);
				// Sub-code 3 is followed by "0:", the path and a NUL. The first write always sends
				// 201 bytes from offset 10, so paths longer than 197 characters are cut off.
				dane[10] = 0x03;
				String s = "0:" + sciezka + '\0';
				for (int i = 0; i < s.Length; i++)
					dane[11 + i] = (byte)s[i];

				long index = 0;
				while (true)
				{
					if (cardReadingInfoDialog.zakoncz)
					{
						wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
						return false;
					}
					port.DiscardInBuffer();
					portWrite(new byte[2] { 27, 104 }, 0, 2);
					int length = portRead(dane, 0, 1);
					if (length > 0 && dane[0] == ACK)
					{
						if (first)
						{
							// After this write the buffer is cleared, so the request is sent only
							// once and later chunks use sub-code 4.
							portWrite(dane, 10, 201);
							first = false;
						}
						else
						{
							portWrite(new byte[1] { 4 }, 0, 1);
						}
						Array.Clear(dane, 0, 250);
					}
					else
					{
						wyjscieRaportu = Lang.Blad_odczytu + " (" + length + "; " + dane[0] + ")";
						return false;
					}
					int ii = 5000;
					length = 0;
					while (ii-- > 0)
					{
						if (port.BytesToRead >= 215)
						{
							length += portRead(dane, length, 250);
							break;
						}
						else System.Threading.Thread.Sleep(1);
					}
					if (length == 0)
					{
						wyjscieRaportu = Lang.Brak_odpowiedzi_z_kasy;
						return false;
					}
					// Status 0 with byte 1 as the payload length, at most 255 bytes, and the data
					// from byte 2. Statuses other than 0 and 134 repeat the request without
					// storing anything.
					if (dane[0] == 0)
					{
						if (dane[1] == 0)
						{
							break;
						}
						iloscBajtow += dane[1];
						odczytano1Plik += dane[1];
						Array.Copy(dane, 2, danePliku, index, dane[1]);
						index += dane[1];
					}
					else if (dane[0] == 134)
					{
						wyjscieRaportu = Lang.Blad_rozszerzony + "\n" + bladRozszerzonyKasaE();
						return false;
					}
				}
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return false;
			}
			finally
			{
				opEnd = true;
			}
			return true;
		}
		/// <summary>
		/// Sends YER with the code in a 'T' field and returns the text after the 'U' of the first
		/// field starting with 'U'. The fallback texts cover a reply without such a field or a
		/// failed exchange, and an exception yields the code with the exception message.
		/// </summary>
		private static String odpowiedzK10(String s)
		{
			try
			{
				string[] headerFields = { (commandID++).ToString() };
				string[] dataFields = { "YER", 'T' + s };
				SendSequenceEStx(headerFields, dataFields);
				if (receiveSTX())
				{
					String[] fields = split(dane);
					foreach (String field in fields)
					{
						if (field.StartsWith("U"))
						{
							return field.Substring(1);
						}
					}
					return Lang.Bledna_odpowiedz;
				}
				else
					return Lang.Blad_komunikacji;
			}
			catch (System.Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
				return Lang.Kod_bledu + " " + s + "\n" + Lang.Nie_mozna_pobrac_opisu_z_kas + "\n" + ex.Message;
			}
		}
		/// <summary>
		/// Frame layout: STX, header fields joined by GS, FS, data fields joined by GS, four
		/// checksum bytes from Crc16 over everything between STX and the checksum, then ETX.
		/// Example: header "5" and data "FNR" give 11 bytes, with STX at 0, '5', FS, "FNR" at 3 to
		/// 5, the checksum at 6 to 9 and ETX at 10.
		/// </summary>
		private static void SendSequenceEStx(string[] headerFields, string[] dataFields)
		{
            try
            {
                // With no header fields or null data fields nothing is sent. Send errors go to
                // bladPolaczenia and are not rethrown, so the caller then waits in receiveSTX.
                if (headerFields == null || headerFields.Length == 0 || dataFields == null)
                    return;
                int length = 0;
                foreach (string mField in headerFields)
                    length += mField.Length;
                byte[] data = new byte[length + headerFields.Length - 1];
                int index = 0;
                for (int i = 0; i < headerFields.Length; i++)
                {
                    string fld = headerFields[i];
                    byte[] dt = Encoding.ASCII.GetBytes(fld);
                    Array.Copy(dt, 0, data, index, dt.Length);
                    index += dt.Length;
                    if (i != headerFields.Length - 1) // its not last header field
                        data[index++] = (byte)TelnelixSTXProtocol.GS; // add InterFieldSeperator
                }
                length = 0;
                foreach (string mField in dataFields)
                    length += mField.Length;
                index = 0;
                byte[] iData = new byte[length + dataFields.Length - 1];
                for (int i = 0; i < dataFields.Length; i++)
                {
                    string fld = dataFields[i];
                    byte[] dt = Encoding.ASCII.GetBytes(fld);
                    Array.Copy(dt, 0, iData, index, dt.Length);
                    index += dt.Length;
                    if (i != dataFields.Length - 1) // its not last data field
                        iData[index++] = (byte)TelnelixSTXProtocol.GS; // add InterFieldSeperator
                }
                // The extra 7 bytes are STX, FS and ETX plus the four checksum bytes. The sizes
                // count characters, which matches ASCII encoding at one byte per character.
                byte[] messageValue = new byte[data.Length + iData.Length + 1 + 2 + 4];
                messageValue[0] = (byte)TelnelixSTXProtocol.STX;
                index = 1;
                Array.Copy(data, 0, messageValue, index, data.Length);
                index += data.Length;
                messageValue[index++] = (byte)TelnelixSTXProtocol.FS;
                Array.Copy(iData, 0, messageValue, index, iData.Length);
                // The checksum input starts after STX and stops before the checksum area, that is,
                // everything except the first byte and the last five.
                byte[] CRCData = new byte[messageValue.Length - 6];
                Array.Copy(messageValue, 1, CRCData, 0, CRCData.Length);
                byte[] crc = Crc16.ComputeChecksumBytes(CRCData);
                messageValue[messageValue.Length - 5] = crc[0];
                messageValue[messageValue.Length - 4] = crc[1];
                messageValue[messageValue.Length - 3] = crc[2];
                messageValue[messageValue.Length - 2] = crc[3];
                messageValue[messageValue.Length - 1] = (byte)TelnelixSTXProtocol.ETX;
                portWrite(messageValue, 0, messageValue.Length);
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                bladPolaczenia = ex.Message;
            }
        }
		/// <summary>
		/// Clears the buffer, collects one reply and checks that it starts with STX and ends with
		/// ETX, throwing otherwise. It returns false only when no byte arrives within 5 s over
		/// Wi-Fi.
		/// </summary>
		private static bool receiveSTX()
		{
			Array.Clear(dane, 0, dane.Length);
            // Over Wi-Fi it waits up to 5 s for the first bytes, then keeps reading what is
            // available, with 15 ms pauses, until a read ends on ETX or the 5 s are used up.
            if (connectDialog.polaczonyZKasaPrzezWifi)
            {
                int index = 0;
                int time = 0;
                while (wifi.Available < 1)
                {
                    System.Threading.Thread.Sleep(10);
                    time += 10;
                    if (time > 5000) return false;
                }
                while (wifi.Available > 0 || (time += 15) <= 5000)
                {
                    if (wifi.Available > 0) index += portRead(dane, index, wifi.Available);
                    if (dane[index - 1] == (byte)TelnelixSTXProtocol.ETX) break;
					System.Threading.Thread.Sleep(15);
				}
                if (dane[0] != (byte)TelnelixSTXProtocol.STX)
                    throw new System.Exception(Lang.Brak_STX_w_odpowiedzi);
                if (dane[index - 1] != (byte)TelnelixSTXProtocol.ETX)
                    throw new System.Exception(Lang.Brak_ETX_w_odpowiedzi);
                return true;
            }
			// On serial it makes at most 100 reads of up to 500 bytes, each blocking for up to the
			// 6 s read timeout, until one ends on ETX.
			int jj = 100;
			int ii = 0;
			byte dd;
			while ((dd = (byte)jj--) > 0)
			{
				ii += portRead(dane, ii, 500);
				if (dane[ii - 1] == (byte)TelnelixSTXProtocol.ETX) break;
				else System.Threading.Thread.Sleep(5);
			}
			if (dane[0] != (byte)TelnelixSTXProtocol.STX)
				throw new System.Exception(Lang.Brak_STX_w_odpowiedzi);
			if (dane[ii - 1] != (byte)TelnelixSTXProtocol.ETX)
				throw new System.Exception(Lang.Brak_ETX_w_odpowiedzi);
			return true;
		}
		/// <summary>
		/// Returns the data fields of the STX reply in dane. An empty data part gives one empty
		/// string, which callers treat as success.
		/// </summary>
		private static String [] split(byte [] buffer)
		{
			// Scans back past the cleared zero bytes to the last ETX. The post-decrement leaves ii
			// one below the ETX index.
			int ii = buffer.Length - 1;
			while(ii > 0 && buffer[ii--] != (byte)TelnelixSTXProtocol.ETX);
			if (ii < 2)
				throw new System.Exception(Lang.Bledne_dane_w_buforze_odczytu_STX);
			// Drops the four checksum bytes and decodes the text after FS, which is looked up as a
			// byte (Mono's cp852 decodes 0x1C as U+007F). Example: ETX at index 10 leaves ii = 9,
			// so with FS at 2 bytes 3 to 5 are decoded and split on GS.
			int fs = Array.IndexOf(buffer, (byte)TelnelixSTXProtocol.FS) + 1;
			String s = codePage.GetString(buffer, fs, ii - 3 - fs);
			String[] fields = s.Split(new char[] { (char)TelnelixSTXProtocol.GS });
			return fields;
		}
		/// <summary>
		/// Sends DIR and takes numerU from the 'A' field and the card label from the 'B' field. If
		/// either is missing, the first reply field is saved in bladK10 as the error code and false
		/// is returned.
		/// </summary>
		public static bool inicjowanieK10()
		{
			numerU = etykietaKarty = "";
			String[] fields;
			string[] headerFields = { (commandID++).ToString() };
			string[] dataFields = { "DIR" };
			SendSequenceEStx(headerFields, dataFields);
			if (receiveSTX())
			{
				fields = split(dane);
				foreach (string field in fields)
				{
					if (field.StartsWith("A"))
						numerU = field.Substring(1);
					else if (field.StartsWith("B"))
						etykietaKarty = field.Substring(1);
				}
			}
			else return false;
			if (numerU == "" || etykietaKarty == "")
			{
				bladK10 = fields[0];
				return false;
			}
			return true;
		}
		/// <summary>
		/// Error code saved by inicjowanieK10 and translated later by listujK10 through
		/// odpowiedzK10.
		/// </summary>
		static string bladK10 = "";
		/// <summary>
		/// Opens the port and initialises the card, then asks for the first entry with D1 and for
		/// each following entry with D0. The port stays open for pobierzPlikK10. A reply with one
		/// field or fewer ends the listing, and a field with an unexpected leading letter is
		/// treated as an error code and gives null.
		/// </summary>
		public static List<plikDanych> listujK10()
		{
			wyjscieRaportu = "";
			List<plikDanych> retu = new List<plikDanych>();
			otworzPort();

			try
			{
				String[]fields = null;
				inicjowanieK10();
				if (numerU == "" || etykietaKarty == "")
				{
					wyjscieRaportu = odpowiedzK10(bladK10);
					return null;
				}
				string[] headerFields = { (commandID++).ToString() };
				string[] dataFields = { "DPR", "D1" };
				SendSequenceEStx(headerFields, dataFields);
				while (true)
				{
					if (!receiveSTX()) break;
					if (cardReadingInfoDialog.zakoncz)
					{
						wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
						retu = null;
						break;
					}
					fields = split(dane);
					if (fields.Length <= 1) break;
					plikDanych p = new plikDanych();
					foreach (string s in fields)
					{
						if(s.Length > 0)
						switch (s[0])
						{
							// 'E' holds the decimal size, 'F' the date, which gets "20" put in
							// front, and 'G' is "G0" for a file or anything else for a directory.
							case 'E':
								p.rozmiar = long.Parse(s.Substring(1));
								break;
							case 'F':
								p.data = "20" + s.Substring(1);
								break;
							case 'G':
								p.typ = s == "G0" ? typPlik : typKatalog;
                                if (p.typ == typPlik)
                                    iloscPlikow++;
								break;
							case 'H':
								// For the K10 model the name carries one extra character after 'H'
								// that is skipped here and put back as "H0" in pobierzPlikK10. Its
								// '/' separators are also turned into '\\'.
								if(model == typ10_K10)
									p.nazwa = s.Substring(2).Replace('/','\\');
								else
									p.nazwa = s.Substring(1);
								break;
							default:
								wyjscieRaportu = odpowiedzK10(s);
								return null;
						}
					}
					retu.Add(p);
					// A new command number is used for every follow-up request.
					headerFields = new string[] { (commandID++).ToString() };
					dataFields = new string[] { "DPR", "D0" };
					SendSequenceEStx(headerFields, dataFields);
				}
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return null;
			}
			finally
			{
				opEnd = true;
			}
			return retu;
		}
		/// <summary>
		/// Needs the port left open by listujK10. It requests the file with D1 and then each
		/// further chunk with D0, appending the decoded bytes to danePliku until a reply of one
		/// empty field arrives. A single non-empty field is an error code that gets translated, and
		/// the method returns false.
		/// </summary>
		public static bool pobierzPlikK10(String sciezka, ref byte[] danePliku)
		{
			fileFunctions.loguj("Rozkaz pobrania pliku " + sciezka);
			opEnd = false;
			wyjscieRaportu = "";
			int len = 0;
			try
			{
				if (model == typ10_K10) {
					string[] headerFields = { (commandID++).ToString() };
					string[] dataFields = { "DFR", "D1", "H0" + sciezka };
					SendSequenceEStx(headerFields, dataFields);
				}
				else {
					string[] headerFields = { (commandID++).ToString() };
					string[] dataFields = { "DFR", "D1", "H" + sciezka };
					SendSequenceEStx(headerFields, dataFields);
				}
				while (true)
				{
					if (!receiveSTX()) { wyjscieRaportu = Lang.Blad_komunikacji; return false; }
					if (cardReadingInfoDialog.zakoncz)
					{
						wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
						return false;
					}
					String[] fields = split(dane);
					if (fields.Length == 1)
					{
						if (fields[0] == "")
							break;
						wyjscieRaportu = odpowiedzK10(fields[0]);
						return false;
					}
					// The second field, without its leading letter, is hex text decoded by
					// SoapHexBinary. Example: "A3F0" is 4 characters and gives 2 bytes. Text of
					// odd length throws and is caught below.
					String s = fields[1].Substring(1);
					System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary soap =
						System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary.Parse(s);
					Array.Copy(soap.Value, 0, danePliku, len, s.Length / 2);
					len += s.Length / 2;
					iloscBajtow += s.Length / 2;
					odczytano1Plik += s.Length / 2;
					string[] headerFields = new string[] { (commandID++).ToString() };
					string[] dataFields = new string[] { "DFR", "D0" };
					SendSequenceEStx(headerFields, dataFields);
				}
				return true;
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(sciezka + ";" + ex.ToString());
				return false;
			}
			finally
			{
				opEnd = true;
			}
		}
		/// <summary>
		/// Frame: 0x02, the payload, 0x03, then the checksum as two uppercase hex characters. The
		/// checksum starts at 0xFF and is XORed with every payload byte. Example: "ES" gives 0xFF ^
		/// 0x45 = 0xBA, then 0xBA ^ 0x53 = 0xE9, sent as 'E' '9'. Send errors go to bladPolaczenia
		/// and are not thrown.
		/// </summary>
		private static void SendSequenceDF5E(byte[] sequence)
		{
            try
            {
                byte sum = 0xFF;
                byte i;
                for (i = 0; i < sequence.Length; i++)
                    sum = (byte)(sum ^ sequence[i]);
                string s = sum.ToString("X2");
                byte[] c = new byte[sequence.Length + 4];
                c[0] = 0x02;

                int ii = 1;
                for (int j = 0; j < sequence.Length; j++)
                    c[ii++] = sequence[j];

                c[ii++] = 0x03;
                c[ii++] = (byte)s[0];
                c[ii++] = (byte)s[1];
                portWrite(c, 0, c.Length);

            }
            catch (Exception ex)
            {
                bladPolaczenia = ex.Message;
                fileFunctions.loguj(ex.ToString());
            }
		}
		/// <summary>
		/// Status of the last DF5e reply. "I1" or "D1" means success. On other statuses it holds
		/// four characters from byte 7 that odpowiedzDF5 translates.
		/// </summary>
		static string df5response = "";
		/// <summary>
		/// Length of the last DF5e reply, used by callers to size the payload slices taken from
		/// dane.
		/// </summary>
		static int dl = 0;
		/// <summary>
		/// Set before a receive whose command makes the device send a second frame. receiveDF5e
		/// then pauses 30 ms once after the first ETX and clears the flag.
		/// </summary>
		static bool czekajna2odpowiedz = false;
		/// <summary>
		/// Polls up to 200 times at 5 ms intervals. A reply is complete when the third byte from
		/// the end is ETX, followed by two checksum characters, and nothing more is pending. It
		/// checks the checksum, throwing on a mismatch or a bad frame, and returns true only for an
		/// "I1" or "D1" status.
		/// </summary>
		private static bool receiveDF5e()
		{
			Array.Clear(dane, 0, dane.Length);
			dl = 0;
			int i = 200;
			while (i-- > 0)
			{
				if (port.BytesToRead > 0)
					dl += portRead(dane, dl, 100);

				// If bytes are still pending after an apparent end, reading goes on and the end
				// test is made again against the longer reply.
				if (dl > 3 && dane[dl - 3] == 0x03)
				{
					if (czekajna2odpowiedz)
					{
						System.Threading.Thread.Sleep(30);
						czekajna2odpowiedz = false;
					}
					if(port.BytesToRead == 0)
						break;
				}
				System.Threading.Thread.Sleep(5);
			}
			// Recomputes the XOR from byte 1 up to the ETX and compares it with the two hex
			// characters after the ETX.
			if (dane[0] == 0x02 && dl > 3 && dane[dl - 3] == 0x03)
			{
				int ii = 1;
				byte crc = 0xff;
				while (dane[ii] != 0x03)
					crc ^= dane[ii++];
				String s = "" + (char)dane[ii + 1] + (char)dane[ii + 2];
				if (s != crc.ToString("X2"))
					throw new System.Exception(Lang.Bledna_suma_CRC);

				// Bytes 1 and 2 hold the status. For other statuses the error code is taken from
				// bytes 7 to 10 instead.
				df5response = enc.GetString(dane, 1, 2);
				switch (df5response)
				{
					case "I1":
					case "D1":
						return true;
				}
				df5response = enc.GetString(dane, 7, 4);
				return false;
			}
			else throw new System.Exception(Lang.Nieprawidlowy_format_odpowiedzi);
		}
		/// <summary>
		/// An "EC" handshake and a 'D' query that waits for a second frame. The payload from byte
		/// 7, dl − 10 characters long, holds the unique number up to the first space and then the
		/// label up to the next space. Example: "ABC123 LABEL1 rest" gives "ABC123" and "LABEL1".
		/// </summary>
		public static bool inicjowanieDF5e()
		{
			numerU = etykietaKarty = "";
			byte[] sequence = { (byte)'E', (byte)'C' };
			SendSequenceDF5E(sequence);
			if (receiveDF5e())
			{
				sequence = new byte[] { (byte)'D' };
				SendSequenceDF5E(sequence);
				czekajna2odpowiedz = true;

				if (receiveDF5e())
				{
					string s = enc.GetString(dane, 7, dl - 10);
					numerU = s.Substring(0, s.IndexOf(' ')).Trim();
					etykietaKarty = s.Substring(s.IndexOf(' ') + 1).Trim();
					etykietaKarty = etykietaKarty.Substring(0, etykietaKarty.IndexOf(' '));
				}
				else return false;
			}
			else return false;
			return true;
		}
		/// <summary>
		/// Opens the port and initialises the card. Then an "EC" handshake and an 'E' request give
		/// the first entry, and each later entry needs "EC" plus 'F'. The port stays open for
		/// pobierzPlikDf5e. A failed exchange ends the loop with the error text in wyjscieRaportu
		/// and returns the entries collected so far.
		/// </summary>
		public static List<plikDanych> listujDF5e()
		{
			wyjscieRaportu = "";
			List<plikDanych> retu = new List<plikDanych>();
			otworzPort();
			try
			{
				if (!inicjowanieDF5e()) { wyjscieRaportu = odpowiedzDF5(df5response); return null; }

				byte[] sequence = { (byte)'E', (byte)'C' };
				SendSequenceDF5E(sequence);
				if (receiveDF5e())
				{
					sequence = new byte[] { (byte)'E' };
					SendSequenceDF5E(sequence);

					if (receiveDF5e())
					{
						for (; ; )
						{
							if (cardReadingInfoDialog.zakoncz)
							{
								wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
								return null;
							}
							// Byte 7 is the entry kind. '0' ends the listing and '3' marks a file,
							// and any other value is a directory.
							if (dane[7] == (byte)'0') return retu;
							plikDanych p = new plikDanych();
							p.typ = dane[7] == '3' ? typPlik : typKatalog;
                            if (p.typ == typPlik) iloscPlikow++;
							// The size is 8 hex characters at bytes 8 to 15. Example: "00001000"
							// gives 4096. The date is the 14 characters that follow.
							p.rozmiar = Convert.ToInt32(enc.GetString(dane, 8, 8), 16);
							p.data = enc.GetString(dane, 16, 14);
							// The name runs from byte 30 up to the ETX. It is trimmed and loses
							// one leading '0'.
							p.nazwa = enc.GetString(dane, 30, dl - 33).Trim();
							if (p.nazwa.StartsWith("0"))
								p.nazwa = p.nazwa.Substring(1);
							retu.Add(p);
							sequence = new byte[] { (byte)'E', (byte)'C' };
							SendSequenceDF5E(sequence);

							if (receiveDF5e())
							{
								sequence = new byte[] { (byte)'F' };
								SendSequenceDF5E(sequence);
								czekajna2odpowiedz = true;
								if (!receiveDF5e()) break;
							}
							else
							{
								break;
							}
						}
						wyjscieRaportu = odpowiedzDF5(df5response);
					}
					else
						wyjscieRaportu = odpowiedzDF5(df5response);
				}
				else
					wyjscieRaportu = odpowiedzDF5(df5response);
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return null;
			}
			finally
			{
				opEnd = true;
			}
			return retu;
		}
		/// <summary>
		/// Needs the port left open by listujDF5e. An "ED" handshake is followed by a 'G' block
		/// holding the path, and each data chunk is then followed by an "EC" handshake and an 'H'
		/// request for the next one. It returns true when a reply's byte 7 is not '1', and false
		/// with the translated error when an exchange fails.
		/// </summary>
		public static bool pobierzPlikDf5e(string sciezka, ref byte[] danePliku)
		{
			opEnd = false;
			wyjscieRaportu = "";
			int index = 0;
			try
			{
				// A 201-byte block: 'G', then the path, padded with spaces to the end.
				byte[] func = new byte[201];
				for (int i = 1; i < func.Length; i++)
					func[i] = 0x20;
				func[0] = (byte)'G';

				for (int i = 0; i < sciezka.Length; i++)
					func[i + 1] = (byte)sciezka[i];

				byte[] sequence = { (byte)'E', (byte)'D' };
				SendSequenceDF5E(sequence);
				if (receiveDF5e())
				{

					SendSequenceDF5E(func);
					if (receiveDF5e())
					{
						for (; ; )
						{
							if (cardReadingInfoDialog.zakoncz)
							{
								wyjscieRaportu = Lang.Odczyt_zostal_przerwany;
								return false;
							}
							if (dane[7] != '1') return true;
							// The hex payload runs from byte 8 to the ETX, dl − 11 characters
							// long. Example: dl = 75 gives 64 hex characters, which become 32
							// bytes.
							String st = enc.GetString(dane, 8, dl - 11);
							System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary soap = System.Runtime.Remoting.Metadata.W3cXsd2001.SoapHexBinary.Parse(st);
							Array.Copy(soap.Value, 0, danePliku, index, st.Length / 2);
							index += st.Length / 2;
							iloscBajtow += st.Length / 2;
							odczytano1Plik += st.Length / 2;
							sequence = new byte[] { (byte)'E', (byte)'C' };
							SendSequenceDF5E(sequence);

							if (receiveDF5e())
							{
								sequence = new byte[] { (byte)'H' };
								SendSequenceDF5E(sequence);
								czekajna2odpowiedz = true;
								if (!receiveDF5e()) break;
							}
							else break;
						}
						wyjscieRaportu = odpowiedzDF5(df5response);
						return false;
					}
				}
				// The handshake or the file request was refused (e.g. no such file).
				wyjscieRaportu = odpowiedzDF5(df5response);
			}
			catch (System.Exception ex)
			{
				wyjscieRaportu = ex.Message;
				fileFunctions.loguj(ex.ToString());
				return false;
			}
			finally
			{
				opEnd = true;
			}
			return false;
		}
    }
}
