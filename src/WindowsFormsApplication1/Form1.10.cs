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

        private void historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click(object sender, EventArgs e) {
            string kodTowaru = "";
            try {
                if (taby.SelectedTab == tabSprzedaz) {
                    kodTowaru = daneTowarow.CurrentRow.Cells[0].Value.ToString();
                }

                if (taby.SelectedTab == tabLaczna) {
                    kodTowaru = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
                }
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                kodTowaru = "";
            }

            if (kodTowaru == "") {
                blad("Wybierz towar na zakładce sprzedaży dziennej lub łącznej!");
                return;
            }

            string dzien = listaDob.CurrentRow.Cells[1].Value.ToString();
            List<zmianaCeny> lsk = ((List<zmianaCeny>)listaZmianCen[kodTowaru]).FindAll(new Predicate<zmianaCeny>((zmianaCeny zc) => { return zc.data.IndexOf(dzien) >= 0; }));


            if (lsk.Count == 0) {
                blad("Brak sprzedaży towaru " + kodTowaru + " w dniu " + dzien);
                return;
            }

            using (historySaleForm hsf = new historySaleForm(lsk, kodTowaru, dzien)) {
                hsf.ShowDialog(this);
            }
            
        }

        private void historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click(object sender, EventArgs e) {
            string kodTowaru = "";
            try {
                if (taby.SelectedTab == tabSprzedaz) {
                    kodTowaru = daneTowarow.CurrentRow.Cells[0].Value.ToString();
                }

                if (taby.SelectedTab == tabLaczna) {
                    kodTowaru = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
                }
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                kodTowaru = "";
            }

            if (kodTowaru == "") {
                blad("Wybierz towar na zakładce sprzedaży dziennej lub łącznej!");
                return;
            }

            List<zmianaCeny> lsk = ((List<zmianaCeny>)listaZmianCen[kodTowaru]);
            
            using (historySaleForm hsf = new historySaleForm(lsk, kodTowaru,null)) {
                hsf.ShowDialog(this);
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

        private void ilośćParagonówToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                int doba = (int)listaDob.CurrentRow.Cells[6].Value;
                int[] tablica = (int[])(((object[])listaDob.Rows[doba].Cells[7].Value)[20]);
                double[] wartosci = new double[tablica.Length];
                for (int i = 0; i < tablica.Length; i++) {
                    wartosci[i] = tablica[i];
                }



                string tytul = "Ilość paragonów godzinowa: doba nr " + listaDob.CurrentRow.Cells[0].Value.ToString() + "; " + listaDob.CurrentRow.Cells[1].Value.ToString() + "; " + listaDob.CurrentRow.Cells[2].Value.ToString();
                string[] godziny = new string[24];
                for (int i = 0; i < godziny.Length; i++) { godziny[i] = i.ToString(); }

                new Wykres(godziny, wartosci, tytul).ShowDialog(this);
            }finally{
                fileWatcher.EnableRaisingEvents = true;
            }
        
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                double[] wartosci = new double[listaDob.RowCount];
                string[] daty = new string[listaDob.RowCount];

                for (int i = 0; i < listaDob.RowCount; i++) {
                    object[] o = (object[])listaDob.Rows[i].Cells[7].Value;
                    wartosci[i] = double.Parse((string)o[15]);
                    daty[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }

                new Wykres(daty, wartosci, "Ilość paragonów w okresie").ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        private void bestselleryToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                List<nv> towary = new List<nv>();
                if (daneTowarow.RowCount == 0) {
                    blad("Brak sprzedanych pozycji w wybranym dniu!");
                    return;
                }
                foreach (DataGridViewRow dr in daneTowarow.Rows) {
                    if (dr.Visible) {
                        nv tw = new nv();
                        tw.name = dr.Cells[0].Value.ToString();
                        tw.value = double.Parse(dr.Cells[2].Value.ToString());
                        towary.Add(tw);
                    }
                }

                towary.Sort(new Comparison<nv>((nv nv1, nv nv2) => { return (nv1.value == nv2.value) ? 0 : ((nv1.value > nv2.value) ? -1 : 1); }));
                int liczba = 10;

                if (towary.Count > 10) {
                    for (; liczba < towary.Count && towary[liczba - 1].value == towary[liczba].value; liczba++) ;
                } else {
                    liczba = towary.Count;
                }

                string tytul = "Bestsellery w dniu " + listaDob.CurrentRow.Cells[1].Value;

                string[] ss = new string[liczba];
                double[] dd = new double[liczba];

                for (int i = 0; i < liczba; i++) {
                    ss[i] = towary[i].name;
                    dd[i] = towary[i].value;
                }

                new Wykres(ss, dd, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        private void bestselleryZaCałyOkresToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                List<nv> towary = new List<nv>();

                foreach (DataGridViewRow dr in sprzedazLaczna.Rows) {
                    if (dr.Visible) {
                        nv tw = new nv();
                        tw.name = dr.Cells[0].Value.ToString();
                        tw.value = double.Parse(dr.Cells[2].Value.ToString());
                        towary.Add(tw);
                    }
                }

                towary.Sort(new Comparison<nv>((nv nv1, nv nv2) => { return (nv1.value == nv2.value) ? 0 : ((nv1.value > nv2.value) ? -1 : 1); }));
                int liczba = 10;

                if (towary.Count > 10) {
                    for (; liczba < towary.Count && towary[liczba - 1].value == towary[liczba].value; liczba++) ;
                } else {
                    liczba = towary.Count;
                }

                string tytul = "Bestsellery w wybranym okresie";

                string[] ss = new string[liczba];
                double[] dd = new double[liczba];

                for (int i = 0; i < liczba; i++) {
                    ss[i] = towary[i].name;
                    dd[i] = towary[i].value;
                }

                new Wykres(ss, dd, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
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

        private void menuBars_Opening(object sender, CancelEventArgs e) {

            try {
                _fpreset();
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
            }

            string dobaInfo = " w dobie numer " + listaDob.CurrentRow.Cells[0].Value + " (" + listaDob.CurrentRow.Cells[1].Value + ")" ;

            string towar = "";
            if (taby.SelectedTab == tabSprzedaz && daneTowarow.CurrentRow != null) {
                towar = daneTowarow.CurrentRow.Cells[0].Value.ToString();
            }

            if (taby.SelectedTab == tabLaczna && sprzedazLaczna.CurrentCell != null) {
                towar = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
            }

            if (towar == "") {
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible = false;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible = false;
                toolStripMenuItem10.Visible = false;
            } else {
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible = true;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible = true;
                toolStripMenuItem10.Visible = true;
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text = "Historia sprzedaży \"" + towar + "\"" + dobaInfo;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text = "Historia sprzedaży \"" + towar+ "\"" + " w całym okresie";
            }

            godzinowyDlaWybranejDobyToolStripMenuItem.Text = "Sprzedaż godzinowo" + dobaInfo;
            bestselleryToolStripMenuItem.Text = "Bestsellery " + dobaInfo;
            ilośćParagonówToolStripMenuItem.Text = "Ilość paragonów" + dobaInfo;
            formyPłatnościToolStripMenuItem.Text = "Formy płatności" + dobaInfo;

            formyPłatnościToolStripMenuItem.DropDownItems.Clear();
            int doba =(int)listaDob.CurrentRow.Cells[6].Value;

            Hashtable formy = daneDni[doba].platnosci;

            if (formy.Count > 0) {
                formyPłatnościToolStripMenuItem.Enabled = true;

                foreach (string s in formy.Keys) {
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(s);
                }

                if (formy.Count >1) {
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(platnosciLacznie);
                }
            } else {
                formyPłatnościToolStripMenuItem.Enabled = false;
            }
        }

        private void formyPłatnościToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                string formaPlatnosci = e.ClickedItem.Text;
                int doba = (int)listaDob.CurrentRow.Cells[6].Value;
                double[] wartosci = new double[24];

                if (formaPlatnosci == platnosciLacznie) {
                    foreach (string s in daneDni[doba].platnosci.Keys) {
                        for (int i = 0; i < 24; i++) {
                            wartosci[i] += ((long[])daneDni[doba].platnosci[s])[i] / 100.0;
                        }
                    }
                } else {
                    for (int i = 0; i < 24; i++) {
                        wartosci[i] = ((long[])daneDni[doba].platnosci[formaPlatnosci])[i]/100.0;
                    }
                }

                string tytul = formaPlatnosci + "; doba nr " + listaDob.CurrentRow.Cells[0].Value.ToString() + "; " + listaDob.Rows[doba].Cells[1].Value.ToString() + "; " + listaDob.CurrentRow.Cells[2].Value.ToString(); 
                string[] godziny=new string[24];

                for (int i = 0; i < godziny.Length;i++){ godziny[i] = i.ToString(); }

                new Wykres(godziny, wartosci, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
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
