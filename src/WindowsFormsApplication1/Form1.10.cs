using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace WindowsFormsApplication1 {
    public partial class Form1 : Form {

        private void historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click(object sender, EventArgs e) {
            string kodTowaru = "";
            try {
                if (taby.SelectedTab == tabSprzedaz) {
                    kodTowaru = daneTowarow.CurrentRow.Cells[0].Value.ToString();
                }

                if (taby.SelectedTab == tabLaczna) {
                    kodTowaru = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
                }
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                kodTowaru = "";
            }

            if (kodTowaru == "") {
                blad("Wybierz towar na zakładce sprzedaży dziennej lub łącznej!");
                return;
            }

            string dzien = listaDob.CurrentRow.Cells[1].Value.ToString();
            List<zmianaCeny> lsk = ((List<zmianaCeny>)listaZmianCen[kodTowaru]).FindAll(new Predicate<zmianaCeny>((zmianaCeny zc) => { return zc.data.IndexOf(dzien) >= 0; }));


            if (lsk.Count == 0) {
                blad("Brak sprzedaży towaru " + kodTowaru + " w dniu " + dzien);
                return;
            }

            using (historySaleForm hsf = new historySaleForm(lsk, kodTowaru, dzien)) {
                hsf.ShowDialog(this);
            }
            
        }

        private void historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click(object sender, EventArgs e) {
            string kodTowaru = "";
            try {
                if (taby.SelectedTab == tabSprzedaz) {
                    kodTowaru = daneTowarow.CurrentRow.Cells[0].Value.ToString();
                }

                if (taby.SelectedTab == tabLaczna) {
                    kodTowaru = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
                }
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
                kodTowaru = "";
            }

            if (kodTowaru == "") {
                blad("Wybierz towar na zakładce sprzedaży dziennej lub łącznej!");
                return;
            }

            List<zmianaCeny> lsk = ((List<zmianaCeny>)listaZmianCen[kodTowaru]);
            
            using (historySaleForm hsf = new historySaleForm(lsk, kodTowaru,null)) {
                hsf.ShowDialog(this);
            }
            
        }

        private void ilośćParagonówToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                int doba = (int)listaDob.CurrentRow.Cells[6].Value;
                int[] tablica = (int[])(((object[])listaDob.Rows[doba].Cells[7].Value)[20]);
                double[] wartosci = new double[tablica.Length];
                for (int i = 0; i < tablica.Length; i++) {
                    wartosci[i] = tablica[i];
                }



                string tytul = "Ilość paragonów godzinowa: doba nr " + listaDob.CurrentRow.Cells[0].Value.ToString() + "; " + listaDob.CurrentRow.Cells[1].Value.ToString() + "; " + listaDob.CurrentRow.Cells[2].Value.ToString();
                string[] godziny = new string[24];
                for (int i = 0; i < godziny.Length; i++) { godziny[i] = i.ToString(); }

                new Wykres(godziny, wartosci, tytul).ShowDialog(this);
            }finally{
                fileWatcher.EnableRaisingEvents = true;
            }
        
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                double[] wartosci = new double[listaDob.RowCount];
                string[] daty = new string[listaDob.RowCount];

                for (int i = 0; i < listaDob.RowCount; i++) {
                    object[] o = (object[])listaDob.Rows[i].Cells[7].Value;
                    wartosci[i] = double.Parse((string)o[15]);
                    daty[i] = listaDob.Rows[i].Cells[1].Value.ToString();
                }

                new Wykres(daty, wartosci, "Ilość paragonów w okresie").ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        private void bestselleryToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                List<nv> towary = new List<nv>();
                if (daneTowarow.RowCount == 0) {
                    blad("Brak sprzedanych pozycji w wybranym dniu!");
                    return;
                }
                foreach (DataGridViewRow dr in daneTowarow.Rows) {
                    if (dr.Visible) {
                        nv tw = new nv();
                        tw.name = dr.Cells[0].Value.ToString();
                        tw.value = double.Parse(dr.Cells[2].Value.ToString());
                        towary.Add(tw);
                    }
                }

                towary.Sort(new Comparison<nv>((nv nv1, nv nv2) => { return (nv1.value == nv2.value) ? 0 : ((nv1.value > nv2.value) ? -1 : 1); }));
                int liczba = 10;

                if (towary.Count > 10) {
                    for (; liczba < towary.Count && towary[liczba - 1].value == towary[liczba].value; liczba++) ;
                } else {
                    liczba = towary.Count;
                }

                string tytul = "Bestsellery w dniu " + listaDob.CurrentRow.Cells[1].Value;

                string[] ss = new string[liczba];
                double[] dd = new double[liczba];

                for (int i = 0; i < liczba; i++) {
                    ss[i] = towary[i].name;
                    dd[i] = towary[i].value;
                }

                new Wykres(ss, dd, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        private void bestselleryZaCałyOkresToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                List<nv> towary = new List<nv>();

                foreach (DataGridViewRow dr in sprzedazLaczna.Rows) {
                    if (dr.Visible) {
                        nv tw = new nv();
                        tw.name = dr.Cells[0].Value.ToString();
                        tw.value = double.Parse(dr.Cells[2].Value.ToString());
                        towary.Add(tw);
                    }
                }

                towary.Sort(new Comparison<nv>((nv nv1, nv nv2) => { return (nv1.value == nv2.value) ? 0 : ((nv1.value > nv2.value) ? -1 : 1); }));
                int liczba = 10;

                if (towary.Count > 10) {
                    for (; liczba < towary.Count && towary[liczba - 1].value == towary[liczba].value; liczba++) ;
                } else {
                    liczba = towary.Count;
                }

                string tytul = "Bestsellery w wybranym okresie";

                string[] ss = new string[liczba];
                double[] dd = new double[liczba];

                for (int i = 0; i < liczba; i++) {
                    ss[i] = towary[i].name;
                    dd[i] = towary[i].value;
                }

                new Wykres(ss, dd, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        private void menuBars_Opening(object sender, CancelEventArgs e) {

            try {
                _fpreset();
            } catch (Exception exp) {
                fileFunctions.loguj(exp.ToString());
            }

            string dobaInfo = " w dobie numer " + listaDob.CurrentRow.Cells[0].Value + " (" + listaDob.CurrentRow.Cells[1].Value + ")" ;

            string towar = "";
            if (taby.SelectedTab == tabSprzedaz && daneTowarow.CurrentRow != null) {
                towar = daneTowarow.CurrentRow.Cells[0].Value.ToString();
            }

            if (taby.SelectedTab == tabLaczna && sprzedazLaczna.CurrentCell != null) {
                towar = sprzedazLaczna.CurrentRow.Cells[0].Value.ToString();
            }

            if (towar == "") {
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible = false;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible = false;
                toolStripMenuItem10.Visible = false;
            } else {
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Visible = true;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Visible = true;
                toolStripMenuItem10.Visible = true;
                historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text = "Historia sprzedaży \"" + towar + "\"" + dobaInfo;
                historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text = "Historia sprzedaży \"" + towar+ "\"" + " w całym okresie";
            }

            godzinowyDlaWybranejDobyToolStripMenuItem.Text = "Sprzedaż godzinowo" + dobaInfo;
            bestselleryToolStripMenuItem.Text = "Bestsellery " + dobaInfo;
            ilośćParagonówToolStripMenuItem.Text = "Ilość paragonów" + dobaInfo;
            formyPłatnościToolStripMenuItem.Text = "Formy płatności" + dobaInfo;

            formyPłatnościToolStripMenuItem.DropDownItems.Clear();
            int doba =(int)listaDob.CurrentRow.Cells[6].Value;

            Hashtable formy = daneDni[doba].platnosci;

            if (formy.Count > 0) {
                formyPłatnościToolStripMenuItem.Enabled = true;

                foreach (string s in formy.Keys) {
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(s);
                }

                if (formy.Count >1) {
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    formyPłatnościToolStripMenuItem.DropDownItems.Add(platnosciLacznie);
                }
            } else {
                formyPłatnościToolStripMenuItem.Enabled = false;
            }
        }

        private void formyPłatnościToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                fileWatcher.EnableRaisingEvents = false;
                string formaPlatnosci = e.ClickedItem.Text;
                int doba = (int)listaDob.CurrentRow.Cells[6].Value;
                double[] wartosci = new double[24];

                if (formaPlatnosci == platnosciLacznie) {
                    foreach (string s in daneDni[doba].platnosci.Keys) {
                        for (int i = 0; i < 24; i++) {
                            wartosci[i] += ((long[])daneDni[doba].platnosci[s])[i] / 100.0;
                        }
                    }
                } else {
                    for (int i = 0; i < 24; i++) {
                        wartosci[i] = ((long[])daneDni[doba].platnosci[formaPlatnosci])[i]/100.0;
                    }
                }

                string tytul = formaPlatnosci + "; doba nr " + listaDob.CurrentRow.Cells[0].Value.ToString() + "; " + listaDob.Rows[doba].Cells[1].Value.ToString() + "; " + listaDob.CurrentRow.Cells[2].Value.ToString(); 
                string[] godziny=new string[24];

                for (int i = 0; i < godziny.Length;i++){ godziny[i] = i.ToString(); }

                new Wykres(godziny, wartosci, tytul).ShowDialog(this);
            } finally {
                fileWatcher.EnableRaisingEvents = true;
            }
        }

        

    }


}
