/*
 * Shows and saves the application's settings in a modal dialog. The constructor copies string
 * values from the passed Form1.ustawienia into checkboxes, radio buttons and colour swatch panels,
 * and opcje_Load reads whether the file extension is currently associated. Until OK is pressed the
 * swatch panels' BackColor holds the chosen colours. pOK_Click validates the path, writes every
 * value to the registry through rejestr.zapisRejestru and into the ustawienia field, then applies
 * association changes. The caller reads wynik to learn whether the dialog was accepted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.InteropServices;

namespace AnalizaSprzedazy
{
    public partial class opcje : Form
    {
        /// <summary>
        /// Settings read by the constructor and written by pOK_Click; it is public so the caller
        /// can read the saved values after the dialog closes.
        /// </summary>
        public Form1.ustawienia ustawienia;
        /// <summary>
        /// Extension passed to every rejestr association call: the check in opcje_Load, the removal
        /// and the creation.
        /// </summary>
        public const string rozszerzenie = ".ekps";
        /// <summary>
        /// Outcome for the caller: 1 after OK, -1 after Cancel, and it stays 0 if the form is
        /// closed any other way.
        /// </summary>
        public int wynik;
        /// <summary>
        /// The four colours are parsed from ustawienia in the constructor and reassigned from the
        /// swatch panels in pOK_Click.
        /// </summary>
        public Color kolorA;
        public Color kolorP;
        public Color kolorD;
        public Color kolorAD;
        /// <summary>
        /// Association state read in opcje_Load; pOK_Click compares the checkbox against it so the
        /// registry is touched only on a change. It stays false if that read failed.
        /// </summary>
        private bool skojarzony = false;
        /// <summary>
        /// Identifier passed to ustawRozszerzenie when the association is created.
        /// </summary>
        public string programID = "AnalizaKartyPamieciTELNELIX";

        /// <summary>
        /// Used only by chkAdmin to decide which error message to show.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "IsUserAnAdmin")]
        public static extern bool IsUserAnAdmin();

        public opcje(Form1.ustawienia u)
        {
            InitializeComponent();
            this.Text = Lang.Ustawienia;
            grupaSciezka.Text = Lang.Sciezka_danych;
            rDomyslna.Text = Lang.Uzywaj_domyslnej_sciezki_otwarcia;
            rOdtwarzaj.Text = Lang.Odtwarzaj_ostatnia_sciezke;
            rPomin.Text = Lang.Zostaw_puste_pole;
            cAutomatycznie.Text = Lang.Automatycznie_analizuj_etykiety_przy_otwarciu;
            grupaOpcjeOkna.Text = Lang.Opcje_okna;
            cPozycja.Text = Lang.Przywracaj_pozycje_okna;
            cRozmiar.Text = Lang.Przywracaj_rozmiar_okna;
            grupaOpcjeZaznaczania.Text = Lang.Opcje_zaznaczania;
            cAnulowane.Text = Lang.Zaznaczaj_pozycje_anulowane;
            labelKolorAnulowane.Text = Lang.Kolor_linii_z_pozycjami_anulowanymi;
            labelKOlorAktywnejLinii.Text = Lang.Kolor_aktywnej_linii_z_pozycjami_anulowanymi;
            cPowtarzajace.Text = Lang.Zaznaczaj_powtarzajace_sie_doby;
            labelKoloLiniiZpowtorzynymi.Text = Lang.Kolor_linii_z_pozycjami_powtorzonymi;
            labelKoloraktywnejLiniizpowtorzynymi.Text = Lang.Kolor_aktywnej_linii_z_pozycjami_powtorzonymi;
            grupaSkojarzeniaPlikow.Text = Lang.Skojarzenie_plikow_ekps;
            cSkojarzenie.Text = Lang.Pliki_ekps_skojarzone_z_programem;
            toolTip1.SetToolTip(cSkojarzenie, Lang.Plik_z_rozszerzeniem_ekps_musi_miec_w_pierwszej_linii_sciezke_do_katalogu_z_danymiJesli_plik_bedzie_pusty_to_nastapi_odczyt_z_katalogu_w_ktorym_plik_sie_znajduje);
            cOknoAktywne.Text = Lang.Okno_z_filtrem_podgladu_zawsze_widoczne;
            cSprawdzajAktualizacje.Text = Lang.Sprawdzaj_aktualizacje_przy_uruchomieniu_okresowo;
            toolTip1.ToolTipTitle = Lang.Jak_dziala_skojarzenie;
            pOK.Text = Lang.OK; pAnuluj.Text = Lang.___Anuluj;
            ustawienia = u;
            // Flags count as on only when the value is exactly "1"; any other value, null
            // included, leaves the designer's unchecked state.
            if (ustawienia.autoRead == "1")
            {
                cAutomatycznie.Checked = true;
            }
            if (ustawienia.autoSRestore == "1")
            {
                cRozmiar.Checked = true;
            }
            if (ustawienia.autoWRestore == "1")
            {
                cPozycja.Checked = true;
            }
            if (ustawienia.cancelCheck == "1")
            {
                cAnulowane.Checked = true;
            }
            if (ustawienia.repeatCheck == "1")
            {
                cPowtarzajace.Checked = true;
            }
            if (ustawienia.filterActiveWindow == "1")
            {
                cOknoAktywne.Checked = true;
            }
            if (ustawienia.checkNewVersion == "1")
            {
                cSprawdzajAktualizacje.Checked = true;
            }
            // The stored path is shown in every mode, but the textbox stays disabled unless
            // rDomyslna ends up checked.
            tDomyslnaSciezka.Text = ustawienia.openPath;
            // "0" selects the default path and "1" restores the last path; any other value falls
            // through to rPomin. rPomin is already checked by the designer, so choosing it raises
            // no CheckedChanged and cAutomatycznie stays disabled. Checking one of the other
            // buttons unchecks rPomin, and its handler then enables cAutomatycznie.
            if(ustawienia.optionPath=="0")
            {
                rDomyslna.Checked = true;
            }
            else if(ustawienia.optionPath=="1")
            {
                rOdtwarzaj.Checked = true;
            }
            else
            {
                rPomin.Checked = true;
            }
            // Colours are stored as "R|G|B" decimal bytes. For example, "255|128|0" splits into
            // three parts and gives an opaque Color.FromArgb(255,128,0). Fewer than three parts,
            // or a part that is not a number from 0 to 255, makes the constructor throw.
            string c = ustawienia.cancelColor;
            string[] kolorTab = c.Split('|');
            kolorA = Color.FromArgb(byte.Parse(kolorTab[0]), byte.Parse(kolorTab[1]), byte.Parse(kolorTab[2]));

            c = ustawienia.cancelActiveColor;
            kolorTab = c.Split('|');
            kolorP = Color.FromArgb(byte.Parse(kolorTab[0]), byte.Parse(kolorTab[1]), byte.Parse(kolorTab[2]));

            c = ustawienia.repeatedDColor;
            kolorTab = c.Split('|');
            kolorD = Color.FromArgb(byte.Parse(kolorTab[0]), byte.Parse(kolorTab[1]), byte.Parse(kolorTab[2]));

            c = ustawienia.repeatedActiveDColor;
            kolorTab = c.Split('|');
            kolorAD = Color.FromArgb(byte.Parse(kolorTab[0]), byte.Parse(kolorTab[1]), byte.Parse(kolorTab[2]));



            // From here on, the panels act as both the swatch shown to the user and the store of
            // the current pick.
            pAnulowane.BackColor = kolorA;
            pAnulowaneWybrane.BackColor = kolorP;

            pPowtorzoneDoby.BackColor = kolorD;
            pAktywnyPowtorzony.BackColor = kolorAD;
        }

        private void pAnuluj_Click(object sender, EventArgs e)
        {
            // Nothing is written here, and swatch changes are discarded because only pOK_Click
            // copies panel colours out.
            wynik = -1;
            this.Close();
        }

        private void pAnulowane_Click(object sender, EventArgs e)
        {
            // Each swatch opens a fresh dialog seeded with the panel's colour. On OK only R, G and
            // B are kept, so the stored colour is always opaque and fits the three-part format.
            colorDialog = new ColorDialog();
            colorDialog.Color = pAnulowane.BackColor;
            colorDialog.FullOpen = true;
            if(colorDialog.ShowDialog(this)==DialogResult.OK)
            {
                pAnulowane.BackColor = Color.FromArgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            }
        }

        private void pAnulowaneWybrane_Click(object sender, EventArgs e)
        {
            // Works the same way as pAnulowane_Click, for the active line with cancelled items.
            colorDialog = new ColorDialog();
            colorDialog.Color = pAnulowaneWybrane.BackColor;
            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                pAnulowaneWybrane.BackColor = Color.FromArgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            }
        }

        private void rOdtwarzaj_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rDomyslna_CheckedChanged(object sender, EventArgs e)
        {
            // The textbox is ReadOnly, so pWyborSciezki is the only way to change the path, and
            // both are enabled only in default-path mode.
            if(rDomyslna.Checked)
            {
                tDomyslnaSciezka.Enabled = true;
                pWyborSciezki.Enabled = true;
            }
            else
            {
                tDomyslnaSciezka.Enabled = false;
                pWyborSciezki.Enabled = false;
            }
        }

        private void rPomin_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling keeps the checkbox's checked state, and pOK_Click still saves that state
            // in this mode.
            if(rPomin.Checked)
            {
                cAutomatycznie.Enabled = false;
            }
            else
            {
                cAutomatycznie.Enabled = true;
            }
        }

        public void blad(string s)
        {
            // blad and info show modal boxes owned by this dialog with localized captions,
            // differing only in caption and icon.
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public void info(string s)
        {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void pOK_Click(object sender, EventArgs e)
        {
            // Validation comes first: an empty path in default mode returns before anything is
            // written, so the dialog stays open and nothing is saved.
            if(rDomyslna.Checked)
            {
                if(tDomyslnaSciezka.Text=="")
                {
                    blad(Lang.Nie_wybrano_domyslnej_sciezki);
                    return;
                }
                // openPath is updated only in default mode; the other modes keep the previous
                // value.
                rejestr.zapisRejestru("openPath", tDomyslnaSciezka.Text);
                ustawienia.openPath = tDomyslnaSciezka.Text;
                rejestr.zapisRejestru("optionPath", "0");
                ustawienia.optionPath = "0";
            }
            else if(rOdtwarzaj.Checked)
            {
                rejestr.zapisRejestru("optionPath", "1");
                ustawienia.optionPath = "1";
            }
            else
            {
                rejestr.zapisRejestru("optionPath", "2");
                ustawienia.optionPath = "2";
            }

            if(cAutomatycznie.Checked)
            {
                // Each flag is written as "1" or "0", the form the constructor tests for.
                rejestr.zapisRejestru("autoRead", "1");
                ustawienia.autoRead = "1";
            }
            else
            {
                rejestr.zapisRejestru("autoRead", "0");
                ustawienia.autoRead = "0";
            }
            if(cPozycja.Checked)
            {
                rejestr.zapisRejestru("autoWRestore", "1");
                ustawienia.autoWRestore = "1";
            }
            else
            {
                rejestr.zapisRejestru("autoWRestore", "0");
                ustawienia.autoWRestore = "0";
            }
            if(cRozmiar.Checked)
            {
                rejestr.zapisRejestru("autoSRestore", "1");
                ustawienia.autoSRestore = "1";
            }
            else
            {
                rejestr.zapisRejestru("autoSRestore", "0");
                ustawienia.autoSRestore = "0";
            }
            if(cAnulowane.Checked)
            {
                rejestr.zapisRejestru("cancelCheck", "1");
                ustawienia.cancelCheck = "1";
            }
            else
            {
                rejestr.zapisRejestru("cancelCheck", "0");
                ustawienia.cancelCheck = "0";
            }
            if(cPowtarzajace.Checked)
            {
                rejestr.zapisRejestru("repeatCheck", "1");
                ustawienia.repeatCheck = "1";
            }
            else
            {
                rejestr.zapisRejestru("repeatCheck", "0");
                ustawienia.repeatCheck = "0";
            }
            if(cOknoAktywne.Checked)
            {
                rejestr.zapisRejestru("filterActiveWindow", "1");
                ustawienia.filterActiveWindow = "1";
            }
            else
            {
                rejestr.zapisRejestru("filterActiveWindow", "0");
                ustawienia.filterActiveWindow = "0";
            }
            kolorA = pAnulowane.BackColor;
            // The colour goes back to "R|G|B"; for example, a panel colour of (10,20,30) is saved
            // as "10|20|30", the same form the constructor parses.
            rejestr.zapisRejestru("cancelColor", kolorA.R+"|"+ kolorA.G+"|"+ kolorA.B);
            ustawienia.cancelColor = kolorA.R + "|" + kolorA.G + "|" + kolorA.B;
            kolorP = pAnulowaneWybrane.BackColor;
            rejestr.zapisRejestru("cancelActiveColor", kolorP.R + "|" + kolorP.G + "|" + kolorP.B);
            ustawienia.cancelActiveColor = kolorP.R + "|" + kolorP.G + "|" + kolorP.B;

            kolorD = pPowtorzoneDoby.BackColor;
            rejestr.zapisRejestru("repeatedDColor", kolorD.R + "|" + kolorD.G + "|" + kolorD.B);
            ustawienia.repeatedDColor = kolorD.R + "|" + kolorD.G + "|" + kolorD.B;
            kolorAD = pAktywnyPowtorzony.BackColor;
            rejestr.zapisRejestru("repeatedActiveDColor", kolorAD.R + "|" + kolorAD.G + "|" + kolorAD.B);
            ustawienia.repeatedActiveDColor = kolorAD.R + "|" + kolorAD.G + "|" + kolorAD.B;


            ustawienia.checkNewVersion = cSprawdzajAktualizacje.Checked ? "1" : "0";
            rejestr.zapisRejestru("checkNewVersion", ustawienia.checkNewVersion);


            // Set before the association step, so a failure there still reports the dialog as
            // accepted; the other settings are already written by then.
            wynik = 1;
            try
            {
                // Only a change acts: unchecking an existing association removes it, and checking
                // a missing one creates it with this executable's path. An unchanged state does
                // nothing.
                if (skojarzony && !cSkojarzenie.Checked)
                {
                    rejestr.skasujRozszerzenie(rozszerzenie);
                }
                else if (!skojarzony && cSkojarzenie.Checked)
                {
                    rejestr.ustawRozszerzenie(rozszerzenie, programID, Application.ExecutablePath);
                }
            }
            catch (Exception x)
            {
                // The error is logged and reported, and the dialog still closes with wynik set to
                // 1.
                fileFunctions.loguj(x.ToString());
                chkAdmin(x);
            }

            this.Close();
        }




        private void pWyborSciezki_Click(object sender, EventArgs e)
        {
            fbd = new FolderBrowserDialog();
            // The browser opens at the current path; Cancel leaves the text unchanged.
            fbd.SelectedPath = tDomyslnaSciezka.Text;
            if(fbd.ShowDialog(this)==DialogResult.OK)
            {
                tDomyslnaSciezka.Text = fbd.SelectedPath;
            }
        }

        private void opcje_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so the form sees keys before the focused control. Alt+K, L, J and
            // T match the mnemonic letters in the four colour labels and open the matching picker.
            // The handlers are passed a null EventArgs, which they do not read, and
            // SuppressKeyPress keeps the key from reaching the focused control.
            if(e.Alt && e.KeyCode == Keys.K)
            {
                pAnulowane_Click(sender, null);
                e.SuppressKeyPress = true;
            }
            if (e.Alt && e.KeyCode == Keys.L)
            {
                pAnulowaneWybrane_Click(sender, null);
                e.SuppressKeyPress = true;
            }
            if(e.Alt && e.KeyCode == Keys.J)
            {
                pPowtorzoneDoby_Click(sender, null);
                e.SuppressKeyPress = true;
            }
            if(e.Alt && e.KeyCode == Keys.T)
            {
                pAktywnyPowtorzony_Click(sender, null);
                e.SuppressKeyPress = true;
            }
        }

        private void pPowtorzoneDoby_Click(object sender, EventArgs e)
        {
            // Works the same way as pAnulowane_Click, for lines with repeated days.
            colorDialog = new ColorDialog();
            colorDialog.Color = pPowtorzoneDoby.BackColor;
            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                pPowtorzoneDoby.BackColor = Color.FromArgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            }
        }

        private void pAktywnyPowtorzony_Click(object sender, EventArgs e)
        {
            // Works the same way as pAnulowane_Click, for the active line with repeated days.
            colorDialog = new ColorDialog();
            colorDialog.Color = pAktywnyPowtorzony.BackColor;
            colorDialog.FullOpen = true;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                pAktywnyPowtorzony.BackColor = Color.FromArgb(colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
            }
        }

        private void opcje_Load(object sender, EventArgs e)
        {
            try
            {
                // One assignment sets both the checkbox and the baseline that pOK_Click compares
                // against. If the read throws, both stay unchecked or false.
                skojarzony = cSkojarzenie.Checked = rejestr.jestSkojarzony(rozszerzenie);
            }
            catch (Exception x)
            {
                fileFunctions.loguj(x.ToString());
                chkAdmin(x);
            }
        }

        private void chkAdmin(Exception x)
        {
            // A user without admin rights gets a hint to run as administrator; an admin gets the
            // full exception text instead, because a missing permission cannot explain the failure
            // then.
            if (!IsUserAnAdmin())
            {
                blad(Lang.Nie_mozna_zmienic_ustawien_skojarzenia_pliku_Uruchom_program_jako_administrator);
            }
            else
            {
                blad(Lang._Blad + ":\n" + x.ToString());
            }
        }
    }
}
