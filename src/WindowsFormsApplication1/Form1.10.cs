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

        

    }


}
