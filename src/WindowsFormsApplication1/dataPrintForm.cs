/*
 * Lets the user choose which fiscal-register document types to reprint, and hands the choice back
 * through public fields and the dialog result. The print button returns Yes when every type is
 * wanted. Otherwise it turns each checked list position into one or two record identifiers in dane
 * plus one display name in nazwy, and returns OK. With nothing chosen it shows an error and the
 * dialog stays open. Toggling the everything box enables or disables the list and its bulk-check
 * buttons, and cancel returns No, so the caller should read the fields only after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class dataPrintForm : Form
    {
        /// <summary>
        /// Record identifiers for the checked types, filled only on the OK path. One checked item
        /// may add two identifiers (Paragon adds rcpt and rcpt.orig), so this list can be longer
        /// than nazwy.
        /// </summary>
        public List<string> dane = new List<string>();
        /// <summary>
        /// Display names in list order, exactly one per checked item on the OK path.
        /// </summary>
        public List<string> nazwy = new List<string>();
        /// <summary>
        /// Copied from the checkbox when print is pressed; if the dialog is cancelled it keeps this
        /// false default, even though the checkbox starts checked.
        /// </summary>
        public bool drukujTylkoNiepusteDoby = false;

        public dataPrintForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the result from the current checks. Setting DialogResult on a modal form closes
        /// it, so the two successful branches end the dialog while the error branch leaves it open
        /// for another try.
        /// </summary>
        private void pDrukuj_Click(object sender, EventArgs e)
        {
            // Read before branching, so the flag is set on both the Yes and the OK path.
            this.drukujTylkoNiepusteDoby = cDrukujTylkoNiepusteDoby.Checked;
            // With everything chosen, dane and nazwy are not rebuilt, so the caller must treat Yes
            // as all types rather than read the lists.
            if (cWszystko.Checked)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else if (cLista.CheckedItems.Count > 0)
            {
                // Starts dane empty, so identifiers from an earlier use of the same form instance
                // do not carry over into this result.
                dane.Clear();
                nazwy.Clear();
                // Walks every position rather than CheckedItems, because the position number is
                // what selects the case below.
                for (int i = 0; i < cLista.Items.Count; i++)
                {
                    if (cLista.GetItemChecked(i) == true)
                    {
                        // Case numbers are positions in cLista.Items in the order the designer
                        // adds them, so reordering or inserting items there means renumbering
                        // these cases; a position with no case adds nothing. For example, checking
                        // items 0 and 13 gives dane rcpt, rcpt.orig, rep.package.x, rep.package.z
                        // and nazwy paragon, raport zwrotów opakowań.
                        switch (i)
                        {
                            case 0:
                            { //paragon
                                dane.Add("rcpt");
                                dane.Add("rcpt.orig");
                                nazwy.Add("paragon");
                                break;
                            }
                            case 1:
                            {//faktura
                                dane.Add("inv");
                                nazwy.Add("faktura VAT");
                                break;
                            }
                            case 2:
                            {//raport dobowy
                                dane.Add("rep.day");
                                nazwy.Add("raport dobowy");
                                break;
                            }
                            case 3: 
                            {//raport finansowy podatkowy
                                dane.Add("rep.x");
                                nazwy.Add("raport finansowy podatkowy");
                                break;
                            }
                            case 4: 
                            {//sprzedaz/zwrot opakowania
                                dane.Add("package");
                                nazwy.Add("sprzedaż/zwrot opakowań");
                                break;
                            }
                            case 5:
                            {//ustawienie stawek
                                dane.Add("rep.set_vat");
                                nazwy.Add("Ustawienie stawek");
                                break;
                            }
                            case 6:
                            {//raport stanu modulu
                                dane.Add("rep.serv.fmstat");
                                nazwy.Add("raport stanu modułu");
                                break;
                            }
                            case 7:
                            {//ustawienie daty i czasu
                                dane.Add("rep.set_ram");
                                nazwy.Add("ustawienie daty i czasu");
                                break;
                            }
                            case 8:
                            {//test pamieci PROM
                                dane.Add("rep.test_fiscal_memory");
                                nazwy.Add("test pamięci PROM");
                                break;
                            }
                            case 9:
                            {//raport konfiguracji
                                dane.Add("rep.konfig");
                                nazwy.Add("raport konfiguracji");
                                break;
                            }
                            case 10:
                            {//raport danych o towarach
                                dane.Add("rep.item");
                                nazwy.Add("raport danych o towarach");
                                break;
                            }
                            case 11:
                            {//wplata do kasy
                                dane.Add("pay.in");
                                nazwy.Add("wpłata do kasy");
                                break;
                            }
                            case 12:
                            {//wyplata z kasy
                                dane.Add("pay.out");
                                nazwy.Add("wypłata z kasy");
                                break;
                            }
                            case 13:
                            {//raport zwrotow opakowan
                                // Both the x and z variants of this report are requested; items 14
                                // and 19 follow the same pairing.
                                dane.Add("rep.package.x");
                                dane.Add("rep.package.z");
                                nazwy.Add("raport zwrotów opakowań");
                                break;
                            }
                            case 14:
                            {//raport szczegolowy sprzedazy
                                dane.Add("rep.sales_item.x");
                                dane.Add("rep.sales_item.z");
                                nazwy.Add("raport szczegółowy sprzedaży");
                                break;
                            }
                            case 15:
                            {//raport godzinowy
                                dane.Add("rep.sales_hour");
                                nazwy.Add("raport godzinowy");
                                break;
                            }
                            case 16:
                            {//otwarcie zmiany
                                dane.Add("pay.in_first");
                                nazwy.Add("otwarcie zmiany");
                                break;
                            }
                            case 17:
                            {//stan kasy
                                dane.Add("rep.clerk.x");
                                nazwy.Add("stan kasy");
                                break;
                            }
                            case 18:
                            {//zamkniecie zmiany
                                dane.Add("rep.clerk.z");
                                nazwy.Add("zamknięcie zmiany");
                                break;
                            }
                            case 19:
                            {//raport sprzedazy wg grup
                                dane.Add("rep.group.x");
                                dane.Add("rep.group.z");
                                nazwy.Add("raport sprzedaży wg grup");
                                break;
                            }
                            case 20:
                            {//serwisowe kasowanie licznikow
                                dane.Add("serv.clear_counters");
                                nazwy.Add("serwisowe kasowanie liczników");
                                break;
                            }
                            case 21:
                            {//wprowadzenie naglowka
                                // Two identifiers, the service one and the plain one, both map to
                                // this single header entry.
                                dane.Add("serv.set_header");
                                dane.Add("set_header");
                                nazwy.Add("wprowadzenie nagłówka");
                                break;
                            }
                            case 22:
                            {//kontrolny wydruk naglowka
                                dane.Add("rep.set_header");
                                nazwy.Add("kontrolny wydruk nagłówka");
                                break;
                            }
                            case 23:
                            {//raport zmian towarow
                                dane.Add("rep.change_item");
                                nazwy.Add("raport zmian towarów");
                                break;
                            }
                            case 24:
                            {//potwierdzenie zapisu na karte
                                // The acknowledgement entry pulls two identifiers, so one name
                                // again stands for two dane entries.
                                dane.Add("rep.ej_ack");
                                dane.Add("ej_ack_nak");
                                nazwy.Add("potwierdzenie zapisu na kartę");
                                break;
                            }
                            case 25:
                            {//kwit parkingowy
                                dane.Add("parking.entry");
                                nazwy.Add("kwit parkingowy");
                                break;
                            }
                            case 26:
                            {//raport inwentaryzacyjny
                                dane.Add("rep.inventory");
                                nazwy.Add("raport inwentaryzacyjny");
                                break;
                            }
                        }
                    }
                }
                // OK tells the caller to print only what dane lists, in contrast to Yes above.
                this.DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(this, "Zaznacz dane do wydruku", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Keeps the list and its bulk-check buttons usable only while everything is unchecked.
        /// This matches the designer's starting state: the box is checked and the list and buttons
        /// are disabled.
        /// </summary>
        private void cWszystko_CheckedChanged(object sender, EventArgs e)
        {
            cLista.Enabled = pZaznacz.Enabled = pOdznacz.Enabled = !cWszystko.Checked;
        }

        /// <summary>
        /// Checks every item. The button is enabled only when everything is off, so this only
        /// affects the OK path.
        /// </summary>
        private void pZaznacz_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < cLista.Items.Count; i++)
                cLista.SetItemChecked(i, true);
        }

        /// <summary>
        /// Clears every check; pressing print afterwards with everything off shows the error
        /// message.
        /// </summary>
        private void pOdznacz_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < cLista.Items.Count; i++)
                cLista.SetItemChecked(i, false);
        }

        /// <summary>
        /// The designer gives this button DialogResult Cancel and makes it the form's CancelButton,
        /// so Escape also lands here. The button applies Cancel before raising Click, and this
        /// handler then replaces it, so the caller sees No.
        /// </summary>
        private void pAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = this.DialogResult = DialogResult.No;
        }
    }
}
