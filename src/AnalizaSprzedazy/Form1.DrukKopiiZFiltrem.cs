/*
 * Lets the main window react to folder changes, option changes, focus changes and clicks, and
 * builds filtered copies of receipt printouts as a two-column PDF or as a line list sent to the
 * printer. All file-watcher events go through one latched routine that asks before re-analysing
 * the folder. The filter preview window is rebuilt rather than reused, and it is hidden or shown
 * again as this form loses or gains focus. For printing, each day row's report file is paired with
 * an XML index beside it. Each selected printout is cut out of the report text by its begin and
 * end offsets, and its control sequences are turned into font-tagged line chunks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Management;
using Ionic.Zip;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using Microsoft.Win32;
using System.Text;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The tooltip appears only when the grid has rows. It is placed 15 and 50 pixels from the
        /// cursor, in this form's coordinates, and disappears after 1000 ms.
        /// </summary>
        private void opakowaniaLacznie_MouseHover(object sender, EventArgs e)
        {
            if (opakowaniaLacznie.RowCount > 0)
                toolTip.Show(Lang.Klinij_wiersz__razy_zeby_zobaczyc_sprzedazzwrot + " [Ctrl-Z]", this, PointToClient(Control.MousePosition).X + 15, PointToClient(Control.MousePosition).Y + 50, 1000);
        }

        /// <summary>
        /// Create, change, delete and rename events all call zmianaPliku, so any kind of change in
        /// the watched folder leads to the same re-analysis prompt.
        /// </summary>
        private void fileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            zmianaPliku();
        }

        private void fileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            zmianaPliku();
        }

        private void fileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            zmianaPliku();
        }

        private void fileWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            zmianaPliku();
        }

        /// <summary>
        /// One copy or save in the folder usually raises several watcher events. wZmianie works as
        /// a re-entry latch: while the prompts are open or analysis is running, later events return
        /// at once instead of stacking more dialogs.
        /// </summary>
        private void zmianaPliku()
        {
            if (wZmianie)
                return;

            // poKasowaniu is raised before preanaliza and lowered only after preanaliza returns
            // true, so it stays set for the whole pre-analysis run.
            wZmianie = true;
            poKasowaniu = true;
            // When ponownyOdczyt is set, the first question is skipped. Otherwise a No answer
            // releases the latch and leaves the loaded data untouched.
            if (!ponownyOdczyt)
            {
                if (pytanie(Lang.Nastapila_zmiana_danych_w_wybranym_folderzePrzeprowadzic_ponowna_analize) == System.Windows.Forms.DialogResult.No)
                {
                    wZmianie = false;
                    return;
                }
            }
            if (!preanaliza(fileWatcher.Path))
            {
                wZmianie = false;
                return;
            }
            poKasowaniu = false;
            // The user is asked whether to read only after pre-analysis succeeds. A Yes answer
            // clicks the read button, so the same path runs as for a manual read.
            if (pytanie(Lang.Wykonac_odczyt_danych) == System.Windows.Forms.DialogResult.Yes)
            {
                pOdczyt.PerformClick();
            }
            // The latch is released only here, after both questions and any read have finished.
            wZmianie = false;
        }

        /// <summary>
        /// Any open filter window is closed first, so at most one exists. A new one is built from
        /// the current opcjeFiltrowania only when filtrAktywny is set. Focus then returns to this
        /// form.
        /// </summary>
        private void pokazOknoFiltra()
        {
            zamknijOknoFiltra();
            if (filtrAktywny)
            {
                ofp = new oknoFiltrPodgladu(opcjeFiltrowania);
                ofp.Show(this);
            }
            this.Activate();
        }
        
        /// <summary>
        /// This can be called when no window exists. ofp is cleared in every case, so later null
        /// checks treat the window as gone even if it was already hidden.
        /// </summary>
        private void zamknijOknoFiltra()
        {
            if (ofp != null && ofp.Visible)
                ofp.Close();
            ofp = null;
        }

        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The options dialog is modal, and its settings are applied only when it reports wynik
            // above zero. The old cancelCheck is saved before opcjeProgramu is replaced, so a
            // change to that flag can be detected further down.
            opcje io = new opcje(opcjeProgramu);
            io.ShowDialog(this);
            if (io.wynik > 0)
            {
                string oc = opcjeProgramu.cancelCheck;
                opcjeProgramu = io.ustawienia;
                // The filter window follows the new filterActiveWindow flag: "1" shows or rebuilds
                // it, and any other value closes it.
                if (opcjeProgramu.filterActiveWindow != "1")
                    zamknijOknoFiltra();
                else
                    pokazOknoFiltra();
                

                //powtorzone numery unikalne etc.
                if (opcjeProgramu.repeatCheck == "1")
                {
                    kolorPowtorzony = io.kolorD;
                    kolorAktywnyPowtorzony = io.kolorAD;
                    zaznaczDoby();
                }
                else
                {
                    for (int i = 0; i < listaDob.RowCount; i++)
                    {
                        DataGridViewRow dr = listaDob.Rows[i];
                        dr.DefaultCellStyle.BackColor = kolorTla;
                        dr.DefaultCellStyle.SelectionBackColor = kolorBelki;
                    }
                }
                //anulowane

                if (kolorAnulowany != io.kolorA || kolorPodswietlony != io.kolorP || oc != opcjeProgramu.cancelCheck)
                {
                    kolorAnulowany = io.kolorA;
                    kolorPodswietlony = io.kolorP;
                    if (opcjeProgramu.cancelCheck == "1")
                    {
                        for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                        {
                            DataGridViewRow dr = sprzedazLaczna.Rows[i];
                            if (anulowaneNazwy.Contains((string)dr.Cells[0].Value))
                            {
                                dr.DefaultCellStyle.BackColor = kolorAnulowany;
                                dr.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                            }
                        }
                        for (int i = 0; i < daneTowarow.RowCount; i++)
                        {
                            DataGridViewRow dr = daneTowarow.Rows[i];
                            if (anulowaneNazwy.Contains((string)dr.Cells[0].Value))
                            {
                                dr.DefaultCellStyle.BackColor = kolorAnulowany;
                                dr.DefaultCellStyle.SelectionBackColor = kolorPodswietlony;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < sprzedazLaczna.RowCount; i++)
                        {
                            DataGridViewRow dr = sprzedazLaczna.Rows[i];
                            if (anulowaneNazwy.Contains((string)dr.Cells[0].Value))
                            {
                                dr.DefaultCellStyle.BackColor = kolorTla;
                                dr.DefaultCellStyle.SelectionBackColor = kolorBelki;
                            }
                        }
                        for (int i = 0; i < daneTowarow.RowCount; i++)
                        {
                            DataGridViewRow dr = daneTowarow.Rows[i];
                            if (anulowaneNazwy.Contains((string)dr.Cells[0].Value))
                            {
                                dr.DefaultCellStyle.BackColor = kolorTla;
                                dr.DefaultCellStyle.SelectionBackColor = kolorBelki;
                            }
                        }
                    }
                }
            }
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // After an update, the leftover WinIP.dll is deleted and the new version and its date
            // are shown.
            if (zaktualizowano)
            {
                fileFunctions.skasujPlik("WinIP.dll", false);
                info(Lang.Program_zostal_zaktualizowanyAktualna_wersja + ": " + Form1.wersja + " " + Lang.__z_dnia + " " + Form1.wersjaZDnia);
                this.Activate();
            }
            // Pre-analysis starts by itself when autoRead is "1" or sciezkaZLiniiOK is set, but
            // only if the path box is not empty.
            if (opcjeProgramu.autoRead == "1" || sciezkaZLiniiOK)
            {
                if (tSciezka.Text != "")
                    preanaliza(tSciezka.Text);
            }
        }

        private void Form1_Deactivate(object sender, EventArgs e)
        {
            // The form is repainted before it loses focus. If the filter window is showing, its
            // TopMost is dropped so it does not float over other applications, and schowany
            // records that it must be brought back.
            Refresh();
            Update();

            if (ofp != null)
                if (ofp.Visible)
                {
                    ofp.TopMost = false;
                    schowany = true;
                }
        }

        private void Form1_Activated(object sender, EventArgs e)
        {
            // The splash is raised through BeginInvoke, which queues the call to the thread that
            // owns the splash's handle. This happens only once that handle has been created.
            if (splash != null)
            {
                if (splash.Created)
                    splash.BeginInvoke((MethodInvoker)delegate
                    {
                        splash.BringToFront();
                        splash.Activate();
                    });
            }
            // When schowany is set, the filter window is rebuilt by pokazOknoFiltra instead of
            // being raised again, and this form takes focus back.
            if (schowany)
            {
                schowany = false;
                pokazOknoFiltra();
                this.Activate();
            }
        }

        private void plusButton_Click(object sender, EventArgs e)
        {

            // Gross sales are summed per VAT letter A to G over the goods grid, and only while the
            // sales tab is selected. Column 1 holds the rate string and column 3 the value text.
            double[] wartScian = new double[7];
            Array.Clear(wartScian, 0, wartScian.Length);
            bool info = false;

            if (taby.SelectedTab == tabSprzedaz)
            {
                for (int i = 0; i < daneTowarow.RowCount; i++)
                {
                    DataGridViewRow dgvr = daneTowarow.Rows[i];
                    string stawka = (string)dgvr.Cells[1].Value;
                    // A rate string longer than one character marks an item with several rates.
                    // Only its first letter is counted, and a note about this is added to the
                    // message.
                    if (stawka.Length > 1)
                        info = true;
                    // The slot is the first letter minus 'A', so "C" goes to slot 2. Letters after
                    // G fall outside the seven slots and are left out of the sums.
                    int belka = stawka[0] - 'A';
                    if (belka < wartScian.Length)
                    {
                        // Double.Parse reads the value with the current culture's decimal
                        // separator.
                        wartScian[belka] += Double.Parse((string)dgvr.Cells[3].Value);
                    }
                }
                // The spaces in the format are literal, so 1234.5 is written with a space between
                // 1 and 234 and two decimals. Trim removes the leading spaces left by unused digit
                // places.
                string suma = Lang.Suma_wartosci_sprzedazy_bruttow_poszczegolnych_stawkach + "\nA = " + String.Format("{0:# ### ### ##0.00}", wartScian[0]).Trim() + "\nB = " + String.Format("{0:# ### ### ##0.00}", wartScian[1]).Trim() + "\nC = " + String.Format("{0:# ### ### ##0.00}", wartScian[2]).Trim() + "\nD = " + String.Format("{0:# ### ### ##0.00}", wartScian[3]).Trim() + "\nE = " + String.Format("{0:# ### ### ##0.00}", wartScian[4]).Trim() + "\nF = " + String.Format("{0:# ### ### ##0.00}", wartScian[5]).Trim() + "\nG = " + String.Format("{0:# ### ### ##0.00}", wartScian[6]).Trim();
                if (info)
                    suma += "\n\n" + Lang.Wystapily_towary_z_roznymi_stawkamiPoliczono_sume_dla_pierwszej_wartosci;

                string[] dane1 = { suma };
                // The summary goes to wydruki as a one-element text array. The title is built from
                // the first two cells of the current day row, so a current row in listaDob is
                // required.
                wydruki f = new wydruki(false, dane1, Lang.Raport + " " + this.listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + " (" + this.listaDob.CurrentRow.Cells[1].Value.ToString() + ")", false, true);
                f.ShowDialog(this);
            }
        }



        private void daneTowarow_MouseClick(object sender, MouseEventArgs e)
        {
            // A middle click acts like a double click on the same grid. The cell event arguments
            // are passed as null, so the double-click handlers must not read them on this path.
            if (e.Button == MouseButtons.Middle)
                daneTowarow_CellDoubleClick(sender, null);
        }

        private void opakowania_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                opakowania_CellDoubleClick(sender, null);
        }

        private void sprzedazLaczna_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                sprzedazLaczna_CellDoubleClick(sender, null);
        }

        private void opakowaniaLacznie_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                opakowaniaLacznie_CellDoubleClick(sender, null);
        }

        private void listaDob_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
                listaDob_CellDoubleClick(sender, null);
        }

        private void bDrukujKopie_Click(object sender, EventArgs e)
        {
            // When vuoleBR is set, mostraBR is shown instead of the print menu. Otherwise the
            // print-copy menu opens at the cursor.
            if (vuoleBR)
            {
                mostraBR();
                return;
            }

            menuDrukowanieWydrukow.Show(Control.MousePosition);
            return;
        }


        /// <summary>
        /// Builds copies of the chosen printouts for every row of listaDob. With pdf true it writes
        /// a PDF to nazwaPliku; otherwise it collects X10Line rows and passes them to prints.
        /// </summary>
        private void drukowanieZFiltrem(bool pdf)
        {
            bool tylkoNiepusteDoby = false;
            bool cosWydrukowano = false;
            List<string> wybraneWydruki = new List<string>();
            dataPrintForm dpf = new dataPrintForm();
            DialogResult dr2 = dpf.ShowDialog(this);
            // No cancels. Yes sets wybraneWydruki to null, which means every printout. OK takes the
            // selected names and the choice to skip days with no match. Any other result keeps the
            // empty list, so no printout matches.
            switch (dr2)
            {
                case DialogResult.No:
                    return;
                case DialogResult.Yes:
                    wybraneWydruki = null;
                    break;
                case DialogResult.OK:
                    wybraneWydruki = dpf.dane;
                    tylkoNiepusteDoby = dpf.drukujTylkoNiepusteDoby;
                    break;
            }
            bool powtorz = false;
            // Column 9 is a three-state verification checkbox, and Indeterminate means the day was
            // not verified. If any day is unverified, the user is offered verification through the
            // menu item before printing.
            for (int i = 0; i < listaDob.RowCount; i++)
                if ((CheckState)listaDob.Rows[i].Cells[(int)kolumnyDoby.weryfikacja].Value == CheckState.Indeterminate)
                    powtorz = true;

            if (powtorz && pytanie(Lang.Czy_chcesz_przed_wydrukiem_zweryfikowac_dane_z_urzadzeniem) == System.Windows.Forms.DialogResult.Yes)
                weryfikacjaKartyToolStripMenuItem.PerformClick();

            List<X10Line> linieDnia = new List<X10Line>();
            List<X10Line> linieDoWydruku = new List<X10Line>();
            // Fonts are loaded from the Windows font folder with the Cp1250 encoding and embedded.
            // Report text is read as ISO8859-2.
            iTextSharp.text.FontFactory.RegisterDirectory("c:\\windows\\Fonts");
            iTextSharp.text.Font bf = iTextSharp.text.FontFactory.GetFont("Times New Roman", "Cp1250",
                true, 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font courierNew9 = iTextSharp.text.FontFactory.GetFont("Courier New", "Cp1250",
                true, 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font courier122 = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250",
                 true, 12.1f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font courier99 = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250",
                 true, 9.9f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Font courier151 = iTextSharp.text.FontFactory.GetFont("Courier", "Cp1250",
                 true, 15.15f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            iTextSharp.text.Document dokument = new iTextSharp.text.Document();
            Encoding iso88592 = Encoding.GetEncoding("ISO8859-2");

            // The filter text says either all printouts or the chosen names, each followed by ";
            // ", for example "X; Y; ".
            string opisFiltra = Lang.wszystkie_wydruki;
            if (wybraneWydruki != null)
            {
                opisFiltra = "";
                foreach (string n in dpf.nazwy)
                {
                    opisFiltra += n + "; ";
                }
            }

            if (pdf)
            {
                // The PDF is opened before the loop, with a centred title that shows the filter
                // text.
                FileStream fs = new FileStream(nazwaPliku, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(dokument, fs);
                writer.SetPdfVersion(PdfWriter.PdfVersion14);
                writer.PageEvent = new numeracjaStron();
                dokument.AddAuthor("TELNELIX S.A.");
                dokument.AddSubject(Lang.Analiza_sprzedazy);
                dokument.AddTitle(Lang.Kopie_wydrukow);
                dokument.AddCreationDate();
                dokument.Open();
                iTextSharp.text.Paragraph pagetitle = new iTextSharp.text.Paragraph(Lang.KOPIE_WYDRUKOWFiltr + ":" + opisFiltra + "\n", bf);
                pagetitle.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                dokument.Add(pagetitle);
            }
            // The splash runs on its own thread. The 100 ms pause comes before the first
            // ustawSplash call, which uses splash.
            t1 = new Thread(new ThreadStart(this.pokazSplash));
            string komunikat = "";
            DataGridViewRow dr;
            DataGridViewCheckBoxCell cel;
            string naglowekDoby;
            try
            {
                t1.Start();
                Thread.Sleep(100);
                ustawSplash(Lang.Czekaj_trwa_drukowanie, 0, listaDob.RowCount);
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // Cancellation is checked once per day. A cancelled PDF is closed and its
                    // partial file deleted before returning.
                    if (splash.koniec)
                    {
                        if (pdf)
                        {
                            dokument.Close();
                            fileFunctions.skasujPlik(nazwaPliku, false);
                        }
                        info(Lang.Przerwano_wydruk);
                        return;
                    }
                    linieDnia.Clear();
                    string pelnaSciezka;
                    // Column 3 holds the day's report path, and its index has the same path with
                    // an xml extension. If the index fails to load, the error is logged and the
                    // whole day is skipped.
                    pelnaSciezka = listaDob.Rows[i].Cells[(int)kolumnyDoby.plikDoby].Value.ToString();
                    XmlDocument dokXml = new XmlDocument();
                    string sciezka = "";
                    try
                    {
                        sciezka = Path.ChangeExtension(pelnaSciezka, "xml");
                        dokXml = new XmlDocument();
                        dokXml.Load(sciezka);
                    }
                    catch (Exception ex)
                    {
                        fileFunctions.loguj(ex.ToString());
                        continue;
                    }
                    // Each Action element describes one printout with its name and text offsets.
                    // The first Info element carries the serial, day number, end date, model and
                    // nip attributes.
                    XmlNodeList lista = dokXml.GetElementsByTagName("Action");
                    XmlNodeList lista1 = dokXml.GetElementsByTagName("Info");
                    int wydrukPocz = 0;
                    string numUnikat = lista1.Item(0).Attributes.GetNamedItem("serial").InnerText;
                    string nrDoby = lista1.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
                    string dataRap = lista1.Item(0).Attributes.GetNamedItem("end.date").InnerText;
                    string model = lista1.Item(0).Attributes.GetNamedItem("model").InnerText;
                    string nipRap = lista1.Item(0).Attributes.GetNamedItem("nip").InnerText;
                    // The whole report is read once, and the Action offsets index into this
                    // string.
                    string wszystkieWydr = File.ReadAllText(pelnaSciezka, iso88592);
                    string jestOK = "";
                    dr = listaDob.Rows[i];
                    cel = (DataGridViewCheckBoxCell)dr.Cells[9];
                    CheckState ok = (CheckState)cel.Value;
                    // Indeterminate is labelled as not verified, Checked as verified, and
                    // Unchecked as a verification error.
                    if (ok == CheckState.Indeterminate)
                        jestOK = " (" + Lang.nie_weryfikowano_z_urzadzeniem + ")";
                    else
                        if (ok == CheckState.Checked)
                        jestOK = " (" + Lang.zweryfikowano_z_urzadzeniem + ")";
                    else
                        jestOK = " (" + Lang.blad_weryfikacji_danych + ")";
                    // For the printer, two header lines with codes 240 and 241 are added first.
                    // This is why an empty printer day is later detected by a count of 2.
                    if (!pdf)
                    {
                        X10Line ustawienie = new X10Line();
                        ustawienie.addLine(Lang.Numer_unikatowy + ": " + numUnikat + "; " + Lang.data + ": " + dataRap + "; " + Lang.numer + ": " + nrDoby + jestOK, 240);
                        linieDnia.Add(ustawienie);
                        ustawienie = new X10Line();
                        ustawienie.addLine(Lang.Filtr + ":" + opisFiltra, 241);
                        linieDnia.Add(ustawienie);

                    }
                    foreach (XmlNode c in lista)
                    {
                        string prntNm = c.Attributes.GetNamedItem("PrintoutName").InnerText;
                        // A printout is taken when no filter is set or when its exact name is in
                        // the chosen list.
                        if (wybraneWydruki == null || wybraneWydruki.IndexOf(prntNm) >= 0)
                        {
                            wydrukPocz = int.Parse(c.Attributes.GetNamedItem("BeginPosition").InnerText);
                            int wydrukKon = int.Parse(c.Attributes.GetNamedItem("EndPosition").InnerText);
                            // The end offset is exclusive, so offsets 100 and 160 give 60
                            // characters. The text is split on character 10 alone, so any carriage
                            // returns stay on the lines.
                            string wydruk = wszystkieWydr.Substring(wydrukPocz, wydrukKon - wydrukPocz);
                            string[] rozdzielony = wydruk.Split(Convert.ToChar(10));
                            foreach (string e in rozdzielony)
                            {
                                X10Line wydrPDF = new X10Line();
                                // kopiaK10 on the model decides the path: either the whole line
                                // becomes one chunk with code 34, or its control sequences are
                                // parsed.
                                if (!kopiaK10(model))
                                    wydrPDF.addLine(e, 34);
                                else
                                {
                                    // Text builds up in bytesWYD under the current font code,
                                    // which starts at 34. A byte 27 starts a sequence, and the
                                    // next byte picks the action. 32 does nothing. 33 flushes the
                                    // pending text as a chunk and reads the next byte as the new
                                    // code. 34 skips two more bytes. Any other value is dropped.
                                    byte ostatnia_czcionka = 34;
                                    string bytesWYD = "";
                                    byte[] bytes = iso88592.GetBytes(e);   // one byte a character, as e is indexed by it
                                    int ktoryByte = -1;
                                    try
                                    {
                                        while (ktoryByte < bytes.Length - 1)
                                        {
                                            byte k = bytes[++ktoryByte];
                                            if (k == (byte)27)
                                            {
                                                k = bytes[++ktoryByte];
                                                switch (k)
                                                {
                                                    case (byte)32:
                                                        break;
                                                    case (byte)33:
                                                        if (bytesWYD != "")
                                                            wydrPDF.addLine(bytesWYD, ostatnia_czcionka);
                                                        bytesWYD = "";
                                                        ostatnia_czcionka = bytes[++ktoryByte];
                                                        break;
                                                    case (byte)34:
                                                        ktoryByte++; ktoryByte++;
                                                        break;
                                                    case (byte)37:
                                                        // The count is the next byte minus 32, so 37 gives 5
                                                        // copies. The character comes from e at the
                                                        // following position, or is '-' when that byte is
                                                        // 254.
                                                        byte ileZnakow = (byte)(bytes[++ktoryByte] - 32);
                                                        byte czynu = bytes[++ktoryByte];
                                                        char zn = e[ktoryByte];
                                                        if (czynu == 254)
                                                            zn = '-';
                                                        while (ileZnakow-- > 0)
                                                        {
                                                            bytesWYD += zn;
                                                        }
                                                        break;
                                                    default:
                                                        continue;
                                                }
                                                continue;
                                            }
                                            bytesWYD += e[ktoryByte];
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        fileFunctions.loguj(exc.ToString());
                                    }
                                    if (bytesWYD != "")
                                        wydrPDF.addLine(bytesWYD, ostatnia_czcionka);
                                }
                                linieDnia.Add(new X10Line(wydrPDF));
                            }
                            // A separator line follows each printout. Progress is updated and
                            // DoEvents processes pending messages, so this form keeps responding
                            // during the loop.
                            X10Line przerwa = new X10Line();
                            przerwa.addLine("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~", 34);
                            linieDnia.Add(przerwa);
                            ustawSplash("", i);
                            Application.DoEvents();
                        }
                    }
                    // A day counts as empty with 0 lines for a PDF or only the 2 header lines for
                    // the printer. With tylkoNiepusteDoby set it is skipped; otherwise a no-match line is
                    // added.
                    if (pdf && linieDnia.Count == 0 ||
                        !pdf && linieDnia.Count == 2)
                    {
                        if (tylkoNiepusteDoby)
                            continue;

                        X10Line przerwa = new X10Line();
                        przerwa.addLine(Lang.Brak_wydrukow_spelniajacych_wybrane_filtry, 34);
                        linieDnia.Add(przerwa);
                    }
                    // cosWydrukowano records that at least one day was output. The final checks
                    // use it.
                    cosWydrukowano = true;
                    if (pdf)
                    {
                        // Each PDF day gets a header paragraph with its verification label,
                        // followed by its lines.
                        naglowekDoby = Lang.Numer_unikatowy + ": " + numUnikat + "; " + Lang.data_raportu + ": " + dataRap +
                            "; " + Lang.numer_raportu + ": " + nrDoby + "\n";
                        iTextSharp.text.Paragraph numery = new iTextSharp.text.Paragraph(naglowekDoby, bf);
                        numery.Add(new Chunk(jestOK + "\n"));
                        dokument.Add(numery);
                        iTextSharp.text.Paragraph dane = new iTextSharp.text.Paragraph();
                        dane.Alignment = iTextSharp.text.Element.ALIGN_LEFT;
                        dane.SetLeading(0.1f, 1);
                        foreach (X10Line k in linieDnia)
                        {
                            iTextSharp.text.Phrase linia = new iTextSharp.text.Phrase();
                            foreach (X10Line.lineChunk s in k.printLine)
                            {
                                iTextSharp.text.Font napis;
                                // Chunk codes map to fonts: 33 to 15.15 pt Courier, 40 to 9.9 pt,
                                // 35 and 41 to 12.1 pt, and any other code to 9 pt Courier New.
                                switch (s.generator)
                                {
                                    case 33:
                                        napis = courier151;
                                        break;
                                    case 40:
                                        napis = courier99;
                                        break;
                                    case 35:
                                    case 41:
                                        napis = courier122;
                                        break;
                                    default:
                                        napis = courierNew9;
                                        break;
                                }
                                linia.Add(new iTextSharp.text.Chunk(s.txt, napis));
                            }
                            linia.Add(iTextSharp.text.Chunk.Newline);
                            dane.Add(linia);
                        }
                        MultiColumnText column = new MultiColumnText();
                        // Two regular columns run between 36-point side margins with a 24-point
                        // gap. Each day starts on a new page.
                        column.AddRegularColumns(36, dokument.PageSize.Width - 36, 24, 2);
                        column.AddElement(dane);
                        dokument.Add(column);
                        dokument.NewPage();

                    }
                    else
                    {
                        // For the printer, a line with code 255 ends each day before the day is
                        // appended to the final list.
                        X10Line ustawienie = new X10Line();
                        ustawienie.addLine("", 255);
                        linieDnia.Add(ustawienie);
                        linieDoWydruku.AddRange(linieDnia);
                    }
                }
                if (pdf)
                {
                    dokument.Close();
                }
                else
                {
                    // Printing runs unless empty days were skipped and none remained.
                    // prints.printOuts is set before prints(2) is built.
                    if (!tylkoNiepusteDoby || cosWydrukowano)
                    {
                        prints.printOuts = linieDoWydruku;
                        prints p = new prints(2);
                        p.drukujSzybko();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are collected into komunikat, so they are shown after the splash has
                // closed.
                fileFunctions.loguj(ex.ToString());
                komunikat += ex.ToString() + "\r\n";
                if (pdf && dokument.IsOpen())
                    dokument.Close();
            }
            finally
            {
                // The form is re-enabled and the splash closed whether the loop ended normally,
                // was cancelled or failed.
                this.Enabled = true;
                this.BringToFront();
                this.Refresh();
                this.Activate();
                if (splash != null)
                    if (splash.Created)
                        zamknijSpl();
            }
            // If skipping empty days left nothing, the PDF is deleted and the user is told no
            // printout matched the filter.
            if (tylkoNiepusteDoby && !cosWydrukowano)
            {
                if (pdf)
                    fileFunctions.skasujPlik(nazwaPliku, false);
                blad(Lang.Brak_wydrukow_spelniajacych_wybrane_filtry);
                return;
            }
            // Errors are reported before any success message. The success message depends on the
            // output mode.
            if (komunikat != "")
            {
                blad(Lang.Podczas_wydruku_pojawily_sie_bledy + ":\n" + komunikat);
                return;
            }
            if (!pdf)
            {
                info(Lang.Dane_zostaly_wydrukowane);
                return;
            }
            info(Lang.Dane_zostaly_zapisane_w_pliku_pdf);

        }
    }
}
