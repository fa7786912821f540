/*
 * Prepares the form at start-up and gets a folder ready for reading. On load it deletes leftover
 * marker files and restores options, colours, window placement and the splitter position from
 * stored settings. It also accepts a folder or a pointer file from the command line and may start
 * a background check once a month. preanaliza scans a chosen folder for .dat records and looks up
 * each record's serial and day number, read from its .xml twin, in the metryka.txt listings to
 * find a device label. It fills the label list while a splash window runs on another thread and
 * the file watcher is paused. The filter handlers share fields such as iloscMin, wartoscMax,
 * filtrAktywny and opcjeFiltrowania: pFiltruj_Click sets them before calling zastosujFiltr, and
 * unticking cFiltAktywny undoes them.
 */
namespace WindowsFormsApplication1
{
    using Ionic.Zip;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs once when the form loads. The whole settings block is skipped when
        /// uruchamiajNormalnie is true, so the opcjeProgramu fields and colour fields then keep
        /// their initial values.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Every file in the startup folder matching !!!! with any extension is deleted before
            // anything else runs. The false argument is passed to skasujPlik unchanged.
            foreach (string str in Directory.GetFiles(Application.StartupPath, "!!!!.*"))
            {
                fileFunctions.skasujPlik(str, false);
            }
            // 0x17 and 0x3b are 23 and 59, so the second picker gets 23,59 while the first gets
            // 0,0.
            this.godzminOd.ustaw("od", 0, 0);
            this.godzminDo.ustaw("do", 0x17, 0x3b);
            if (!this.uruchamiajNormalnie)
            {
                int num;
                int num2;
                int num3;
                int num5;
                int num6;
                int num7;
                // Any stored value other than empty or "0" switches this check on. The flags below
                // work the other way: anything outside "0" and "1" falls back to "0".
                string str5 = rejestr.odczytRejestru("checkNewVersion");
                if ((str5 == "") || (str5 == "0"))
                {
                    this.opcjeProgramu.checkNewVersion = "0";
                }
                else
                {
                    this.opcjeProgramu.checkNewVersion = "1";
                }
                // Only the exact strings "0" and "1" are kept; anything else, an empty read
                // included, becomes "0".
                str5 = rejestr.odczytRejestru("autoRead");
                if ((str5 == "0") || (str5 == "1"))
                {
                    this.opcjeProgramu.autoRead = str5;
                }
                else
                {
                    this.opcjeProgramu.autoRead = "0";
                }
                str5 = rejestr.odczytRejestru("autoSRestore");
                if ((str5 == "0") || (str5 == "1"))
                {
                    this.opcjeProgramu.autoSRestore = str5;
                }
                else
                {
                    this.opcjeProgramu.autoSRestore = "0";
                }
                str5 = rejestr.odczytRejestru("autoWRestore");
                if ((str5 == "0") || (str5 == "1"))
                {
                    this.opcjeProgramu.autoWRestore = str5;
                }
                else
                {
                    this.opcjeProgramu.autoWRestore = "0";
                }
                str5 = rejestr.odczytRejestru("cancelCheck");
                if ((str5 == "0") || (str5 == "1"))
                {
                    this.opcjeProgramu.cancelCheck = str5;
                }
                else
                {
                    this.opcjeProgramu.cancelCheck = "0";
                }
                // Colours are stored as "R|G|B", for example "154|205|50". The option string is
                // kept only when it splits into exactly three parts.
                str5 = rejestr.odczytRejestru("cancelActiveColor");
                if (str5 != "")
                {
                    string[] strArray = str5.Split(new char[] { '|' });
                    // When a non-empty value does not split into three parts, neither the option
                    // nor kolorPodswietlony is assigned here, so both keep whatever they held
                    // before.
                    if (strArray.Length == 3)
                    {
                        this.opcjeProgramu.cancelActiveColor = str5;
                        try
                        {
                            // byte.Parse throws on text or on numbers outside 0..255, such as
                            // "300|0|0". The catch then logs the error and writes the fallback
                            // colour back in the same "R|G|B" form, so opcjeProgramu is left
                            // holding a parsable string.
                            this.kolorPodswietlony = Color.FromArgb(byte.Parse(strArray[0]), byte.Parse(strArray[1]), byte.Parse(strArray[2]));
                        }
                        catch (Exception exception)
                        {
                            fileFunctions.loguj(exception.ToString());
                            this.kolorPodswietlony = Color.YellowGreen;
                            this.opcjeProgramu.cancelActiveColor = this.kolorPodswietlony.R + "|" + this.kolorPodswietlony.G + "|" + this.kolorPodswietlony.B;
                        }
                    }
                }
                else
                {
                    this.kolorPodswietlony = Color.YellowGreen;
                    this.opcjeProgramu.cancelActiveColor = this.kolorPodswietlony.R + "|" + this.kolorPodswietlony.G + "|" + this.kolorPodswietlony.B;
                }
                // Same three-part parsing as the highlight colour, with Yellow as the fallback for
                // kolorAnulowany.
                str5 = rejestr.odczytRejestru("cancelColor");
                if (str5 != "")
                {
                    string[] strArray2 = str5.Split(new char[] { '|' });
                    if (strArray2.Length == 3)
                    {
                        this.opcjeProgramu.cancelColor = str5;
                        try
                        {
                            this.kolorAnulowany = Color.FromArgb(byte.Parse(strArray2[0]), byte.Parse(strArray2[1]), byte.Parse(strArray2[2]));
                        }
                        catch (Exception exception2)
                        {
                            fileFunctions.loguj(exception2.ToString());
                            this.kolorAnulowany = Color.Yellow;
                            this.opcjeProgramu.cancelColor = this.kolorAnulowany.R + "|" + this.kolorAnulowany.G + "|" + this.kolorAnulowany.B;
                        }
                    }
                }
                else
                {
                    this.kolorAnulowany = Color.Yellow;
                    this.opcjeProgramu.cancelColor = this.kolorAnulowany.R + "|" + this.kolorAnulowany.G + "|" + this.kolorAnulowany.B;
                }
                // Only "1" enables the floating filter window that pFiltruj_Click may open; any
                // other value, empty included, gives "0".
                str5 = rejestr.odczytRejestru("filterActiveWindow");
                if (str5 != "")
                {
                    if (str5 == "1")
                    {
                        this.opcjeProgramu.filterActiveWindow = "1";
                    }
                    else
                    {
                        this.opcjeProgramu.filterActiveWindow = "0";
                    }
                }
                else
                {
                    this.opcjeProgramu.filterActiveWindow = "0";
                }
                str5 = rejestr.odczytRejestru("repeatCheck");
                if ((str5 == "0") || (str5 == "1"))
                {
                    this.opcjeProgramu.repeatCheck = str5;
                }
                else
                {
                    this.opcjeProgramu.repeatCheck = "0";
                }
                // Same three-part colour parsing, here for kolorPowtorzony with OrangeRed as the
                // fallback.
                str5 = rejestr.odczytRejestru("repeatedDColor");
                if (str5 != "")
                {
                    string[] strArray3 = str5.Split(new char[] { '|' });
                    if (strArray3.Length == 3)
                    {
                        this.opcjeProgramu.repeatedDColor = str5;
                        try
                        {
                            this.kolorPowtorzony = Color.FromArgb(byte.Parse(strArray3[0]), byte.Parse(strArray3[1]), byte.Parse(strArray3[2]));
                        }
                        catch (Exception exception3)
                        {
                            fileFunctions.loguj(exception3.ToString());
                            this.kolorPowtorzony = Color.OrangeRed;
                            this.opcjeProgramu.repeatedDColor = this.kolorPowtorzony.R + "|" + this.kolorPowtorzony.G + "|" + this.kolorPowtorzony.B;
                        }
                    }
                }
                else
                {
                    this.kolorPowtorzony = Color.OrangeRed;
                    this.opcjeProgramu.repeatedDColor = this.kolorPowtorzony.R + "|" + this.kolorPowtorzony.G + "|" + this.kolorPowtorzony.B;
                }
                // An empty value falls back to IndianRed, while a value that fails to parse falls
                // back to OrangeRed.
                str5 = rejestr.odczytRejestru("repeatedActiveDColor");
                if (str5 != "")
                {
                    string[] strArray4 = str5.Split(new char[] { '|' });
                    if (strArray4.Length == 3)
                    {
                        this.opcjeProgramu.repeatedActiveDColor = str5;
                        try
                        {
                            this.kolorAktywnyPowtorzony = Color.FromArgb(byte.Parse(strArray4[0]), byte.Parse(strArray4[1]), byte.Parse(strArray4[2]));
                        }
                        catch (Exception exception4)
                        {
                            fileFunctions.loguj(exception4.ToString());
                            this.kolorAktywnyPowtorzony = Color.OrangeRed;
                            this.opcjeProgramu.repeatedActiveDColor = this.kolorAktywnyPowtorzony.R + "|" + this.kolorAktywnyPowtorzony.G + "|" + this.kolorAktywnyPowtorzony.B;
                        }
                    }
                }
                else
                {
                    this.kolorAktywnyPowtorzony = Color.IndianRed;
                    this.opcjeProgramu.repeatedActiveDColor = this.kolorAktywnyPowtorzony.R + "|" + this.kolorAktywnyPowtorzony.G + "|" + this.kolorAktywnyPowtorzony.B;
                }
                // "0", "1" and "2" are the only accepted modes, and "2" is the default. Below, "1"
                // shows the stored sciezka in tSciezka, "0" shows openPath, and "2" leaves the box
                // untouched.
                str5 = rejestr.odczytRejestru("optionPath");
                if (((str5 == "0") || (str5 == "1")) || (str5 == "2"))
                {
                    this.opcjeProgramu.optionPath = str5;
                }
                else
                {
                    this.opcjeProgramu.optionPath = "2";
                }
                str5 = rejestr.odczytRejestru("openPath");
                this.opcjeProgramu.openPath = str5;
                str5 = rejestr.odczytRejestru("sciezka");
                this.opcjeProgramu.sciezka = str5;
                if (this.opcjeProgramu.optionPath == "1")
                {
                    this.tSciezka.Text = str5;
                }
                else if (this.opcjeProgramu.optionPath == "0")
                {
                    this.tSciezka.Text = this.opcjeProgramu.openPath;
                }
                this.tSciezka.BackColor = this.tSciezka.BackColor;
                this.tSciezka.ForeColor = Color.DimGray;
                // The checkbox is ticked only for the exact value "1".
                str5 = rejestr.odczytRejestru("chkAnul");
                this.cAnulowane.Checked = str5 == "1";
                // Window state, position, size and splitter distance are read as raw strings here.
                // They are converted only below, inside try blocks, so unparsable values are
                // logged instead of stopping the load.
                str5 = rejestr.odczytRejestru("stanOkna");
                this.opcjeProgramu.stanOkna = str5;
                str5 = rejestr.odczytRejestru("px");
                this.opcjeProgramu.px = str5;
                str5 = rejestr.odczytRejestru("py");
                this.opcjeProgramu.py = str5;
                str5 = rejestr.odczytRejestru("x");
                this.opcjeProgramu.x = str5;
                str5 = rejestr.odczytRejestru("y");
                this.opcjeProgramu.y = str5;
                str5 = rejestr.odczytRejestru("sdist");
                this.opcjeProgramu.sdist = str5;
                // Placement is applied only when autoSRestore or autoWRestore is "1". A stored
                // "max" state with autoSRestore "1" maximises the window; otherwise it is set to
                // normal, the stored size is applied when autoSRestore is "1", and the stored
                // location is applied when autoWRestore is "1".
                if ((this.opcjeProgramu.autoSRestore == "1") || (this.opcjeProgramu.autoWRestore == "1"))
                {
                    if ((this.opcjeProgramu.stanOkna == "max") && (this.opcjeProgramu.autoSRestore == "1"))
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        this.WindowState = FormWindowState.Normal;
                        try
                        {
                            // int.Parse throws on empty or non-numeric text. Because x and y are
                            // parsed first, a bad value there also stops px and py from being
                            // read, so no location is restored.
                            num2 = int.Parse(this.opcjeProgramu.x);
                            num = int.Parse(this.opcjeProgramu.y);
                            if (((this.opcjeProgramu.autoSRestore == "1") && (num2 >= this.MinimumSize.Width)) && (num >= this.MinimumSize.Height))
                            {
                                this.Size = new Size(num2, num);
                            }
                            num3 = int.Parse(this.opcjeProgramu.px);
                            num5 = int.Parse(this.opcjeProgramu.py);
                            if (this.opcjeProgramu.autoWRestore == "1")
                            {
                                this.Location = new Point(num3, num5);
                            }
                        }
                        catch (Exception exception6)
                        {
                            fileFunctions.loguj(exception6.ToString());
                        }
                    }
                }
                // sdist holds two numbers as "a|b", and the splitter moves to a only when a + 100
                // < b. So "250|600" applies 250, while "550|600" is ignored. A value without '|'
                // makes strArray5[1] throw IndexOutOfRangeException, which is logged.
                try
                {
                    str5 = this.opcjeProgramu.sdist;
                    string[] strArray5 = str5.Split(new char[] { '|' });
                    num6 = 0;
                    num7 = 0;
                    if ((int.TryParse(strArray5[0], out num6) && int.TryParse(strArray5[1], out num7)) && ((num6 + 100) < num7))
                    {
                        this.splitContainer1.SplitterDistance = num6;
                    }
                }
                catch (Exception exception7)
                {
                    fileFunctions.loguj(exception7.ToString());
                }
            }
            // Runs whether or not settings were loaded: the name mode starts at index 0
            // (contains), and the filter tab is removed from the tab control.
            this.cFiltr.SelectedIndex = 0;
            this.taby.TabPages.Remove(this.tabFiltr);
            // The command-line argument may name a folder or a file. The folder test uses the
            // value returned by bezCudzyslowu, while the file test and the read below use the raw
            // value.
            if (!string.IsNullOrEmpty(this.plikZLiniiPolecen))
            {
                if (Directory.Exists(this.bezCudzyslowu(this.plikZLiniiPolecen)))
                {
                    this.tSciezka.Text = this.bezCudzyslowu(this.plikZLiniiPolecen);
                    this.sciezkaZLiniiOK = true;
                }
                else
                {
                    // A missing file shows an error and returns, which also skips the monthly
                    // check at the end.
                    if (!System.IO.File.Exists(this.plikZLiniiPolecen))
                    {
                        this.blad("Brak pliku " + this.plikZLiniiPolecen);
                        return;
                    }
                    // An empty file points at its own folder. Otherwise only its first line is
                    // used, and that line must be an existing folder or the method returns with an
                    // error.
                    string[] strArray6 = System.IO.File.ReadAllLines(this.plikZLiniiPolecen);
                    if (strArray6.Length == 0)
                    {
                        this.tSciezka.Text = Path.GetDirectoryName(this.plikZLiniiPolecen);
                        this.sciezkaZLiniiOK = true;
                    }
                    else
                    {
                        if (!Directory.Exists(strArray6[0]))
                        {
                            this.blad("Katalog " + strArray6[0] + " nie istnieje");
                            return;
                        }
                        this.tSciezka.Text = strArray6[0];
                        this.sciezkaZLiniiOK = true;
                    }
                }
            }
            // The check thread starts only when the value from ostatnieSprawdzenie differs from
            // the current month number as a string; in March, for example, it is compared with
            // "3".
            if (this.opcjeProgramu.checkNewVersion == "1")
            {
                string str4 = rejestr.ostatnieSprawdzenie();
                DateTime today = DateTime.Today;
                if (today.Month.ToString() != str4)
                {
                    // checkA runs on its own thread, which is not joined, so Form1_Load carries on
                    // and returns without waiting.
                    new Thread(new ThreadStart(this.checkA)).Start();
                }
            }
        }

        /// <summary>
        /// Prepares a read of the given folder without loading sales data. It clears all four
        /// tables and the label lists, gives each .dat file a device label found in the metryka.txt
        /// files, and fills the etykiety combo. It returns false when the folder is missing or the
        /// splash is cancelled, and true otherwise, even when collected errors were shown.
        /// </summary>
        private bool preanaliza(string sciezka)
        {
            string[] strArray2;
            int num;
            this.eksportujToolStripMenuItem.Enabled = false;
            // An invalid path returns before the watcher or any table is touched.
            if (!Directory.Exists(sciezka))
            {
                this.blad("Podana ścieżka nie istnieje!\nNie można zrobić odczytu!");
                return false;
            }
            this.poKasowaniu = false;
            // The watcher is off for the whole scan. The finally block switches it back on,
            // pointed at this folder, even if the scan fails.
            this.fileWatcher.EnableRaisingEvents = false;
            string str = "";
            try
            {
                string str2;
                string str3;
                // The splash runs on its own thread, and the 300 ms sleep after Start lets that
                // thread run before the first ustawSplash call.
                this.t1 = new Thread(new ThreadStart(this.pokazSplash));
                this.listaDob.Visible = false;
                this.sprzedazLaczna.Rows.Clear();
                this.daneTowarow.Rows.Clear();
                this.opakowania.Rows.Clear();
                this.opakowaniaLacznie.Rows.Clear();
                this.etykietyLista.Clear();
                this.etykiety.Items.Clear();
                // etykietyPlikow runs parallel to pliki: index i holds the label of pliki[i]. An
                // empty record or empty .xml gets "", and the entry stays null when no listing
                // matched or the file threw.
                this.pliki = Directory.GetFiles(sciezka, "*.dat", SearchOption.AllDirectories);
                this.etykietyPlikow = new string[this.pliki.Length];
                this.t1.Start();
                Thread.Sleep(300);
                this.ustawSplash("Czekaj, analiza etykiet...", 0, this.pliki.Length);
                // The metryka.txt files anywhere under the folder are read again for every .dat
                // file, so each record is compared against every listing.
                string[] files = Directory.GetFiles(sciezka, "metryka.txt", SearchOption.AllDirectories);
                for (int i = 0; i < this.pliki.Length; i++)
                {
                    string path = this.pliki[i];
                    string str5 = "";
                    // Cancelling the splash returns false at once; the finally block still closes
                    // the splash and restarts the watcher.
                    if (this.splash.koniec)
                    {
                        str = str + "Odczyt został przerwany";
                        return false;
                    }
                    this.ustawSplash("", i, 0);
                    base.Update();
                    // DoEvents lets the form process pending messages between files, so it keeps
                    // repainting during a long scan.
                    Application.DoEvents();
                    try
                    {
                        // Each .dat record needs a .xml file of the same name beside it. If that
                        // file is missing, FileInfo.Length throws FileNotFoundException and the
                        // catch leaves the label null.
                        str5 = Path.ChangeExtension(path, "xml");
                        FileInfo info = new FileInfo(path);
                        if (info.Length == 0L)
                        {
                            this.etykietyPlikow[i] = "";
                            continue;
                        }
                        info = new FileInfo(str5);
                        if (info.Length == 0L)
                        {
                            this.etykietyPlikow[i] = "";
                            continue;
                        }
                        XmlDocument document = new XmlDocument();
                        document.Load(str5);
                        // serial and daynumber come from the first Info element. A missing element
                        // or attribute throws NullReferenceException, which is handled like a
                        // missing file.
                        XmlNodeList elementsByTagName = document.GetElementsByTagName("Info");
                        str2 = elementsByTagName.Item(0).Attributes.GetNamedItem("serial").InnerText;
                        str3 = elementsByTagName.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
                        foreach (string str8 in files)
                        {
                            StreamReader reader;
                            // ISO 8859-2 is the Central European code page, so Polish letters
                            // decode correctly. Splitting on '\n' leaves '\r' at line ends, which
                            // is why the lines compared below are trimmed.
                            using (reader = new StreamReader(str8, Encoding.GetEncoding("ISO8859-2")))
                            {
                                strArray2 = reader.ReadToEnd().Split(new char[] { '\n' });
                                reader.Close();
                            }
                            string str9 = "";
                            // The first line starting with "etykieta: " gives the label, and num
                            // stays on that line so the serial search below starts there.
                            for (num = 0; num < strArray2.Length; num++)
                            {
                                string str10 = strArray2[num];
                                if (str10.StartsWith("etykieta: "))
                                {
                                    try
                                    {
                                        // When "EJ_" is absent, IndexOf returns -1 and
                                        // Substring(-1) throws, so the catch takes everything
                                        // after the first colon instead.
                                        str9 = str10.Substring(str10.IndexOf("EJ_")).Trim();
                                    }
                                    catch
                                    {
                                        str9 = str10.Substring(str10.IndexOf(":") + 1).Trim();
                                    }
                                    break;
                                }
                            }
                            if (str9 != "")
                            {
                                // The serial is searched only from the label line downwards; a
                                // serial listed above it is never found.
                                while (num < strArray2.Length)
                                {
                                    string str11 = strArray2[num].Trim();
                                    if (str11.StartsWith(str2))
                                    {
                                        break;
                                    }
                                    num++;
                                }
                                if (num < strArray2.Length)
                                {
                                    // From the serial line on, consecutive lines with exactly four
                                    // '|' fields are checked, and the first line of another shape
                                    // ends the block. With daynumber "42", a line whose second
                                    // field is "42" matches, because only that field is compared.
                                    while (num < strArray2.Length)
                                    {
                                        string[] strArray3 = strArray2[num].Split(new char[] { '|' });
                                        if (strArray3.Length != 4)
                                        {
                                            break;
                                        }
                                        // int.Parse(str3) throws for a non-numeric daynumber, and
                                        // the per-file catch logs it. A match adds the label to
                                        // etykietyLista once and stops reading this listing.
                                        if (int.TryParse(strArray3[1], out int num2) && (num2 == int.Parse(str3)))
                                        {
                                            if (!this.etykietyLista.Contains(str9))
                                            {
                                                this.etykietyLista.Add(str9);
                                            }
                                            // Later metryka.txt files are still scanned, so when
                                            // several listings match the same record the last one
                                            // wins.
                                            this.etykietyPlikow[i] = str9;
                                            break;
                                        }
                                        num++;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        fileFunctions.loguj(exception.ToString());
                        // Per-file errors are always logged but are added to the final message
                        // only when infoDebug is set; otherwise a failing file just keeps a null
                        // label.
                        if (this.infoDebug)
                        {
                            string[] strArray4 = new string[5];
                            strArray4[0] = str;
                            strArray4[1] = path;
                            strArray4[2] = ":\n";
                            strArray4[3] = exception.ToString();
                            strArray4[4] = "\n";
                            str = string.Concat(strArray4);
                        }
                    }
                }
                // One placeholder entry is added ahead of the real labels when any file got a null
                // label; files marked "" do not count.
                foreach (string str12 in this.etykietyPlikow)
                {
                    if (str12 == null)
                    {
                        this.etykiety.Items.Add("*** Doby o nieznanej etykiecie ***");
                        break;
                    }
                }
                this.etykiety.Items.AddRange(this.etykietyLista.ToArray());
                // With cEtykieta ticked, the label chosen after the previous read is put back.
                // Setting Text also fires etykiety_TextChanged.
                if (this.cEtykieta.Checked && (this.metrykaPoOdczycie != null))
                {
                    this.etykiety.Text = this.metrykaPoOdczycie;
                }
            }
            catch (Exception exception5)
            {
                fileFunctions.loguj(exception5.ToString());
                str = str + "\r\n" + exception5.ToString();
            }
            finally
            {
                // Runs on every exit, the cancel return included. It re-enables the form, closes
                // the splash if it was created, disables cFiltAktywny, and makes pOdczyt and
                // pWyczysc the Enter and Esc buttons again.
                this.Enabled = true;
                if ((this.splash != null) && this.splash.Created)
                {
                    this.zamknijSpl();
                }
                this.BringToFront();
                this.Refresh();
                base.Activate();
                this.cFiltAktywny.Enabled = false;
                base.AcceptButton = this.pOdczyt;
                base.CancelButton = this.pWyczysc;
                this.fileWatcher.Path = sciezka;
                this.fileWatcher.EnableRaisingEvents = true;
            }
            // Collected messages longer than 3000 characters (0xbb8) are cut and end with "...".
            // With no messages, the read button is enabled and the day list is emptied and hidden.
            if (str != "")
            {
                if (str.Length > 0xbb8)
                {
                    str = str.Substring(0, 0xbb8) + "...";
                }
                this.blad(str);
            }
            else
            {
                this.pOdczyt.Enabled = true;
                this.groupBox2.Enabled = true;
                this.listaDob.Visible = false;
                this.listaDob.Rows.Clear();
            }
            return true;
        }

        /// <summary>
        /// Any change of the label text, typed or set in code, marks the label as opened and ticks
        /// cEtykieta.
        /// </summary>
        private void etykiety_TextChanged(object sender, EventArgs e)
        {
            this.etykietaOtwarta = true;
            this.cEtykieta.Checked = true;
        }

        /// <summary>
        /// The hint appears only when the table has rows. It is placed 15 px right of and 50 px
        /// below the pointer in form coordinates and shown for 1000 ms (0x3e8).
        /// </summary>
        private void daneTowarow_MouseHover_1(object sender, EventArgs e)
        {
            if (this.daneTowarow.RowCount > 0)
            {
                this.toolTip.Show("Klinij wiersz 2 razy, żeby zobaczyć wydruki [Ctrl-W]", this, this.PointToClient(Control.MousePosition).X + 15, this.PointToClient(Control.MousePosition).Y + 50, 0x3e8);
            }
        }

        /// <summary>
        /// Same hint pattern as the sales table, but shown only 15 px below the pointer.
        /// </summary>
        private void listaDob_MouseHover(object sender, EventArgs e)
        {
            if (this.listaDob.RowCount > 0)
            {
                this.toolTip.Show("Klinij wiersz 2 razy, żeby zobaczyć wydruki [Ctrl-F5]\nRaport dobowy Ctrl-R", this, this.PointToClient(Control.MousePosition).X + 15, this.PointToClient(Control.MousePosition).Y + 15, 0x3e8);
            }
        }

        private void opakowania_MouseHover(object sender, EventArgs e)
        {
            if (this.opakowania.RowCount > 0)
            {
                this.toolTip.Show("Klinij wiersz 2 razy, żeby zobaczyć wydruki [Ctrl-Z]", this, this.PointToClient(Control.MousePosition).X + 15, this.PointToClient(Control.MousePosition).Y + 50, 0x3e8);
            }
        }

        /// <summary>
        /// Clears the filter inputs and resets the name mode to index 0. The active filter and the
        /// stored bounds stay unchanged until pFiltruj is pressed again.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.fNazwa.Text = "";
            this.cFiltr.SelectedIndex = 0;
            this.fWartosc2.Text = "";
            this.fWartosc1.Text = "";
            this.fIlosc2.Text = "";
            this.fIlosc1.Text = "";
        }

        /// <summary>
        /// When vuoleBR is set, only mostraBR runs and the controls stay as they are. Otherwise,
        /// ticking enables the filter inputs and makes Enter and Esc press the filter and
        /// clear-fields buttons, while unticking disables them and undoes the filter.
        /// </summary>
        private void cFiltAktywny_CheckedChanged(object sender, EventArgs e)
        {
            if (this.vuoleBR)
            {
                this.mostraBR();
            }
            else if (this.cFiltAktywny.Checked)
            {
                this.fNazwa.Enabled = true;
                this.label2.Enabled = true;
                this.label3.Enabled = true;
                this.label3.Enabled = true;
                this.label4.Enabled = true;
                this.label5.Enabled = true;
                this.label6.Enabled = true;
                this.label7.Enabled = true;
                this.label8.Enabled = true;
                this.label9.Enabled = true;
                this.cFiltr.Enabled = true;
                this.fIlosc1.Enabled = true;
                this.fIlosc2.Enabled = true;
                this.fWartosc1.Enabled = true;
                this.fWartosc2.Enabled = true;
                this.pFiltruj.Enabled = true;
                this.pWyczyscPola.Enabled = true;
                this.cPokazAnulowane.Enabled = true;
                base.AcceptButton = this.pFiltruj;
                base.CancelButton = this.pWyczyscPola;
            }
            else
            {
                // Unticking clears filtrAktywny and pozycjeAnulowane, restores the four tab
                // titles, shows every hidden row in all tables and closes the floating filter
                // window.
                this.filtrAktywny = false;
                this.fNazwa.Enabled = false;
                this.label2.Enabled = false;
                this.label3.Enabled = false;
                this.label3.Enabled = false;
                this.label4.Enabled = false;
                this.label5.Enabled = false;
                this.label6.Enabled = false;
                this.label7.Enabled = false;
                this.label8.Enabled = false;
                this.label9.Enabled = false;
                this.cFiltr.Enabled = false;
                this.fIlosc1.Enabled = false;
                this.fIlosc2.Enabled = false;
                this.fWartosc1.Enabled = false;
                this.fWartosc2.Enabled = false;
                this.pFiltruj.Enabled = false;
                this.pWyczyscPola.Enabled = false;
                this.tabFiltr.ForeColor = Color.Black;
                this.cPokazAnulowane.Enabled = false;
                this.pozycjeAnulowane = false;
                this.tabSprzedaz.Text = "Sprzedaż";
                this.tabOpakowania.Text = "Opak. zwr.";
                this.tabLaczna.Text = "Sprzedaż całkowita";
                this.tabOpakowaniaLacznie.Text = "Opak. zwr. łącznie";
                base.AcceptButton = this.pOdczyt;
                base.CancelButton = this.pWyczysc;
                // true also unhides the totals tables. The filter summary is rewritten only when
                // the filter tab is the one currently selected.
                this.pokazDanewTabelach(true);
                this.opcjeFiltrowania = "Brak filtrowania podglądu";
                if (this.taby.SelectedTab == this.tabFiltr)
                {
                    this.wpiszInfo(this.opcjeFiltrowania);
                }
                this.tbFiltr.Enabled = false;
                this.zamknijOknoFiltra();
            }
        }

        /// <summary>
        /// Makes every row visible again. With czyWszystko false, only the per-day sales and
        /// packaging tables are reset, and the two totals tables keep their hidden rows.
        /// </summary>
        private void pokazDanewTabelach(bool czyWszystko)
        {
            Application.DoEvents();
            for (int i = 0; i < this.daneTowarow.RowCount; i++)
            {
                this.daneTowarow.Rows[i].Visible = true;
            }
            for (int j = 0; j < this.opakowania.RowCount; j++)
            {
                this.opakowania.Rows[j].Visible = true;
            }
            if (czyWszystko)
            {
                for (int k = 0; k < this.sprzedazLaczna.RowCount; k++)
                {
                    this.sprzedazLaczna.Rows[k].Visible = true;
                }
                for (int m = 0; m < this.opakowaniaLacznie.RowCount; m++)
                {
                    this.opakowaniaLacznie.Rows[m].Visible = true;
                }
            }
        }

        /// <summary>
        /// Tests a product name against the live fNazwa text in the mode chosen in cFiltr: 0
        /// contains, 1 does not contain, 2 starts with, 3 ends with, all case-insensitive in the
        /// current culture. For "Piwo jasne" and "jas", mode 0 gives true and mode 2 false. An
        /// empty fNazwa matches every name in modes 0, 2 and 3 and none in mode 1, and any other
        /// index returns false.
        /// </summary>
        private bool sprawdzNazwe(string nazwaTowaru)
        {
            string comparison = this.fNazwa.Text;
            bool flag = false;
            switch (this.cFiltr.SelectedIndex)
            {
                case 0:
                    if (nazwaTowaru.IndexOf(comparison, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        flag = true;
                    }
                    return flag;

                case 1:
                    if (nazwaTowaru.IndexOf(comparison, StringComparison.CurrentCultureIgnoreCase) < 0)
                    {
                        flag = true;
                    }
                    return flag;

                case 2:
                    if (nazwaTowaru.StartsWith(comparison, StringComparison.CurrentCultureIgnoreCase))
                    {
                        flag = true;
                    }
                    return flag;

                case 3:
                    if (nazwaTowaru.EndsWith(comparison, StringComparison.CurrentCultureIgnoreCase))
                    {
                        flag = true;
                    }
                    return flag;
            }
            return flag;
        }

        /// <summary>
        /// Validates the filter fields, stores the bounds in shared fields, builds the summary text
        /// and applies the filter through zastosujFiltr. At least one field must be filled, or
        /// cPokazAnulowane ticked.
        /// </summary>
        private void pFiltruj_Click(object sender, EventArgs e)
        {
            if ((this.fNazwa.Text == "") && (this.fIlosc1.Text == "") && (this.fIlosc2.Text == "") && (this.fWartosc1.Text == "") && (this.fWartosc2.Text == "") && !this.cPokazAnulowane.Checked)
            {
                this.blad("Wybierz opcje filtrowania!");
            }
            else
            {
                // The name and mode are stored before the numbers are checked, so they are already
                // updated when a later field is rejected.
                this.nazwaFiltrowana = this.fNazwa.Text;
                this.sposobFiltrowania = this.cFiltr.SelectedIndex;
                if (this.fIlosc1.Text != "")
                {
                    // TryParse uses the current culture's number format. On failure it sets the
                    // field to 0 before the method returns, so the earlier bounds can be left
                    // partly overwritten.
                    if (!double.TryParse(this.fIlosc1.Text, out this.iloscMin))
                    {
                        this.blad("Błędna wartość w polu!");
                        this.fIlosc1.Focus();
                        this.fIlosc1.SelectAll();
                        return;
                    }
                }
                else
                {
                    this.iloscMin = 0.0;
                }
                if (this.fIlosc2.Text != "")
                {
                    if (!double.TryParse(this.fIlosc2.Text, out this.iloscMax))
                    {
                        this.blad("Błędna wartość w polu!");
                        this.fIlosc2.Focus();
                        this.fIlosc2.SelectAll();
                        return;
                    }
                    // A maximum of 0 means no upper limit, so an entered "0" is cleared from the
                    // box and the summary shows "<bez ograniczeń>".
                    if (this.iloscMax == 0.0)
                    {
                        this.fIlosc2.Text = "";
                    }
                }
                else
                {
                    this.iloscMax = 0.0;
                }
                if (this.fWartosc1.Text != "")
                {
                    if (!double.TryParse(this.fWartosc1.Text, out this.wartoscMin))
                    {
                        this.blad("Błędna wartość w polu!");
                        this.fWartosc1.Focus();
                        this.fWartosc1.SelectAll();
                        return;
                    }
                }
                else
                {
                    this.wartoscMin = 0.0;
                }
                if (this.fWartosc2.Text != "")
                {
                    if (!double.TryParse(this.fWartosc2.Text, out this.wartoscMax))
                    {
                        this.blad("Błędna wartość w polu!");
                        this.fWartosc2.Focus();
                        this.fWartosc2.SelectAll();
                        return;
                    }
                    if (this.wartoscMax == 0.0)
                    {
                        this.fWartosc2.Text = "";
                    }
                }
                else
                {
                    this.wartoscMax = 0.0;
                }
                // The order check applies only when a maximum is set: min 5 with max 3 is
                // rejected, while min 5 with an empty max is accepted.
                if ((this.iloscMax > 0.0) && (this.iloscMin > this.iloscMax))
                {
                    this.blad("Błędne dane dla pól ilości!");
                }
                else if ((this.wartoscMax > 0.0) && (this.wartoscMin > this.wartoscMax))
                {
                    this.blad("Błędne dane dla pól wartości!");
                }
                else
                {
                    this.filtrAktywny = true;
                    // Numbers in the summary are formatted in the current culture; the last line
                    // is completed with "tak" or "nie" below.
                    object[] objArray1 = new object[] { "Filtr podglądu danych\nFiltr nazwy\t", this.nazwaFiltrowana, "\nSposób wyboru\t", this.cFiltr.SelectedItem, "\nIlość\tod ", this.iloscMin, " do ", (this.iloscMax == 0.0) ? "<bez ograniczeń>" : this.iloscMax.ToString(), "\nWartość\tod ", this.wartoscMin, " do ", (this.wartoscMax == 0.0) ? "<bez ograniczeń>" : this.wartoscMax.ToString(), "\nPokazywać pozycje anulowane\t" };
                    this.opcjeFiltrowania = string.Concat(objArray1);
                    if (this.cPokazAnulowane.Checked)
                    {
                        this.pozycjeAnulowane = true;
                        this.opcjeFiltrowania = this.opcjeFiltrowania + "tak";
                    }
                    else
                    {
                        this.pozycjeAnulowane = false;
                        this.opcjeFiltrowania = this.opcjeFiltrowania + "nie";
                    }
                    // The filter is applied before the summary is written and the window opened,
                    // and the floating window opens only when filterActiveWindow is "1".
                    this.zastosujFiltr(true);
                    this.wpiszInfo(this.opcjeFiltrowania);
                    this.tbFiltr.Enabled = true;
                    if (this.opcjeProgramu.filterActiveWindow == "1")
                    {
                        this.pokazOknoFiltra();
                    }
                }
            }
        }
    }
}
