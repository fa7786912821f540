/*
 * Asks how sales data should be exported or printed, and returns the answer through the public
 * fields wybor and komentarz once the dialog closes. The constructor adapts the caption to the
 * target format. The OK handler maps the checked radio button to a number. The comment check box
 * opens a separate editing window, and its text is kept only while the box stays checked. Hovering
 * over an option shows a balloon tip that replaces any tip still open.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class pytanieXLS : Form
    {
        /// <summary>
        /// Stays -1 after cancelling; OK sets the Form1.eksportZawartosci of the checked option: 0
        /// for the chosen day, 1 for every day, 2 for the period total, 3 for packaging day by day,
        /// 4 for packaging totals, 5-7 for receipt lines of the chosen day, day by day and in total,
        /// and 8-10 for timed services the same way.
        /// </summary>
        public int wybor = -1;
        public string komentarz;
        /// <summary>
        /// True only while the check box is on and the comment window was confirmed; pOK_Click
        /// clears komentarz when it is false.
        /// </summary>
        bool komOK = false;
        /// <summary>
        /// Control the last tip was shown for, so the next showTip call can hide that tip first.
        /// </summary>
        IWin32Window r;

        /// <summary>
        /// typ picks the format name appended to the caption and label: 0 xlsx, 1 txt, 2 csv, 3
        /// pdf, 4 html. Form1.eksportZawartosci.DRUKUJSPRZEDAZ replaces both with the print
        /// caption, and any other value leaves them unchanged.
        /// </summary>
        public pytanieXLS(int typ)
        {
            InitializeComponent();
            rLinieDoby.Text = Lang.linieParagonoweZwrotowDziennie;
            rLinieDzienPoDniu.Text = Lang.linieParagonoweZwrotowDzienPoDniu;
            rLinieLacznie.Text = Lang.linieParagonoweZwrotowTotal;
            rUslugiDoby.Text = Lang.uslugiCzasoweExportDziennie;
            rUslugiDzienPoDniu.Text = Lang.uslugiCzasoweExportDzienPoDniu;
            rUslugiLacznie.Text = Lang.uslugiCzasoweExportTotal;
            pOK.Text = Lang.OK;
            pAnuluj.Text = Lang.___Anuluj;

            switch (typ)
            {
                case 0:
                    this.Text += "xlsx";
                    label1.Text += "xlsx";
                    break;
                case 4:
                    this.Text += "html";
                    label1.Text += "html";
                    break;
                case 1:
                    this.Text += "txt";
                    label1.Text += "txt";
                    break;
                case 2:
                    this.Text += "csv";
                    label1.Text += "csv";
                    break;
                case 3:
                    this.Text += "pdf";
                    label1.Text += "pdf";
                    // PDF offers neither the every-day sales option nor the daily packaging
                    // option.
                    rWszystkie.Enabled = false;
                    rZwrot.Enabled = false;
                    break;
                case (int)Form1.eksportZawartosci.DRUKUJSPRZEDAZ:
                    this.Text = Lang.Drukowanie;
                    label1.Text = Lang.Drukowanie;
                    break;
                default:
                    break;
            }
        }

        private void pAnuluj_Click(object sender, EventArgs e)
        {
            wybor = -1;
            this.Close();
        }

        private void pOK_Click(object sender, EventArgs e)
        {
            // rWybrany starts checked and all the options share panel1, so exactly one branch
            // applies.
            if (rWybrany.Checked)
                wybor = 0;
            else if (rWszystkie.Checked)
                wybor = 1;
            else if (rLaczna.Checked)
                wybor = 2;
            else if (rZwrot.Checked)
                wybor = 3;
            else if (rOpakowania.Checked)
                {
                    wybor = 4;
                }
            else if (rLinieDoby.Checked)
                wybor = 5;
            else if (rLinieDzienPoDniu.Checked)
                wybor = 6;
            else if (rLinieLacznie.Checked)
                wybor = 7;
            else if (rUslugiDoby.Checked)
                wybor = 8;
            else if (rUslugiDzienPoDniu.Checked)
                wybor = 9;
            else if (rUslugiLacznie.Checked)
                wybor = 10;
            // Text from an unticked or unconfirmed comment is dropped, so OK returns an empty
            // comment in that case.
            if(!komOK)
                komentarz = "";
            this.Close();
        }

        private void rWybrany_MouseHover(object sender, EventArgs e)
        {
            showTip("Zapisuje do pliku dane o sprzedaży\noraz o zwrocie i sprzedaży opakowań\nza wybrany dzień", rWybrany);
        }

        private void rWszystkie_MouseHover(object sender, EventArgs e)
        {
            showTip("Zapisuje do pliku dane o sprzedaży\nza każdy dzień oraz łączną\nsumę i wartość", rWszystkie);
        }

        private void rZwrot_MouseHover(object sender, EventArgs e)
        {
            showTip("Zapisuje do pliku dane o sprzedaży\ni zwrocie opakowań za każdy dzień\noraz łączne ilości i wartości", rZwrot);
        }

        private void rLaczna_MouseHover(object sender, EventArgs e)
        {
            showTip("Zapisuje do pliku dane\no łącznej sprzedaży za\ncały odczytany okres", rLaczna);
        }

        private void rOpakowania_MouseHover(object sender, EventArgs e)
        {
            showTip("Zapisuje do pliku dane\no łącznej sprzedaży i zwrocie opakowań\nza cały odczytany okres", rOpakowania);
        }

        private void showTip(string s, IWin32Window wlasciciel)
        {
            if (r != null) //wiele tooltipów pojawia się jeśli najedzie się na wiele przycisków szybko - bug w WinForms
            {
                toolTip.Hide(r);
                toolTip.Dispose();
            }
            toolTip = new System.Windows.Forms.ToolTip();
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.UseAnimation = true;
            this.toolTip.UseFading = true;
            r = wlasciciel;
            // The tip appears 100 pixels above the control's top-left corner and hides after 3000
            // ms.
            toolTip.Show(s, wlasciciel, 0, -100, 3000);
        }

        private void cKomentarz_CheckedChanged(object sender, EventArgs e)
        {
            if (cKomentarz.Checked)
            {
                // The window opens pre-filled with the current komentarz, so text typed earlier
                // reappears when the box is ticked again.
                oknoKomentarza ok = new oknoKomentarza(komentarz);
                ok.ShowDialog(this);
                if (ok.stan)
                {
                    komentarz = ok.komentarz;
                    komOK = true;
                }
                else
                {
                    // Unticking fires this handler again, and that call reaches the else branch
                    // that clears komOK.
                    cKomentarz.Checked = false;
                }
                ok.Dispose();
            }
            else
            {
                komOK = false;
            }
        }

        private void pytanieXLS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposes the tooltip held at closing time, which is the one created by the latest
            // hover.
            toolTip.Active = false;
            toolTip.Dispose();
        }

    }
}
