/*
 * The goods list export and the card consistency check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Writes the visible rows of the total sales table, then those of the packaging table, to
        /// a file the user names. Each row becomes one tab-separated line, under a fixed three-line
        /// header. Nothing is exported when the total sales table has no rows.
        /// </summary>
        private void eksportTowarówToolStripMenuItem_Click(object sender, EventArgs e) {
            if (sprzedazLaczna.RowCount == 0) {
                blad(Lang.Brak_danych_do_eksportu);
                return;
            }

            using (itemPriceForm f = new itemPriceForm()) {
                if (f.ShowDialog(this) == DialogResult.OK) {
                    // The dialog's price only decides whether real prices are written. Zero gives
                    // a price of 0 on every line; any other value takes prices from the
                    // price-change lists, and the entered value itself is never written.
                    bool zeroweCeny = true;

                    if (f.cena != 0) {
                        zeroweCeny = false;
                    }

                    sfd.FileName = "towary.txt";

                    if (sfd.ShowDialog(this)==DialogResult.OK) {
                        string plik = "#1\r\n#\r\n#\r\n";
                        int numer = 1;
                        // Rows hidden by a filter are skipped, so both the export and its
                        // numbering follow what the grid shows.
                        foreach (DataGridViewRow row in sprzedazLaczna.Rows) {
                            if (row.Visible) {
                                string kod = row.Cells[0].Value.ToString();
                                string cena;

                                if (zeroweCeny) {
                                    cena = "0";
                                } else {
                                    // The last entry of the product's price-change list supplies
                                    // the price, so every exported code needs a list with at least
                                    // one entry.
                                    List<zmianaCeny> lista = (List<zmianaCeny>)listaZmianCen[kod];
                                    // The price is reformatted with two decimals in the current
                                    // culture and any comma is then dropped. With a comma
                                    // separator 12.5 becomes "12,50" and then "1250"; with a dot
                                    // separator it stays "12.50".
                                    cena = double.Parse(lista[lista.Count - 1].cena).ToString("0.00").Replace(",", "");
                                }
                                // numer is used and then increased, padded to five digits, so the
                                // first line starts with $00001. The rate column comes from
                                // wszystkieStawki for the product code.
                                plik += "$" + (numer++).ToString().PadLeft(5, '0') + "\t" + kod + "\t" + wszystkieStawki[kod] + "\t1\t3\t1\t0\t0000000000000\t" + cena + "\t0\t0\t0\t0\t0\t0\t0\r\n";
                            }
                        }

                        foreach (DataGridViewRow row in opakowaniaLacznie.Rows) {
                            if (row.Visible) {
                                string kod = row.Cells[0].Value.ToString();
                                // Packaging lines continue the same numbering as products and
                                // carry a fixed 7 in the rate column. When prices are wanted they
                                // get 1 rather than a list price.
                                string cena = zeroweCeny ? "0" : "1";
                                plik += "$" + (numer++).ToString().PadLeft(5, '0') + "\t" + kod + "\t7\t1\t3\t1\t0\t0000000000000\t" + cena + "\t1\t0\t0\t0\t0\t0\t0\r\n";
                            }
                        }

                        // The file is overwritten, not appended to, and is written in code page
                        // 852.
                        using (StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.GetEncoding("cp852"))) {
                            sw.Write(plik);
                            sw.Close();
                        }

                        // numer ends one past the last number written, so decreasing it first
                        // gives the count: three lines leave numer at 4 and report 3.
                        info(string.Format(Lang.Zapisano__poz, --numer));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list of files a copy folder must hold from its index.xml. It offers to delete
        /// every file and folder beneath it that is not on that list, then reports the listed files
        /// that are missing. The file watcher stays off for the whole run and is turned back on in
        /// the finally block, also after each early return.
        /// </summary>
        private void sprawdzenieSpójnościKartyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool chwilowyKatalog = false;

            try
            {
                fileWatcher.EnableRaisingEvents = false;
                FolderBrowserDialog f = new FolderBrowserDialog();
                f.Description = Lang.Wybierz_folder_z_danymi;
                f.SelectedPath = tSciezka.Text;
                f.ShowNewFolderButton = false;

                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    String dane = f.SelectedPath;
                    // Only the chosen folder itself is searched for index.xml, not its subfolders.
                    String[] index = Directory.GetFiles(dane, "index.xml");
                    if (index.Length == 0)
                    {
                        blad(Lang.Brak_pliku_indexxml_w_podanej_lokalizacji);
                        return;
                    }
                    if (index.Length > 1)
                    {
                        blad(Lang.W_podanej_lokalizacji_znaleziono_wiecej_niz__plik_indexxml);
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
                        blad(Lang.Blad_otwarcia_pliku + " index.xml: " + ex.Message);
                        return;
                    }

                    List<string> pliki = new List<string>();
                    pliki.AddRange(new string[] { "metryka.txt", "index.xml", });
                    XmlNodeList xlist = xml.GetElementsByTagName("FileItem");
                    if (xlist.Count == 0)
                    {
                        blad(Lang.Blad_odczytu_pliku_xml + ": index.xml");
                        return;
                    }
                    // The serial is read from the first FileItem only and names the history file
                    // expected under historia.
                    String serial = xlist[0].Attributes.GetNamedItem("serial").InnerText;
                    pliki.Add("historia/" + serial + ".xml");
                    // index.sig is expected unless the serial starts with one of the three
                    // prefixes checked here.
                    if (!serial.StartsWith("BBI") && !serial.StartsWith("BBR") && !serial.StartsWith("BCI"))
                        pliki.Add("index.sig");

                    foreach (XmlNode node in xlist)
                    {
                        String plik = node.Attributes.GetNamedItem("FileName").InnerText;
                        // Each FileItem adds two expected files: its FileName, and the same name
                        // with the extension changed to dat. Both use forward slashes, so a\b.xml
                        // gives a/b.xml and a/b.dat.
                        pliki.Add(plik.Replace('\\', '/'));
                        plik = Path.ChangeExtension(plik, "dat");
                        pliki.Add(plik.Replace('\\', '/'));
                    }

                    // Every expected path, and every path later listed from disk, is turned to
                    // forward slashes. This is needed because matching is a plain, case-sensitive
                    // string comparison through List.Contains.
                    dane = dane.Replace('\\', '/');
                    if (!dane.EndsWith("/")) dane += "/";
                    List<string> sciezki = new List<string>();
                    for (int i = 0; i < pliki.Count; i++)
                    {
                        pliki[i] = dane + pliki[i];
                        // The folder of each expected file becomes an allowed folder, so
                        // subfolders such as historia are not offered for deletion.
                        string sc = Path.GetDirectoryName(pliki[i]).Replace('\\', '/');
                        if (!sciezki.Contains(sc)) sciezki.Add(sc);
                    }
                    // dziennik is kept as a folder even when no expected file lies in it. Files
                    // inside it that are not on the list still count as extra.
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
                    // The user is asked only when something extra was found. Declining skips the
                    // deletion but not the missing-file check below.
                    if (plikidodatkowe.Count > 0 || katdodatkowe.Count > 0)
                    {
                        if (pytanie(Lang.W_podanej_sciezce_znajduja_sie_pliki_niebedace_czescia_danych_kopii_elektronicznejCzy_chcesz_je_usunac) == System.Windows.Forms.DialogResult.Yes)
                        {
                            String s = "";
                            foreach (string p in plikidodatkowe)
                            {
                                if (!fileFunctions.skasujPlik(p, false))
                                    s += Lang.Blad_usuwania_pliku + " " + p + "\n";
                                else usunietychp++;
                            }
                            // Directory.Delete without recursion succeeds only on an empty folder,
                            // which is why the extra files are deleted first. The attribute reset
                            // drops read-only and similar flags before the delete, and each
                            // failure is collected rather than stopping the loop.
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
                                    s += Lang.Blad_usuwania_katalogu + ": " + p + "\n";
                                }
                            }
                            String m = "";
                            if (s != "") m += Lang.Podczas_usuwania_pojawily_sie_bledy + ":\n" + s + "\n";
                            m += Lang.Usunietych_plikow + ": " + usunietychp + "\n" + Lang.Usunietych_katalogow + ": " + usunietychk;
                            info(m);
                            // chwilowyKatalog is set only when something was deleted from the
                            // folder currently shown in tSciezka, so that view can be reread at
                            // the end.
                            if ((usunietychk > 0 || usunietychp > 0) && dane == tSciezka.Text.Replace('\\', '/') + "/") chwilowyKatalog = true;
                        }
                    }
                    String błędy = "";
                    // Every expected path must exist, whether or not extras were removed; each
                    // missing one is added to the error message.
                    foreach (string p in pliki)
                        if (!File.Exists(p))
                            błędy += Lang.Brak_pliku + " " + p + "\n";
                    if (błędy != "")
                        blad(Lang.W_danych_kopii_sa_bledy + ":\n" + błędy);
                    else
                        info(Lang.Wskazane_dane_kopii_elektronicznej_sa_prawidlowe);
                    // The reread through zmianaPliku also requires cAnulowane to be enabled.
                    if (chwilowyKatalog && cAnulowane.Enabled) zmianaPliku();
                }
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }
    }
}
