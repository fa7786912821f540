/*
 * Copies the electronic journal from a connected cash register into a folder tree under a chosen
 * backup path, all from the dialog's Shown handler. It first runs a listing on a worker thread and
 * polls it from the UI thread. It then keeps either every entry or, in incremental mode, only
 * entries whose local copy is missing or differs, and applies the filter string. Each file is then
 * downloaded on its own worker thread while the loop redraws both progress bars, captions and the
 * time estimate. The static cancel flag is set by the button and read between entries. The finally
 * block always closes the port and turns the button into a close button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Modal progress window; its Shown handler does the whole transfer synchronously, keeping the
    /// UI alive only through Application.DoEvents calls inside its polling loops.
    /// </summary>
    public class cardReadingInfoDialog : Form
    {
        /// <summary>
        /// Imported so the Load handler can switch visual themes off for the two progress bars.
        /// </summary>
        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme")]
        private static extern int SetWindowTheme(
            IntPtr hwnd,
            string appname,
            string idlist
        );

        /// <summary>
        /// Drawing surfaces taken from the two progress bars once the transfer starts. They stay
        /// null until then, which the Paint handler checks.
        /// </summary>
        Graphics gr, grPlik;
        /// <summary>
        /// Pixel-sized font for the captions drawn over both bars, so their size does not follow
        /// the DPI scaling of the form font.
        /// </summary>
        Font czcionka = new Font("Times New Roman", 18, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Caption text of the overall bar, kept in a field so the Paint handler can draw it again
        /// after a repaint erases it.
        /// </summary>
        string info = "";
        string infoPlik = "";
        /// <summary>
        /// Scratch value reused for both the overall and the per-file percentage.
        /// </summary>
        int percent;
        /// <summary>
        /// Root backup folder; files land in &lt;root&gt;\&lt;numerU&gt;\&lt;etykietaKarty&gt;\
        /// below it.
        /// </summary>
        public string sciezkaKopii;
        /// <summary>
        /// Cancel request shared by every instance because it is static. The constructor and the
        /// finally block reset it, and the button sets it.
        /// </summary>
        public static bool zakoncz;
        /// <summary>
        /// True copies every listed entry; false copies only entries whose local copy is missing or
        /// whose time or size differ.
        /// </summary>
        bool pelnyOdczyt;
        /// <summary>
        /// Filter string whose fields are separated by '|'. Field 0 selects the mode: "1" none, "2"
        /// date range (six more fields), "3" number range (two more fields), "4" pick from a list.
        /// </summary>
        string filtrOdczytu = "";

        private IContainer components = null;
        private ProgressBar progressBarCalosc;
        private RichTextBox rtb;
        private Button bPrzerwijOdczyt;
        private Label lNazwa;
        private Panel panel1;
        private Panel panel2;
        private ProgressBar progressBarPlik;
        private Label lDoKonca;

        /// <summary>
        /// Resets the static cancel flag so a request left over from an earlier dialog cannot stop
        /// this run.
        /// </summary>
        public cardReadingInfoDialog(bool typOdczytu, string sciezka, string filtr)
        {
            InitializeComponent();
            pelnyOdczyt = typOdczytu;
            sciezkaKopii = sciezka;
            zakoncz = false;
            filtrOdczytu = filtr;
            this.Text = Lang._Odczyt_danych;
            bPrzerwijOdczyt.Text = Lang.Przerwij_odczyt;
        }

        /// <summary>
        /// Everything after this check runs inside try/finally. The early returns on an empty list,
        /// missing card data, no filter matches or an up-to-date copy therefore still close the
        /// port and turn the button into Zamknij.
        /// </summary>
        private void cardReadingInfoDialog_Shown(object sender, EventArgs e)
        {
            // A backup root that cannot be created closes the dialog before any device traffic, so
            // the finally block below is never reached on this path.
            if(!Directory.Exists(sciezkaKopii))
                try
                {
                    Directory.CreateDirectory(sciezkaKopii);
                }
                catch(Exception ee)
                {
                    MessageBox.Show(this, String.Format(Lang.Brak_katalogu__i_nie_mozna_go_utworzyc, sciezkaKopii) + "\n" + ee.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Close();
                    return;
                }
            rtb.Text = "";
            // Count of files actually written; the finally block logs it even when an exception
            // cut the run short.
            int ile = 0;
            try
            {
                
                // Builds the device description for the first log line; only the DUDEK2 protocol
                // adds the port and speed, the LAN address or the wifi address.
                string t = comm.typPodlaczonejKasy;
                if (comm.typProtokolu == comm.DUDEK2)
                {
                    if (connectDialog.polaczonyZKasa)
                        t += "; " + connectDialog.portPolaczenia + "; " + connectDialog.predkoscPolaczenia + "b/s";
                    else if (connectDialog.polaczonyZKasaPrzezLAN)
                        t += "; " + lann.ip + ":" + lann.port;
                    else if (connectDialog.polaczonyZKasaPrzezWifi)
                        t += "; " + comm.ip_wifi + ":" + comm.numer_portu_wifi;
                }
                DateTime dt = DateTime.Now;
                loguj(Lang.Rozpoczeto_pobieranie_danych_z_kopii_elektronicznej + ": " + t, true);
                gr = progressBarCalosc.CreateGraphics();
                grPlik = progressBarPlik.CreateGraphics();
                info = Lang.Pobieram_liste_plikow;
                loguj(Lang.Rozpoczeto_pobieranie_listy_plikow, false);
                // Centres the caption on the bar: x = width/2 - textWidth/2. For a 705-pixel bar
                // and a 200-pixel caption that gives 252.5; y is centred the same way and lifted
                // by 2 pixels.
                gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));
                progressBarCalosc.Update();
                Application.DoEvents();
                //Ustalam nazwy plików źródłowych i docelowych
                bool kasaMeraE = comm.typProtokolu == comm.DUDEK2 && comm.typPodlaczonejKasy.IndexOf("Mera", StringComparison.InvariantCultureIgnoreCase) >= 0;
                List<comm.plikDanych> listaNazw = null;
                bool listaGotowa = false;
                // These shared comm values are reset before the listing thread starts, so the wait
                // loop below reads only this run's file count, end flag and error text.
                comm.iloscPlikow = 0;
                comm.opEnd = false;
                comm.wyjscieRaportu = "";
                // Starts the listing for the active protocol on a background thread. With any
                // other protocol value no thread starts.
                switch (comm.typProtokolu)
                {
                    case comm.DF5e:
                        new Thread(() =>
                            {
                                listaNazw = comm.listujDF5e();
                                listaGotowa = true;
                            }).Start();
                        break;
                    case comm.K10:
                        new Thread(() =>
                            {
                                listaNazw = comm.listujK10();
                                listaGotowa = true;
                            }).Start();
                        break;
                    case comm.DUDEK2:
                        if (kasaMeraE)//Mera WE
                            new Thread(() =>
                            {
                                listaNazw = comm.listujMeraE();
                                listaGotowa = true;
                            }).Start();
                        else
                            new Thread(() =>
                            {
                                listaNazw = comm.listujKasaE();
                                listaGotowa = true;
                            }).Start();
                        break;
                }
                // Polls every 300 ms until comm.opEnd is true and the thread has stored listaNazw,
                // pumping messages so the running file count in lNazwa stays visible.
                while (!comm.opEnd || !listaGotowa)
                {
                    lNazwa.Text = Lang.Pobrano_nazw_plikow + ": " + comm.iloscPlikow;
                    Application.DoEvents();
                    Thread.Sleep(300);
                }
                lNazwa.Text = Lang.Pobrano_nazw_plikow + ": " + comm.iloscPlikow;
                // An empty or null list counts as a failure. Over LAN, when comm left no error
                // text, the connection status is shown instead.
                if (listaNazw == null || listaNazw.Count == 0)
                {
                    if (connectDialog.polaczonyZKasaPrzezLAN)
                        if (comm.wyjscieRaportu == "")
                            comm.wyjscieRaportu = lann.pokazStatus();
                    MessageBox.Show(this, comm.wyjscieRaportu, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    loguj(comm.wyjscieRaportu, true);
                    return;
                }
                loguj(Lang.Zakonczono_pobieranie_listy_plikow, false);
                // A card without a unique number or label cannot be mapped to a backup folder, so
                // the run stops here.
                if (comm.numerU == "" || comm.etykietaKarty == "")
                {
                    lNazwa.Text = "";
                    loguj(Lang.Karta_nie_zawiera_jeszcze_prawidlowych_danych_do_odczytu, true);
                    return;
                }
                loguj(Lang.Etykieta_karty + ": " + comm.etykietaKarty + "; " + Lang.__Numer_unikatowy + ": " + comm.numerU, false);
                // The process current directory is moved step by step into
                // root\numerU\etykietaKarty. Every later relative path, and each containment check
                // against GetCurrentDirectory, depends on this order.
                Directory.SetCurrentDirectory(sciezkaKopii);
                // Both device-supplied names are checked to resolve inside the folder they are
                // meant to live in before any folder is created from them.
                if (!wewnatrzKatalogu(comm.numerU, Directory.GetCurrentDirectory()))
                    throw new Exception(Lang.Nieprawidlowy_numer_unikatowy_podlaczonego_urzadzenia);
                if (!Directory.Exists(comm.numerU))
                {
                    loguj(Lang.Tworze_katalog + " " + comm.numerU, false);
                    Directory.CreateDirectory(comm.numerU);
                }
                Directory.SetCurrentDirectory(comm.numerU);
                if (!wewnatrzKatalogu(comm.etykietaKarty, Directory.GetCurrentDirectory()))
                    throw new Exception(Lang.Blad + ": " + comm.etykietaKarty);
                if (!Directory.Exists(comm.etykietaKarty))
                {
                    loguj(Lang.Tworze_katalog + " " + comm.etykietaKarty, false);
                    Directory.CreateDirectory(comm.etykietaKarty);
                }
                Directory.SetCurrentDirectory(comm.etykietaKarty);
                //odczyt danych
                long iloscCalosc = 0;
                long iloscOdczyt = 0;//suma rozmiarów plików do odczytu
                string txt1 = " " + Lang._z + " ";
                List<comm.plikDanych> listaNazwOdczyt = new List<comm.plikDanych>();//nazwy do odczytu
                foreach (comm.plikDanych pd in listaNazw)
                    iloscCalosc += pd.rozmiar;
                int iloscPlikowOdczyt = 0;
                if (!pelnyOdczyt)//odczyt przyrostowy
                    foreach (comm.plikDanych pd in listaNazw)
                    {
                        // Local path = current folder + device name with everything up to and
                        // including its first backslash removed.
                        if (pd.typ == 0)//plik
                        {
                            string PlikPC = Directory.GetCurrentDirectory() + "\\" + pd.nazwa.Substring(pd.nazwa.IndexOf('\\')+1);
                            if (wewnatrzKatalogu(PlikPC, Directory.GetCurrentDirectory()) && File.Exists(PlikPC))
                            {
                                DateTime dc = File.GetLastWriteTime(PlikPC);
                                // Formats the local write time in the same 14-digit layout as
                                // pd.data (4-digit year, then month, day, hour, minute and
                                // second), so equal times give equal strings.
                                string data = string.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", dc.Year, dc.Month, dc.Day, dc.Hour, dc.Minute, dc.Second);
                                bool czyOk = pd.data == data;
                                // If the times differ but the hour digits (characters 8-9) differ
                                // by exactly one, for example 10 versus 11, the copy is taken as
                                // matching. All other characters must be equal at this step.
                                if (!czyOk && pd.data.Substring(0, 8) == data.Substring(0, 8) && pd.data.Substring(10) == data.Substring(10) && Math.Abs(int.Parse(pd.data.Substring(8, 2)) - int.Parse(data.Substring(8, 2))) == 1)
                                {
                                    //różnica o godzinę
                                    czyOk = true;
                                    // After that match, attributes are reset to Archive alone and
                                    // the device time is written onto the local file, so the next
                                    // incremental run gets an exact string match.
                                    DateTime czas = new DateTime(int.Parse(pd.data.Substring(0, 4)), int.Parse(pd.data.Substring(4, 2)), int.Parse(pd.data.Substring(6, 2)), int.Parse(pd.data.Substring(8, 2)), int.Parse(pd.data.Substring(10, 2)), int.Parse(pd.data.Substring(12, 2)));
                                    File.SetAttributes(PlikPC, FileAttributes.Archive);
                                    File.SetLastAccessTime(PlikPC, czas);
                                    File.SetLastWriteTime(PlikPC, czas);
                                }
                                // A time that still differs or a length that differs queues the
                                // file again; a missing file or one outside the folder is always
                                // queued.
                                if (!czyOk || new FileInfo(PlikPC).Length != pd.rozmiar)
                                {
                                    listaNazwOdczyt.Add(pd);
                                    iloscOdczyt += pd.rozmiar;
                                    iloscPlikowOdczyt++;
                                }
                            }
                            else
                            {
                                listaNazwOdczyt.Add(pd);
                                iloscOdczyt += pd.rozmiar;
                                iloscPlikowOdczyt++;
                            }
                        }
                        else //katalog
                        {
                            // Directories are queued only when missing locally and add nothing to
                            // the byte or file totals. Here the first two characters of the device
                            // name are dropped.
                            string SciezkaPC = Directory.GetCurrentDirectory() + "\\" + pd.nazwa.Substring(2);
                            if (!Directory.Exists(SciezkaPC))
                                listaNazwOdczyt.Add(pd);
                        }
                    }
                else //odczyt pełny
                {
                    // Full mode takes the listing as it is and uses the count reported during
                    // listing as the number of files.
                    listaNazwOdczyt = listaNazw;
                    iloscOdczyt = iloscCalosc;
                    iloscPlikowOdczyt = comm.iloscPlikow;
                }
                //filtr odczytu
                bool filtr = false;
                string txtFilter = "";
                // Split always yields at least one element, so an empty filter string gives xx[0]
                // == "" and still reaches the recount below, as does any code other than "1".
                string[] xx = filtrOdczytu.Split('|');
                if (xx[0] == "2")//filtr dat
                {
                    // The three fields are joined and compared as text with the second
                    // '_'-separated part of each name, so the fields must match that part's order
                    // and zero-padding.
                    string data1 = xx[1] + xx[2] + xx[3];
                    string data2 = xx[4] + xx[5] + xx[6];
                    txtFilter = Lang.Filtr_wedlug_dat + ": " + xx[1] + "." + xx[2] + "." + xx[3] + " - " + xx[4] + "." + xx[5] + "." + xx[6];
                    //Wyrzucam pliki nie pasujące do filtru
                    for (int ii = listaNazwOdczyt.Count - 1; ii >= 0; ii--)
                    {
                        try
                        {
                            string dataPlik = listaNazwOdczyt[ii].nazwa.Split('_')[1];
                            if (dataPlik.CompareTo(data1) < 0 || dataPlik.CompareTo(data2) > 0)
                                listaNazwOdczyt.RemoveAt(ii);
                        }
                        catch
                        {
                            if (listaNazwOdczyt[ii].typ == 0)
                                listaNazwOdczyt.RemoveAt(ii);
                        }
                    }
                }
                else if (xx[0] == "3")//filtr numerów
                {
                    int num1 = int.Parse(xx[1]);
                    int num2 = int.Parse(xx[2]);
                    txtFilter = Lang.Filtr_wedlug_numerow + ": " + num1 + " - " + num2;
                    //Wyrzucam pliki nie pasujące do filtru
                    for (int ii = listaNazwOdczyt.Count - 1; ii >= 0; ii--)
                    {
                        try
                        {
                            // Reads the fourth '_'-separated part and keeps only its digits, so a
                            // part like "0042abc" gives 42. The range includes both ends.
                            int nrPlik = int.Parse(System.Text.RegularExpressions.Regex.Replace(listaNazwOdczyt[ii].nazwa.Split('_')[3], "[^0-9]", ""));
                            if (nrPlik < num1 || nrPlik > num2)
                                listaNazwOdczyt.RemoveAt(ii);
                        }
                        catch
                        {
                            if (listaNazwOdczyt[ii].typ == 0)
                                listaNazwOdczyt.RemoveAt(ii);
                        }
                    }
                }
                else if (xx[0] == "4")//plik z listy
                {
                    txtFilter = Lang.Filtr_pliki_z_listy;
                    if (listaNazwOdczyt.Count == 0)
                        throw new Exception(Lang.Brak_plikow_do_wyswietlenia);
                    // The chooser returns its picks through the static
                    // fileChooserForm.listaDoPobrania, read after the dialog closes.
                    fileChooserForm fcf = new fileChooserForm(listaNazwOdczyt);
                    if (fcf.ShowDialog(this) == DialogResult.Cancel)
                    {
                        loguj(Lang.Anulowano_pobieranie, true);
                        info = Lang.Anulowano_pobieranie;
                        this.Refresh();
                        return;
                    }
                    listaNazwOdczyt = fileChooserForm.listaDoPobrania;
                    // After the user has been choosing, the device is initialised again for the
                    // same protocol. If it then reports a different unique number, the run stops
                    // instead of writing into the first device's folder.
                    string numer = comm.numerU;
                    switch (comm.typProtokolu)
                    {
                        case comm.DF5e:
                            comm.inicjowanieDF5e();
                            break;
                        case comm.K10:
                            comm.inicjowanieK10();
                            break;
                        case comm.DUDEK2:
                            if (kasaMeraE)//Mera WE
                                comm.inicjowanieOdczytuMera();
                            else
                                comm.inicjowanieKasyE();
                            break;
                    }
                    if (numer != comm.numerU)
                        throw new Exception(Lang.Nieprawidlowy_numer_unikatowy_podlaczonego_urzadzenia);
                }
                // Every mode except "1" recounts from the filtered list. Files (typ 0) and
                // directories (typ 1) are counted apart, and sizes are summed over all entries.
                if (xx[0] != "1")
                {
                    filtr = true;
                    //aktualizacja listy plików i wielkości
                    int ilePlikow = 0;
                    int ileKatalogow = 0;
                    long wielkosc = 0;
                    foreach (comm.plikDanych pp in listaNazwOdczyt)
                    {
                        if (pp.typ == 0)
                            ilePlikow++;
                        else if (pp.typ == 1)
                            ileKatalogow++;
                        wielkosc += pp.rozmiar;
                    }
                    // Without at least one file left the run stops, even if directories remain.
                    if (ilePlikow == 0)
                    {
                        loguj(Lang.Brak_plikow_spelniajacych_podany_filtr, true);
                        info = Lang.Brak_plikow_spelniajacych_podany_filtr;
                        this.Refresh();
                        return;
                    }
                    iloscOdczyt = wielkosc;
                    iloscPlikowOdczyt = ilePlikow;
                }
                // File counts from 100 to 199 use Lang.ze instead of Lang._z in the "file x of y"
                // caption, matching Polish grammar before "sto".
                if(iloscPlikowOdczyt >= 100 && iloscPlikowOdczyt < 200)
                    txt1 = " " + Lang.ze + " ";
                loguj(string.Format(Lang.Wszystkich_plikow + ": {0}, " + Lang.rozmiar + " {1:# ### ### ##0} {2}", comm.iloscPlikow, iloscCalosc, bytes(iloscCalosc)), false);
                // An empty download list means the incremental check found nothing new, so the
                // copy is reported as up to date.
                if (listaNazwOdczyt.Count == 0)
                {
                    loguj(Lang.Kopia_danych_jest_aktualna, true);
                    info = Lang.Kopia_danych_jest_aktualna;
                    this.Refresh();
                    return;
                }
                loguj(string.Format(Lang.Plikow_do_pobrania + ": {0}, " + Lang.rozmiar + " {1:# ### ### ##0} {2}", iloscPlikowOdczyt, iloscOdczyt, bytes(iloscOdczyt)), false);
                if (filtr)
                    loguj(txtFilter, true);
                // Bar values are byte counts divided by 10, and the per-file bar is scaled the
                // same way.
                progressBarCalosc.Maximum = (int)(iloscOdczyt / 10);
                zakoncz = false;
                bPrzerwijOdczyt.Text = Lang.Przerwij_odczyt;
                Application.DoEvents();
                // comm.iloscBajtow is reset before the loop and read as a running total across all
                // files, which both the overall bar and the estimate need.
                comm.iloscBajtow = 0;
                int licznik2 = 0;
                int licznik = 0;
                DateTime startOdczytu = DateTime.Now;
                // zakoncz is checked only here, before each entry, so a cancel waits for the
                // current file to finish.
                foreach (comm.plikDanych pd in listaNazwOdczyt)
                {
                    if (zakoncz)
                        break;
                    Application.DoEvents();
                    if (pd.typ == 1)//katalog
                    {
                        string sciezka;
                        // Models 150, 149 and 257 use the device directory name as it is; all
                        // others drop its first two characters before it is appended to the
                        // current folder.
                        if (comm.model == 150 || comm.model == 149 || comm.model == 257)
                            sciezka = Directory.GetCurrentDirectory() + pd.nazwa;
                        else
                            sciezka = Directory.GetCurrentDirectory() + "\\" + pd.nazwa.Substring(2);
                        if (!wewnatrzKatalogu(sciezka, Directory.GetCurrentDirectory()))
                            throw new Exception(Lang.Blad + ": " + pd.nazwa);
                        if (!Directory.Exists(sciezka))
                        {
                            Directory.CreateDirectory(sciezka);
                            loguj(Lang.Tworze_katalog + " " + sciezka, false);
                        }
                        // Folder times come from the same 14-digit pd.data layout; failures to set
                        // them are ignored, so a folder whose times cannot be set does not end the
                        // run.
                        DateTime czas = new DateTime(int.Parse(pd.data.Substring(0, 4)), int.Parse(pd.data.Substring(4, 2)), int.Parse(pd.data.Substring(6, 2)), int.Parse(pd.data.Substring(8, 2)), int.Parse(pd.data.Substring(10, 2)), int.Parse(pd.data.Substring(12, 2)));
                        try
                        {
                            Directory.SetLastAccessTime(sciezka, czas);
                            Directory.SetLastWriteTime(sciezka, czas);
                        }
                        catch { }
                        continue;
                    }
                    // Entries whose type is neither 0 nor 1 are skipped.
                    if (pd.typ != 0)
                        continue;
                    //plik
                    string nazwa = pd.nazwa.Substring(pd.nazwa.LastIndexOf('\\') + 1);
                    if(nazwa.IndexOf(':') >= 0)
                        nazwa = pd.nazwa.Substring(pd.nazwa.LastIndexOf('/') + 1);
                    // The per-file counter is cleared before the download thread starts so the
                    // per-file bar starts empty.
                    comm.odczytano1Plik = 0;
                    progressBarPlik.Value = 0;
                    progressBarPlik.Maximum = (int)(pd.rozmiar / 10);
                    licznik2++;
                    // Target path: a leading ':' drops two characters, a leading '\' drops one,
                    // and any other name is appended as it is. The result must stay inside the
                    // card folder.
                    string nazwaDocelowa = Directory.GetCurrentDirectory() + "\\";
                    if (pd.nazwa.StartsWith(":"))
                        nazwaDocelowa += pd.nazwa.Substring(2);
                    else if (pd.nazwa.StartsWith("\\"))
                        nazwaDocelowa += pd.nazwa.Substring(1);
                    else
                        nazwaDocelowa += pd.nazwa;
                    if (!wewnatrzKatalogu(nazwaDocelowa, Directory.GetCurrentDirectory()))
                        throw new Exception(Lang.Blad + ": " + pd.nazwa);
                    loguj(Lang.Rozpoczeto_pobieranie_pliku + " " + nazwa + " (" + string.Format("{0:# ### ### ##0} {1})", pd.rozmiar, bytes(pd.rozmiar)).Trim(), false);
                    lNazwa.Text = nazwa;
                    // The buffer is sized from the listed size and filled by the download call
                    // through ref. The thread writes wynik, danePliku and ts, which are read only
                    // after comm.opEnd and plikGotowy turn true.
                    byte[] danePliku = new byte[pd.rozmiar];
                    bool wynik = false;
                    bool plikGotowy = false;
                    comm.opEnd = false;
                    TimeSpan ts = new TimeSpan();
                    DateTime length = DateTime.Now;
                    fileFunctions.loguj("Pobieram plik: " + pd.nazwa);
                    switch (comm.typProtokolu)
                    {
                        case comm.DF5e:
                            new Thread(() =>
                                {
                                    wynik = comm.pobierzPlikDf5e("0" + pd.nazwa, ref danePliku);
                                    ts = DateTime.Now - length;
                                    plikGotowy = true;
                                }).Start();
                            break;
                        case comm.K10:
                            new Thread(() =>
                                {
                                    wynik = comm.pobierzPlikK10(pd.nazwa, ref danePliku);
                                    ts = DateTime.Now - length;
                                    plikGotowy = true;
                                }).Start();
                            break;
                        case comm.DUDEK2:
                            if (kasaMeraE)
                                new Thread(() =>
                                {
                                    wynik = comm.pobierzPlikMeraE(pd.nazwa, ref danePliku);
                                    ts = DateTime.Now - length;
                                    plikGotowy = true;
                                }).Start();
                            else
                                new Thread(() =>
                                {
                                    wynik = comm.pobierzPlikKasaE(pd.nazwa, ref danePliku);
                                    ts = DateTime.Now - length;
                                    plikGotowy = true;
                                }).Start();
                            break;
                    }
                    // Polls every 500 ms. Because licznik is not reset per file, the estimate
                    // updates on every third pass across the whole run.
                    while (!comm.opEnd || !plikGotowy)
                    {
                        if (licznik++ == 2)
                        {
                            licznik = 0;
                            long lBytes = iloscOdczyt - comm.iloscBajtow;
                            TimeSpan ts3 = (DateTime.Now - startOdczytu);
                            if (comm.iloscBajtow > 0)
                            {
                                // Remaining time = elapsed × bytes left / bytes done. After 60 s
                                // with 1,000,000 of 4,000,000 bytes read, 60 × 3,000,000 /
                                // 1,000,000 = 180 s gives "0h 03m 00s".
                                ts3 = new TimeSpan(ts3.Ticks * lBytes / comm.iloscBajtow);
                                lDoKonca.Text = string.Format(Lang.Do_konca_ok + " {0}h {1:00}m {2:00}s", (long)ts3.TotalHours, ts3.Minutes, ts3.Seconds);
                            }
                        }
                        // A zero maximum means the whole download totals under 10 bytes, so the
                        // bar shows 100 % straight away instead of dividing by zero.
                        if (progressBarCalosc.Maximum > 0)
                        {
                            progressBarCalosc.Value = (int)(comm.iloscBajtow / 10);
                            percent = 100 * progressBarCalosc.Value / progressBarCalosc.Maximum;
                            info = percent + " % (" + Lang.plik + " " + licznik2 + txt1 + iloscPlikowOdczyt + ")";
                            gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));
                        }
                        else
                        {
                            info = "100 %";
                            gr.DrawString(info, czcionka, Brushes.Red, new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2, progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));
                            this.Refresh();
                        }
                        if (progressBarPlik.Maximum > 0)
                        {
                            // Same scaling and percentage for the current file; a file under 10
                            // bytes shows 100 %.
                            progressBarPlik.Value = (int)comm.odczytano1Plik / 10;
                            percent = 100 * progressBarPlik.Value / progressBarPlik.Maximum;
                            infoPlik = percent + " %";
                            grPlik.DrawString(infoPlik, czcionka, Brushes.Red, new PointF(progressBarPlik.Width / 2 - gr.MeasureString(infoPlik, czcionka).Width / 2, progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2 - 2));
                        }
                        else
                        {
                            infoPlik = "100 %";
                            grPlik.DrawString(infoPlik, czcionka, Brushes.Red, new PointF(progressBarPlik.Width / 2 - gr.MeasureString(infoPlik, czcionka).Width / 2, progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2 - 2));
                            this.Refresh();
                        }
                        Application.DoEvents();
                        Thread.Sleep(500);
                    }
                    if (wynik)
                    {
                        // Any existing copy is removed before writing, and the device time is then
                        // stamped onto the new file so the next incremental run sees it as
                        // current.
                        fileFunctions.skasujPlik(nazwaDocelowa, false);
                        File.WriteAllBytes(nazwaDocelowa, danePliku);
                        DateTime czas = new DateTime(int.Parse(pd.data.Substring(0, 4)), int.Parse(pd.data.Substring(4, 2)), int.Parse(pd.data.Substring(6, 2)), int.Parse(pd.data.Substring(8, 2)), int.Parse(pd.data.Substring(10, 2)), int.Parse(pd.data.Substring(12, 2)));
                        File.SetLastAccessTime(nazwaDocelowa, czas);
                        File.SetLastWriteTime(nazwaDocelowa, czas);
                        // TimeSpan text splits into hours, minutes and seconds with fraction; from
                        // one day up the first part also holds the day count.
                        string[] ff = ts.ToString().Split(':');
                        loguj(string.Format(Lang.Zakonczono_pobieranie_pliku + " {0} (" + Lang.czas_pobierania + ": {1}h {2}m {3}s)", nazwa, ff[0], ff[1], ff[2]), false);
                        ile++;
                    }
                    else
                    {
                        if (connectDialog.polaczonyZKasaPrzezLAN)
                            if (comm.wyjscieRaportu == "")
                                comm.wyjscieRaportu = lann.pokazStatus();
                        // A failed download ends the whole run through the catch block; files
                        // already written stay on disk.
                        throw new Exception(comm.wyjscieRaportu);
                    }
                    Application.DoEvents();
                }
                // Reached after the last entry or after a cancel breaks the loop. A cancelled run
                // ends here; otherwise both bars are filled and the total time is logged the same
                // way as per file.
                if (zakoncz)
                    return;
                dataBackupForm.odczytOK = true;
                progressBarCalosc.Value = progressBarCalosc.Maximum;
                progressBarPlik.Value = progressBarPlik.Maximum;
                info = Lang.Odczyt_calosci_OK;
                string[] aaa = (DateTime.Now - dt).ToString().Split(':');
                loguj(string.Format(Lang.Koniec_pobierania_Calkowity_czas_operacji + ": {0}h {1}m {2}s", aaa[0], aaa[1], aaa[2]), false);
                infoPlik = "100 %";
                this.Refresh();
                this.Invalidate(true);
            }
            catch (Exception exc)
            {
                // Shows only the message and logs the full exception to the file log through
                // fileFunctions.
                MessageBox.Show(this, exc.Message, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                fileFunctions.loguj(exc.ToString());
                dataBackupForm.odczytOK = false;
            }
            finally
            {
                // Runs on every exit of the try, including the early returns, so the port is
                // always closed and the button always becomes Zamknij, which Escape also triggers.
                lDoKonca.Text = "";
                zakoncz = false;
                bPrzerwijOdczyt.Text = Lang.Zamknij;
                comm.zamknijPort();
                loguj(Lang.Ilosc_pobranych_plikow + ": " + ile, false);
                loguj(Lang.KONIEC_ODCZYTU, true);
                bPrzerwijOdczyt.Focus();
                this.CancelButton = bPrzerwijOdczyt;
            }
        }

        /// <summary>
        /// The button text doubles as state: Zamknij closes the dialog, any other text requests a
        /// cancel that takes effect before the next entry.
        /// </summary>
        private void bPrzerwijOdczyt_Click(object sender, EventArgs e)
        {
            if (bPrzerwijOdczyt.Text == Lang.Zamknij)
            {
                this.Close();
                return;
            }
            zakoncz = true;
            bPrzerwijOdczyt.Text = Lang._Czekaj;
            loguj(Lang.Przerwano_odczyt, true);
            info = "";
            dataBackupForm.odczytOK = false;
        }

        /// <summary>
        /// Text drawn with CreateGraphics is erased whenever the bars repaint, so both captions are
        /// drawn again from the stored strings.
        /// </summary>
        private void cardReadingInfoDialog_Paint(object sender, PaintEventArgs e)
        {
            if (gr != null)
                gr.DrawString(info, czcionka, Brushes.Red,
                    new PointF(progressBarCalosc.Width / 2 - gr.MeasureString(info, czcionka).Width / 2,
                        progressBarCalosc.Height / 2 - gr.MeasureString(info, czcionka).Height / 2 - 2));
            if (grPlik != null)
                grPlik.DrawString(infoPlik, czcionka, Brushes.Red,
                    new PointF(progressBarPlik.Width / 2 - gr.MeasureString(infoPlik, czcionka).Width / 2,
                        progressBarPlik.Height / 2 - gr.MeasureString(infoPlik, czcionka).Height / 2 - 2));
        }

        #region Pomocnicze

        /// <summary>
        /// Normalises both paths with GetFullPath, so relative paths resolve against the current
        /// directory. It accepts the folder itself or anything under it, ignoring case. With
        /// katalog C:\kopie, C:\kopie2\x fails because the prefix check needs "C:\kopie\".
        /// </summary>
        private static bool wewnatrzKatalogu(string sciezka, string katalog)
        {
            string baza = Path.GetFullPath(katalog.Replace('\\', '/')).TrimEnd(Path.DirectorySeparatorChar);
            string pelna = Path.GetFullPath(sciezka.Replace('\\', '/')).TrimEnd(Path.DirectorySeparatorChar);
            return pelna.Equals(baza, StringComparison.OrdinalIgnoreCase)
                || pelna.StartsWith(baza + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each line gets a timestamp; red lines are coloured by selecting the just-appended range
        /// and setting its colour.
        /// </summary>
        private void loguj(string text, bool naCzerwono)
        {
            string s = "[" + DateTime.Now + "] " + text + "\n";
            if (naCzerwono)
            {
                rtb.AppendText(s);
                rtb.Select(rtb.Text.Length - s.Length, s.Length);
                rtb.SelectionColor = System.Drawing.Color.Red;
            }
            else
                rtb.AppendText(s);
        }
        /// <summary>
        /// For the base language it returns the Polish plural: 1 gives bajt; last two digits 5-19
        /// give bajtów; otherwise a last digit of 2-4 gives bajty. So 3 and 22 give bajty, 12 and 0
        /// give bajtów. Other languages use Lang.Byte or Lang.Bytes.
        /// </summary>
        private string bytes(long x)
        {
            if (Lang.jezykPodstawowy)
            {
                if (x == 1)
                    return " bajt";
                long reszta = x % 100;
                if (reszta >= 5 && reszta <= 19)
                    return " bajtów";
                switch (x % 10)
                {
                    case 2:
                    case 3:
                    case 4:
                        return " bajty";
                    default:
                        return " bajtów";
                }
            }
            if (x == 1)
                return Lang.Byte;
            return Lang.Bytes;
        }
        #endregion

        /// <summary>
        /// Empty theme names switch visual styles off for both bars, so they draw in the classic
        /// style that honours the BackColor and ForeColor set below; failures only go to the file
        /// log.
        /// </summary>
        private void cardReadingInfoDialog_Load(object sender, EventArgs e)
        {
            try
            {
                int result = SetWindowTheme(this.progressBarCalosc.Handle, "", "");
                result = SetWindowTheme(this.progressBarPlik.Handle, "", "");
            }
            catch (Exception en)
            {
                fileFunctions.loguj(en.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer container and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each bar sits 3 pixels inside a black panel, which gives it a frame. ControlBox is off,
        /// so the button is the only way to close the dialog; Load, Shown and Paint are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarCalosc = new System.Windows.Forms.ProgressBar();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.bPrzerwijOdczyt = new System.Windows.Forms.Button();
            this.lNazwa = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.progressBarPlik = new System.Windows.Forms.ProgressBar();
            this.lDoKonca = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBarCalosc
            // 
            this.progressBarCalosc.BackColor = System.Drawing.Color.LightGray;
            this.progressBarCalosc.ForeColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.progressBarCalosc.Location = new System.Drawing.Point(3, 3);
            this.progressBarCalosc.Name = "progressBarCalosc";
            this.progressBarCalosc.Size = new System.Drawing.Size(705, 42);
            this.progressBarCalosc.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarCalosc.TabIndex = 0;
            // 
            // rtb
            // 
            this.rtb.DetectUrls = false;
            this.rtb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rtb.Location = new System.Drawing.Point(27, 135);
            this.rtb.Name = "rtb";
            this.rtb.ReadOnly = true;
            this.rtb.Size = new System.Drawing.Size(714, 273);
            this.rtb.TabIndex = 2;
            this.rtb.Text = "";
            // 
            // bPrzerwijOdczyt
            // 
            this.bPrzerwijOdczyt.Location = new System.Drawing.Point(316, 414);
            this.bPrzerwijOdczyt.Name = "bPrzerwijOdczyt";
            this.bPrzerwijOdczyt.Size = new System.Drawing.Size(113, 23);
            this.bPrzerwijOdczyt.TabIndex = 3;
            this.bPrzerwijOdczyt.Text = "&Przerwij odczyt";
            this.bPrzerwijOdczyt.UseVisualStyleBackColor = true;
            this.bPrzerwijOdczyt.Click += new System.EventHandler(this.bPrzerwijOdczyt_Click);
            // 
            // lNazwa
            // 
            this.lNazwa.AutoSize = true;
            this.lNazwa.Location = new System.Drawing.Point(38, 65);
            this.lNazwa.Name = "lNazwa";
            this.lNazwa.Size = new System.Drawing.Size(0, 13);
            this.lNazwa.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.progressBarCalosc);
            this.panel1.Location = new System.Drawing.Point(27, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(711, 48);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.progressBarPlik);
            this.panel2.Location = new System.Drawing.Point(27, 81);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(714, 48);
            this.panel2.TabIndex = 6;
            // 
            // progressBarPlik
            // 
            this.progressBarPlik.BackColor = System.Drawing.Color.LightGray;
            this.progressBarPlik.ForeColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.progressBarPlik.Location = new System.Drawing.Point(3, 3);
            this.progressBarPlik.Name = "progressBarPlik";
            this.progressBarPlik.Size = new System.Drawing.Size(708, 42);
            this.progressBarPlik.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarPlik.TabIndex = 0;
            // 
            // lDoKonca
            // 
            this.lDoKonca.AutoSize = true;
            this.lDoKonca.Location = new System.Drawing.Point(554, 65);
            this.lDoKonca.Name = "lDoKonca";
            this.lDoKonca.Size = new System.Drawing.Size(0, 13);
            this.lDoKonca.TabIndex = 7;
            // 
            // cardReadingInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 443);
            this.ControlBox = false;
            this.Controls.Add(this.lDoKonca);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lNazwa);
            this.Controls.Add(this.bPrzerwijOdczyt);
            this.Controls.Add(this.rtb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "cardReadingInfoDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Odczyt danych";
            this.Load += new System.EventHandler(this.cardReadingInfoDialog_Load);
            this.Shown += new System.EventHandler(this.cardReadingInfoDialog_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.cardReadingInfoDialog_Paint);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
