// Connecting to the register: the connect dialog through Form1, one test per family
// through comm / lann against the stand-in (stubs/kasa.py serving tests/data/karta), and the
// framings and checksums. The serial families need the test run started with
// LD_PRELOAD=<repo>/stubs/ptyshim.so (Mono's SerialPort cannot open a pty without it).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>The stand-in on a serial line (by default /dev/ttyS16), started for one family, serving tests/data/karta.</summary>
    sealed class Kasa : IDisposable
    {
        public const string Port = "/dev/ttyS16";
        public static readonly string Karta = Path.Combine(Ui.Repo, "tests", "data", "karta");
        readonly Process p;
        readonly string port, opcja;

        public Kasa(string rodzina, string wiecej = "", string port = Port)
        {
            this.port = port;
            opcja = rodzina == "df5e" ? "df5e" : "kasyESC";
            Assert.True((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").Contains("ptyshim"), "run the tests with LD_PRELOAD=" + Ui.Repo + "/stubs/ptyshim.so");
            p = Process.Start(new ProcessStartInfo("bash", "stubs/serial.sh --port " + port + " --side /tmp/kasa-pty-" + Path.GetFileName(port) + " --family " + rodzina + " --root " + Karta + " " + wiecej)
                { WorkingDirectory = Ui.Repo, UseShellExecute = false, RedirectStandardError = true });
            string linia, wszystko = "";
            while ((linia = p.StandardError.ReadLine()) != null && !linia.StartsWith("kasa.py:")) wszystko += linia + "\n";
            Assert.True(linia != null, wszystko);
        }

        /// <summary>Connects through Fiskalne > Połącz..., choosing the port in the dialog.</summary>
        public void Polacz(Form1 f, Okna okna)
        {
            Func<Form, bool> inne = okna.Obsluz;
            okna.Obsluz = o =>
            {
                if (!(o is connectDialog)) return inne != null && inne(o);
                Ui.Polacz(o, () =>
                {
                    // the direct tab, the family's option, the port and 9600 (other tests' choices are kept in rejestr)
                    Ui.Pole<TabControl>(o, "taby").SelectedIndex = 0;
                    Ui.Pole<RadioButton>(o, opcja).Checked = true;
                    Ui.Pole<ComboBox>(o, "cPorty").SelectedItem = port;
                    Ui.Pole<ComboBox>(o, "cPredkosc").Text = "9600";
                });
                return true;
            };
            connectDialog.polaczonyZKasa = connectDialog.polaczonyZKasaPrzezLAN = false;
            // comm reads the unique number 200 ms after asking: on a loaded machine, ask once more
            for (int i = 0; i < 2 && !connectDialog.polaczonyZKasa; i++)
                Ui.Kliknij(f, "połaczToolStripMenuItem_Click");
            okna.Obsluz = inne;
            Assert.True(connectDialog.polaczonyZKasa, okna.Wszystkie);
            okna.Teksty.Clear();
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + p.Id).WaitForExit();
            p.WaitForExit(5000);
        }
    }

    public class KasaTests
    {
        static readonly Type lann = typeof(comm).Assembly.GetType("AnalizaSprzedazy.lann");

        /// <summary>Connects over the serial line as the connect dialog does; returns the device type.</summary>
        static string Polacz(int typ)
        {
            connectDialog.polaczonyZKasaPrzezLAN = connectDialog.polaczonyZKasaPrzezWifi = comm.stxNaRS = false;
            connectDialog.portPolaczenia = Kasa.Port;
            connectDialog.predkoscPolaczenia = "9600";
            connectDialog.typProtokolu = typ;
            comm.numerUnikatowyUrzadzenia = null;
            comm.polaczZkasa(Kasa.Port, 9600, typ);
            Assert.True(comm.numerUnikatowyUrzadzenia == "ABC12345678", comm.typPodlaczonejKasy + " " + comm.bladPolaczenia);
            connectDialog.numerUnikatowy = comm.numerUnikatowyUrzadzenia;
            return comm.typPodlaczonejKasy;
        }

        static string Data(string plik)
        {
            return File.GetLastWriteTime(Path.Combine(Kasa.Karta, "dziennik", plik)).ToString("yyyyMMddHHmmss");
        }

        [Fact]
        public void PolaczZMenuPokazujeKaseWPaskuStanu()
        {
            using (Kasa kasa = new Kasa("esc"))
            using (Okna okna = new Okna())
            {
                Form1 okno = Ui.Start();
                kasa.Polacz(okno, okna);
                Assert.True("Jota E 4095 PLU/" + Kasa.Port + "/9600" == Ui.Pole<ToolStripStatusLabel>(okno, "statusPolaczenie").Text, okna.Wszystkie);
                Assert.Equal("Numer unikatowy: ABC12345678", okno.pobierzStatus());
                Assert.True(okno.isConnected(false));
                connectDialog.polaczonyZKasa = false;
                Ui.Zamknij(okno);
            }
        }

        [Fact]
        public void KasaEPrzezRS()
        {
            using (new Kasa("esc"))
            {
                Assert.Equal("Jota E 4095 PLU", Polacz(comm.typEsc));
                Assert.False(Form1.drukarka("ABC12345678"));
                List<comm.plikDanych> lista = comm.listujKasaE();
                comm.zamknijPort();
                Assert.True(lista != null, comm.wyjscieRaportu);
                Assert.Equal(Data("0001.dat"), lista.Single(x => x.nazwa.EndsWith("0001.dat")).data);
            }
        }

        [Fact]
        public void MeraPrzezRS()
        {
            using (new Kasa("mera"))
            {
                Assert.Equal("Mera E", Polacz(comm.typEsc));
                Assert.True(Form1.drukarka("ABC12345678"));
                Assert.False(Form1.drukarka("XYZ00000000"));
            }
        }

        [Fact]
        public void K10IZetaPrzezRS()
        {
            using (new Kasa("stx"))
            {
                Assert.Equal("K10", Polacz(comm.typK10));
                // day 1's signature, verified by the register
                Assert.True(comm.weryfikacjaDoby(Form1.CalculateSHA1(Path.Combine(Kasa.Karta, "dziennik", "0001.dat")), "", "1", true), comm.wyjscieRaportu);
                Assert.True(comm.verOK, comm.wyjscieRaportu);
            }
            Assert.Equal(147, comm.model);
            Assert.True(Form1.kopiaK10("K10"));
            Assert.True(Form1.kopiaK10("ZETA"));
            Assert.False(Form1.kopiaK10("Jota E"));
            // a Zeta answers the ESC identification and is then asked over STX
            using (new Kasa("stx", "--model 150"))
                Assert.Equal("Telnelix Zeta", Polacz(comm.typEsc));
            Assert.True(comm.stxNaRS && comm.nowaWeryfikacja);
        }

        [Fact]
        public void DF5ePrzezRS()
        {
            comm.plikDanych dat;
            byte[] bajty;
            using (new Kasa("df5e"))
            {
                Assert.Equal("DF5e", Polacz(comm.typDF5e));
                List<comm.plikDanych> lista = comm.listujDF5e();
                Assert.True(lista != null, comm.wyjscieRaportu);
                dat = lista.Single(x => x.nazwa.EndsWith("0001.dat"));
                Assert.Equal(Data("0001.dat"), dat.data);
                bajty = new byte[dat.rozmiar];
                Assert.True(comm.pobierzPlikDf5e("0" + dat.nazwa, ref bajty), comm.wyjscieRaportu);
                Assert.Equal(File.ReadAllBytes(Path.Combine(Kasa.Karta, "dziennik", "0001.dat")), bajty);
                // the device's answer to a missing file is an error, not an empty file
                Assert.False(comm.pobierzPlikDf5e("0:\\brak.dat", ref bajty));
                Assert.Equal("Błąd otwarcia pliku", comm.wyjscieRaportu);
                comm.zamknijPort();
            }
            // the card taken out after the first chunk: the handshake for the next one fails, and
            // the cut file is not reported as read
            using (new Kasa("df5e", "--pull-card-after 256"))
            {
                Polacz(comm.typDF5e);
                Assert.True(comm.listujDF5e() != null, comm.wyjscieRaportu);
                Assert.False(comm.pobierzPlikDf5e("0" + dat.nazwa, ref bajty));
                Assert.Equal("Brak karty", comm.wyjscieRaportu);
                comm.zamknijPort();
            }
        }

        [Fact]
        public void KasaEPrzezLAN()
        {
            byte[] bajty = new byte[10];
            using (new KasaLAN(Kasa.Karta))
            {
                Assert.True((bool)Ui.Wywolaj(lann, "openSocket", "127.0.0.1", KasaLAN.Port));
                Ui.Wywolaj(lann, "autoryzuj", KasaLAN.Haslo, 0, 9600);
                Assert.True((bool)Ui.Wywolaj(lann, "typKasy") && (bool)Ui.Wywolaj(lann, "numerUnik"), comm.wyjscieRaportu);
                Assert.Equal("Jota E 4095 PLU", comm.typPodlaczonejKasy);
                Assert.Equal("ABC12345678", comm.numerU);
                // a missing file: the register's extended error, not an empty file
                Assert.False((bool)Ui.Wywolaj(lann, "pobierzPlikKasaE", ":\\brak.dat", bajty));
                Assert.Contains(Lang.Podany_plik_nie_istnieje, comm.wyjscieRaportu);
                Ui.Wywolaj(lann, "openSocket", "127.0.0.1", KasaLAN.Port);
                Ui.Wywolaj(lann, "autoryzuj", "ZLEHASLO", 0, 9600);
                Assert.StartsWith(Lang.Blad_autoryzacji_nieprawidlowe_kaslo, (string)Ui.Wywolaj(lann, "pokazStatus"));
            }
            Assert.False((bool)Ui.Wywolaj(lann, "openSocket", "127.0.0.1", KasaLAN.Port));
        }

        [Fact]
        public void RamkiISumyKontrolne()
        {
            // Crc16 is CRC-16/ARC: its check value, as the STX frame carries it and as lann's bytes
            Type crc = typeof(comm).Assembly.GetType("AnalizaSprzedazy.Crc16");
            Assert.Equal("BB3D", Encoding.ASCII.GetString((byte[])Ui.Wywolaj(crc, "ComputeChecksumBytes", Encoding.ASCII.GetBytes("123456789"))));
            Assert.Equal(0x3D, Ui.Pole<byte>(crc, "crc_l"));
            Assert.Equal(0xBB, Ui.Pole<byte>(crc, "crc_h"));

            // an STX reply: the fields after FS (0x1C) split on GS
            byte[] odpowiedz = new byte[2048];
            Encoding.ASCII.GetBytes("\x02" + "1\x1c" + "BK10\x1d" + "C147" + "1A8D\x03").CopyTo(odpowiedz, 0);
            Assert.Equal(new[] { "BK10", "C147" }, (string[])Ui.Wywolaj(typeof(comm), "split", odpowiedz));

            // the LAN request ESC FE on channel 1: length, header, 7-bit packing and CRC
            Ui.Pole<List<byte>>(lann, "daneDoWysylki").AddRange(new byte[] { 0x20, 0x04, 0, 0, 0x1B, 0xFE });
            Ui.Wywolaj(lann, "konwertujdane");
            Assert.Equal("45-4C-5A-41-42-81-8B-A0-84-80-80-9B-FE-C0-C7-90", BitConverter.ToString(Ui.Pole<byte[]>(lann, "data")));

            // the LAN reply ACK, model 154, version 1: unpacked and its CRC checked, a wrong CRC refused
            byte[] ramka = { 0x45, 0x4C, 0x5A, 0x41, 0x42, 0x88, 0x8A, 0x80, 0x86, 0x9A, 0x81, 0x80, 0xA1, 0xC0, 0x9D };
            Ui.Ustaw(lann, "bytesGot", ramka);
            Assert.True((bool)Ui.Wywolaj(lann, "dekodujDane", true));
            Assert.Equal(new byte[] { 0x0A, 0, 6, 154, 1, 0 }, Ui.Pole<List<byte>>(lann, "daneOdebrane").ToArray());
            ramka[14] ^= 1;
            Assert.False((bool)Ui.Wywolaj(lann, "dekodujDane", true));
        }
    }
}
