/*
 * Shows cash-register printouts from a string array one at a time in a read-only rich text box.
 * The first, previous, next and last buttons and the arrow keys all move one shared index, i. Each
 * move loads the text through prints.wydrukTekstu, updates which buttons are enabled, rebuilds the
 * title and reruns the highlight of lines that start with the searched name. The constructor picks
 * one of three modes: stepping through printouts, a single daily report with navigation hidden, or
 * a sales summary that loads its heading before the first printout. A context menu copies the
 * whole text or the selection, selects all, prints, or saves the text as a PDF with iTextSharp.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace WindowsFormsApplication1
{
    public partial class wydruki : Form
    {

        /// <summary>
        /// The printouts to show. The constructor reads index 0, so the array needs at least one
        /// element.
        /// </summary>
        private string[] wydruki1;
        /// <summary>
        /// Index of the printout on screen. It starts at 0, and every navigation handler keeps it
        /// within 0..Length-1.
        /// </summary>
        private int i;
        /// <summary>
        /// True for a single daily report: the navigation buttons are hidden and the title is never
        /// rewritten.
        /// </summary>
        private bool raport;
        private bool ja = false;
        /// <summary>
        /// When true, " (pozycje anulowane)" is appended to every title the navigation builds.
        /// </summary>
        private bool anulowane;

        
        /// <summary>
        /// The name zaznacz searches for; in summary mode the same parameter also serves as the
        /// heading text.
        /// </summary>
        string nazwa = "";
        public wydruki(bool raport, string[] w,string n,bool anul,bool podsumowanie)
        {
            // A static list on prints, emptied each time this form is constructed and before any
            // text is loaded.
            prints.printOuts.Clear();
            InitializeComponent();
            wydruki1 = w;
            nazwa = n;
            this.raport = raport;
            anulowane = anul;
            
            // In summary mode the heading n is loaded first and the first printout after it.
            if (podsumowanie)
            {
                prints.wydrukTekstu(n, poleText,true);
            }
            
            prints.wydrukTekstu(wydruki1[0], poleText,true);
            if (!podsumowanie)
            {
                // The forward buttons start disabled in the designer and are enabled only when
                // there is a second printout.
                if (wydruki1.Length > 1)
                {
                    pwPrawo.Enabled = true;
                    pOstatni.Enabled = true;
                }
                if (raport)
                {
                    pwLewo.Visible = false;
                    pwPrawo.Visible = false;
                    pPierwszy.Visible = false;
                    pOstatni.Visible = false;
                    label1.Text = "Raport dobowy";
                }
                else
                {
                    // i is still 0 here, so with 5 printouts the title reads "Wydruk 1 z 5".
                    this.Text = "Wydruk " + (i + 1) + " z " + wydruki1.Length;
                    if (anulowane) this.Text += " (pozycje anulowane)";
                    zaznacz();
                }
            }
            else
            {
                pwLewo.Visible = false;
                pwPrawo.Visible = false;
                pPierwszy.Visible = false;
                pOstatni.Visible = false;
                label1.Text = n;
                label1.Location=new Point(label1.Location.X-30,label1.Location.Y);
                this.Text = "Podsumowanie sprzedaży";
            }
            // A read-only RichTextBox otherwise draws on the system control colour; these lines
            // keep a white page with black text.
            poleText.BackColor = Color.White;
            poleText.ForeColor = Color.Black;
        }

        private void pOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pwLewo_Click(object sender, EventArgs e)
        {
            // The Enabled check matters for the keyboard path. wydruki_KeyDown calls this handler
            // directly, so without the check a disabled button would still step.
            if (pwLewo.Enabled)
            {
                // The pre-decrement moves i and loads that printout in one step; when i is already
                // 0, nothing is reloaded.
                if (i > 0)
                {
                    prints.wydrukTekstu(wydruki1[--i], poleText,true);
                }
                if (i == 0)
                {
                    pwLewo.Enabled = false;
                    pPierwszy.Enabled = false;
                }
                if (i < wydruki1.Length)
                {
                    pwPrawo.Enabled = true;
                    pOstatni.Enabled = true;
                }
                if (!raport)
                {
                    this.Text = "Wydruk " + (i + 1) + " z " + wydruki1.Length;
                    if (anulowane) this.Text += " (pozycje anulowane)";
                }
                // The highlight is rerun because the text box content was just replaced.
                zaznacz();
            }
        }

        private void pwPrawo_Click(object sender, EventArgs e)
        {
            if (pwPrawo.Enabled)
            {
                // The pre-increment mirrors the backward step; on the last printout nothing is
                // reloaded.
                if (i < wydruki1.Length - 1)
                {
                    prints.wydrukTekstu(wydruki1[++i], poleText,true);
                }
                // Reaching the last index, for example i = 4 of 5 printouts, turns the forward
                // buttons off.
                if (i == wydruki1.Length - 1)
                {
                    pwPrawo.Enabled = false;
                    pOstatni.Enabled = false;
                }
                if (i > 0)
                {
                    pwLewo.Enabled = true;
                    pPierwszy.Enabled = true;
                }
                if (!raport)
                {
                    this.Text = "Wydruk " + (i + 1) + " z " + wydruki1.Length;
                    if (anulowane) this.Text += " (pozycje anulowane)";
                }
                zaznacz();
                
            }
        }

        /// <summary>
        /// Looks for the name at the start of a line, right after a carriage return. It first tries
        /// the name followed by a space, then the bare name, and selects each hit on a yellow
        /// background. start moves one past each hit so the next Find continues after it, and the
        /// loop ends when Find returns -1.
        /// </summary>
        private void zaznacz()
        {
            int start=0;
               
            int p = 0;
            
            while(true)
            {                
                
                    p = poleText.Find("\r" + nazwa + " ", start, RichTextBoxFinds.None);
                    if (p < 0)
                    {
                        p = poleText.Find("\r" + nazwa, start, RichTextBoxFinds.None);
                    }
                    if (p >= 0)
                    {
                        start = p + 1;
                        poleText.Select(p + 1, nazwa.Length);
                        poleText.SelectionBackColor = Color.Yellow;
                    }
                    else
                    {
                        break;
                    }                    
            }
            // Clearing the selection leaves the caret at the top and, through SelectionChanged,
            // disables the copy-selection menu item.
            poleText.SelectionStart = 0;
            poleText.SelectionLength = 0;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys before the text box.
        /// SuppressKeyPress stops the caret from also moving. Ctrl with an arrow jumps to the first
        /// or last printout, and the keypad * selects all.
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
            if (e.KeyCode == Keys.Multiply)
            {
                zaznaczWszystko();
                e.SuppressKeyPress = true;
            }
        }

        private void mKopiujParagon_Click(object sender, EventArgs e)
        {
            // Copies the whole current printout, whatever part of it is selected.
            Clipboard.SetText(poleText.Text);
        }

        private void mKopiujZaznaczenie_Click(object sender, EventArgs e)
        {
            poleText.Copy();
        }

        private void blad(string s)
        {
            MessageBox.Show(this, s, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void info(string s)
        {
            MessageBox.Show(this, s, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public DialogResult pytanie(string s)
        {
            return MessageBox.Show(this, s, "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
        }

        private void zapiszDoPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // pdfw.dll must sit next to the executable; without it the export stops with an error
            // before any dialog opens.
            string path = Path.GetDirectoryName(Application.ExecutablePath);
            if (!path.EndsWith("\\")) path += "\\";
            if (!File.Exists(path + "pdfw.dll"))
            {
                blad("Brak pliku pdfw.dll!\r\nNie można zrobić eksportu do pdf");
                return;
            }
            else zapiszPdf();
        }

        private void zapiszPdf()
        {
            // A new dialog is built on each save. The overwrite prompt is turned off because the
            // code asks about existing files itself below.
            sfd = new SaveFileDialog();
            sfd.Filter = "Adobe Acrobat PDF (*.pdf)|*.pdf";
            sfd.CheckFileExists = false;
            sfd.OverwritePrompt = false;
            string nazwa = "";
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                nazwa = sfd.FileName;
                try
                {
                    if (File.Exists(nazwa))
                    {
                        if (pytanie("Plik " + nazwa + " już istnieje.\r\nSkasować?") == DialogResult.Yes)
                        {
                            // Attributes are reset first so that a read-only file can still be
                            // deleted.
                            File.SetAttributes(nazwa,
                            FileAttributes.Normal);
                            File.Delete(nazwa);
                        }
                        else return;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to inspect or delete the file is logged with its full exception
                    // and ends the save.
                    fileFunctions.loguj(ex.ToString());
                    blad("Brak dostępu do pliku");
                    return;
                }
            }
            else return;
            
            FileStream file = null;
            try
            {
                // FileMode.Create makes a new file or truncates an existing one.
                file = new FileStream(nazwa, FileMode.Create);
                Document document = new Document();
                PdfWriter writer = PdfWriter.GetInstance(document, file);

                writer.SetPdfVersion(PdfWriter.PDF_VERSION_1_4);
                document.AddAuthor("TELNELIX S.A.");
                document.AddSubject("Analiza karty pamięci");
                document.AddTitle("Wydruk z kopii");
                document.AddCreationDate();
                document.Open();

                // Registering the Windows font folder lets GetFont find Courier New by name. The
                // Cp1250 encoding and embedding (true) carry Central European characters into the
                // PDF.
                FontFactory.RegisterDirectory(@"C:\WINDOWS\Fonts");
                
                iTextSharp.text.Font f1 = FontFactory.GetFont("Courier New","Cp1250", true, 10, iTextSharp.text.Font.BOLD,BaseColor.BLACK);

                // The whole printout goes into the document as a single bold, 10-point paragraph.
                Paragraph paragraf = new Paragraph(poleText.Text, f1);

                document.Add(paragraf);

                document.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                blad("Błąd zapisu pliku:\r\n" + ex.ToString());
                return;
            }
            finally
            {
                if (file != null) file.Close();
            }

            // Reached only when every step of writing the document succeeded.
            info("Plik został zapisany");
        }

        private void poleText_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the copy-selection menu item enabled only while some text is selected.
            if (poleText.SelectedText.Length > 0)
            {
                mKopiujZaznaczenie.Enabled = true;
            }
            else
            {
                mKopiujZaznaczenie.Enabled = false;
            }
        }

        private void pPierwszy_Click(object sender, EventArgs e)
        {
            if (!pPierwszy.Visible) return;
            // i = 0 is assigned inside the index, so the field and the loaded text change
            // together.
            prints.wydrukTekstu(wydruki1[i = 0], poleText,true);
            pwLewo.Enabled = false;
            pPierwszy.Enabled = false;
            if (wydruki1.Length > 1)
            {
                pwPrawo.Enabled = true;
                pOstatni.Enabled = true;
            }
            if (!raport)
            {
                this.Text = "Wydruk " + 1 + " z " + wydruki1.Length;
                if (anulowane) this.Text += " (pozycje anulowane)";
            }
            zaznacz();
        }

        private void pOstatni_Click(object sender, EventArgs e)
        {
            if (!pOstatni.Visible) return;
            // With 5 printouts this sets i = 4; the back buttons stay off when there is only one
            // printout.
            prints.wydrukTekstu(wydruki1[i=wydruki1.Length-1], poleText,true);
            pwPrawo.Enabled = false;
            pOstatni.Enabled = false;
            if (i > 0)
            {
                pwLewo.Enabled = true;
                pPierwszy.Enabled = true;
            }
            if (!raport)
            {
                this.Text = "Wydruk " + (i + 1) + " z " + wydruki1.Length;
                if (anulowane) this.Text += " (pozycje anulowane)";
            }
            zaznacz();
        }

        private void poleText_TextChanged(object sender, EventArgs e)
        {
            if (!ja)
            {
                float result = poleText.Font.Size;
            }
        }

        private void zaznaczWszystko()
        {
            // Also reachable from the keypad * through wydruki_KeyDown.
            poleText.SelectAll();
        }

        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zaznaczWszystko();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            prints print = new prints(2);
            print.drukuj();
        }

    }

}
