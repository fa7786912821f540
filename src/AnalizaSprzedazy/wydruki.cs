/*
 * Shows copies of fiscal printouts, held as an array of strings, one at a time in a read-only rich
 * text box, and keeps the index of the shown entry in i. The constructor renders the first entry
 * through prints.wydrukTekstu and sets up one of three modes: receipt browsing, a single daily
 * report, or a sales summary where navigation is hidden. Every navigation path (the four buttons,
 * and the arrow keys with or without Ctrl) follows the same steps. It renders the chosen entry,
 * resets the enabled state of the buttons, rewrites the "n of total" caption for receipts, and
 * calls zaznacz to paint the searched name yellow. The context menu copies text, selects all,
 * prints, or exports the current box text to PDF with iTextSharp.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
// przegladarka wydruków
namespace AnalizaSprzedazy
{
    public partial class wydruki : Form
    {
        /// <summary>
        /// Must hold at least one entry, because the constructor reads index 0 without checking.
        /// </summary>
        string[] wydruki1;    // lista wydruków z kasy
        /// <summary>
        /// Starts at 0, and every navigation handler keeps it within 0..Length-1; the caption shows
        /// i + 1.
        /// </summary>
        int i;      // i-ty wydruk (od 0 do n-1)
        /// <summary>
        /// When true, the navigation buttons are hidden and the caption keeps the text set by the
        /// constructor instead of "n of total".
        /// </summary>
        bool raport;       // 1 = raport dobowy, 0 = paragony
        bool ja;    // zabezpiecza przed powtarzaniem się zdarzenia zmienienia czcionki
        /// <summary>
        /// When true, every caption rewrite appends the pozycje_anulowane suffix in parentheses.
        /// </summary>
        bool anulowane;     // 1 = wydruki anulowane
        string nazwa = "";  // do oznaczania szukanego produktu
        /// <summary>
        /// n serves two purposes: it is the name highlighted by zaznacz, and in summary mode it is
        /// also rendered as text and used as the title label.
        /// </summary>
        public wydruki(bool raport, string[]w , string n, bool anul, bool podsumowanie)
        {
            // prints.printOuts belongs to prints, not to this window, and is emptied before this
            // window renders anything.
            prints.printOuts.Clear();
            InitializeComponent();
            this.Text = Lang.Wydruk;
            labelTytul.Text = Lang._Wydruk;
            tip.SetToolTip(pPierwszy, Lang.Pierwszy_wydruk);
            tip.SetToolTip(pwLewo, Lang.Poprzedni_wydruk);
            tip.SetToolTip(pwPrawo, Lang.Nastepny_wydruk);
            tip.SetToolTip(pOstatni, Lang.Ostatni_wydruk);
            mKopiujParagon.Text = Lang.Kopiuj_do_schowka_caly_wydruk;
            mKopiujZaznaczenie.Text = Lang.Kopiuj_do_schowka_zaznaczony_tekst;
            drukujMenuItem.Text = Lang.Drukuj;
            zapiszDoPDFToolStripMenuItem.Text = Lang.Zapisz_wydruk_do_pliku_PDF;
            zaznaczWszystkoToolStripMenuItem.Text = Lang.Zaznacz_wszystko;
            wydruki1 = w;
            nazwa = n;
            this.raport = raport;
            anulowane = anul;
            if (podsumowanie)
            { prints.wydrukTekstu(n, this.poleText, true); }
            prints.wydrukTekstu(wydruki1[0], poleText, true);
            if (!podsumowanie)
            {
                // The designer leaves all four navigation buttons disabled, so Next and Last are
                // turned on only when there is a second entry to reach.
                if (wydruki1.Length > 1)
                { this.pwPrawo.Enabled = true; pOstatni.Enabled = true; }

                if (raport)
                {
                    pwLewo.Visible = pwPrawo.Visible = false;
                    pPierwszy.Visible = false;
                    pOstatni.Visible = false;
                    labelTytul.Text = Lang.__Raport_dobowy;
                }
                else
                {
                    // With five entries the caption is the Wydruk text, then 1, then the z text,
                    // then 5.
                    this.Text = Lang.Wydruk + " " + (i + 1) + " " + Lang.z + " " + wydruki1.Length;
                    if (anulowane)
                        this.Text += " (" + Lang.pozycje_anulowane + ")";
                    // At startup only receipt mode is highlighted, but the navigation handlers
                    // call zaznacz in every mode.
                    zaznacz();
                }
            }
            else
            {   // po zaznaczonym sprzedawcy
                pwLewo.Visible = pwPrawo.Visible = false;
                pPierwszy.Visible = false;
                pOstatni.Visible = false;
                labelTytul.Text = n;
                // Shifts the title 30 pixels left from its designer position, so it moves from x
                // 135 to x 105.
                labelTytul.Location = new Point(labelTytul.Location.X - 30, labelTytul.Location.Y);
                this.Text = Lang.Podsumowanie_sprzedazy;
            }
            // Colours are set explicitly so the read-only box shows white rather than the greyed
            // read-only look.
            poleText.BackColor = Color.White;
            poleText.ForeColor = Color.Black;

        }

        private void pOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pwLewo_Click(object sender, EventArgs e)
        {
            // The Enabled check matters because wydruki_KeyDown calls this handler directly, even
            // when the button is disabled.
            if (pwLewo.Enabled)
            {
                // Pre-decrement moves first and then renders; at i == 0 nothing is rendered and
                // the index stays put.
                if (i > 0)
                    prints.wydrukTekstu(wydruki1[--i], poleText, true);
                if (i == 0)
                { pwLewo.Enabled = false; pPierwszy.Enabled = false; }
                // Stepping back always leaves a later entry, so Next and Last are re-enabled.
                if (i < (wydruki1.Length))
                { pwPrawo.Enabled = true; pOstatni.Enabled = true; }
                if (!raport)
                {
                    this.Text = Lang.Wydruk + " " + (i + 1) + " " + Lang.z + " " + wydruki1.Length;
                    if (anulowane)
                        this.Text += " (" + Lang.pozycje_anulowane + ")";
                }
                zaznacz();
            }
        }

        private void pwPrawo_Click(object sender, EventArgs e)
        {
            if (pwPrawo.Enabled)
            {
                // With three entries at i = 1, this renders index 2, and the next check then
                // disables Next and Last.
                if (i < wydruki1.Length - 1)
                    prints.wydrukTekstu(wydruki1[++i], poleText, true);
                if (i == wydruki1.Length - 1)
                { pwPrawo.Enabled = false; pOstatni.Enabled = false; }
                if (i > 0)
                { pwLewo.Enabled = true; pPierwszy.Enabled = true; }
                if (!raport)
                {
                    this.Text = Lang.Wydruk + " " + (i + 1) + " " + Lang.z + " " + wydruki1.Length;
                    if (anulowane)
                        this.Text += " (" + Lang.pozycje_anulowane + ")";
                }
                zaznacz();
            }
        }

        /// <summary>
        /// Finds every occurrence of nazwa at the start of a line (right after "\r"), first trying
        /// the form followed by a space and then the bare form, which also matches longer names
        /// that begin with nazwa. For text "X\rMLEKO 2,50" and nazwa "MLEKO", Find returns 1, so
        /// characters 2 to 6 turn yellow.
        /// </summary>
        private void zaznacz()      // zaznacza w wydruku tekst nazwa
        {
            int start = 0, koniec = 0;
            while(true)
            {
                // znajdź tekst przed jedno spacją
                koniec = poleText.Find("\r" + nazwa + " ", start, RichTextBoxFinds.None);
                if(koniec< 0)   // szukaj tekstu bez spacji
                    koniec = poleText.Find("\r" + nazwa, start, RichTextBoxFinds.None);
                if(koniec < 0)  // nie znaleziono
                    break;
                else
                {
                    // Advances past the "\r" just found; without this, Find would return the same
                    // position forever.
                    start = koniec + 1; //zacznij szukać dalej
                    // Find returns the position of "\r", so the selection starts one character
                    // later to colour only the name.
                    poleText.Select(koniec + 1, nazwa.Length);
                    poleText.SelectionBackColor = Color.Yellow;
                }
            }
            // Collapses the last selection to the top, so the yellow backgrounds are visible and
            // the copy-selection item turns off through SelectionChanged.
            poleText.SelectionStart = 0;
            poleText.SelectionLength = 0;
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form receives these keys before the text box does.
        /// SuppressKeyPress stops the box from also moving its caret.
        /// </summary>
        private void wydruki_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (e.Control)
                {
                    pPierwszy_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
                else
                {
                    pwLewo_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
            }
            if (e.KeyCode == Keys.Right)
            {
                if (e.Control)
                {
                    pOstatni_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
                else
                {
                    pwPrawo_Click(sender, e);
                    e.SuppressKeyPress = true;
                }
            }
            // Keys.Multiply is the numeric keypad asterisk, which matches the "Szara *" shortcut
            // shown on the menu item.
            if (e.KeyCode == Keys.Multiply)
            {
                zaznaczWszystko();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Copies plain text only; the yellow highlighting is not included.
        /// </summary>
        private void mKopiujParagon_Click(object sender, EventArgs e)
        {    Clipboard.SetText(poleText.Text);    }

        private void mKopiujZaznaczenie_Click(object sender, EventArgs e)
        {    poleText.Copy();    }

        private void blad(string s)
        { MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error); }

        public void info(string s)
        { MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information); }

        /// <summary>
        /// The default button is No (Button2), so pressing Enter does not confirm the deletion.
        /// </summary>
        public DialogResult pytanie(string s)
        {   return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);   }


        /// <summary>
        /// Export runs only when iTextSharp.LGPLv2.Core.dll sits beside the executable; the directory
        /// gets a trailing backslash so the concatenation forms a valid path.
        /// </summary>
        private void zapiszDoPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string dir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            if (!dir.EndsWith("\\"))
                dir += "\\";
            if (!System.IO.File.Exists(dir + "iTextSharp.LGPLv2.Core.dll"))
            { blad(Lang.Brak_pliku + " iTextSharp.LGPLv2.Core.dll!\n" + Lang.Nie_mozna_zrobic_eksportu_do_pdf); return; }
            else
            {
                zapiszPdf();
            }
        }

        /// <summary>
        /// A new dialog replaces the designer's one each time. OverwritePrompt is off because an
        /// existing file is handled by the method's own question, which deletes the file before
        /// writing.
        /// </summary>
        private void zapiszPdf()
        {
            sfd = new SaveFileDialog();
            sfd.Filter = Lang.Adobe_Acrobat_PDF + " (*.pdf)|*.pdf";
            sfd.CheckFileExists = false;
            sfd.OverwritePrompt = false;
            string nazwaPliku = "";
            if ((DialogResult.OK == sfd.ShowDialog(this)))
            {  // zapisuj do pdf
                nazwaPliku = sfd.FileName;
                // skasowanie pliku o podanej nazwie
                try
                {
                    if (System.IO.File.Exists(nazwaPliku))
                        if (pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac, nazwaPliku)) == DialogResult.Yes)
                        {
                            // The attributes are reset to Normal so that a read-only file can be
                            // deleted.
                            System.IO.File.SetAttributes(nazwaPliku, System.IO.FileAttributes.Normal);
                            System.IO.File.Delete(nazwaPliku);
                        }
                        else
                            return;
                }
                catch (Exception wyjatek)
                {  // gdy plik jest zablokowany (na sieci)
                    // A file that cannot be checked or deleted is logged and reported, and the
                    // export stops before anything is written.
                    fileFunctions.loguj(wyjatek.ToString());
                    blad(Lang.Brak_dostepu_do_pliku);
                    return;
                }
                // tworzenie pliku pdf
                System.IO.FileStream fs = null;
                try
                {
                    // stwórz dokument PDF
                    fs = new System.IO.FileStream(nazwaPliku, System.IO.FileMode.Create);
                    // A Document with no arguments uses iTextSharp's default page size; the whole
                    // printout goes in as one paragraph.
                    Document document = new Document();
                    PdfWriter writer = PdfWriter.GetInstance(document, fs);
                    writer.SetPdfVersion(PdfWriter.PdfVersion14);
                    // Dodajemy metadane
                    document.AddAuthor("TELNELIX S.A.");
                    document.AddSubject(Lang.Analiza_sprzedazy);
                    document.AddTitle(Lang.Wydruk_z_kopii);
                    document.AddCreationDate();
                    // Otwieramy dokument
                    document.Open();
                    // Poniżej ustawiamy opcje czcionki
                    iTextSharp.text.FontFactory.RegisterDirectory("C:\\WINDOWS\\Fonts");   // Koniecznie podłączyć czcionki - na serwerze inna ścieżka
                    // Looks up Courier New among the fonts registered from the Windows folder.
                    // CP1250 with embedding keeps Polish characters, and the monospaced face keeps
                    // the printout columns aligned.
                    iTextSharp.text.Font czcionka = iTextSharp.text.FontFactory.GetFont("Courier New", BaseFont.CP1250, true, 10, iTextSharp.text.Font.BOLD, BaseColor.Black);
                    // Ustaw skłądniki dokumentu: tekst itp
                    Paragraph Paragraf = new Paragraph(poleText.Text, czcionka);
                    // Dodajemy utworzony paragraf do naszego dokumentu
                    document.Add(Paragraf);
                    // Zamykamy dokument - natychmiast wysyłany jest do pliku !
                    document.Close();
                }
                catch (Exception bladPdf)
                {
                    fileFunctions.loguj(bladPdf.ToString());
                    // Both the log and the message receive the full exception text, and the
                    // success message is skipped.
                    blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\n" + bladPdf.ToString());
                    return;
                }
                finally
                {
                    if (fs != null) fs.Close();
                }
                info(Lang.Dane_zostaly_zapisane);
            }
        }

        private void poleText_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the copy-selection item (Ctrl+T) usable only while some text is selected.
            if (poleText.SelectedText.Length == 0)
            {
                mKopiujZaznaczenie.Enabled = false;
            }
            else
            {
                mKopiujZaznaczenie.Enabled = true;
            }
        }

        private void pPierwszy_Click(object sender, EventArgs e)
        {
            // i is set to 0 inside the indexer, so rendering and the index update happen in one
            // step.
            if (!pPierwszy.Visible) return;
            prints.wydrukTekstu(wydruki1[i = 0], poleText, true);
            pwLewo.Enabled = false; pPierwszy.Enabled = false;
            if (wydruki1.Length > 1)
            { pwPrawo.Enabled = true; pOstatni.Enabled = true; }
            if (!raport)
            {
                this.Text = Lang.Wydruk + " 1 " + Lang.z + " " + wydruki1.Length;
                if (anulowane)
                    this.Text += " (" + Lang.pozycje_anulowane + ")";
            }
            zaznacz();
        }

        private void pOstatni_Click(object sender, EventArgs e)
        {
            if (!pOstatni.Visible) return;
            // Sets i to the last index inside the indexer, the mirror of pPierwszy_Click.
            prints.wydrukTekstu(wydruki1[i = wydruki1.Length - 1], poleText, true);
            pwPrawo.Enabled = false; pOstatni.Enabled = false;
            if (i > 0)
            { pwLewo.Enabled = true; pPierwszy.Enabled = true; }
            if (!raport)
            {
                this.Text = Lang.Wydruk + " " + (i + 1) + " " + Lang.z + " " + wydruki1.Length;
                if (anulowane)
                    this.Text += " (" + Lang.pozycje_anulowane + ")";
            }
            zaznacz();
        }

        private void poleText_TextChanged(object sender, EventArgs e)
        {   // aby nie powtarzała się ta funkcja
            if (!ja)
            {
                float wielkoscCzcionki = poleText.Font.Size;
            }
        }

        private void zaznaczWszystko()
        { poleText.SelectAll(); }
        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        { zaznaczWszystko(); }

        /// <summary>
        /// Handles the Drukuj menu item (Ctrl+Shift+P) by creating a prints object with argument 2
        /// and calling drukuj.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            prints druk = new prints(2);

            druk.drukuj();
        }

    }
}
