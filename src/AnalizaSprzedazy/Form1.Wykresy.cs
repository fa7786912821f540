/*
 * The charts of the main window: each handler computes labels, values and a title from the data
 * read and opens Wykres.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Charts the bestsellers of the current day. An empty product table stops with a message
        /// before any chart is built.
        /// </summary>
        private void bestselleryToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                if (daneTowarow.RowCount == 0) {
                    blad(Lang.Brak_danych_o_sprzedazy);
                    return;
                }
                string[] ss;
                double[] dd;
                bestsellery(daneTowarow, out ss, out dd);

                // Replace strips the & access-key markers from the menu caption, and column 1 of
                // the current day row supplies the day shown in the title.
                string tytul = Lang.Bestsellery_w_wybranym_dniu.Replace("&", "") + ": " + listaDob.CurrentRow.Cells[1].Value;

                new Wykres(ss, dd, tytul).ShowDialog(this);
            } finally {
                // This also runs after the early return for empty data, so the watcher is turned
                // back on however the handler ends.
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Unlike the daily version, this does not check for data: an empty total table gives empty
        /// arrays and a chart with no bars.
        /// </summary>
        private void bestselleryZaCałyOkresToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                string[] ss;
                double[] dd;
                bestsellery(sprzedazLaczna, out ss, out dd);

                string tytul = Lang.Bestsellery_w_calym_okresie.Replace("&", "");

                new Wykres(ss, dd, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// The names and quantities of the ten best-selling visible products of the table (more
        /// when the tenth ties with the next), best first.
        /// </summary>
        private void bestsellery(DataGridView tabela, out string[] ss, out double[] dd) {
            List<towarIlosc> towary = new List<towarIlosc>();

            foreach (DataGridViewRow dr in tabela.Rows) {
                if (dr.Visible) {
                    towarIlosc tw = new towarIlosc();
                    tw.name = dr.Cells[0].Value.ToString();
                    // Column 2 must hold a number in the current culture's format, or double.Parse
                    // throws.
                    tw.value = double.Parse(dr.Cells[2].Value.ToString());
                    towary.Add(tw);
                }
            }

            // Sorts by quantity, largest first. List.Sort is not stable, so the order among equal
            // quantities is not fixed.
            towary.Sort(new Comparison<towarIlosc>((towarIlosc nv1, towarIlosc nv2) => { return (nv1.value == nv2.value) ? 0 : ((nv1.value > nv2.value) ? -1 : 1); }));
            int liczba = 10;

            if (towary.Count > 10) {
                // The cut moves past the tenth place while the next value equals the one before
                // it. If the sorted values in places ten to twelve are 5, 5 and 4, the chart gets
                // 11 bars; ten or fewer products are all shown.
                for (; liczba < towary.Count && towary[liczba - 1].value == towary[liczba].value; liczba++) ;
            } else {
                liczba = towary.Count;
            }

            ss = new string[liczba];
            dd = new double[liczba];

            for (int i = 0; i < liczba; i++) {
                ss[i] = towary[i].name;
                dd[i] = towary[i].value;
            }
        }

        /// <summary>
        /// Charts one bar per listed day, labelled with column 1.
        /// </summary>
        private void dobowyDlaCałegoOkresuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                // The arrays are sized by RowCount, so every row of the day list is charted in
                // grid order, hidden or not.
                double[] wartosciDob = new double[listaDob.RowCount];
                string[] dni = new string[listaDob.RowCount];
                for (int i = 0; i < listaDob.RowCount; i++)
                {
                    // Column 5 must hold a boxed double, or this cast throws.
                    wartosciDob[i] = (double) listaDob.Rows[i].Cells[5].Value;
                    dni[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }
                Wykres wyk = new Wykres(dni, wartosciDob, Lang.Sprzedaz_w_calym_okresie.Replace("&", ""));
                wyk.ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        private void formyPłatnościToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                string formaPlatnosci = e.ClickedItem.Text;
                // The current day row holds its DaneDoby object in the daneDoby column. Its
                // platnosci table maps each payment form name to 24 hourly long values, which are
                // divided by 100, so 1250 becomes 12.5.
                DaneDoby daneDoby = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                double[] wartosci = new double[24];

                // The total entry adds up all forms hour by hour. Any other entry is looked up by
                // its caption, which menuBars_Opening set from the same keys.
                if (formaPlatnosci == platnosciLacznie) {
                    foreach (string s in daneDoby.platnosci.Keys) {
                        for (int i = 0; i < 24; i++) {
                            wartosci[i] += ((long[])daneDoby.platnosci[s])[i] / 100.0;
                        }
                    }
                } else {
                    for (int i = 0; i < 24; i++) {
                        wartosci[i] = ((long[])daneDoby.platnosci[formaPlatnosci])[i]/100.0;
                    }
                }

                wykresGodzinowy(wartosci, formaPlatnosci + "; ");
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Shows a 24-bar chart of the current day's hourly sales. The file watcher stays off while
        /// the modal chart is open.
        /// </summary>
        private void godzinowyDlaWybranejDobyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                double[] wartosciGodzinowe = ((DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).sprzedazGodzinowa;
                wykresGodzinowy(wartosciGodzinowe, Lang.Sprzedaz_w_wybranym_dniu_godzinowo.Replace("&", "") + ": ");
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// The code of the product chosen on the daily or the total sales tab; "" (after telling
        /// the user to choose one) when none is.
        /// </summary>
        private string wybranyTowar() {
            string nazwaTowaru = "";
            // A missing current row throws inside the try; the exception is logged and the result
            // ends as "". A tab other than these two gives the same result.
            try {
                if (taby.SelectedTab == tabSprzedaz) {
                    nazwaTowaru = daneTowarow.CurrentRow.Cells[0].Value.ToString();
                }

                if (taby.SelectedTab == tabLaczna) {
                    nazwaTowaru = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
                }
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                nazwaTowaru = "";
            }

            if (nazwaTowaru == "")
                blad(Lang.Wybierz_towar_na_zakladce_sprzedazy_dziennej_lub_lacznej);
            return nazwaTowaru;
        }

        private void historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click(object sender, EventArgs e) {
            string nazwaTowaru = wybranyTowar();
            if (nazwaTowaru == "")
                return;

            // The product's whole price-change list goes to the history form, with no day given.
            List<zmianaCeny> zmianyCen = ((List<zmianaCeny>)listaZmianCen[nazwaTowaru]);
            
            using (historySaleForm hsf = new historySaleForm(zmianyCen, nazwaTowaru,null)) {
                hsf.ShowDialog(this);
            }
            
        }

        private void historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click(object sender, EventArgs e) {
            string nazwaTowaru = wybranyTowar();
            if (nazwaTowaru == "")
                return;

            string dzien = listaDob.CurrentRow.Cells[1].Value.ToString();
            // Keeps only the entries whose data text contains the day label from column 1 anywhere
            // in it. An empty result stops with a message instead of opening an empty form.
            List<zmianaCeny> zmianyCen = ((List<zmianaCeny>)listaZmianCen[nazwaTowaru]).FindAll(new Predicate<zmianaCeny>((zmianaCeny zc) => { return zc.data.IndexOf(dzien) >= 0; }));


            if (zmianyCen.Count == 0) {
                blad(Lang.Brak_sprzedazy_towaru + " " + nazwaTowaru + " " + Lang.w_dniu + " " + dzien);
                return;
            }

            using (historySaleForm hsf = new historySaleForm(zmianyCen, nazwaTowaru, dzien)) {
                hsf.ShowDialog(this);
            }
            
        }

        /// <summary>
        /// Charts the 24 hourly values of the current day, titled with tytul followed by the
        /// day's number and its two dates.
        /// </summary>
        private void wykresGodzinowy(double[] wartosci, string tytul) {
            // The title gets the day number, the column 1 label and the numerUnikatowy cell of the
            // current row, and the bars are labelled "0" to "23".
            tytul += Lang.doba_numer + " " + listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerDoby].Value.ToString() + "; " + listaDob.CurrentRow.Cells[1].Value.ToString() + "; " + listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerUnikatowy].Value.ToString();
            string[] godziny = new string[24];
            for (int i = 0; i < godziny.Length; i++) { godziny[i] = i.ToString(); }

            new Wykres(godziny, wartosci, tytul).ShowDialog(this);
        }

        private void hourSaleButton_Click(object sender, EventArgs e)
        {
            // The menu opens at the cursor. menuBars_Opening runs first and cancels the menu when
            // no day has been read.
            menuBars.Show(Control.MousePosition);
        }

        private void ilośćParagonówToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                // The hourly receipt counts are ints, so they are copied into doubles because
                // wykresGodzinowy takes a double array.
                int[] tablica = ((DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value).iloscParagonowGodzinowa;
                double[] wartosci = new double[tablica.Length];
                for (int i = 0; i < tablica.Length; i++) {
                    wartosci[i] = tablica[i];
                }



                wykresGodzinowy(wartosci, Lang.Ilosc_paragonow_w_wybranym_dniu_godzinowo.Replace("&", "") + ": ");
            }finally{
                fileWatcher.EnableRaisingEvents = true;
            }
        
        }

        /// <summary>
        /// Relabels the day's charts for the current day and fills the day's payment forms and
        /// timed services. With no day chosen (nothing read) the menu does not open.
        /// </summary>
        private void menuBars_Opening(object sender, CancelEventArgs e) {

            // e.Cancel keeps the menu closed, and the return skips the DaneDoby cast below, which
            // needs a current row.
            if (listaDob.CurrentRow == null) {
                e.Cancel = true;
                blad(Lang.Nie_odczytano_zadnych_danych);
                return;
            }

            // dobaInfo adds the day number and date to the caption of each day item, so the menu
            // names the day it will chart.
            string dobaInfo = " (" + Lang.doba_numer + " " + listaDob.CurrentRow.Cells[(int)kolumnyDoby.numerDoby].Value + ", " + listaDob.CurrentRow.Cells[1].Value + ")" ;

            string towar = "";
            // A product is taken only from the tab in front; on the total tab, a current cell is
            // checked before its row is read.
            if (taby.SelectedTab == tabSprzedaz && daneTowarow.CurrentRow != null) {
                towar = daneTowarow.CurrentRow.Cells[0].Value.ToString();
            }

            if (taby.SelectedTab == tabLaczna && sprzedazLaczna.CurrentCell != null) {
                towar = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
            }

            // Without a product, the two price-history items and toolStripMenuItem10 are hidden.
            // With a product, the history captions show its code.
            if (towar == "") {
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible = false;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible = false;
                toolStripMenuItem10.Visible = false;
            } else {
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible = true;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible = true;
                toolStripMenuItem10.Visible = true;
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text = Lang.Historia_ceny_sprzedazy_produktu_w_wybranym_dniu + " \"" + towar + "\"" + dobaInfo;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text = Lang.Historia_ceny_sprzedazy_produktu_w_calym_okresie + " \"" + towar + "\"";
            }

            godzinowyDlaWybranejDobyToolStripMenuItem.Text = Lang.Sprzedaz_w_wybranym_dniu_godzinowo + dobaInfo;
            bestselleryToolStripMenuItem.Text = Lang.Bestsellery_w_wybranym_dniu + dobaInfo;
            ilośćParagonówToolStripMenuItem.Text = Lang.Ilosc_paragonow_w_wybranym_dniu_godzinowo + dobaInfo;
            formyPłatnościToolStripMenuItem.Text = Lang.Formy_platnosci_w_wybranym_dniu_godzinowo + dobaInfo;
            usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Text = Lang.uslugiCzasoweDziennie + dobaInfo;

            // The submenu is rebuilt on every opening so that payment forms from a previously
            // shown day do not remain.
            formyPłatnościToolStripMenuItem.DropDownItems.Clear();
            DaneDoby daneDoby = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;

            Hashtable formy = daneDoby.platnosci;

            if (formy.Count > 0) {
                formyPłatnościToolStripMenuItem.Enabled = true;

                foreach (string s in formy.Keys) {
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(s);
                }

                // The separator and the total entry are added only for two or more forms, since
                // with one form the total would equal that form.
                if (formy.Count >1) {
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(platnosciLacznie);
                }
            } else {
                formyPłatnościToolStripMenuItem.Enabled = false;
            }

            // The timed services submenu is rebuilt the same way, and a day whose name list is
            // null disables the item.
            usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Clear();
            List<string> uslugi = daneDoby.nazwyUslugCzasowych;

            if (uslugi != null) {
                usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Enabled = true;

                foreach (string s in uslugi) {
                    usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Add(s);
                }

                if (uslugi.Count >1) {
                    usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItems.Add(uslugiCzasoweLacznie);
                }
            } else {
                usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Enabled = false;
            }
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // Delegates to the hourly sales item, so both run the same handler.
            godzinowyDlaWybranejDobyToolStripMenuItem.PerformClick();
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                double[] wartosci = new double[listaDob.RowCount];
                string[] daty = new string[listaDob.RowCount];

                // Each day's receipt count is stored as text in DaneDoby and parsed in the current
                // culture; every row is charted, hidden or not.
                for (int i = 0; i < listaDob.RowCount; i++) {
                    DaneDoby o = (DaneDoby)listaDob.Rows[i].Cells[(int)kolumnyDoby.daneDoby].Value;
                    wartosci[i] = double.Parse(o.iloscParagonow);
                    daty[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }

                new Wykres(daty, wartosci, Lang.Ilosc_paragonow_w_calym_okresie.Replace("&", "")).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Charts, day by day, how many timed services of the chosen price list (or of all, for the
        /// "total" entry) the day holds.
        /// </summary>
        private void usługiCzasoweWCałymOkresieToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                String nazwaUslugi = e.ClickedItem.Text;
                double[] wartosci = new double[listaDob.RowCount];
                String[] opisy = new String[listaDob.RowCount];
                for (int j = 0; j < listaDob.RowCount; j++)
                {
                    DaneDoby daneDoby = (DaneDoby)listaDob.Rows[j].Cells[(int)kolumnyDoby.daneDoby].Value;
                    // Each matching timed service on any receipt of the day adds one, so a receipt
                    // with three matching services counts three.
                    foreach (Paragon paragon in daneDoby.listaParagonow)
                    {
                        if (paragon.uslugiCzasowe != null)
                        {
                            foreach (UslugaCzasowa usluga in paragon.uslugiCzasowe)
                            {
                                // A service matches when the clicked caption is the total entry or
                                // equals its price-list number as text.
                                if (nazwaUslugi == uslugiCzasoweLacznie || usluga.numerCennika.ToString() == nazwaUslugi)
                                {
                                    wartosci[j] += 1;
                                }
                            }
                        }
                    }
                    opisy[j] = listaDob.Rows[j].Cells[1].Value.ToString();
                }
                new Wykres(opisy, wartosci, Lang.uslugaCzasowa + " \"" + nazwaUslugi + "\"").ShowDialog(this);
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Charts how many timed services of the chosen price list (or of all, for the "total"
        /// entry) began in each hour of the current day.
        /// </summary>
        private void usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                fileWatcher.EnableRaisingEvents = false;
                String nazwaUslugi = e.ClickedItem.Text;
                DaneDoby daneDoby = (DaneDoby)listaDob.CurrentRow.Cells[(int)kolumnyDoby.daneDoby].Value;
                double[] wartosci = new double[24];
                foreach (Paragon paragon in daneDoby.listaParagonow)
                {
                    if (paragon.uslugiCzasowe != null)
                    {
                        foreach (UslugaCzasowa usluga in paragon.uslugiCzasowe)
                        {
                            if (nazwaUslugi == uslugiCzasoweLacznie || usluga.numerCennika.ToString() == nazwaUslugi)
                            {
                                // The start hour, 0 to 23, picks the bar, so a service begun at
                                // 14:30 adds one to bar 14.
                                wartosci[usluga.poczatekUslugi.Hour] += 1;
                            }
                        }
                    }
                }
                wykresGodzinowy(wartosci, Lang.uslugaCzasowa + " \"" + nazwaUslugi + "\"; ");
            }
            finally
            {
                fileWatcher.EnableRaisingEvents = true;
            }
        }
    }
}
