/*
 * Lets the user choose a target folder, a full or incremental copy and a download filter, then
 * saves those choices through rejestr and opens cardReadingInfoDialog to run the reading. On load,
 * the form restores the same three values, so the save in bOK_Click and the parse in
 * dataBackupForm_Load must agree on keys and format. The filter is stored as a pipe-separated
 * string whose first field is one of the FILTR codes. The static odczytOK flag tells this form
 * whether the reading dialog succeeded. Both button handlers cast Owner to Form1.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class dataBackupForm : Form
    {
        /// <summary>
        /// These codes are the first field of the stored filter string and are compared as text on
        /// load, so changing a value makes previously saved filters fall back to no filtering.
        /// </summary>
        public const string FILTR_BEZFILTRA = "1";
        public const string FILTR_WGDAT = "2";
        public const string FILTR_WGNUMEROW = "3";
        public const string FILTR_LISTA = "4";

        public string sciezkaKopii;
        /// <summary>
        /// Being static, the flag is shared by every instance; bOK_Click clears it before the
        /// reading dialog and checks it afterwards.
        /// </summary>
        public static bool odczytOK;
        
        /// <summary>
        /// The owner must be a Form1, because both button handlers cast Owner to it.
        /// </summary>
        public dataBackupForm(Form owner)
        {
            InitializeComponent();
            Owner = owner;

            Text = Lang._Kopia_danych;
            grupaTypKopii.Text = Lang.Typ_kopii;
            rKopiaPrzyrostowa.Text = Lang.Przyrostowy;
            rKopiaPelna.Text = Lang.Pelny;
            labelSciezka.Text = Lang.Sciezka;
            bWybierzKatalog.Text = Lang.Przycisk3Kropki;
            bOK.Text = Lang.Wykonaj;
            bAnuluj.Text = Lang.__Zamknij;
            bZmianaParametrow.Text = Lang.Zmiana_parametrow_polaczenia;
            grupFiltrPobierania.Text = Lang.Filtr_pobierania;
            rFiltrCalosc.Text = Lang.Bez_filtrowania;
            rFiltrWgDat.Text = Lang.Wedlug_dat_raportow;
            rFiltrWgNumerow.Text = Lang.Wedlug_numerow_raportow;
            rFiltrPokazListe.Text = Lang.Pokaz_liste_plikow_do_pobrania;
            labelOd.Text = Lang.od;
            labelDo.Text = Lang._____do;
        }

        private void bWybierzKatalog_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.SelectedPath = tSciezkaKopii.Text;
            fd.ShowNewFolderButton = true;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                tSciezkaKopii.Text = fd.SelectedPath;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The path box is read-only, so it is empty only when no folder was restored or
            // picked.
            if (tSciezkaKopii.Text == "")
            {
                MessageBox.Show(this, Lang.Wybierz_katalog, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ((Form1)Owner).isConnected(false);

            rejestr.zapisRejestru("backupPath", tSciezkaKopii.Text);
            // "1" means full; Load checks only for "1", so anything else restores as incremental.
            rejestr.zapisRejestru("backupType", rKopiaPrzyrostowa.Checked ? "0" : "1");
            // The date filter gives "2|YYYY|MM|DD|YYYY|MM|DD", with the code placed first through
            // argument 6. Report numbers 5 to 120 give "3|0005|0120".
            string postActivity = FILTR_BEZFILTRA;
            if (rFiltrWgDat.Checked) postActivity = string.Format("{6}|{0:0000}|{1:00}|{2:00}|{3:0000}|{4:00}|{5:00}", dataOd.Value.Year, dataOd.Value.Month, dataOd.Value.Day, dataDo.Value.Year, dataDo.Value.Month, dataDo.Value.Day, FILTR_WGDAT);
            else if (rFiltrWgNumerow.Checked) postActivity = string.Format("{2}|{0:0000}|{1:0000}", numerOd.Value, numerDo.Value, FILTR_WGNUMEROW);
            else if (rFiltrPokazListe.Checked) postActivity = FILTR_LISTA;
            rejestr.zapisRejestru("backupPostActivity", postActivity);

            sciezkaKopii = tSciezkaKopii.Text;
            odczytOK = false;
            // The first argument is true for a full copy; the filter string is passed unchanged.
            cardReadingInfoDialog d = new cardReadingInfoDialog(rKopiaPelna.Checked, tSciezkaKopii.Text, postActivity);
            d.ShowDialog(this);
            d.Dispose();
            // Only success sets a result, so after a failed reading the dialog stays open.
            if (odczytOK) this.DialogResult = DialogResult.Yes;
        }

        private void dataBackupForm_Load(object sender, EventArgs e)
        {
            string factoryPath = rejestr.odczytRejestru("backupPath");
            if (factoryPath != "") tSciezkaKopii.Text = factoryPath;

            factoryPath = rejestr.odczytRejestru("backupType");
            if (factoryPath == "1") rKopiaPelna.Checked = true;

            string postAction = rejestr.odczytRejestru("backupPostActivity");
            if (!string.IsNullOrEmpty(postAction))
            {
                // Index 0 is the filter code; the dates take indices 1–6 and the numbers take 1–2.
                string[] splitter = postAction.Split('|');
                if (splitter[0] == FILTR_LISTA)
                {
                    rFiltrPokazListe.Checked = true;
                    return;
                }
                else if (splitter[0] == FILTR_WGDAT)
                {
                    rFiltrWgDat.Checked = true;
                    // The start date is set first because its ValueChanged raises dataDo.MinDate;
                    // the end date then cannot land below it.
                    dataOd.Value = new DateTime(int.Parse(splitter[1]), int.Parse(splitter[2]), int.Parse(splitter[3]));
                    dataDo.Value = new DateTime(int.Parse(splitter[4]), int.Parse(splitter[5]), int.Parse(splitter[6]));
                    return;
                }
                else if (splitter[0] == FILTR_WGNUMEROW)
                {
                    rFiltrWgNumerow.Checked = true;
                    // As with the dates, numerOd goes first so its handler raises numerDo.Minimum
                    // before numerDo is set.
                    numerOd.Value = decimal.Parse(splitter[1]);
                    numerDo.Value = decimal.Parse(splitter[2]);
                    return;
                }
                else rFiltrCalosc.Checked = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ((Form1)Owner).isConnected(true);
        }

        /// <summary>
        /// All four filter radio buttons share this handler, so it runs for the button being
        /// unchecked as well as the one being checked.
        /// </summary>
        private void rFiltrCalosc_CheckedChanged(object sender, EventArgs e)
        {
            if (rFiltrCalosc.Checked || rFiltrPokazListe.Checked)
            {
                labelDo.Visible = labelOd.Visible= numerDo.Visible = numerOd.Visible = dataDo.Visible = dataOd.Visible = false;
            }
            else if (rFiltrWgDat.Checked)
            {
                labelDo.Visible = labelOd.Visible = dataDo.Visible = dataOd.Visible = true;
                numerDo.Visible = numerOd.Visible = false;
            }
            else if (rFiltrWgNumerow.Checked)
            {
                labelDo.Visible = labelOd.Visible = numerDo.Visible = numerOd.Visible = true;
                dataDo.Visible = dataOd.Visible = false;
            }
        }

        private void dataOd_ValueChanged(object sender, EventArgs e)
        {
            // Moving the start past the end pulls the end date up to the new minimum, which keeps
            // the range ordered.
            dataDo.MinDate = dataOd.Value;
        }

        private void numerOd_ValueChanged(object sender, EventArgs e)
        {
            // numerDo is raised to the new minimum if it is below it. For example, start 50 with
            // end 10 makes the end 50.
            numerDo.Minimum = numerOd.Value;
        }
    }
}
