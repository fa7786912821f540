/*
 * Tests settings, language files, the about box, help, the hidden logging switch and window
 * layout, each inside a FolderProgramu. That way whatever the program keeps beside itself lands in
 * a temporary folder. FolderProgramu repoints Mono's process arguments on creation. On Dispose it
 * restores them, the working directory and the two logging flags, and deletes the registry
 * settings key, so each test begins with empty settings. Several tests close Form1 with Ui.Zamknij
 * or its own menu and call Ui.Start again to check what survives a restart. The options form and
 * other dialogs are answered through Okna.Obsluz, or closed with Okna.Odpowiedz.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    /// <summary>
    /// The folder "beside the program" for a test. Under Mono Application.StartupPath is the folder
    /// of the process's first argument (here the xunit runner's, a shared package cache), so while
    /// this lives the first argument names a program in a fresh temporary folder.
    /// </summary>
    sealed class FolderProgramu : IDisposable
    {
        /// <summary>
        /// "__Internal" looks the symbol up in the running Mono process itself. The call replaces
        /// the main arguments the runtime reports, and the constructor asserts that StartupPath
        /// follows them.
        /// </summary>
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// Static and read once, before the first instance, so every Dispose restores the runner's
        /// real arguments rather than a previous test's folder.
        /// </summary>
        static readonly string[] argumenty = Environment.GetCommandLineArgs();
        readonly string katalogRoboczy = Directory.GetCurrentDirectory();
        /// <summary>
        /// A new GUID per instance gives each test its own program folder.
        /// </summary>
        public readonly string Sciezka = Path.Combine(Path.GetTempPath(), "as-program-" + Guid.NewGuid().ToString("N"));

        public FolderProgramu()
        {
            Directory.CreateDirectory(Sciezka);
            // The clone leaves the static copy untouched for Dispose. Only the first argument
            // changes, naming an exe in Sciezka that is never created.
            string[] a = (string[])argumenty.Clone();
            a[0] = Path.Combine(Sciezka, "AnalizaSprzedazy.exe");
            mono_runtime_set_main_args(a.Length, a);
            // Fails at once if the runtime did not take the new arguments, before any test relies
            // on them.
            Assert.Equal(Sciezka, Application.StartupPath);
        }

        /// <summary>Copies files the build leaves beside the program (EPPlus.dll, iTextSharp.LGPLv2.Core.dll, styles.xml, Ionic.Zip.dll) here.</summary>
        public void ZBudowania(params string[] nazwy)
        {
            string bin = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
            // The build configuration is the parent folder name of the test binaries. For
            // bin/Debug/net48 it is Debug, so files come from
            // src/AnalizaSprzedazy/bin/Debug/net48.
            string zrodlo = Path.Combine(Ui.Repo, "src", "AnalizaSprzedazy", "bin", new DirectoryInfo(bin).Parent.Name, "net48");
            foreach (string n in nazwy)
                File.Copy(Path.Combine(zrodlo, n), Path.Combine(Sciezka, n));
        }

        /// <summary>A language file written the way Lang.wczytajJezyk reads it.</summary>
        public void Jezyk(string plik, string jezyk, string wersja, Hashtable teksty)
        {
            // BinaryFormatter writes an ASLangClass holding the language name, version string and
            // text table.
            using (FileStream fs = File.Create(Path.Combine(Sciezka, plik)))
                new BinaryFormatter().Serialize(fs, new ASLangClass { language = jezyk, version = wersja, texts = teksty });
        }

        public void Dispose()
        {
            mono_runtime_set_main_args(argumenty.Length, argumenty);
            Directory.SetCurrentDirectory(katalogRoboczy);
            // The Ctrl+Shift+Alt+F12 test turns these static flags on. Clearing them stops later
            // tests in the same process from logging.
            Form1.loguj = comm.logujTransmisje = false;
            // the settings start empty again, as at the start of a run
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\analizauSD", false);
            // An IOException while deleting the folder is ignored, so a file still held open
            // cannot fail a test that already passed.
            try { Directory.Delete(Sciezka, true); } catch (IOException) { }
        }
    }

    public class UstawieniaTests
    {
        [Fact]
        public void ZmienioneUstawienieZostajePoPonownymUruchomieniu()
        {
            string karta = Ui.KopiaDanych();
            using (new FolderProgramu())
            using (Okna okna = new Okna())
            {
                okna.Obsluz = okno =>
                {
                    // Returning true makes Okna leave the options form alone; the callback presses
                    // pOK itself.
                    if (!(okno is opcje)) return false;
                    Ui.Pole<RadioButton>(okno, "rOdtwarzaj").Checked = true;
                    Ui.Pole<CheckBox>(okno, "cAutomatycznie").Checked = true;
                    Ui.Pole<Panel>(okno, "pAnulowane").BackColor = System.Drawing.Color.FromArgb(10, 20, 30);
                    Ui.Pole<Button>(okno, "pOK").PerformClick();
                    return true;
                };
                Form1 f = Ui.Start();
                Ui.Kliknij(f, "ustawieniaToolStripMenuItem_Click");
                // Checking cAutomatycznie shows up as autoRead "1" as soon as the options dialog
                // returns.
                Assert.Equal("1", Ui.Pole<Form1.ustawienia>(f, "opcjeProgramu").autoRead);
                // The path is set before the window closes, and the second start expects it back
                // in tSciezka.
                Ui.Pole<TextBox>(f, "tSciezka").Text = karta;
                Ui.Zamknij(f);

                // The last path comes back and is analysed at once; the colour is read back.
                f = Ui.Start();
                Form1.ustawienia u = Ui.Pole<Form1.ustawienia>(f, "opcjeProgramu");
                // The colour comes back as "R|G|B", here 10|20|30 from FromArgb(10, 20, 30).
                Assert.Equal(new[] { "1", "1", "10|20|30" }, new[] { u.optionPath, u.autoRead, u.cancelColor });
                Assert.Equal(karta, Ui.Pole<TextBox>(f, "tSciezka").Text);
                // Labels appearing in etykiety show the restored path was analysed without
                // pressing read.
                Assert.True(Ui.Czekaj(() => Ui.Pole<ComboBox>(f, "etykiety").Items.Count > 0), okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void PlikJezykaZmieniaMenuINaglowkiZostajePoRestarcieAPolskiWraca()
        {
            using (FolderProgramu program = new FolderProgramu())
            using (Okna okna = new Okna { Odpowiedz = DialogResult.Yes })
            {
                Hashtable teksty = new Hashtable();
                foreach (FieldInfo p in typeof(Lang).GetFields(BindingFlags.Public | BindingFlags.Static).Where(p => p.FieldType == typeof(string)))
                    teksty[p.Name] = "EN " + p.GetValue(null);
                program.Jezyk("en.lng", "English", "2.11", teksty);
                // de.lng holds one key and an older version string. Switching to it raises a
                // warning that Okna answers Yes.
                program.Jezyk("de.lng", "Deutsch", "2.08", new Hashtable { { "_Plik", "&Datei" } });

                Form1 f = Ui.Start();
                // Both files are listed by their language names, followed by the built-in Polski.
                Assert.Equal(new[] { "Deutsch", "English", "Polski" }, Jezyki(f).Select(j => j.Text));
                Wybierz(f, "English");
                // Napisy yields "name: text", so a text carrying the prefix contains ": EN ". Any
                // text without it is still Polish and fails the test.
                string[] polskie = Napisy(f).Where(n => !n.Contains(": EN ")).ToArray();
                Assert.Empty(polskie);
                Ui.Zamknij(f);

                f = Ui.Start();
                // After the restart the menu is already in English, so the language choice was
                // stored and applied at start.
                Assert.Equal("EN &Plik", Ui.Pole<ToolStripMenuItem>(f, "plikToolStripMenuItem").Text);
                Assert.True(Jezyki(f).Single(j => j.Text == "English").Checked);
                okna.Teksty.Clear();
                Wybierz(f, "Deutsch");
                Assert.Contains("starszej wersji programu", okna.Wszystkie);
                // _Plik is the only key in de.lng, and it replaced the English menu text.
                Assert.Equal("&Datei", Ui.Pole<ToolStripMenuItem>(f, "plikToolStripMenuItem").Text);
                Wybierz(f, "Polski");
                // Switching to Polski restores the menu text and a grid header that de.lng never
                // named.
                Assert.Equal("&Plik", Ui.Pole<ToolStripMenuItem>(f, "plikToolStripMenuItem").Text);
                Assert.Equal("Nazwa towaru", Ui.Pole<DataGridView>(f, "daneTowarow").Columns[0].HeaderText);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void OProgramiePokazujeWersje()
        {
            using (new FolderProgramu())
            using (Okna okna = new Okna())
            {
                string wersja = null;
                okna.Obsluz = okno =>
                {
                    if (!(okno is oProgramie)) return false;
                    // The version is read from the label before the handler closes the about form
                    // itself.
                    wersja = Ui.Pole<Label>(okno, "lWersja").Text;
                    okno.Close();
                    return true;
                };
                Form1 f = Ui.Start();
                Ui.Pole<ToolStripMenuItem>(f, "oprogramieToolStripMenuItem").PerformClick();
                Assert.Equal("Wersja 2.11b", wersja);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void PomocBezPlikuAsChmMowiOTym()
        {
            using (new FolderProgramu())
            using (Okna okna = new Okna())
            {
                Form1 f = Ui.Start();
                // The fresh program folder has no help file. Czekaj keeps the loop running until
                // Okna has recorded the resulting message.
                Ui.Pole<ToolStripMenuItem>(f, "pomocMenuItem").PerformClick();
                Assert.True(Ui.Czekaj(() => okna.Teksty.Count > 0));
                Assert.Equal("Brak pliku pomocy!", okna.Wszystkie);
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void CtrlShiftAltF12WlaczaLogWLogTxtObokProgramu()
        {
            string karta = Ui.KopiaDanych();
            // "<Info" is malformed XML, so preanaliza runs into an XmlException on this file.
            File.WriteAllText(Path.Combine(karta, "dziennik", "0001.xml"), "<Info");
            using (FolderProgramu program = new FolderProgramu())
            using (Okna okna = new Okna())
            {
                string log = Path.Combine(program.Sciezka, "log.txt");
                Form1 f = Ui.Start();
                Ui.Wywolaj(f, "preanaliza", karta);
                // With logging still off, the failure leaves no log.txt beside the program.
                Assert.False(File.Exists(log));
                // The key handler is called directly with F12 plus Control, Shift and Alt, as the
                // key press would be.
                Ui.Wywolaj(f, "Form1_KeyDown", f, new KeyEventArgs(Keys.F12 | Keys.Control | Keys.Shift | Keys.Alt));
                Assert.Equal("Włączono logowanie błędów i transmisji", okna.Wszystkie);
                Ui.Wywolaj(f, "preanaliza", karta);
                // After the switch, the same failure is written to log.txt in the program folder.
                Assert.Contains("XmlException", File.ReadAllText(log));
                Ui.Zamknij(f);
            }
        }

        [Fact]
        public void KoniecZamykaOknoAPolozenieRozmiarIPodzialWracajaPrzyStarcie()
        {
            using (new FolderProgramu())
            using (Okna okna = new Okna())
            {
                okna.Obsluz = okno =>
                {
                    if (!(okno is opcje)) return false;
                    // Both boxes are checked so that the window's position and size are stored.
                    Ui.Pole<CheckBox>(okno, "cPozycja").Checked = Ui.Pole<CheckBox>(okno, "cRozmiar").Checked = true;
                    Ui.Pole<Button>(okno, "pOK").PerformClick();
                    return true;
                };
                Form1 f = Ui.Start();
                Ui.Pole<ToolStripMenuItem>(f, "ustawieniaToolStripMenuItem").PerformClick();
                f.Bounds = new System.Drawing.Rectangle(30, 40, 1000, 700);
                SplitContainer podzial = Ui.Pole<SplitContainer>(f, "splitContainer1");
                podzial.SplitterDistance = 150;
                // Pumps the loop so the new bounds and splitter position are processed before
                // closing.
                Ui.Pompuj(200);
                // Koniec closes and disposes the main window itself, so Ui.Zamknij is not called
                // for this window.
                Ui.Pole<ToolStripMenuItem>(f, "koniecToolStripMenuItem").PerformClick();
                Assert.True(f.IsDisposed);

                f = Ui.Start();
                // Bounds and splitter distance come back exactly as they were set before Koniec.
                Assert.Equal(new System.Drawing.Rectangle(30, 40, 1000, 700), f.Bounds);
                Assert.Equal(150, Ui.Pole<SplitContainer>(f, "splitContainer1").SplitterDistance);
                Ui.Zamknij(f);
            }
        }

        static IEnumerable<ToolStripMenuItem> Jezyki(Form1 f)
        {
            return Ui.Pole<ToolStripMenuItem>(f, "menuJezyki").DropDownItems.Cast<ToolStripMenuItem>();
        }

        static void Wybierz(Form1 f, string jezyk)
        {
            // tj_Click gets the chosen language item as sender, as a click on it would.
            Ui.Wywolaj(f, "tj_Click", Jezyki(f).Single(j => j.Text == jezyk), EventArgs.Empty);
        }

        /// <summary>The texts of the main menu (less the language names) and of every grid header shown.</summary>
        static IEnumerable<string> Napisy(Form1 f)
        {
            ToolStripMenuItem jezyki = Ui.Pole<ToolStripMenuItem>(f, "menuJezyki");
            // A stack gives a depth-first walk over the main menu and all its drop-downs.
            Stack<ToolStripItem> menu = new Stack<ToolStripItem>(Ui.Pole<MenuStrip>(f, "menuStrip1").Items.Cast<ToolStripItem>());
            while (menu.Count > 0)
            {
                ToolStripMenuItem m = menu.Pop() as ToolStripMenuItem;
                if (m == null) continue;
                yield return m.Name + ": " + m.Text;
                // The language list is not entered, so language names, which are not translated,
                // stay out of the result.
                if (m != jezyki)
                    foreach (ToolStripItem i in m.DropDownItems) menu.Push(i);
            }
            // Every private DataGridView field of Form1 whose headers are shown. Each visible
            // column yields the grid name, column index and header text.
            foreach (DataGridView g in typeof(Form1).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(p => p.FieldType == typeof(DataGridView)).Select(p => (DataGridView)p.GetValue(f)).Where(g => g.ColumnHeadersVisible))
                foreach (DataGridViewColumn c in g.Columns)
                    if (c.Visible) yield return g.Name + c.Index + ": " + c.HeaderText;
        }
    }
}
