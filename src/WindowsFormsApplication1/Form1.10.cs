using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1 {
    public partial class Form1 : Form {

        private void eksportTowarówToolStripMenuItem_Click(object sender, EventArgs e) {
            if (sprzedazLaczna.RowCount == 0) {
                blad("Brak danych do eksportu!");
                return;
            }

            using (itemPriceForm f = new itemPriceForm()) {
                if (f.ShowDialog(this) == DialogResult.OK) {
                    bool zeroweCeny = true;

                    if (f.cena != 0) {
                        zeroweCeny = false;
                    }

                    sfd.FileName = "towary.txt";

                    if (sfd.ShowDialog(this)==DialogResult.OK) {
                        string plik = "#1\r\n#\r\n#\r\n";
                        int numer = 1;
                        foreach (DataGridViewRow row in sprzedazLaczna.Rows) {
                            if (row.Visible) {
                                string kod = row.Cells[0].Value.ToString();
                                string cena;

                                if (zeroweCeny) {
                                    cena = "0";
                                } else {
                                    List<zmianaCeny> lista = (List<zmianaCeny>)listaZmianCen[kod];
                                    cena = lista[lista.Count - 1].cena.Replace(",", "");
                                }
                                plik += "$" + (numer++).ToString().PadLeft(5, '0') + "\t" + kod + "\t" + wszystkieStawki[kod] + "\t1\t3\t1\t0\t0000000000000\t" + cena + "\t0\t0\t0\t0\t0\t0\t0\r\n";
                            }
                        }

                        foreach (DataGridViewRow row in opakowaniaLacznie.Rows) {
                            if (row.Visible) {
                                string kod = row.Cells[0].Value.ToString();
                                string cena;
                                List<zmianaCeny> lista;

                                if (zeroweCeny) {
                                    cena = "0";
                                } else {
                                    lista = (List<zmianaCeny>)listaZmianCen[kod];
                                    cena = "1";
                                }
                                plik += "$" + (numer++).ToString().PadLeft(5, '0') + "\t" + kod + "\t7\t1\t3\t1\t0\t0000000000000\t" + cena + "\t1\t0\t0\t0\t0\t0\t0\r\n";
                            }
                        }

                        using (StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.GetEncoding("cp852"))) {
                            sw.Write(plik);
                            sw.Close();
                        }

                        info("Zapisano " + (--numer) + " poz.");
                    }
                }
            }
        }

        private void daneTowarow_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
                daneTowarow.CurrentCell = daneTowarow[0, e.RowIndex];
                menuHistoriiGodzinowej.Show(Control.MousePosition);
            }
        }

        private void menuHistoriiGodzinowej_Opening(object sender, CancelEventArgs e) {
            sprzedażToolStripMenuItem.Text = "Historia ceny dla towaru " + daneTowarow.CurrentRow.Cells[0].Value;
        }

        private void sprzedazLaczna_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0) {
                sprzedazLaczna.CurrentCell = sprzedazLaczna[0, e.RowIndex];
                menuHistoriiCalej.Show(Control.MousePosition);
            }
        }

        private void menuHistoriiCalej_Opening(object sender, CancelEventArgs e) {
            SprzedażCalaMenuSTrip.Text = "Historia ceny dla towaru " + sprzedazLaczna.CurrentRow.Cells[0].Value;
        }

        private void połaczToolStripMenuItem_Click(object sender, EventArgs e) {
            isConnected(true);
        }

        public bool isConnected(bool pokazForm) {
            if (connectDialog.polaczonyZKasaPrzezLAN && !lann.sck.Connected) {
                lann.closeSocket();
                connectDialog.polaczonyZKasaPrzezLAN = false;
            }

            if (!pokazForm) {
                if (connectDialog.polaczonyZKasa || connectDialog.polaczonyZKasaPrzezLAN) {
                    return true;
                }
            }

            using (connectDialog cd = new connectDialog(this)) {
                cd.ShowDialog(this);

                if (connectDialog.polaczonyZKasa || connectDialog.polaczonyZKasaPrzezLAN) {
                    if (connectDialog.polaczonyZKasa) statusPolaczenie.Text = comm.typPodlaczonejKasy + "/" + connectDialog.portPolaczenia + "/" + connectDialog.predkoscPolaczenia;
                    else statusPolaczenie.Text = comm.typPodlaczonejKasy + "/" + lann.ip + ":" + lann.port;
                    return true;
                } else {
                    statusPolaczenie.Text = "";
                    return false;
                }
            }
        }

        private void kopiaDanychToolStripMenuItem_Click(object sender, EventArgs e) {
            if (!isConnected(false)) {
                return;
            }

            try {
                fileWatcher.EnableRaisingEvents = false;

                using (dataBackupForm dbf = new dataBackupForm(this)) {
                    if (dbf.ShowDialog(this) == DialogResult.Yes) {
                        if (pytanie("Czy chcesz wczytać odczytane dane?") == DialogResult.No) {
                            return;
                        }

                        tSciezka.Text = dbf.sciezkaKopii;

                        string[] metryki = Directory.GetFiles(tSciezka.Text, "metryka.txt", SearchOption.AllDirectories);
                        if (metryki.Length == 1) {
                            try {
                                string[] plikMetryki = File.ReadAllText(metryki[0], Encoding.GetEncoding("ISO8859-2")).Split(new char[] { '\n' });
                                string etyk = "";
                                for (int i = 0; i < plikMetryki.Length; i++) {
                                    string l = plikMetryki[i];
                                    if (l.StartsWith("etykieta: ")) {
                                        try {
                                            etyk = l.Substring(l.IndexOf("EJ_")).Trim();
                                        } catch {
                                            etyk = l.Substring(l.IndexOf(':') + 1).Trim();
                                        }
                                        break;
                                    }
                                }

                                if (etyk != "") metrykaPoOdczycie = etyk;
                            } catch (Exception exp) {
                                fileFunctions.loguj(exp.ToString());
                                metrykaPoOdczycie = null;
                            }
                        }

                        if (!preanaliza(dbf.sciezkaKopii)) {
                            return;
                        }

                        if (pytanie("Wykonać odczyt danych zgodnie z ustawionymi filtrami?") == DialogResult.Yes) {
                            pOdczyt.PerformClick();
                        }
                    }
                }
            } finally {
                if (Directory.Exists(tSciezka.Text)) {
                    fileWatcher.Path = tSciezka.Text;
                    fileWatcher.EnableRaisingEvents = true;
                }
            }
        }

        private void menuStrip1_MenuActivate(object sender, EventArgs e) {

        }

        private void menuDoby_Opening(object sender, CancelEventArgs e) {

        }

        private void pomocMenuItem_Click(object sender, EventArgs e) {
            string s = Application.StartupPath + "\\as.chm";
            if (!File.Exists(s)) {
                blad("Brak pliku pomocy!");
                return;
            }
            Help.ShowHelp(this, s);
        }

        private void weryfikacjaKartyToolStripMenuItem_Click(object sender, EventArgs e) {
            if (listaDob.RowCount == 0) {
                blad("Brak danych do weryfikacji!");
                return;
            }

            if (!isConnected(false)) {
                return;
            }
            List<daneDoWeryfikacji> lista = new List<daneDoWeryfikacji>();
            
            foreach (DataGridViewRow dgr in listaDob.Rows)
            {
                daneDoWeryfikacji czyt = new daneDoWeryfikacji();
                czyt.numerDoby = dgr.Cells[0].Value.ToString();
                czyt.plik = dgr.Cells[3].Value.ToString();
                czyt.podpisPliku = (string)((object[])dgr.Cells[7].Value)[21];
                czyt.numerUnikatowy = dgr.Cells[2].Value.ToString();
                czyt.stanWeryfikacji = (CheckState)dgr.Cells[9].Value;
                lista.Add(czyt);
            }
            
            using (verifyForm vf = new verifyForm(lista))
            {
                vf.ShowDialog(this);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    listaDob[9, i].Value = vf.stanWeryfikacji[i];
                }
            }
           
        }

        public static string CalculateSHA1(string file) {

            using (SHA1CryptoServiceProvider SHA1Provider = new SHA1CryptoServiceProvider()) {
                byte[] dane = File.ReadAllBytes(file);
                if (comm.nowaWeryfikacja) {
                    for (int i = dane.Length - 35; i >= 0; i--) {
                        if (dane[i] == 10) {
                            Array.Resize<byte>(ref dane, i + 1);
                            break;
                        }
                    }
                }
                return BitConverter.ToString(SHA1Provider.ComputeHash(dane)).Replace("-", "");
            }
        }

        private void sprawdźaktualizacjeToolStripMenuItem_Click(object sender, EventArgs e) {
            rejestr.zapiszSprawdzenie();
            jestAktualizacja = false;
            aktualizuj();
        }

        private void aktualizuj() {

            FtpWebRequest reqFTP;
            FtpWebResponse response;
            string tmpFile = "";
            Stream responseStream = null;

            try {

                reqFTP = (FtpWebRequest)WebRequest.Create(adres);
                reqFTP.KeepAlive = false;
                reqFTP.Timeout = 10000;
                reqFTP.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                reqFTP.Credentials = new NetworkCredential(login, haslo);
                reqFTP.Proxy = null;
                response = (FtpWebResponse)reqFTP.GetResponse();
                responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream);

                if (!jestAktualizacja) {
                    string[] tmp = response.StatusDescription.Split(new char[] { ' ' });
                    response.Close();
                    responseStream.Close();
                    int i = int.Parse(tmp[0]);
                    if (i != 213) {
                        blad("Błąd odpowiedzi z serwera! (" + i + ")");
                        Activate();
                        return;
                    }
                    
                    string dr = tmp[1].Trim().Substring(0, 8);
                    if (dr.CompareTo(dataWersjiDoSprawdzenia) <=0 ) {
                        info("Posiadasz aktualną wersję programu");
                        Activate();
                        return;
                    }

                    if (pytanie("Jest dostępna nowsza wersja programu.\nCzy chcesz ją pobrać?") == DialogResult.No) {
                        Activate();
                        return;
                    }
                }
 
                reqFTP = (FtpWebRequest)WebRequest.Create(adres);
                reqFTP.KeepAlive = false;
                reqFTP.Timeout = 10000;
                reqFTP.Method = WebRequestMethods.Ftp.GetFileSize;
                reqFTP.Credentials = new NetworkCredential(login, haslo);
                reqFTP.Proxy = null;
                response = (FtpWebResponse)reqFTP.GetResponse();
                string[] rozmiary = response.StatusDescription.Split(new char[] { ' ' });
                response.Close();
                int statusCode = int.Parse(rozmiary[0]);
                if (statusCode != 213) {
                    blad("Błąd odpowiedzi z serwera! (" + statusCode + ")");
                    Activate();
                    return;
                }
                
                response.Close();
                responseStream.Close();

                long liczbaBajtow = long.Parse(rozmiary[1]);
                
                t1 = new Thread(new ThreadStart(pokazSplash));
                t1.Start();
                while (!t1.IsAlive) ;
                Thread.Sleep(200);
                while (!splash.Created) ;
                ustawSplash("Czekaj, trwa pobieranie...", 0, (int)liczbaBajtow + 1);
                Thread.Sleep(100);
                comm.opEnd = false;

                new Thread(delegate() {

                    reqFTP = (FtpWebRequest)WebRequest.Create(adres);
                    reqFTP.Timeout = 10000;
                    reqFTP.Method = "RETR";
                    reqFTP.Credentials = new NetworkCredential(login, haslo);
                    response = (FtpWebResponse)reqFTP.GetResponse();
                    responseStream = response.GetResponseStream();

                    tmpFile = Path.GetTempFileName();
                    FileStream fs = File.Create(tmpFile);
                    byte[] buffer = new byte[32768];
                    int read;
                    long propertion = 0;
                    while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0) {
                        if (splash.koniec) break;
                        fs.Write(buffer, 0, read);
                        propertion += read;
                        ustawSplash("", (int)propertion, 0);
                        Application.DoEvents();
                    }

                    fs.Close();

                    try {
                        responseStream.Close();
                    } catch { }
                    try {
                        response.Close();
                    } catch { }
                    comm.opEnd = true;
                }).Start();
                
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                comm.opEnd = true;
                blad("Błąd połączenia FTP:\n" + exp.Message.Replace("zwrci", "zwróci"));
                Activate();
                return;
            }

            while (!comm.opEnd){
                Application.DoEvents();
                Thread.Sleep(100);
            }

            if (splash.koniec) {
                info("Aktualizacja została przerwana");
                return;
            }

            if (!ionicZipExists()) {
                blad("Nie można zaktualizować!");
                Activate();
                return;
            }

            Ionic.Zip.ZipFile zf = Ionic.Zip.ZipFile.Read(tmpFile);
            Directory.SetCurrentDirectory(Application.StartupPath);
            string aktualny = "";
            try {
                int index = 0;

                zf.FlattenFoldersOnExtract = true;

                foreach (Ionic.Zip.ZipEntry e in zf) {                    
                    aktualny = e.FileName.Substring(e.FileName.LastIndexOf('/') + 1);

                    if (!e.IsDirectory) {
                        if (File.Exists(aktualny) && e.ToString().IndexOf("64bit/bez ins") >= 0) {
                            File.SetAttributes(aktualny, FileAttributes.Hidden);
                            File.Move(aktualny, "!!!!." + (index++));
                        }

                        if (e.ToString().IndexOf("64bit/bez ins") >= 0) {
                            e.Extract(Application.StartupPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                }
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                blad("Błąd dekompresji:\n" + exp.Message + " (" + aktualny + ")");
                Activate();
                fileFunctions.skasujPlik(aktualny + ".tmp", false);
                return;
            }

            zamknijSpl();
            info("Program zostanie zresetowany");
            new Thread(reset)
            {
                IsBackground=false
            }.Start();
            Application.Exit();
        }

        private bool ionicZipExists() {
            if (!File.Exists(Application.StartupPath + "\\Ionic.Zip.dll")) {
                blad("Brak biblioteki Ionic.Zip.dll!");
                Activate();
                return false;
            }

            return true;
        }

        private void reset() {
            while (!koniecZamykania) Thread.Sleep(500);
            Process.Start("Analiza sprzedazy.exe", "ASupd!!!");
        }

        private void numer1_ValueChanged(object sender, EventArgs e) {
            numer2.Minimum = numer1.Value;
        }

        private void data1_ValueChanged(object sender, EventArgs e) {
            data2.MinDate = data1.Value;
        }

        private void numer1_Validating(object sender, CancelEventArgs e) {
            numer1.Text = numer1.Value.ToString();
        }

        private void numer2_Validating(object sender, CancelEventArgs e) {
            numer2.Text = numer2.Value.ToString();
        }

        private void checkA() {

            FtpWebRequest reqFTP;
            FtpWebResponse response;
            Stream responseStream = null;

            try {
                reqFTP = (FtpWebRequest)WebRequest.Create(adres);
                reqFTP.KeepAlive = false;
                reqFTP.Timeout = 20000;
                reqFTP.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                reqFTP.Credentials = new NetworkCredential(login, haslo);
                reqFTP.Proxy = null;
                response = (FtpWebResponse)reqFTP.GetResponse();
                responseStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(responseStream);

                string[] tmp = response.StatusDescription.Split(new char[] { ' ' });
                response.Close();
                responseStream.Close();


                int i = int.Parse(tmp[0]);
                if (i != 213) {
                    jestBlad = true;
                    podpowiedz = "Błąd odpowiedzi z serwera! (" + i + ")";
                    return;
                }

                rejestr.zapiszSprawdzenie();

                string dr = tmp[1].Trim().Substring(0, 8);
                if (dr.CompareTo(dataWersjiDoSprawdzenia) <= 0) {
                    ustawLabel(0);
                    podpowiedz = "Posiadasz aktualną wersję programu";
                    return;
                }

                jestAktualizacja = true;
                ustawLabel(1);
                podpowiedz = "Jest dostępna aktualizacja";

            } catch (Exception exp) {
                ustawLabel(-1);
                podpowiedz = exp.Message.Replace("zwrci", "zwróci");
                jestBlad = true;
                return;
            }
        }

        

    }


}
