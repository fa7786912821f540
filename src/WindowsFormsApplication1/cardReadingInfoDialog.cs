/*
 * Copies a fiscal register's electronic journal into a backup tree named after the card's unique
 * number and label, running the whole session inside the form's Shown handler on the UI thread.
 * Each register call (listing, then one call per file) runs on a worker thread, while the UI
 * thread polls the shared comm.opEnd flag, pumping messages and redrawing progress between sleeps.
 * An incremental read compares each local file's timestamp and size with the register's entry; a
 * full read takes every entry. Text drawn over the progress bars is stored in info/infoPlik so the
 * Paint handler can redraw it. The button's caption tells the click handler whether to cancel or
 * close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace WindowsFormsApplication1
{
    public partial class cardReadingInfoDialog : Form
    {
        /// <summary>
        /// Called with empty strings in the Load handler, which turns off visual styles for the
        /// progress bars so their ForeColor and BackColor from the designer are drawn.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme")]
        private extern static int SetWindowTheme(IntPtr hwnd, string appname, string idlist);

        /// <summary>
        /// Drawing surfaces taken from the two progress bars with CreateGraphics; they stay null
        /// until Shown creates them, and Paint checks for that.
        /// </summary>
        private Graphics gr, grPlik;

        private Font czcionka = new Font("Times New Roman", 18, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Last text drawn over the overall and per-file bars, kept so Paint can draw it again
        /// after a repaint erases it.
        /// </summary>
        private string info = "", infoPlik = "";
        private int percent;

        public string sciezkaKopii;

        /// <summary>
        /// Cancel flag set by the button; it is static, so it is shared by every instance of the
        /// dialog. It is checked only at the top of each file iteration, so the file in progress
        /// always finishes first.
        /// </summary>
        public static bool zakoncz;
        /// <summary>
        /// True copies every entry; false copies only files that are missing or differ, and
        /// directories that are missing.
        /// </summary>
        private bool pelnyOdczyt;

        public cardReadingInfoDialog(bool typOdczytu, string sciezka)
        {
            InitializeComponent();

            pelnyOdczyt = typOdczytu;
            sciezkaKopii = sciezka;
            zakoncz = false;
        }

        /// <summary>
        /// Runs the whole read synchronously. Every exit path, including the early returns below,
        /// goes through the finally block, which closes the port and turns the button into a close
        /// button.
        /// </summary>
        private void cardReadingInfoDialog_Shown(object sender, EventArgs e)
        {
            // The backup root must exist before the working directory is switched into it; if it
            // can't be created, the dialog closes without touching the register.
            if (!Directory.Exists(sciezkaKopii))
            {
                try
                {
                    Directory.CreateDirectory(sciezkaKopii);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Brak katalogu " + sciezkaKopii + " i nie można go utworzyć:\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();

                    return;
                }
            }

            rtb.Text = "";

            int iloscPlikow = 0;

            try
            {
                string s = comm.typPodlaczonejKasy;

                // Connection details are added only for protocol 0, using the serial port and
                // speed or the LAN address, depending on which connection is active.
                if (comm.typProtokolu == 0)
                {
                    if (connectDialog.polaczonyZKasa)
                        s += "; " + connectDialog.portPolaczenia + "; " + connectDialog.predkoscPolaczenia + "b/s";
                    else
                        if (connectDialog.polaczonyZKasaPrzezLAN)
                        s += "; " + lann.ip + ":" + lann.port;
                }

                DateTime t1 = DateTime.Now;

                loguj("Rozpoczęto pobieranie danych z kopii elektronicznej: " + s, true);

                gr = progressBarCalosc.CreateGraphics();
                grPlik = progressBarPlik.CreateGraphics();

                info = "Pobieram listę plików...";

                loguj("Rozpoczęto pobieranie listy plików", false);

                // Centres the text on the overall bar by subtracting half the measured string size
                // from the bar's centre; the extra 2 pixels lift it slightly.
                gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));

                progressBarCalosc.Update();
                // Pumps messages so the text and the log are shown before the UI thread starts
                // waiting on the worker.
                Application.DoEvents();

                // Protocol 0 is served by two routines; a register type string containing "Mera"
                // in any case picks the Mera variant.
                bool cbJest = comm.typProtokolu == 0 && comm.typPodlaczonejKasy.IndexOf("Mera", StringComparison.InvariantCultureIgnoreCase) >= 0;

                List<comm.plikDanych> listaNazw = null;
                bool listaGotowa = false;

                // Shared comm state is reset before the worker starts, so the polling loop below
                // doesn't see a stale finished flag or count from an earlier run.
                comm.iloscPlikow = 0;
                comm.opEnd = false;
                comm.wyjscieRaportu = "";

                switch (comm.typProtokolu)
                {
                    case 2:
                        new Thread(delegate()
                            {
                                listaNazw = comm.listujDF5e();
                                listaGotowa = true;
                            }
                        ).Start();

                        break;

                    case 1:
                        new Thread(delegate()
                            {
                                listaNazw = comm.listujK10();
                                listaGotowa = true;
                            }
                        ).Start();

                        break;

                    case 0:
                        if (cbJest)
                            new Thread(delegate()
                                {
                                    listaNazw = comm.listujMeraE();
                                    listaGotowa = true;
                                }
                            ).Start();
                        else
                            new Thread(delegate()
                                {
                                    listaNazw = comm.listujKasaE();
                                    listaGotowa = true;
                                }
                            ).Start();

                        break;
                }

                // Polls every 300 ms and shows the running count of names; the loop ends only once
                // comm.opEnd is true and the worker has stored listaNazw, and only after that is
                // listaNazw read.
                while (true)
                {
                    lNazwa.Text = "Pobrano nazw plików: " + comm.iloscPlikow;

                    Application.DoEvents();

                    Thread.Sleep(300);

                    if (comm.opEnd && listaGotowa)
                        break;
                }

                lNazwa.Text = "Pobrano nazw plików: " + comm.iloscPlikow;

                // A null or empty list counts as a failure. Over LAN, an empty report text is
                // replaced with the LAN status so the message box has something to show.
                if ((listaNazw == null) || (listaNazw.Count == 0))
                {
                    if (connectDialog.polaczonyZKasaPrzezLAN && (comm.wyjscieRaportu == ""))
                        comm.wyjscieRaportu = lann.pokazStatus();

                    MessageBox.Show(this, comm.wyjscieRaportu, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    loguj(comm.wyjscieRaportu, true);

                    return;
                }

                loguj("Zakończono pobieranie listy plików", false);

                // If either the unique number or the card label came back empty, no folders are
                // created and nothing is written.
                if ((comm.numerU == "") || (comm.etykietaKarty == ""))
                {
                    lNazwa.Text = "";
                    loguj("Karta nie zawiera jeszcze prawidłowych danych do odczytu", true);

                    return;
                }

                loguj("Etykieta karty: " + comm.etykietaKarty + "; Numer unikatowy: " + comm.numerU, false);

                // Changes the process-wide current directory step by step: backup root, then
                // numerU, then etykietaKarty. Each name is first checked by sciezkaWKatalogu,
                // which throws if it would leave the current folder.
                Directory.SetCurrentDirectory(sciezkaKopii);

                sciezkaWKatalogu(Directory.GetCurrentDirectory(), comm.numerU);

                if (!Directory.Exists(comm.numerU))
                {
                    loguj("Tworzę katalog " + comm.numerU, false);

                    Directory.CreateDirectory(comm.numerU);
                }

                Directory.SetCurrentDirectory(comm.numerU);

                sciezkaWKatalogu(Directory.GetCurrentDirectory(), comm.etykietaKarty);

                if (!Directory.Exists(comm.etykietaKarty))
                {
                    loguj("Tworzę katalog " + comm.etykietaKarty, false);

                    Directory.CreateDirectory(comm.etykietaKarty);
                }

                Directory.SetCurrentDirectory(comm.etykietaKarty);

                string katalogKopii = Directory.GetCurrentDirectory();

                long sumaRozmiarow = 0;
                long sumaRozmiarowAktualnych = 0;
                string zapisZ = " z ";

                List<comm.plikDanych> aktualne = new List<comm.plikDanych>();

                // The total size covers every listed entry and is used only in the log line.
                foreach (comm.plikDanych p in listaNazw)
                    sumaRozmiarow += p.rozmiar;

                int iloscPlikowAktualnych = 0;

                if (!pelnyOdczyt)
                {
                    // Only type 0 entries are compared and counted as files. Other entries
                    // (handled below as directories) are queued only when their folder is missing,
                    // and they add nothing to the file count or the byte total.
                    foreach (comm.plikDanych p in listaNazw)
                        if (p.typ == 0)
                        {
                            // The first two characters of the register's name are dropped to get
                            // the path relative to the label folder.
                            string nazwa = sciezkaWKatalogu(katalogKopii, p.nazwa.Substring(2));

                            if (File.Exists(nazwa))
                            {
                                DateTime dt = File.GetLastWriteTime(nazwa);
                                // Builds the local write time in the same 14-digit
                                // year-month-day-hour-minute-second form as p.data, so a plain
                                // string comparison tells whether the file was last stamped with
                                // the register's time.
                                string pomoc = String.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                                bool ok = p.data == pomoc;

                                if (!ok)
                                {
                                    // Characters 8–9 are the hour. If the hours differ by exactly
                                    // one (for example 12 against 13), the file is accepted, and
                                    // its times are reset to the register's value so the next run
                                    // matches exactly. All other digits must be equal for this
                                    // check.
                                    if (p.data.Substring(0, 8) == pomoc.Substring(0, 8) && p.data.Substring(10) == pomoc.Substring(10) && Math.Abs(int.Parse(p.data.Substring(8, 2)) - int.Parse(pomoc.Substring(8, 2))) == 1)
                                    {
                                        ok = true;

                                        DateTime kasa = new DateTime(int.Parse(p.data.Substring(0, 4)), int.Parse(p.data.Substring(4, 2)), int.Parse(p.data.Substring(6, 2)), int.Parse(p.data.Substring(8, 2)), int.Parse(p.data.Substring(10, 2)), int.Parse(p.data.Substring(12, 2)));

                                        File.SetAttributes(nazwa, FileAttributes.Archive);

                                        File.SetLastAccessTime(nazwa, kasa);
                                        File.SetLastWriteTime(nazwa, kasa);
                                    }
                                }

                                // An accepted timestamp still triggers a download when the local
                                // length differs from the size the register reports.
                                if (!ok || (new FileInfo(nazwa).Length != p.rozmiar))
                                {
                                    aktualne.Add(p);
                                    sumaRozmiarowAktualnych += p.rozmiar;
                                    iloscPlikowAktualnych++;
                                }
                            }
                            else
                            {
                                aktualne.Add(p);
                                sumaRozmiarowAktualnych += p.rozmiar;
                                iloscPlikowAktualnych++;
                            }
                        }
                        else
                        {
                            string nazwa = sciezkaWKatalogu(katalogKopii, p.nazwa.Substring(2));

                            if (!Directory.Exists(nazwa))
                                aktualne.Add(p);
                        }
                }
                else
                {
                    // A full read reuses the register's list and totals unchanged.
                    aktualne = listaNazw;
                    sumaRozmiarowAktualnych = sumaRozmiarow;
                    iloscPlikowAktualnych = comm.iloscPlikow;
                }

                // Counts from 100 to 199 take " ze " instead of " z " in the progress text, for
                // example "plik 5 ze 150".
                if ((iloscPlikowAktualnych >= 100) && (iloscPlikowAktualnych < 200))
                    zapisZ = " ze ";

                loguj("Wszystkich plików: " + comm.iloscPlikow + ", rozmiar " + String.Format("{0:# ### ### ##0} {1}", sumaRozmiarow, bytes(sumaRozmiarow)), false);

                // An empty queue means the backup already matches, so no register file call is
                // made.
                if (aktualne.Count == 0)
                {
                    loguj("Kopia danych jest aktualna", true);
                    info = "Kopia jest aktualna";
                    Refresh();
                }
                else
                {
                    loguj("Plików do pobrania: " + iloscPlikowAktualnych + ", rozmiar " + String.Format("{0:# ### ### ##0} {1}", sumaRozmiarowAktualnych, bytes(sumaRozmiarowAktualnych)), false);

                    // Progress values are kept in tens of bytes; for 12 345 bytes the maximum is
                    // 1234. If only directories are queued, the maximum is 0, and the loop below
                    // falls back to drawing "100 %".
                    progressBarCalosc.Maximum = (int)(sumaRozmiarowAktualnych / 10);

                    zakoncz = false;
                    bPrzerwijOdczyt.Text = "&Przerwij";

                    Application.DoEvents();

                    // comm.iloscBajtow is reset here and then read as the running byte count for
                    // the whole session; it feeds both the overall bar and the time estimate.
                    comm.iloscBajtow = 0;

                    // t2 counts polling ticks across all files, so the time estimate is refreshed
                    // every third tick (about every 1.5 s) and not restarted per file.
                    int nrPlikuDoPobrania = 0, t2 = 0;

                    DateTime czasStart = DateTime.Now;

                    foreach (comm.plikDanych p in aktualne)
                    {
                        if (zakoncz)
                            break;

                        Application.DoEvents();

                        // Directories are created if missing and given the register's time;
                        // failures to set the times are ignored so the read can go on.
                        if (p.typ == 1)
                        {
                            string katalog = sciezkaWKatalogu(katalogKopii, p.nazwa.Substring(2));

                            if (!Directory.Exists(katalog))
                            {
                                Directory.CreateDirectory(katalog);
                                loguj("Tworzę katalog " + katalog, false);
                            }

                            DateTime kasa = new DateTime(int.Parse(p.data.Substring(0, 4)), int.Parse(p.data.Substring(4, 2)), int.Parse(p.data.Substring(6, 2)), int.Parse(p.data.Substring(8, 2)), int.Parse(p.data.Substring(10, 2)), int.Parse(p.data.Substring(12, 2)));

                            try
                            {
                                Directory.SetLastAccessTime(katalog, kasa);
                                Directory.SetLastWriteTime(katalog, kasa);
                            }
                            catch
                            {
                            }
                        }
                        else if (p.typ == 0)
                        {
                            // Display name: the text after the last backslash, or after the last
                            // slash if that text still holds a colon. For "0:/dir/f.bin" there is
                            // no backslash, so the whole string is taken; it contains ':', so the
                            // result is "f.bin".
                            string nazwa = p.nazwa.Substring(p.nazwa.LastIndexOf('\\') + 1);

                            if (nazwa.IndexOf(':') >= 0)
                                nazwa = p.nazwa.Substring(p.nazwa.LastIndexOf('/') + 1);

                            comm.odczytano1Plik = 0;

                            progressBarPlik.Value = 0;
                            // A file under 10 bytes gives a maximum of 0, which the loop handles
                            // by drawing "100 %".
                            progressBarPlik.Maximum = (int)(p.rozmiar / 10);

                            nrPlikuDoPobrania++;

                            string katalogPliku = sciezkaWKatalogu(katalogKopii, p.nazwa.Substring(2));

                            loguj("Rozpoczęto pobieranie pliku " + nazwa + " (" + String.Format("{0:# ### ### ##0} {1})", p.rozmiar, bytes(p.rozmiar)).Trim(), false);

                            lNazwa.Text = nazwa;

                            // Buffer sized to the listed size; it is passed by ref, so the
                            // download routine may replace it.
                            byte[] danePliku = new byte[p.rozmiar];
                            bool wynik = false;
                            bool plikGotowy = false;

                            // The worker thread writes wynik, t and danePliku; the UI thread reads
                            // them only after the poll below sees comm.opEnd and plikGotowy.
                            comm.opEnd = false;
                            TimeSpan t = default(TimeSpan);
                            DateTime start = DateTime.Now;

                            switch (comm.typProtokolu)
                            {
                                case 2:
                                    new Thread(delegate()
                                        {
                                            wynik = comm.pobierzPlikDf5e(p.nazwa, ref danePliku);
                                            t = DateTime.Now - start;
                                            plikGotowy = true;
                                        }
                                    ).Start();

                                    break;

                                case 1:
                                    new Thread(delegate()
                                        {
                                            wynik = comm.pobierzPlikK10(p.nazwa, ref danePliku);
                                            t = DateTime.Now - start;
                                            plikGotowy = true;
                                        }
                                    ).Start();

                                    break;

                                case 0:
                                    if (cbJest)
                                        new Thread(delegate()
                                            {
                                                wynik = comm.pobierzPlikMeraE(p.nazwa, ref danePliku);
                                                t = DateTime.Now - start;
                                                plikGotowy = true;
                                            }
                                        ).Start();
                                    else
                                        new Thread(delegate()
                                            {
                                                wynik = comm.pobierzPlikKasaE(p.nazwa, ref danePliku);
                                                t = DateTime.Now - start;
                                                plikGotowy = true;
                                            }
                                        ).Start();

                                    break;
                            }

                            while (true)
                            {
                                if (t2++ == 2)
                                {
                                    t2 = 0;

                                    // Remaining time is elapsed time × remaining bytes ÷ bytes
                                    // done. With 30 s elapsed and 300 000 of 1 000 000 bytes done,
                                    // that is 30 × 700 000 / 300 000 = 70 s, shown as "0h 01m
                                    // 10s". Until the first byte arrives, the label is left
                                    // unchanged.
                                    long bajtyDoPobrania = sumaRozmiarowAktualnych - comm.iloscBajtow;
                                    TimeSpan tSpan = DateTime.Now - czasStart;

                                    if (comm.iloscBajtow > 0)
                                    {
                                        tSpan = new TimeSpan(tSpan.Ticks * bajtyDoPobrania / comm.iloscBajtow);
                                        lDoKonca.Text = String.Format("Do końca ok. {0}h {1:00}m {2:00}s", (int)tSpan.TotalHours, tSpan.Minutes, tSpan.Seconds);
                                    }
                                }

                                if (progressBarCalosc.Maximum > 0)
                                {
                                    // Percent uses the scaled values: with maximum 1000 and value
                                    // 250, the text becomes "25 % (plik 3 z 40)".
                                    progressBarCalosc.Value = (int)(comm.iloscBajtow / 10);
                                    percent = 100 * progressBarCalosc.Value / progressBarCalosc.Maximum;
                                    info = percent + " % (plik " + nrPlikuDoPobrania + zapisZ + iloscPlikowAktualnych + ")";

                                    gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));
                                }
                                else
                                {
                                    info = "100 %";
                                    gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));
                                    Refresh();
                                }


                                if (progressBarPlik.Maximum > 0)
                                {
                                    progressBarPlik.Value = (int)comm.odczytano1Plik / 10;
                                    percent = 100 * progressBarPlik.Value / progressBarPlik.Maximum;
                                    infoPlik = percent + " %";

                                    grPlik.DrawString(infoPlik, czcionka, Brushes.Red, new PointF(progressBarPlik.Width / 2 - gr.MeasureString(infoPlik, czcionka).Width / 2, progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2 - 2));
                                }
                                else
                                {
                                    infoPlik = "100 %";
                                    grPlik.DrawString(infoPlik, czcionka, Brushes.Red, new PointF(progressBarPlik.Width / 2 - gr.MeasureString(infoPlik, czcionka).Width / 2, progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2 - 2));
                                    Refresh();
                                }

                                Application.DoEvents();

                                Thread.Sleep(500);

                                if (comm.opEnd && plikGotowy)
                                    break;
                            }

                            // On success the old copy is removed and the new bytes are written.
                            // The file is stamped with the register's time, so the next
                            // incremental run compares equal and skips it.
                            if (wynik)
                            {
                                fileFunctions.skasujPlik(katalogPliku, false);
                                File.WriteAllBytes(katalogPliku, danePliku);

                                DateTime kasa = new DateTime(int.Parse(p.data.Substring(0, 4)), int.Parse(p.data.Substring(4, 2)), int.Parse(p.data.Substring(6, 2)), int.Parse(p.data.Substring(8, 2)), int.Parse(p.data.Substring(10, 2)), int.Parse(p.data.Substring(12, 2)));

                                File.SetLastAccessTime(katalogPliku, kasa);
                                File.SetLastWriteTime(katalogPliku, kasa);

                                // TimeSpan text such as "00:01:05.1234567" splits into hours,
                                // minutes and seconds; the seconds part keeps its fraction.
                                string[] czasy = t.ToString().Split(':');

                                loguj(String.Format("Zakończono pobieranie pliku {0} (czas pobierania: {1}h {2}m {3}s)", nazwa, czasy[0], czasy[1], czasy[2]), false);

                                iloscPlikow++;
                            }
                            else
                            {
                                if (connectDialog.polaczonyZKasaPrzezLAN && (comm.wyjscieRaportu == ""))
                                    comm.wyjscieRaportu = lann.pokazStatus();

                                // A failed file ends the whole read. The catch block below shows
                                // the register's report text and marks the read as unsuccessful.
                                throw new Exception(comm.wyjscieRaportu);
                            }

                            Application.DoEvents();
                        }
                    }

                    dataBackupForm.odczytOK = !zakoncz;

                    // Fills both bars and stores the final texts, so the repaint triggered by
                    // Refresh draws them.
                    progressBarCalosc.Value = progressBarCalosc.Maximum;
                    progressBarPlik.Value = progressBarPlik.Maximum;

                    info = zakoncz ? "" : "Odczyt całości OK";

                    string[] cz = (DateTime.Now - t1).ToString().Split(':');

                    loguj(String.Format("Koniec pobierania. Całkowity czas operacji: {0}h {1}m {2}s", cz[0], cz[1], cz[2]), false);

                    infoPlik = "100%";
                    Refresh();

                    this.Invalidate(true);
                }
            }
            catch (Exception ex2)
            {
                MessageBox.Show(this, ex2.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                fileFunctions.loguj(ex2.ToString());
                dataBackupForm.odczytOK = false;
            }
            finally
            {
                // Runs after success, error or an early return: clears the estimate, closes the
                // port, and switches the button to close mode with Esc mapped to it.
                lDoKonca.Text = "";
                zakoncz = false;
                bPrzerwijOdczyt.Text = "&Zamknij";

                comm.zamknijPort();

                loguj("Ilość pobranych plików: " + iloscPlikow, false);
                loguj("KONIEC ODCZYTU", true);

                bPrzerwijOdczyt.Focus();
                CancelButton = bPrzerwijOdczyt;
            }
        }

        /// <summary>
        /// The button caption is the state. "&amp;Zamknij" closes the dialog; any other caption
        /// requests a cancel, which the download loop sees only before its next file.
        /// </summary>
        private void bPrzerwijOdczyt_Click(object sender, EventArgs e)
        {
            if (bPrzerwijOdczyt.Text == "&Zamknij")
                Close();
            else
            {
                zakoncz = true;
                bPrzerwijOdczyt.Text = "Czekaj...";

                loguj("Przerwano odczyt", true);

                info = "";
                dataBackupForm.odczytOK = false;
            }
        }

        /// <summary>
        /// Redraws the stored texts over both bars, because any repaint wipes what was drawn
        /// directly on them during the read.
        /// </summary>
        private void cardReadingInfoDialog_Paint(object sender, PaintEventArgs e)
        {
            if (gr != null)
                gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));

            if (grPlik != null)
                grPlik.DrawString(infoPlik, czcionka, Brushes.Red, new PointF(progressBarPlik.Width / 2 - gr.MeasureString(infoPlik, czcionka).Width / 2, progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2 - 2));
        }

        /// <summary>
        /// Adds a timestamped line to the log. For a red entry, it selects the text just added,
        /// counted back from the end by the message length, and colours it.
        /// </summary>
        private void loguj(string text, bool naCzerwono)
        {
            string logMessage = "[" + DateTime.Now + "] " + text + "\n";

            if (naCzerwono)
            {
                rtb.AppendText(logMessage);

                rtb.Select(rtb.Text.Length - logMessage.Length, logMessage.Length);
                rtb.SelectionColor = Color.Red;
            }
            else
                rtb.AppendText(logMessage);
        }

        /// <summary>
        /// Resolves nazwa against katalog and throws unless the result stays inside it. With
        /// katalog "C:\kopie", "a\b" gives "C:\kopie\a\b", while "..\x" gives "C:\x", which fails
        /// the prefix test. Adding a backslash before the test lets nazwa resolve to katalog
        /// itself.
        /// </summary>
        private static string sciezkaWKatalogu(string katalog, string nazwa)
        {
            string baza = Path.GetFullPath(katalog).TrimEnd('\\', '/') + "\\";
            string pelna = Path.GetFullPath(baza + nazwa);

            if (!(pelna + "\\").StartsWith(baza, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Nieprawidłowa nazwa: " + nazwa);

            return pelna;
        }

        /// <summary>
        /// Chooses the Polish word form for a byte count. 1 gives " bajt"; if the last two digits
        /// are 5–19 the result is " bajtów" (12 → " bajtów"); otherwise a last digit of 2–4 gives "
        /// bajty" (22 → " bajty"), and any other last digit gives " bajtów" (101 → " bajtów", 0 → "
        /// bajtów").
        /// </summary>
        private string bytes(long x)
        {
            if (x == 1)
                return " bajt";

            byte t = (byte)(x % 100);

            if ((t >= 5) && (t <= 19))
                return " bajtów";

            t = (byte)(x % 10);

            string ret = " bajt";

            switch (t)
            {
                case 2:
                case 3:
                case 4:
                    ret += "y";
                    break;

                default:
                    ret += "ów";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// A failure to change the theme is only logged; the dialog still opens with the default
        /// progress bar look.
        /// </summary>
        private void cardReadingInfoDialog_Load(object sender, EventArgs e)
        {
            try
            {
                SetWindowTheme(progressBarCalosc.Handle, "", "");
                SetWindowTheme(progressBarPlik.Handle, "", "");
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
            }
        }
    }
}
