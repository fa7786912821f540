/*
 * The update check against the FTP server: the menu item, the monthly check started by Form1_Load
 * and the status label labelA. The server's file (adres) and account (login, haslo) come from the
 * settings; its date (MDTM) is compared with this version's date, the zip is downloaded, its
 * "64bit/bez ins" files are unpacked beside the program (the old ones renamed !!!!.N, which
 * Form1_Load deletes) and the program is started again with ASupd!!!.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        // The update file's ftp:// address and the account, from the settings: no server is built in.
        string adres = rejestr.odczytRejestru("adres");
        string login = rejestr.odczytRejestru("login");
        string haslo = rejestr.odczytRejestru("haslo");
        // This version's date (wersjaZDnia) as yyyyMMdd, the form of the server's MDTM date.
        string dataWersjiDoSprawdzenia = wersjaZDnia.Substring(6, 4) + wersjaZDnia.Substring(3, 2) + wersjaZDnia.Substring(0, 2);
        /// <summary>
        /// The background check sets jestAktualizacja when the server file is newer. aktualizuj
        /// then skips the date comparison and the question and goes straight to the download.
        /// jestBlad makes a click on labelA show podpowiedz as an error.
        /// </summary>
        bool jestAktualizacja, jestBlad;
        string podpowiedz;

        /// <summary>
        /// The background check may call this from another thread, so the method calls itself again
        /// through statusStrip1.Invoke when needed. A negative value shows a red "!", 1 a green "!"
        /// and 0 a blue "-". Any other value leaves the label as it is.
        /// </summary>
        private void ustawLabel(int color) {
            if (statusStrip1.InvokeRequired)
            {
                ustawLabelDelegate d = new ustawLabelDelegate(ustawLabel);
                statusStrip1.Invoke(d, new Object[] { color });
            }
            else
            {
                if (color < 0)
                {
                    labelA.BackColor = Color.Red;
                    labelA.Text = "!";
                }
                else if (color == 1)
                {
                    labelA.BackColor = Color.Green;
                    labelA.Text = "!";
                }
                else if (color == 0)
                {
                    labelA.BackColor = Color.Blue;
                    labelA.Text = "-";
                }
            }
        }

        /// <summary>
        /// An error comes first. Otherwise, a known update asks whether to download it, and with no
        /// update podpowiedz is shown as information.
        /// </summary>
        private void labelA_Click(object sender, EventArgs e)
        {
            if (jestBlad)
            {
                blad(podpowiedz);
                return;
            }
            if (jestAktualizacja)
            {
                if (pytanie(Lang.Jest_dostepna_aktualizacja_programuChcesz_ja_pobrac) == System.Windows.Forms.DialogResult.Yes)
                    aktualizuj();
            }
            else
                info(podpowiedz);
        }

        /// <summary>
        /// Records the check and clears jestAktualizacja, so aktualizuj compares dates and asks
        /// before downloading.
        /// </summary>
        private void sprawdźaktualizacjeToolStripMenuItem_Click(object sender, EventArgs e) {
            rejestr.zapiszSprawdzenie();
            jestAktualizacja = false;
            aktualizuj();
        }

        /// <summary>
        /// First asks for the file's date (MDTM), then its size (SIZE), and shows the splash. It
        /// downloads on a worker thread while this thread waits and keeps messages flowing. Then it
        /// unpacks the zip and restarts the program.
        /// </summary>
        private void aktualizuj() {

            FtpWebRequest reqFTP;
            FtpWebResponse response;
            string tmpFile = "";
            Stream responseStream = null;

            try {

                response = (FtpWebResponse)zapytanieFTP(WebRequestMethods.Ftp.GetDateTimestamp, 10000).GetResponse();
                responseStream = response.GetResponseStream();

                if (!jestAktualizacja) {
                    // The reply is a code, a space and a timestamp. Its first eight characters
                    // (yyyyMMdd) are compared as text with dataWersjiDoSprawdzenia; both are
                    // fixed-width digits, so text order is date order.
                    string[] tmp = response.StatusDescription.Split(new char[] { ' ' });
                    response.Close();
                    responseStream.Close();
                    // 213 is the FTP file-status reply, and any other code is reported to the
                    // user.
                    int i = int.Parse(tmp[0]);
                    if (i != 213) {
                        blad(Lang.Blad_odpowiedzi_z_serwera + " (" + i + ")");
                        Activate();
                        return;
                    }
                    
                    string dr = tmp[1].Trim().Substring(0, 8);
                    if (dr.CompareTo(dataWersjiDoSprawdzenia) <=0 ) {
                        info(Lang.Posiadasz_aktualna_wersje_programu);
                        Activate();
                        return;
                    }

                    if (pytanie(Lang.Jest_dostepna_nowsza_wersja_programuCzy_chcesz_ja_pobrac) == DialogResult.No) {
                        Activate();
                        return;
                    }
                }
 
                // The SIZE reply is "213 <bytes>". Its number sets the progress bar's maximum,
                // plus one.
                response = (FtpWebResponse)zapytanieFTP(WebRequestMethods.Ftp.GetFileSize, 10000).GetResponse();
                string[] rozmiary = response.StatusDescription.Split(new char[] { ' ' });
                response.Close();
                int statusCode = int.Parse(rozmiary[0]);
                if (statusCode != 213) {
                    blad(Lang.Blad_odpowiedzi_z_serwera + " (" + statusCode + ")");
                    Activate();
                    return;
                }
                
                response.Close();
                responseStream.Close();

                long liczbaBajtow = long.Parse(rozmiary[1]);
                
                // The splash runs on its own thread. These waits hold back ustawSplash until that
                // thread is running and the splash form exists.
                t1 = new Thread(new ThreadStart(pokazSplash));
                t1.Start();
                while (!t1.IsAlive) ;
                Thread.Sleep(200);
                while (!splash.Created) ;
                ustawSplash(Lang.Czekaj_trwa_pobieranie, 0, (int)liczbaBajtow + 1);
                Thread.Sleep(100);
                // comm.opEnd is the flag the download thread sets when it ends. The loop below
                // waits for it.
                comm.opEnd = false;

                // Copies the file with RETR into a temporary file in 32 KB blocks and moves the
                // progress after each block. It stops early when splash.koniec is set, which the
                // check after the wait reports as an interrupted update.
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
                    long pobrano = 0;
                    while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0) {
                        if (splash.koniec) break;
                        fs.Write(buffer, 0, read);
                        pobrano += read;
                        ustawSplash("", (int)pobrano, 0);
                        Application.DoEvents();
                    }

                    fs.Close();

                    try {
                        responseStream.Close();
                    } catch { }
                    try {
                        response.Close();
                    } catch { }
                    // Set only after the file and streams are closed, so the waiting thread goes
                    // on with a complete file.
                    comm.opEnd = true;
                }).Start();
                
            } catch (Exception exp) {
                // Failures in the MDTM or SIZE requests, or in starting the thread, are logged.
                // opEnd is set so nothing waits on it.
                fileFunctions.loguj(exp.ToString());
                comm.opEnd = true;
                blad(Lang.Blad_polaczenia_FTP + "\n" + exp.Message.Replace("zwrci", "zwróci"));
                Activate();
                return;
            }

            // Pumps messages while waiting so the window stays responsive during the download.
            while (!comm.opEnd){
                Application.DoEvents();
                Thread.Sleep(100);
            }

            if (splash.koniec) {
                info(Lang.Aktualizacja_zostala_przerwana);
                return;
            }

            if (!ionicZipExists()) {
                blad(Lang.Nie_mozna_zaktualizowac);
                Activate();
                return;
            }

            Ionic.Zip.ZipFile zf = Ionic.Zip.ZipFile.Read(tmpFile);
            // Extraction and the renames below use names relative to the program's folder.
            Directory.SetCurrentDirectory(Application.StartupPath);
            string aktualny = "";
            try {
                int index = 0;

                zf.FlattenFoldersOnExtract = true;

                foreach (Ionic.Zip.ZipEntry e in zf) {                    
                    // With folders flattened, only the part after the last '/' is used as the file
                    // name.
                    aktualny = e.FileName.Substring(e.FileName.LastIndexOf('/') + 1);

                    if (!e.IsDirectory) {
                        // An existing file that will be replaced is hidden and renamed !!!!.0,
                        // !!!!.1 and so on, in order, freeing its name for the new file. Entries
                        // outside "64bit/bez ins" are neither renamed nor extracted.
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
                blad(Lang.Blad_dekompresji + "\n" + exp.Message + " (" + aktualny + ")");
                Activate();
                // Removes a file named after the failing entry with ".tmp" added, if one exists.
                fileFunctions.skasujPlik(aktualny + ".tmp", false);
                return;
            }

            // reset runs on a foreground thread, so the process stays alive after Application.Exit
            // until that thread has started the new instance.
            zamknijSpl();
            info(Lang.Program_zostanie_zresetowany);
            new Thread(reset)
            {
                IsBackground=false
            }.Start();
            Application.Exit();
        }

        // A request about the update file, with the account from the settings.
        private FtpWebRequest zapytanieFTP(string metoda, int timeout) {
            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(adres);
            // KeepAlive false closes the connection after each request, and Proxy null makes the
            // request ignore the system proxy.
            reqFTP.KeepAlive = false;
            reqFTP.Timeout = timeout;
            reqFTP.Method = metoda;
            reqFTP.Credentials = new NetworkCredential(login, haslo);
            reqFTP.Proxy = null;
            return reqFTP;
        }

        private bool ionicZipExists() {
            if (!File.Exists(Application.StartupPath + "\\Ionic.Zip.dll")) {
                blad(Lang.Brak_biblioteki_IonicZipdll);
                Activate();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Waits in half-second steps for koniecZamykania before starting the program again with
        /// the ASupd!!! argument.
        /// </summary>
        private void reset() {
            while (!koniecZamykania) Thread.Sleep(500);
            Process.Start(Application.ExecutablePath, "ASupd!!!");
        }

        /// <summary>
        /// Makes the same MDTM request as aktualizuj but reports through labelA and podpowiedz
        /// instead of dialogs. A reply code other than 213 sets jestBlad but does not change the
        /// label.
        /// </summary>
        private void sprawdzAktualizacjeWTle() {

            FtpWebResponse response;
            Stream responseStream = null;

            try {
                response = (FtpWebResponse)zapytanieFTP(WebRequestMethods.Ftp.GetDateTimestamp, 20000).GetResponse();
                responseStream = response.GetResponseStream();

                string[] tmp = response.StatusDescription.Split(new char[] { ' ' });
                response.Close();
                responseStream.Close();


                int i = int.Parse(tmp[0]);
                if (i != 213) {
                    jestBlad = true;
                    podpowiedz = Lang.Blad_odpowiedzi_z_serwera + " (" + i + ")";
                    return;
                }

                // The check is recorded only after a 213 reply. Errors and exceptions leave it
                // unrecorded.
                rejestr.zapiszSprawdzenie();

                string dr = tmp[1].Trim().Substring(0, 8);
                if (dr.CompareTo(dataWersjiDoSprawdzenia) <= 0) {
                    ustawLabel(0);
                    podpowiedz = Lang.Posiadasz_aktualna_wersje_programu;
                    return;
                }

                jestAktualizacja = true;
                ustawLabel(1);
                podpowiedz = Lang.Jest_dostepna_aktualizacja;

            } catch (Exception exp) {
                // Any failure turns the label red, and its message becomes the text shown on
                // click.
                ustawLabel(-1);
                podpowiedz = exp.Message.Replace("zwrci", "zwróci");
                jestBlad = true;
                return;
            }
        }
    }
}
