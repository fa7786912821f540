using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Management;
using System.Xml;
using pdfw;
using excelw;

namespace WindowsFormsApplication1 {
    public partial class Form1 : Form {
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

        private void labelA_Click(object sender, EventArgs e)
        {
            if (jestBlad)
            {
                blad(podpowiedz);
                return;
            }
            if (jestAktualizacja)
            {
                if (pytanie("Jest dostępna aktualizacja programu.\nChcesz ją pobrać?") == System.Windows.Forms.DialogResult.Yes)
                    aktualizuj();
            }
            else
                info(podpowiedz);
        }

        #region MENU_GŁÓWNE

        #endregion

        #region MENU_NARZĘDZIA

        private void sprawdzenieSpójnościKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool chwilowyKatalog = false;

            try
            {
                fileWatcher.EnableRaisingEvents = false;
                FolderBrowserDialog f = new FolderBrowserDialog();
                f.Description = "Wybierz folder z danymi...";
                f.SelectedPath = tSciezka.Text;
                f.ShowNewFolderButton = false;

                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    String dane = f.SelectedPath;
                    String[] index = Directory.GetFiles(dane, "index.xml");
                    if (index.Length == 0)
                    {
                        blad("Brak pliku index.xml w podanej lokalizacji");
                        return;
                    }
                    if (index.Length > 1)
                    {
                        blad("W podanej lokalizacji znaleziono więcej niż 1 plik index.xml");
                        return;
                    }

                    XmlDocument xml;
                    try
                    {
                        xml = new XmlDocument();
                        xml.Load(index[0]);
                    }
                    catch (Exception ex)
                    {
                        fileFunctions.loguj(ex.ToString());
                        blad("Błąd otwarcia pliku index.xml: " + ex.Message);
                        return;
                    }

                    List<string> pliki = new List<string>();
                    pliki.AddRange(new string[] { "metryka.txt", "index.xml", });
                    XmlNodeList xlist = xml.GetElementsByTagName("FileItem");
                    String serial = xlist[0].Attributes.GetNamedItem("serial").InnerText;
                    pliki.Add("historia/" + serial + ".xml");
                    if (!serial.StartsWith("BBI") && !serial.StartsWith("BBR") && !serial.StartsWith("BCI"))
                        pliki.Add("index.sig");

                    foreach (XmlNode node in xlist)
                    {
                        String plik = node.Attributes.GetNamedItem("FileName").InnerText;
                        pliki.Add(plik.Replace('\\', '/'));
                        plik = Path.ChangeExtension(plik, "dat");
                        pliki.Add(plik.Replace('\\', '/'));
                    }

                    dane = dane.Replace('\\', '/');
                    if (!dane.EndsWith("/")) dane += "/";
                    List<string> sciezki = new List<string>();
                    for (int i = 0; i < pliki.Count; i++)
                    {
                        pliki[i] = dane + pliki[i];
                        string sc = Path.GetDirectoryName(pliki[i]).Replace('\\', '/');
                        if (!sciezki.Contains(sc)) sciezki.Add(sc);
                    }
                    sciezki.Add(dane + "dziennik");

                    string[] wszPliki = Directory.GetFiles(dane, "*.*", SearchOption.AllDirectories);
                    string[] wszCats = Directory.GetDirectories(dane, "*.*", SearchOption.AllDirectories);
                    List<string> plikidodatkowe = new List<string>(), katdodatkowe = new List<string>();
                    foreach (string p in wszPliki)
                    {
                        string plik = p.Replace('\\', '/');
                        if (!pliki.Contains(plik)) plikidodatkowe.Add(plik);
                    }
                    foreach (string p in wszCats)
                    {
                        string plik = p.Replace('\\', '/');
                        if (!sciezki.Contains(plik)) katdodatkowe.Add(plik);
                    }

                    int usunietychp = 0, usunietychk = 0;
                    if (plikidodatkowe.Count > 0 || katdodatkowe.Count > 0)
                    {
                        if (pytanie("W podanej ścieżce znajdują się pliki niebędące częścią danych kopii elektronicznej\nCzy chcesz je usunąć?") == System.Windows.Forms.DialogResult.Yes)
                        {
                            String s = "";
                            foreach (string p in plikidodatkowe)
                            {
                                if (!fileFunctions.skasujPlik(p, false))
                                    s += "Błąd usuwania pliku " + p + "\n";
                                else usunietychp++;
                            }
                            foreach (string p in katdodatkowe)
                            {
                                try
                                {
                                    System.IO.File.SetAttributes(p, FileAttributes.Archive);
                                    Directory.Delete(p);
                                    usunietychk++;
                                }
                                catch
                                {
                                    s += "Błąd usuwania katalogu: " + p + "\n";
                                }
                            }
                            String m = "";
                            if (s != "") m += "Podczas usuwania pojawiły się błędy:\n" + s + "\n";
                            m += "Usuniętych plików: " + usunietychp + "\nUsuniętych katalogów: " + usunietychk;
                            info(m);
                            if ((usunietychk > 0 || usunietychp > 0) && dane == tSciezka.Text.Replace('\\', '/')) chwilowyKatalog = true;
                        }
                    }
                    String błędy = "";
                    foreach (string p in pliki)
                        if (!File.Exists(p))
                            błędy += "Brak pliku " + p + "\n";
                    if (błędy != "")
                        blad("W danych kopii są błędy:\n" + błędy);
                    else
                        info("Wskazane dane kopii elektronicznej są prawidłowe");
                    if (chwilowyKatalog && cAnulowane.Enabled) zmianaPliku();
                }
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        #endregion
        #region dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
