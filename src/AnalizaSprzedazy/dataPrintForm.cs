/*
 * Shows a modal dialog that collects which electronic-journal record types to print and whether to
 * skip empty days. The constructor localizes every caption and rebuilds the checked list in a
 * fixed order, and pDrukuj_Click maps each checked position to one or two record keys. The caller
 * reads the outcome from DialogResult and the public fields after the dialog closes. Yes means
 * print everything, OK means print the keys in dane, and No means cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy {
    public class dataPrintForm : Form {
        /// <summary>
        /// Record keys for the selected types, in list order. One checked item can add two keys, so
        /// for example checking Paragon and Raport zwrotów opakowań gives four keys (rcpt,
        /// rcpt.orig, rep.package.x, rep.package.z) but two names.
        /// </summary>
        public List<string> dane = new List<string>();
        /// <summary>
        /// Display names appended alongside dane, one per checked item, so its count follows
        /// checked items rather than keys.
        /// </summary>
        public List<string> nazwy = new List<string>();
        /// <summary>
        /// Copied from its checkbox on every print click before the result is chosen, so it is
        /// valid for both Yes and OK. It keeps its default false when the user cancels.
        /// </summary>
        public bool drukujTylkoNiepusteDoby;

        private IContainer components;
        private Label labelWybierzDane;
        private Button pZaznacz;
        private Button pOdznacz;
        private Button pAnuluj;
        private Button pDrukuj;
        private CheckBox cWszystko;
        private CheckedListBox cLista;
        private CheckBox cDrukujTylkoNiepusteDoby;

        public dataPrintForm() {
            InitializeComponent();
            Text = Lang.Wydruk_kopii;

            labelWybierzDane.Text = Lang.Wybierz_dane_do_wydruku;
            pZaznacz.Text = Lang._Zaznacz_wszystkie;
            pOdznacz.Text = Lang.Odznacz_wszystkie;
            pDrukuj.Text = Lang.__Drukuj;
            pAnuluj.Text = Lang._Anuluj;
            cWszystko.Text = Lang.Wszystko;
            cDrukujTylkoNiepusteDoby.Text = Lang.Drukuj_tylko_niepuste_doby;

            // Clearing drops the designer's hard-coded Polish items so only the localized ones
            // remain. The order of the Add calls below must match the case indexes in
            // pDrukuj_Click, or a checked caption would print the wrong record type.
            cLista.Items.Clear();
            cLista.Items.Add(Lang._Paragon);
            cLista.Items.Add(Lang.Faktura_VAT);
            cLista.Items.Add(Lang.____Raport_dobowy);
            cLista.Items.Add(Lang.Raport_finansowy_podatkowy);
            cLista.Items.Add(Lang.__Sprzedazzwrot_opakowan);
            cLista.Items.Add(Lang.Ustawienie_stawek);
            cLista.Items.Add(Lang.Raport_stanu_modulu);
            cLista.Items.Add(Lang.Ustawienie_daty_i_czasu);
            cLista.Items.Add(Lang.Test_pamieci_PROM);
            cLista.Items.Add(Lang.Raport_konfiguracji);
            cLista.Items.Add(Lang.__Raport_danych_o_towarach);
            cLista.Items.Add(Lang.Wplata_do_kasy);
            cLista.Items.Add(Lang.Wyplata_z_kasy);
            cLista.Items.Add(Lang.__Raport_zwrotow_opakowan);
            cLista.Items.Add(Lang._Raport_szczegolowy_sprzedazy);
            cLista.Items.Add(Lang._Raport_godzinowy);
            cLista.Items.Add(Lang.Otwarcie_zmiany);
            cLista.Items.Add(Lang._Stan_kasy);
            cLista.Items.Add(Lang._Zamkniecie_zmiany);
            cLista.Items.Add(Lang.__Raport_sprzedazy_wg_grup);
            cLista.Items.Add(Lang.Serwisowe_kasowanie_licznikow);
            cLista.Items.Add(Lang.Wprowadzenie_naglowka);
            cLista.Items.Add(Lang.Kontrolny_wydruk_naglowka);
            cLista.Items.Add(Lang._Raport_zmian_towarow);
            cLista.Items.Add(Lang._Potwierdzenie_zapisu_na_karte);
            cLista.Items.Add(Lang.Kwit_parkingowy);
            cLista.Items.Add(Lang.Raport_inwentaryzacyjny);
        }

        /// <summary>
        /// Ends the dialog with Yes when "everything" is checked, or with OK after filling dane and
        /// nazwy from the checked items. It refuses to close when nothing is checked.
        /// </summary>
        private void pDrukuj_Click(object sender, EventArgs e) {

            drukujTylkoNiepusteDoby = cDrukujTylkoNiepusteDoby.Checked;

            // The "everything" path never touches dane or nazwy, so callers must look at
            // DialogResult before trusting those lists.
            if (cWszystko.Checked) {
                DialogResult = DialogResult.Yes;
                return;
            }

            // Scans the whole list only to learn whether at least one item is checked. The
            // selection itself is gathered in the second loop.
            bool zaznaczonaOpcja = false;
            for (int i = 0; i < cLista.Items.Count; ++i) {
                if (cLista.GetItemChecked(i)) {
                    zaznaczonaOpcja = true;
                }
            }
            // DialogResult is left unset here, so the form stays open and the user can correct the
            // choice.
            if (!zaznaczonaOpcja) {
                MessageBox.Show(this, Lang.Zaznacz_dane_do_wydruku, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // dane and nazwy are rebuilt from scratch on each successful click.
            dane.Clear();
            nazwy.Clear();
            for (int i = 0; i < cLista.Items.Count; ++i) {
                // The switch keys on the item's position, not its text, so the mapping does not
                // depend on the current translation. An index outside 0 to 26 adds nothing.
                if (cLista.GetItemChecked(i))
                    switch (i) {
                        case 0:
                            // Receipts contribute two keys so that both record forms are printed.
                            dane.Add("rcpt");
                            dane.Add("rcpt.orig");
                            nazwy.Add(Lang._Paragon);
                            break;
                        case 1:
                            dane.Add("inv");
                            nazwy.Add(Lang.Faktura_VAT);
                            break;
                        case 2:
                            dane.Add("rep.day");
                            nazwy.Add(Lang.____Raport_dobowy);
                            break;
                        case 3:
                            dane.Add("rep.x");
                            nazwy.Add(Lang.Raport_finansowy_podatkowy);
                            break;
                        case 4:
                            dane.Add("package");
                            nazwy.Add(Lang.__Sprzedazzwrot_opakowan);
                            break;
                        case 5:
                            dane.Add("rep.set_vat");
                            nazwy.Add(Lang.Ustawienie_stawek);
                            break;
                        case 6:
                            dane.Add("rep.serv.fmstat");
                            nazwy.Add(Lang.Raport_stanu_modulu);
                            break;
                        case 7:
                            dane.Add("rep.set_ram");
                            nazwy.Add(Lang.Ustawienie_daty_i_czasu);
                            break;
                        case 8:
                            dane.Add("rep.test_fiscal_memory");
                            nazwy.Add(Lang.Test_pamieci_PROM);
                            break;
                        case 9:
                            dane.Add("rep.konfig");
                            nazwy.Add(Lang.Raport_konfiguracji);
                            break;
                        case 10:
                            dane.Add("rep.item");
                            nazwy.Add(Lang.__Raport_danych_o_towarach);
                            break;
                        case 11:
                            dane.Add("pay.in");
                            nazwy.Add(Lang.Wplata_do_kasy);
                            break;
                        case 12:
                            dane.Add("pay.out");
                            nazwy.Add(Lang.Wyplata_z_kasy);
                            break;
                        case 13:
                            dane.Add("rep.package.x");
                            dane.Add("rep.package.z");
                            nazwy.Add(Lang.__Raport_zwrotow_opakowan);
                            break;
                        case 14:
                            dane.Add("rep.sales_item.x");
                            dane.Add("rep.sales_item.z");
                            nazwy.Add(Lang._Raport_szczegolowy_sprzedazy);
                            break;
                        case 15:
                            dane.Add("rep.sales_hour");
                            nazwy.Add(Lang._Raport_godzinowy);
                            break;
                        case 16:
                            dane.Add("pay.in_first");
                            nazwy.Add(Lang.Otwarcie_zmiany);
                            break;
                        case 17:
                            dane.Add("rep.clerk.x");
                            nazwy.Add(Lang._Stan_kasy);
                            break;
                        case 18:
                            dane.Add("rep.clerk.z");
                            nazwy.Add(Lang._Zamkniecie_zmiany);
                            break;
                        case 19:
                            dane.Add("rep.group.x");
                            dane.Add("rep.group.z");
                            nazwy.Add(Lang.__Raport_sprzedazy_wg_grup);
                            break;
                        case 20:
                            dane.Add("serv.clear_counters");
                            nazwy.Add(Lang.Serwisowe_kasowanie_licznikow);
                            break;
                        case 21:
                            // Header entry maps to both a service key and a plain key, like the
                            // other two-key cases.
                            dane.Add("serv.set_header");
                            dane.Add("set_header");
                            nazwy.Add(Lang.Wprowadzenie_naglowka);
                            break;
                        case 22:
                            dane.Add("rep.set_header");
                            nazwy.Add(Lang.Kontrolny_wydruk_naglowka);
                            break;
                        case 23:
                            dane.Add("rep.change_item");
                            nazwy.Add(Lang._Raport_zmian_towarow);
                            break;
                        case 24:
                            dane.Add("rep.ej_ack");
                            dane.Add("ej_ack_nak");
                            nazwy.Add(Lang._Potwierdzenie_zapisu_na_karte);
                            break;
                        case 25:
                            dane.Add("parking.entry");
                            dane.Add("time_service.entry");
                            nazwy.Add(Lang.Kwit_parkingowy);
                            break;
                        case 26:
                            dane.Add("rep.inventory");
                            nazwy.Add(Lang.Raport_inwentaryzacyjny);
                            break;
                    }
            }
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// One assignment chain keeps the list and both bulk buttons in step. They are usable only
        /// while "everything" is unchecked, which matches the designer's disabled start state with
        /// cWszystko checked.
        /// </summary>
        private void cWszystko_CheckedChanged(object sender, EventArgs e) {
            cLista.Enabled = pZaznacz.Enabled = pOdznacz.Enabled = !cWszystko.Checked;
        }

        /// <summary>
        /// Checks every entry. This is reachable only while the list is enabled.
        /// </summary>
        private void pZaznacz_Click(object sender, EventArgs e) {
            for (int i = 0; i < cLista.Items.Count; ++i) {
                cLista.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Clears every entry, after which a print click shows the "select data" error.
        /// </summary>
        private void pOdznacz_Click(object sender, EventArgs e) {
            for (int i = 0; i < cLista.Items.Count; ++i) {
                cLista.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// The button's designer DialogResult of Cancel is applied before this handler runs, so the
        /// caller finally sees No. The Escape key goes through the same path via CancelButton.
        /// </summary>
        private void pAnuluj_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Releases the designer container if one was created, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The captions and list items set here are overwritten by the
        /// constructor. The list and bulk buttons start disabled because cWszystko starts checked.
        /// Enter triggers pDrukuj through AcceptButton, and Escape triggers pAnuluj through
        /// CancelButton. ControlBox is off, so the dialog has no close box.
        /// </summary>
        private void InitializeComponent() {
            labelWybierzDane = new Label();
            pZaznacz = new Button();
            pOdznacz = new Button();
            pAnuluj = new Button();
            pDrukuj = new Button();
            cWszystko = new CheckBox();
            cLista = new CheckedListBox();
            cDrukujTylkoNiepusteDoby = new CheckBox();
            SuspendLayout();
            //
            // labelWybierzDane
            //
            labelWybierzDane.AutoSize = true;
            labelWybierzDane.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            labelWybierzDane.Location = new Point(140, 24);
            labelWybierzDane.Name = "labelWybierzDane";
            labelWybierzDane.Size = new Size(201, 18);
            labelWybierzDane.TabIndex = 0;
            labelWybierzDane.Text = "Wybierz dane do wydruku";
            //
            // pZaznacz
            //
            pZaznacz.Enabled = false;
            pZaznacz.Location = new Point(315, 272);
            pZaznacz.Name = "pZaznacz";
            pZaznacz.Size = new Size(116, 23);
            pZaznacz.TabIndex = 4;
            pZaznacz.Text = "&Zaznacz wszystkie";
            pZaznacz.UseVisualStyleBackColor = true;
            pZaznacz.Click += new EventHandler(pZaznacz_Click);
            //
            // pOdznacz
            //
            pOdznacz.Enabled = false;
            pOdznacz.Location = new Point(315, 313);
            pOdznacz.Name = "pOdznacz";
            pOdznacz.Size = new Size(116, 23);
            pOdznacz.TabIndex = 5;
            pOdznacz.Text = "&Odznacz wszystkie";
            pOdznacz.UseVisualStyleBackColor = true;
            pOdznacz.Click += new EventHandler(pOdznacz_Click);
            //
            // pAnuluj
            //
            pAnuluj.DialogResult = DialogResult.Cancel;
            pAnuluj.Location = new Point(315, 482);
            pAnuluj.Name = "pAnuluj";
            pAnuluj.Size = new Size(116, 23);
            pAnuluj.TabIndex = 7;
            pAnuluj.Text = "&Anuluj";
            pAnuluj.UseVisualStyleBackColor = true;
            pAnuluj.Click += new EventHandler(pAnuluj_Click);
            //
            // pDrukuj
            //
            pDrukuj.Location = new Point(315, 432);
            pDrukuj.Name = "pDrukuj";
            pDrukuj.Size = new Size(116, 23);
            pDrukuj.TabIndex = 6;
            pDrukuj.Text = "&Drukuj";
            pDrukuj.UseVisualStyleBackColor = true;
            pDrukuj.Click += new EventHandler(pDrukuj_Click);
            //
            // cWszystko
            //
            cWszystko.AutoSize = true;
            cWszystko.Checked = true;
            cWszystko.CheckState = CheckState.Checked;
            cWszystko.Location = new Point(29, 78);
            cWszystko.Name = "cWszystko";
            cWszystko.Size = new Size(72, 17);
            cWszystko.TabIndex = 1;
            cWszystko.Text = "&Wszystko";
            cWszystko.UseVisualStyleBackColor = true;
            cWszystko.CheckedChanged += new EventHandler(cWszystko_CheckedChanged);
            //
            // cLista
            //
            cLista.BorderStyle = BorderStyle.None;
            cLista.CheckOnClick = true;
            cLista.Enabled = false;
            cLista.FormattingEnabled = true;
            cLista.Items.AddRange(new object[] {
                "Paragon",
                "Faktura VAT",
                "Raport dobowy",
                "Raport finansowy podatkowy",
                "Sprzedaż/zwrot opakowań",
                "Ustawienie stawek",
                "Raport stanu modułu",
                "Ustawienie daty i czasu",
                "Test pamięci PROM",
                "Raport konfiguracji",
                "Raport danych o towarach",
                "Wpłata do kasy",
                "Wypłata z kasy",
                "Raport zwrotów opakowań",
                "Raport szczegółowy sprzedaży",
                "Raport godzinowy",
                "Otwarcie zmiany",
                "Stan kasy",
                "Zamknięcie zmiany",
                "Raport sprzedaży wg grup",
                "Serwisowe kasowanie liczników",
                "Wprowadzenie nagłówka",
                "Kontrolny wydruk nagłówka",
                "Raport zmian towarów",
                "Potwierdzenie zapisu na kartę",
                "Kwity",
                "Raport inwentaryzacyjny"});
            cLista.Location = new Point(29, 111);
            cLista.Name = "cLista";
            cLista.Size = new Size(239, 405);
            cLista.TabIndex = 3;
            //
            // cDrukujTylkoNiepusteDoby
            //
            cDrukujTylkoNiepusteDoby.AutoSize = true;
            cDrukujTylkoNiepusteDoby.Checked = true;
            cDrukujTylkoNiepusteDoby.CheckState = CheckState.Checked;
            cDrukujTylkoNiepusteDoby.Location = new Point(235, 78);
            cDrukujTylkoNiepusteDoby.Name = "cDrukujTylkoNiepusteDoby";
            cDrukujTylkoNiepusteDoby.Size = new Size(151, 17);
            cDrukujTylkoNiepusteDoby.TabIndex = 2;
            cDrukujTylkoNiepusteDoby.Text = "Drukuj &tylko niepuste doby";
            cDrukujTylkoNiepusteDoby.UseVisualStyleBackColor = true;
            //
            // dataPrintForm
            //
            AcceptButton = pDrukuj;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = pAnuluj;
            ClientSize = new Size(464, 516);
            ControlBox = false;
            Controls.Add(cDrukujTylkoNiepusteDoby);
            Controls.Add(cLista);
            Controls.Add(cWszystko);
            Controls.Add(pDrukuj);
            Controls.Add(pAnuluj);
            Controls.Add(pOdznacz);
            Controls.Add(pZaznacz);
            Controls.Add(labelWybierzDane);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Name = "dataPrintForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wydruk kopii";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
