/*
 * Shows one fiscal day read from a text data file and the XML file of the same name with an .xml
 * extension. dayViewer_Load turns each Action element into a grid row after the hour and item
 * filters, and keeps that printout's start and end character offsets into the text file in hidden
 * columns. Selecting rows cuts those ranges out of the text, which is read as ISO-8859-2, and
 * passes them to prints for display. The category check boxes and the two cancelled-only buttons
 * change row visibility through the shared flags wyswietlAnulowane and selHidden, matching rows by
 * their printDictionary labels. PDF export writes the whole file in two columns, while
 * verification and reprinting go through comm and need the connected device's serial to match the
 * one in the XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using AnalizaSprzedazy.Properties;
using Font = iTextSharp.text.Font;

namespace AnalizaSprzedazy 
{
    public partial class dayViewer : Form
    {
        /// <summary>
        /// Maps the PrintoutName attribute of an Action element to the label shown in the type
        /// column. chkRow and cNiefiskalne_CheckedChanged filter rows by comparing these labels
        /// with Lang.Paragon and Lang._____Raport_dobowy, ignoring case: the labels Form1.ustawInterfejs
        /// puts under "rcpt" and "rep.day" in the chosen language. The empty key maps to an empty label.
        /// </summary>
        public static Dictionary<string, string> printDictionary = new Dictionary<string, string>() {
{ "", "" },
{ "rcpt", "Paragon" },
{ "rep.day", "Raport dobowy" },
{ "rep.x", "Raport finansowy podatkowy" },
{ "package", "Sprzedaż/zwrot opakowań" },
{ "rep.set_vat", "Ustawienie stawek" },
{ "rep.serv.fmstat", "Raport stanu modułu" },
{ "rep.set_ram", "Ustawienie daty i czasu" },
{ "rep.test_fiscal_memory", "Test pamięci PROM" },
{ "rep.konfig", "Raport konfiguracji" },
{ "rep.dealer_sales.x", "Raport sprzedawców" },
{ "rep.dealer_sales.z", "Raport sprzedawców" },
{ "rep.item", "Raport danych o towarach" },
{ "pay.in", "Wpłata do kasy" },
{ "pay.out", "Wypłata z kasy" },
{ "rep.edit_card", "Raport edycji karty" },
{ "rep.item_stat", "Raport statystyczny towarów" },
{ "rep.item_used", "Raport towarów nieużywanych" },
{ "rep.package.x", "Raport zwrotów opakowań" },
{ "rep.package.z", "Raport zwrotów opakowań" },
{ "rep.sales_item.x", "Raport szczegółowy sprzedaży" },
{ "rep.sales_item.z", "Raport szczegółowy sprzedaży" },
{ "rep.sales_hour", "Raport godzinowy" },
{ "pay.in_first", "Otwarcie zmiany" },
{ "rep.clerk.x", "Stan kasy" },
{ "rep.clerk.z", "Zamkniecie zmiany" },
{ "rep.group.x", "Raport sprzedaży wg grup" },
{ "rep.group.z", "Raport sprzedaży wg grup" },
{ "rep.set_datetim", "Zmiana daty i czasu" },
{ "rep.set_datetime", "Zmiana daty i czasu" },
{ "rep.next_maintenance", "Przegląd serwisowy" },
{ "rep.change_currency", "Zmiana waluty" },
{ "rep.change_currency_warning", "Zmiana waluty" },
{ "rep.const_text", "Raport opisów stałych" },
{ "rep.day_warning", "Zapełnianie pamięci fiskalnej" },
{ "serv.clear_counters", "Serwisowe kasowanie liczników" },
{ "serv_test_printer", "Test drukarki" },
{ "serv.long_test", "Test długotrwały" },
{ "serv.end_long_test", "Test długotrwały" },
{ "serv.set_header", "Wprowadzenie nagłówka" },
{ "rep.set_header", "Kontrolny wydruk nagłówka" },
{ "rep.change_item", "Raport zmian towarów" },
{ "rep.ej_ack", "Potwierdzenie zapisu na kartę" },
{ "rep.ej_carrier", "Zamknięcie karty" },
{ "rep.verify", "Weryfikacja numeru kontrolnego" },
{ "inv", "Faktura VAT" },
{ "rep.power_on", "Włączenie zasilania" },
{ "sysmessage", "Komunikat systemowy" },
{ "error", "Komunikat błędu" },
{ "callservice", "Rap.serw. 'wezwij serwis'" },
{ "rep.set_posid", "Rap. zmiany terminala/operatora" },
{ "ej_close_carrier", "Zamknięcie karty" },
{ "ej_ack_nak", "Potwierdzenie zapisu na kartę" },
{ "ej_fill", "Test zapełn. pamięci flash EJ" },
{ "cable_disconnect", "Status połączenia" },
{ "pay.transfer", "Rap. transferu środków" },
{ "pay.inout", "Rap. wpłat i wypłat" },
{ "rep.payments", "Raport płatności" },
{ "rep.categories", "Raport kategorii" },
{ "rep.departments", "Raport departamentów" },
{ "rep.operators", "Raport kasjerów" },
{ "form", "Formatka" },
{ "serv.codepage", "Rap. serw. stron kodowych" },
{ "serv.version", "Rap. serw. wersji" },
{ "serv.block", "Raport towarów zablokowanych" },
{ "serv.recs", "Rap. serw. rekordów" },
{ "serv.fmstat", "Rap. pamięci fiskalnej" },
{ "serv.stat", "Raport statystyczny" },
{ "serv.long", "Test długotrwały" },
{ "serv.info", "Raport modułu fiskalnego" },
{ "cap", "Raport opisów stałych" },
{ "login", "Logowanie serwisanta" },
{ "menu", "Menu" },
{ "rep.mnt", "Raport miesięczny" },
{ "rep.tot", "Raport totalizerów" },
{ "rep.current_vat", "Raport aktualnych stawek VAT" },
{ "rep.all_vat", "Raport stawek VAT" },
{ "rep.period", "Raport okresowy" },
{ "rep.items", "Raport towarów" },
{ "rep.init_unblock_ram", "Odblokowanie pamięci RAM" },
{ "rep.init_unblock_fm", "Odblokowanie pamięci fiskalnej" },
{ "rep.init_euro_mode", "Zmiana waluty ewidencyjnej" },
{ "rep.init_serial", "Serializacja" },
{ "rep.init_fiscal", "Fiskalizacja" },
{ "inv.verify", "Weryfikacja faktury" },
{ "rcpt.verify", "Weryfikacja paragonu" },
{ "rcpt_training_copy", "Kopia paragonu w trybie treningowym" },
{ "rcpt_training", "Paragon w trybie treningowym" },
{ "rcpt_copy", "Kopia paragonu" },
{ "rep.inventory", "Raport inwentaryzacyjny" },
{ "rep.app", "Raport z aplikacji" },
{ "set_header", "Wprowadzanie nagłówka" },
{ "rep.ej_sum", "Raport sum kontrolnych" },
{ "rep.ej_history", "Raport historii kopii" },
{ "rep.copy", "Wydruk z kopii elektronicznej" },
{ "card_charge", "Karta płatnicza" },
{ "card_not_charge", "Karta płatnicza" },
{ "rcpt_of_payment", "Pokwitowanie wpłaty" },
{ "rcpt_of_payment_reg", "Pokw. wpłaty - klient zarejestrowany" },
{ "item_received_reg", "Pokw. wyd. tow. - klient zarejestrowany" },
{ "doc_received", "Potwierdzenie wydania dokumentu" },
{ "doc_turnon", "Załączenie" },
{ "doc_transtart", "Rozpoczęcie transakcji" },
{ "doc_posts", "Numery stanowisk" },
{ "doc_overdue_day", "Potwierdzenie wydr. zaległych rap.dob." },
{ "doc_set_params", "Parametry kasy" },
{ "rcpt.orig", "Paragon - oryginał" },
{ "rcpt.cancel", "Paragon anulowany - oryginał" },
{ "doc_articles", "Raport danych o towarach" },
{ "doc_template", "Komunikat" },
{ "doc_overdue_tran", "Transakcje przeterminowane" },
{ "doc_time_shift", "Zmiana czasu letni/zimowy" },
{ "serv.change_datetime", "Zmiana daty i czasu" },
{ "serv.access_codes", "Kod odblokowania" },
{ "parking.entry", "Kwit" },
{ "rep.test", "Weryfikacja programu" },
{ "doc_superform", "Wydruk niefiskalny" },
        };
        /// <summary>
        /// Byte values that pdf export looks for in each encoded line of a copy file. A byte equal
        /// to ESC starts a sequence, and the next byte selects one of the commands below.
        /// </summary>
        const byte ESC = 0x1b;
        const byte LOGO = 0x20;
        const byte BARCODE = 0x22;
        const byte INSERTION = 0x25;
        const byte GENERATOR = 0x21;
        /// <summary>
        /// Style codes that follow a GENERATOR sequence. The export starts each line with genNarrow
        /// and picks a PDF font by the code in force for each text chunk.
        /// </summary>
        private enum GeneratorStyle : byte {
            gen42 = ((byte)(32)),
            gen24 = ((byte)(33)),
            genNarrow = ((byte)(34)),
            genWide = ((byte)(35)),
            genLow = ((byte)(36)),
            genHigh = ((byte)(37)),
            genNarrowLow = ((byte)(38)),
            genNarrowHigh = ((byte)(39)),
            genWideLow = ((byte)(40)),
            genWideHigh = ((byte)(41)),
        }
        /// <summary>
        /// Column indexes into listaWydrukow. They must match the column order in the designer and
        /// the order of the values in the Rows.Add call in dayViewer_Load.
        /// </summary>
        const int KOLUMNA_NUMER_WYDRUKU = 0;
        const int KOLUMNA_NUMER_PARAGONU = 1;
        const int KOLUMNA_TYP_WYDRUKU = 2;
        const int KOLUMNA_CZAS_WYDRUKU = 3;
        const int KOLUMNA_POCZATEK_WYDRUKU = 4;
        const int KOLUMNA_KONIEC_WYDRUKU = 5;
        const int KOLUMNA_ANULOWANE = 6;
        const int KOLUMNA_JEST_POZYCJA_ANULOWANA = 7;

        /// <summary>
        /// Path of the text data file. Its companion XML has the same path with an .xml extension.
        /// </summary>
        string plik;
        /// <summary>
        /// Whole text of the data file, read in dayViewer_Load. The BeginPosition and EndPosition
        /// offsets index into this string.
        /// </summary>
        string danePliku;
        /// <summary>
        /// True while one of the cancelled-only views is active. It lets a category check box be
        /// ticked again even though all three were cleared.
        /// </summary>
        bool wyswietlAnulowane = false;
        string godzOd;
        string godzDo;
        List<string> listaTowarowZFiltra;
        /// <summary>
        /// When false, godzOd and godzDo are not consulted at all.
        /// </summary>
        bool jestFiltrGodzinowy;

        /// <summary>
        /// Przekazuje informację o pliku z danymi o dobie fiskalnej.
        /// </summary>
        /// <param name="owner">Właściciel okna.</param>
        /// <param name="plik">Ścieżka do pliku.</param>
        /// <param name="gOd">Filtr godzinowy: od.</param>
        /// <param name="gDo">Filtr godzinowy: do.</param>
        /// <param name="listaTowarowZFiltra">Filtr towarowy: lista.</param>
        /// <param name="jestFiltrGodzinowy">Filtr godzinowy: czy jest?</param>
        /// <param name="numerUnikatowy">Numer unikatowy kasy.</param>
        public dayViewer(Form owner, string plik, string gOd, string gDo, List<string> listaTowarowZFiltra, bool jestFiltrGodzinowy, string numerUnikatowy)
        {
            InitializeComponent();
            Owner = owner;
            this.plik = plik;
            godzOd = gOd;
            godzDo = gDo;
            this.listaTowarowZFiltra = listaTowarowZFiltra;
            this.jestFiltrGodzinowy = jestFiltrGodzinowy;
            // Uses the constructor parameter numerUnikatowy, not the field of the same name,
            // because that field is only filled in dayViewer_Load.
            wydrukKopii.Enabled = Form1.drukarka(numerUnikatowy);
        }

        /// <summary>
        /// Set when a filter hides a selected row, so that show1stRow moves the selection to the
        /// first visible row.
        /// </summary>
        private bool selHidden = false;

        /// <summary>
        /// Błąd.
        /// </summary>
        /// <param name="s">Informacja do wyświetlenia.</param>
        public void blad(string s)
        {
            MessageBox.Show(this, s, Lang.Blad, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Informacja.
        /// </summary>
        /// <param name="s">Informacja do wyświetlenia.</param>
        public void info(string s)
        {
            MessageBox.Show(this, s, Lang.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Pytanie.
        /// </summary>
        /// <param name="s">Pytanie do wyświetlenia.</param>
        /// <returns>Przycisk wybrany przez użytkownika.</returns>
        public DialogResult pytanie(string s)
        {
            // The default button is the second one, so pressing Enter answers No.
            return MessageBox.Show(this, s, Lang.Pytanie, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
        }

        private void bDukuj_Click(object sender, EventArgs e)
        {
            prints wyd = new prints(2);
            wyd.drukuj();
        }

        private string model = ""; // z pliku xml!!!
        /// <summary>
        /// Filled from the Info element in dayViewer_Load. They are used for the PDF header, day
        /// verification and reprint requests, so they are empty until the load succeeds.
        /// </summary>
        private string numerUnikatowy = "";
        private string numerRaportu = "";
        private string dataRaportu = "";
        private string podpis = "";

        private void dayViewer_Load(object sender, EventArgs e)
        {
            // If the data file is missing, the window closes before any XML is read.
            if (!File.Exists(plik))
            {
                blad("Plik " + plik + " nie istnieje!");
                Close();
                return;
            }
            model = "";
            try
            {
                string plikXML = Path.ChangeExtension(plik, "xml");
                XmlDocument xml = new XmlDocument();
                xml.Load(plikXML);
                // Only the first Info element is read. A missing attribute makes GetNamedItem
                // return null, and the exception that follows is caught below, logged, and closes
                // the window.
                XmlNodeList Info = xml.GetElementsByTagName("Info");
                model = Info.Item(0).Attributes.GetNamedItem("model").InnerText;
                numerUnikatowy = Info.Item(0).Attributes.GetNamedItem("serial").InnerText;
                numerRaportu = Info.Item(0).Attributes.GetNamedItem("daynumber").InnerText;
                dataRaportu = Info.Item(0).Attributes.GetNamedItem("end.date").InnerText;
                XmlNodeList Akcje = xml.GetElementsByTagName("Action");
                // The first character of the data.sign attribute is dropped before the signature
                // is sent for verification.
                podpis = Info.Item(0).Attributes.GetNamedItem("data.sign").InnerText; podpis = podpis.Substring(1);
                foreach (XmlNode node in Akcje)
                {
                    string typWydruku = node.Attributes.GetNamedItem("PrintoutName").InnerText;
                    bool ignoruj = false;
                    if (jestFiltrGodzinowy)
                    {
                        // The first po.time child decides the hour filter. The action is kept when
                        // Form1.porownaj(godzOd, time) is at most zero and Form1.porownaj(godzDo,
                        // time) is at least zero. An action with no po.time child is never removed
                        // by this filter.
                        foreach (XmlNode child in node)
                        {
                            if (child.Name == "po.time")
                            {
                                string godz = child.InnerText;
                                if (Form1.porownaj(godzOd, godz) <= 0 && Form1.porownaj(godzDo, godz) >= 0)
                                    break;
                                else
                                {
                                    ignoruj = true;
                                    break;
                                }
                            }
                        }
                        if (ignoruj)
                            continue;
                    }

                    // Receipts and invoices are kept only if at least one itmname child, after
                    // Form1.bezCudzyslowu, is in listaTowarowZFiltra. With an empty list, every
                    // receipt and invoice is dropped, while other printout types are not affected
                    // by the item filter.
                    if (typWydruku == "rcpt" || typWydruku == "inv")
                    {
                        ignoruj = true;
                        foreach (XmlNode child in node)
                        {
                            if ((child.Name == "itmname") && (listaTowarowZFiltra.IndexOf(Form1.bezCudzyslowu(child.InnerText)) >= 0))
                            {
                                ignoruj = false;
                                break;
                            }
                        }
                        if (ignoruj)
                            continue;
                    }

                    string startPosition = node.Attributes.GetNamedItem("BeginPosition").InnerText;
                    string endPosition = node.Attributes.GetNamedItem("EndPosition").InnerText;
                    // Only the exact value "Y" counts as cancelled.
                    bool anulowany = (node.Attributes.GetNamedItem("Canceled").InnerText == "Y") ? true : false;
                    bool jestPozAnulowana = false;
                    int numerKopii = 0;
                    string czasKopii = "";
                    string numerParagonu = "";
                    XmlNodeList elementy = node.ChildNodes;
                    foreach (XmlNode child in elementy)
                    {
                        if (child.Name == "day_n.rcpt_clos")
                            numerParagonu = child.InnerText;
                        // The printout number is the sum of all grn_n.printouts and
                        // day_n.printouts children. A value that is not numeric throws and ends
                        // the whole load through the outer catch.
                        if ((child.Name == "grn_n.printouts") || (child.Name == "day_n.printouts"))
                            numerKopii += int.Parse(child.InnerText);
                        // The date is always placed before the time, whatever the child order. If
                        // po.time T comes first, the text is ", g.T", and a later po.date D is
                        // prepended to give "D, g.T".
                        if (child.Name == "po.date")
                        {
                            if (czasKopii != "")
                                czasKopii = child.InnerText + czasKopii;
                            else
                                czasKopii += child.InnerText;
                        }
                        if (child.Name == "po.time")
                            czasKopii += ", g." + child.InnerText;
                        // Any itmtype child equal to "void" marks the printout as having a voided
                        // item, which button1_Click_1 filters on.
                        if ((child.Name == "itmtype") && (child.InnerText == "void"))
                            jestPozAnulowana = true;
                    }
                    // The daily report never shows a receipt number, and a cancelled printout
                    // shows the word "anulowany" in place of its number.
                    if (typWydruku == "rep.day")
                        numerParagonu = "";
                    if (anulowany)
                        numerParagonu = Lang.anulowany;
                    string str;
                    try
                    {
                        // An unknown printout name throws KeyNotFoundException, and the
                        // placeholder label is used for that row.
                        str = printDictionary[typWydruku];
                    }
                    catch
                    {
                        str = "??? Wydruk nieznany ???";
                    }
                    // The value order must follow the KOLUMNA_* constants. The start and end
                    // offsets are stored as strings and parsed again by dodajDane.
                    listaWydrukow.Rows.Add(new object[] { numerKopii.ToString(), numerParagonu, str, czasKopii, startPosition, endPosition, anulowany, jestPozAnulowana });
                }
            }
            catch (Exception katastrofa)
            {
                fileFunctions.loguj(katastrofa.ToString());
                blad("Błąd ładowania danych:\n" + katastrofa);
                Close();
            }
            // Read after the XML so that the stored offsets index this text. The first row is then
            // shown without waiting for a selection. As in Form1's printout windows, '|' stands for
            // 'Ś', one character for one, so the offsets stay valid.
            danePliku = File.ReadAllText(plik, Encoding.GetEncoding("ISO-8859-2")).Replace('|', 'Ś');
            dodajDane(0);
        }

        private void listaWydrukow_SelectionChanged(object sender, EventArgs e)
        {
            poleText.Text = "";
            try
            {
                // The shared list is emptied before the selected printouts are added again. The UI
                // is pumped once so the wait cursor appears before the work starts.
                prints.printOuts.Clear();
                Application.UseWaitCursor = true;
                Application.DoEvents();
                for (int wiersz = 0; wiersz < listaWydrukow.RowCount; wiersz++)
                {
                    DataGridViewRow row = listaWydrukow.Rows[wiersz];
                    // Rows are taken in grid order. Hidden rows are skipped even if they are still
                    // selected.
                    if (row.Selected && row.Visible)
                        dodajDane(row.Index);
                }
            }
            catch (Exception katastrofa)
            {
                fileFunctions.loguj(katastrofa.ToString());
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        private void dodajDane(int wiersz)
        {
            // Guards against an empty grid, for example the call with row 0 at the end of loading
            // when every action was filtered out.
            if (wiersz >= listaWydrukow.RowCount)
                return;
            int pocz = Int32.Parse(listaWydrukow.Rows[wiersz].Cells[KOLUMNA_POCZATEK_WYDRUKU].Value.ToString());
            int kon = Int32.Parse(listaWydrukow.Rows[wiersz].Cells[KOLUMNA_KONIEC_WYDRUKU].Value.ToString());
            // The end offset is inclusive. With start 100 and end 149, the slice is 50 characters
            // long.
            prints.wydrukTekstu(danePliku.Substring(pocz, (kon - pocz) + 1), poleText, false);
        }

        private void dayViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // These shortcuts work while a child control has focus because the designer sets
            // KeyPreview on the form.
            if (e.KeyCode == Keys.Escape)
                this.Close();
            if (e.KeyCode == Keys.D && e.Alt)
                bDukuj.PerformClick();
            if (e.Control && e.KeyCode == Keys.P)
                pPrintPDF.PerformClick();
        }

        /// <summary>
        /// AutoCheck is off, so the box is toggled here by hand. It toggles only when another
        /// category is checked or a cancelled-only view is active, which keeps at least one
        /// category shown. When Paragony alone is checked, a click does nothing. The toggle raises
        /// CheckedChanged, which updates the row visibility.
        /// </summary>
        private void cParagony_Click(object sender, EventArgs e)
        {
            if ((cRaport.Checked) || (cNiefiskalne.Checked) || wyswietlAnulowane)
                cParagony.Checked = !cParagony.Checked;
            wyswietlAnulowane = false;
            bTylkoAnulowane.BackColor = bPokazTylkoZPozycjami.BackColor = Control.DefaultBackColor;
        }

        private void cNiefiskalne_Click(object sender, EventArgs e)
        {
            if ((cRaport.Checked) || (cParagony.Checked) || wyswietlAnulowane)
                cNiefiskalne.Checked = !cNiefiskalne.Checked;
            wyswietlAnulowane = false;
            bTylkoAnulowane.BackColor = bPokazTylkoZPozycjami.BackColor = Control.DefaultBackColor;
        }

        private void cRaport_Click(object sender, EventArgs e)
        {
            if ((cNiefiskalne.Checked) || (cParagony.Checked) || wyswietlAnulowane)
                cRaport.Checked = !cRaport.Checked;
            wyswietlAnulowane = false;
            bTylkoAnulowane.BackColor = bPokazTylkoZPozycjami.BackColor = Control.DefaultBackColor;
        }

        /// <summary>
        /// Selects the first visible row, which raises SelectionChanged and refreshes the text box,
        /// and then clears selHidden.
        /// </summary>
        private void show1stRow()
        {
            for (int i = 0; i < listaWydrukow.RowCount; i++)
                if (listaWydrukow.Rows[i].Visible)
                {
                    listaWydrukow.Rows[i].Selected = true;
                    break;
                }
            selHidden = false;
        }

        /// <summary>
        /// Shows or hides every row whose type label equals typ, ignoring case. Hiding deselects
        /// the rows first and records whether a selected row was hidden, so the selection can move
        /// to a visible row.
        /// </summary>
        private void chkRow(CheckBox k, string typ)
        {
            if (k.Checked)
            {
                foreach (DataGridViewRow row in listaWydrukow.Rows)
                    if (row.Cells[KOLUMNA_TYP_WYDRUKU].Value.ToString().Equals(typ, StringComparison.InvariantCultureIgnoreCase))
                        row.Visible = true;
            }
            else
            {
                foreach (DataGridViewRow row in listaWydrukow.Rows)
                {
                    if (row.Cells[KOLUMNA_TYP_WYDRUKU].Value.ToString().Equals(typ, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (row.Selected)
                            selHidden = true;
                        row.Selected = false;
                        row.Visible = false;
                    }
                }
            }
            if (selHidden)
                show1stRow();
        }

        private void cParagony_CheckedChanged(object sender, EventArgs e)
        {
            chkRow(cParagony, Lang.Paragon);
        }

        private void cRaport_CheckedChanged(object sender, EventArgs e)
        {
            chkRow(cRaport, Lang._____Raport_dobowy);
        }

        /// <summary>
        /// Handles the "others" category, meaning every row whose label is neither Lang.Paragon nor
        /// Lang._____Raport_dobowy, including rows with an unknown printout type.
        /// </summary>
        private void cNiefiskalne_CheckedChanged(object sender, EventArgs e)
        {
            if (cNiefiskalne.Checked)
            {
                foreach (DataGridViewRow row in listaWydrukow.Rows)
                    if (!((row.Cells[KOLUMNA_TYP_WYDRUKU].Value.ToString().Equals(Lang.Paragon, StringComparison.InvariantCultureIgnoreCase))
                        || (row.Cells[KOLUMNA_TYP_WYDRUKU].Value.ToString().Equals(Lang._____Raport_dobowy, StringComparison.InvariantCultureIgnoreCase))))
                        row.Visible = true;
            }
            else
            {
                foreach (DataGridViewRow row in listaWydrukow.Rows)
                {
                    if (!((row.Cells[KOLUMNA_TYP_WYDRUKU].Value.ToString().Equals(Lang.Paragon, StringComparison.InvariantCultureIgnoreCase))
                        || (row.Cells[KOLUMNA_TYP_WYDRUKU].Value.ToString().Equals(Lang._____Raport_dobowy, StringComparison.InvariantCultureIgnoreCase))))
                    {
                        if (row.Selected)
                            selHidden = true;
                        row.Selected = false;
                        row.Visible = false;
                    }
                }
            }
            if (selHidden)
                show1stRow();
        }

        private void listaWydrukow_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // The printout number column is compared as integers, so 9 sorts before 10. Other
            // columns fall back to the grid's default text comparison.
            if (e.Column.Index == 0)
            {
                int w1 = Int32.Parse(e.CellValue1.ToString());
                int w2 = Int32.Parse(e.CellValue2.ToString());
                if (w1 < w2)
                    e.SortResult = -1;
                else if (w1 == w2)
                    e.SortResult = 1;
                else
                    e.SortResult = 1;
                e.Handled = true;
            }
        }

        private void pPrintPDF_Click(object sender, EventArgs e)
        {
            List<X10Line> wy = new List<X10Line>();
            string errors = "";
            string nazwapliku = "";
            try
            {
                // The dialog's own overwrite prompt is turned off, and the existing-file question
                // is asked below instead. The file's attributes are reset before deletion so that
                // a read-only file can still be removed.
                SaveFileDialog dialogzapisu = new SaveFileDialog();
                dialogzapisu.Filter = Lang.Adobe_Acrobat_PDF + " (*.pdf)|*.pdf";
                dialogzapisu.FileName = "";
                dialogzapisu.CreatePrompt = false;
                dialogzapisu.OverwritePrompt = false;
                dialogzapisu.CheckFileExists = false;
                dialogzapisu.CheckPathExists = false;
                if (dialogzapisu.ShowDialog(this) != DialogResult.OK)
                    return;
                nazwapliku = dialogzapisu.FileName;
                try
                {
                    if (File.Exists(nazwapliku))
                    {
                        if (pytanie(string.Format(Lang.Plik__juz_istniejeSkasowac, nazwapliku)) == DialogResult.Yes)
                        {
                            File.SetAttributes(nazwapliku, FileAttributes.Normal);
                            File.Delete(nazwapliku);
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                    blad(Lang.Brak_dostepu_do_pliku);
                    return;
                }
                FileStream plikpdf = new FileStream(nazwapliku, FileMode.Create);
                Document dok = new Document();
                // The page uses the default Document size with the author, subject and title set
                // below. FontFactory needs the Windows fonts folder registered before the fonts
                // are looked up by family name with Cp1250 encoding and embedding.
                PdfWriter ppf = PdfWriter.GetInstance(dok, plikpdf);
                ppf.SetPdfVersion(PdfWriter.PdfVersion14);
                ppf.PageEvent = new numeracjaStron();
                dok.AddAuthor("TELNELIX S.A.");
                dok.AddSubject("Analiza karty pamięci");
                dok.AddTitle(Lang.Kopie_wydrukow);
                dok.AddCreationDate();
                dok.Open();
                FontFactory.RegisterDirectory(@"c:\windows\Fonts");
                Font cp_a = FontFactory.GetFont("Times New Roman", "Cp1250", true, 14, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font cp_s99 = FontFactory.GetFont("Courier New", "Cp1250", true, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Font courier9 = FontFactory.GetFont("Courier", "Cp1250", true, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Font courier122 = FontFactory.GetFont("Courier", "Cp1250", true, 12.1f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font courier99 = FontFactory.GetFont("Courier", "Cp1250", true, 9.9f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Font courier151 = FontFactory.GetFont("Courier", "Cp1250", true, 15.15f, iTextSharp.text.Font.BOLD, BaseColor.Black);
                Paragraph naglowek = new Paragraph("KOPIE WYDRUKÓW\n", cp_a);
                naglowek.Alignment = Element.ALIGN_CENTER;
                dok.Add(naglowek);
                // This is the same single-byte ISO-8859-2 encoding that was used for danePliku, so
                // each byte index in tmp lines up with the same character index in sx.
                Encoding encoding = Encoding.GetEncoding("ISO8859-2");
                Paragraph teksty = new Paragraph(Lang.Numer_unikatowy + ": " + numerUnikatowy + "; " + Lang.data_raportu + ": " + dataRaportu + "; " + Lang.numer_raportu + ": " + numerRaportu + "\n\n", cp_a);
                dok.Add(teksty);
                teksty = new Paragraph();
                teksty.Alignment = Element.ALIGN_LEFT;
                // The line spacing is 0.1 plus 1.0 times the font size of each line.
                teksty.SetLeading(0.1f, 1.0f);
                if (Form1.kopiaK10(model))
                {
                    wy.Clear();
                    string danePliku = File.ReadAllText(plik, encoding);
                    string[] linieStr = danePliku.Split('\n');
                    foreach (string sx in linieStr)
                    {
                        X10Line tmpX10 = new X10Line();
                        byte gen = (byte)GeneratorStyle.genNarrow;
                        string tmpStr = "";
                        string line = sx;
                        // Lines are split on '\n', and a trailing '\r' is removed so that it is
                        // not copied as text.
                        if (sx.EndsWith("\r"))
                            line = sx.Substring(0, sx.Length - 1);
                        byte[] tmp = encoding.GetBytes(line);
                        // The index starts at -1 because every read pre-increments it. Each
                        // command consumes its own argument bytes in the same way.
                        int i = -1;
                        try
                        {
                            while (i < tmp.Length - 1)
                            {
                                byte a = tmp[++i];
                                if (a == ESC)
                                {
                                    a = tmp[++i];
                                    switch (a)
                                    {
                                        case LOGO:
                                            // Only the command byte is consumed, and nothing is
                                            // added to the text.
                                            break;
                                        case INSERTION: // ESC char
                                            // The next byte minus 32 is a repeat count, and the
                                            // byte after it is the character to repeat, taken from
                                            // sx at the same index. A 0xfe byte is repeated as
                                            // '-'. For example, a count byte of 42 gives ten
                                            // copies.
                                            byte cnt = (byte)(tmp[++i] - 32);
                                            i++; // dodajemy znak nawet gdy 0xfe - kompensacja tekstu
                                            char chr = sx[i];
                                            if (tmp[i] == 0xfe)
                                                chr = '-';
                                            while (cnt-- > 0)
                                                tmpStr += chr;
                                            break;
                                        case GENERATOR:
                                            // Text gathered before the style change is stored with
                                            // the old style, and the following byte becomes the
                                            // new style.
                                            if (tmpStr != "")
                                                tmpX10.addLine(tmpStr, gen);
                                            tmpStr = "";
                                            byte n = tmp[++i];
                                            gen = n;
                                            break;
                                        case BARCODE:
                                            // Skips the two bytes after the command.
                                            i = i + 2;
                                            break;
                                    }
                                }
                                else
                                {
                                    tmpStr += sx[i];
                                }
                            }
                        }
                        catch (Exception wyjatek)
                        {
                            fileFunctions.loguj(wyjatek.ToString());
                        }
                        if (tmpStr != "")
                            tmpX10.addLine(tmpStr, gen);
                        wy.Add(new X10Line(tmpX10));
                    }
                    foreach (X10Line x10 in wy)
                    {
                        Phrase par = new Phrase();
                        foreach (X10Line.lineChunk lin in x10.printLine)
                        {
                            Font thisFont;
                            // gen24 gets Courier at 15.15, genWideLow Courier at 9.9, and genWide
                            // and genWideHigh Courier at 12.1, all bold. Every other code,
                            // including the default genNarrow, uses Courier New at 9.
                            switch (lin.generator)
                            {
                                case (byte)GeneratorStyle.gen24:
                                    thisFont = courier151;
                                    break;
                                case (byte)GeneratorStyle.genWideLow:
                                    thisFont = courier99;
                                    break;
                                case (byte)GeneratorStyle.genWide:
                                case (byte)GeneratorStyle.genWideHigh:
                                    thisFont = courier122;
                                    break;
                                default:
                                    thisFont = cp_s99;
                                    break;
                            }
                            par.Add(new Chunk(lin.txt, thisFont));
                        }
                        par.Add(Chunk.Newline);
                        teksty.Add(par);
                    }

                }
                else
                {
                    // For other models, the raw file text is added unparsed in a single 9-point
                    // font.
                    teksty.Font = cp_s99;
                    teksty.Add(new Chunk(File.ReadAllText(plik, encoding)));
                }
                MultiColumnText tabela1 = new MultiColumnText();
                // Two columns span from 36 to the page width minus 36, with a 24-point gap between
                // them. On the A4 default of 595 points, each column is 249.5 points wide.
                tabela1.AddRegularColumns(36, dok.PageSize.Width - 36, 24, 2);
                tabela1.AddElement(teksty);
                dok.Add(tabela1);
                dok.Close();
            }
            catch (Exception ex)
            {
                fileFunctions.loguj(ex.ToString());
                errors += ex.ToString() + "\r\n";
            }
            // Any exception during writing is reported here, and the success message is shown only
            // when none occurred.
            if (errors != "")
            {
                blad(Lang.Podczas_zapisu_pojawily_sie_bledy + ":\r\n" + errors);
                return;
            }
            info(Lang.Dane_zostaly_zapisane);
        }

        private void wydrukKopii_Click(object sender, EventArgs e)
        {
            // The copy menu opens only if the device is connected, Form1.drukarka accepts its
            // serial, and that serial equals the one from the day's XML.
            if (!((Form1)Owner).isConnected(false))
                return;
            string numer = comm.numerUnikatowy();
            if (!Form1.drukarka(numer))
            {
                blad("Podłączone urządzenie nie jest drukarką fiskalną!");
                return;
            }
            if (numer != numerUnikatowy)
            {
                blad("Podłączono inne urządzenie!");
                return;
            }
            menuDrukowaniaKopii.Show(wydrukKopii, 10, 10);
        }

        private void bWeryfikacja_Click(object sender, EventArgs e)
        {
            if (!((Form1)Owner).isConnected(false))
                return;
            // The device checks the SHA1 of the data file against the stored signature, with its
            // first character removed, and the report number. A false result from the call shows
            // comm's output as an error. A failed check with a different serial in connectDialog
            // gets its own message.
            if (comm.weryfikacjaDoby(Form1.CalculateSHA1(plik), podpis, numerRaportu, true))
                if (comm.verOK)
                {
                    info(comm.wyjscieRaportu);
                }
                else
                {
                    if (connectDialog.numerUnikatowy != numerUnikatowy)
                    {
                        blad(Lang.Blad_weryfikacjiNiezgodny_numer_unikatowy);
                    }
                    else
                    {
                        blad(comm.wyjscieRaportu);
                    }
                }
            else
            {
                blad(comm.wyjscieRaportu);
            }
        }

        private void raportDobowyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mode 0 is sent with no range, together with the day's report number. comm's output
            // text is shown as information on success and as an error on failure.
            if (comm.drukujKopie(0, 0, 0, numerRaportu))
            {
                info(comm.wyjscieRaportu);
            }
            else
            {
                blad(comm.wyjscieRaportu);
            }
        }

        private void wszystkieWydrukiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (comm.drukujKopie(1, 0, 0, numerRaportu))
            {
                info(comm.wyjscieRaportu);
            }
            else
            {
                blad(comm.wyjscieRaportu);
            }
        }

        private void zaznaczoneParagonyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int paragonStart = 0; int paragonKoniec = 0;
            // Rows are scanned in grid order. The first selected row with a receipt number gives
            // the start, and the last gives the end. Selected receipts 5, 7 and 9 request 5 to 9.
            // A cancelled receipt shows Lang.anulowany in place of its number and is passed over.
            foreach (DataGridViewRow row in listaWydrukow.Rows)
            {
                if (row.Selected && (row.Cells[1].Value.ToString() != "") && !Convert.ToBoolean(row.Cells[KOLUMNA_ANULOWANE].Value))
                {
                    if (paragonStart == 0)
                        paragonStart = Int32.Parse(row.Cells[1].Value.ToString());
                    paragonKoniec = Int32.Parse(row.Cells[1].Value.ToString());
                }
            }
            // An end of zero means no selected row had a receipt number.
            if (paragonKoniec == 0)
            {
                blad("Nie wybrano paragonów!");
                return;
            }
            if (comm.drukujKopie(2, paragonStart, paragonKoniec, numerRaportu))
            {
                info(comm.wyjscieRaportu);
            }
            else
            {
                blad(comm.wyjscieRaportu);
            }
        }

        private void menuDrukowaniaKopii_Opening(object sender, CancelEventArgs e)
        {
            // With protocol 2, the single-printout item is shown and the receipt item is named in
            // the singular. For models 149 and 150, the printout item is shown as a range.
            // Otherwise, only the plural receipt label is set.
            if (comm.typProtokolu == 2)
            {
                zaznaczonyWydrukToolStripMenuItem.Visible = true;
                zaznaczoneParagonyToolStripMenuItem.Text = "&Zaznaczony paragon";
            }
            else
                if ((comm.model == 149) || (comm.model == 150))
                {
                    zaznaczonyWydrukToolStripMenuItem.Visible = true;
                    zaznaczonyWydrukToolStripMenuItem.Text = "Zakres zaznaczonych w&ydruków";
                }
                else
                {
                    zaznaczoneParagonyToolStripMenuItem.Text = "&Zaznaczone paragony";
                }
        }

        private void zaznaczonyWydrukToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the printout number column, so the range runs from the first to the last
            // selected row in grid order. With nothing selected, both values stay 0 and are sent
            // as they are.
            int start = 0; int koniec = 0;
            foreach (DataGridViewRow row in listaWydrukow.Rows)
            {
                if (row.Selected)
                {
                    if (start == 0)
                        start = Int32.Parse(row.Cells[0].Value.ToString());
                    koniec = Int32.Parse(row.Cells[0].Value.ToString());
                }
            }
            if (comm.drukujKopie(3, start, koniec, numerRaportu))
            {
                info(comm.wyjscieRaportu);
            }
            else
            {
                blad(comm.wyjscieRaportu);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The category boxes are cleared first, because their CheckedChanged handlers hide
            // rows. The visibility set afterwards is therefore not undone.
            cRaport.Checked = cParagony.Checked = cNiefiskalne.Checked = false;
            foreach (DataGridViewRow row in listaWydrukow.Rows)
                if (Convert.ToBoolean(row.Cells[KOLUMNA_ANULOWANE].Value))
                    row.Visible = true;
                else
                    row.Visible = false;
            show1stRow();
            // The red background marks which cancelled-only view is active. wyswietlAnulowane lets
            // a category click leave this view.
            bTylkoAnulowane.BackColor = Color.Red;
            bPokazTylkoZPozycjami.BackColor = Control.DefaultBackColor;
            wyswietlAnulowane = true;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            cRaport.Checked = cParagony.Checked = cNiefiskalne.Checked = false;
            // Shows only rows with a voided item, based on the flag set from itmtype "void" in
            // dayViewer_Load.
            foreach (DataGridViewRow row in listaWydrukow.Rows)
                if (Convert.ToBoolean(row.Cells[KOLUMNA_JEST_POZYCJA_ANULOWANA].Value))
                    row.Visible = true;
                else
                    row.Visible = false;
            show1stRow();
            bTylkoAnulowane.BackColor = Control.DefaultBackColor;
            bPokazTylkoZPozycjami.BackColor = Color.Red;
            wyswietlAnulowane = true;
        }
    }
}
