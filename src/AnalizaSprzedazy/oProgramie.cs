/*
 * The "O programie" box: program name, the version string Form1 passes in (Form1.wersja, e.g.
 * " 2.11b") and the release date Form1.wersjaZDnia. Opened modally from the Program menu and with
 * F1; Enter, Escape and the button close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public class oProgramie : Form
    {
        private Label lNazwa;
        private Label lWersja;
        private Label lData;
        private Button pZamknij;

        public oProgramie(string wersja)
        {
            // Runs first because the labels and button assigned below are created here.
            InitializeComponent();
            // Removing '&' drops the menu mnemonic marker so the title shows plain text.
            Text = Lang._O_programie.Replace("&", "");
            lNazwa.Text = Lang.Analiza_sprzedazy;
            // Same pattern as the main window title: the version string carries its own leading
            // space.
            lWersja.Text = Lang.Wersja + wersja;
            // Trim removes any spaces around the label text so exactly one space separates it from
            // the date.
            lData.Text = Lang.__z_dnia.Trim() + " " + Form1.wersjaZDnia;
            pZamknij.Text = Lang._Zamknij;
        }

        private void pZamknij_Click(object sender, EventArgs e)
        {
            // Closing ends the modal ShowDialog call.
            Close();
        }

        private void InitializeComponent()
        {
            lNazwa = new Label();
            lWersja = new Label();
            lData = new Label();
            pZamknij = new Button();
            SuspendLayout();
            //
            // lNazwa
            //
            lNazwa.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            lNazwa.Location = new Point(12, 20);
            lNazwa.Name = "lNazwa";
            lNazwa.Size = new Size(300, 30);
            lNazwa.TabIndex = 0;
            lNazwa.Text = "Analiza sprzedaży";
            lNazwa.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lWersja
            //
            lWersja.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
            lWersja.Location = new Point(12, 60);
            lWersja.Name = "lWersja";
            lWersja.Size = new Size(300, 20);
            lWersja.TabIndex = 1;
            lWersja.Text = "wersja";
            lWersja.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lData
            //
            lData.Location = new Point(12, 82);
            lData.Name = "lData";
            lData.Size = new Size(300, 20);
            lData.TabIndex = 2;
            lData.Text = "z dnia";
            lData.TextAlign = ContentAlignment.MiddleCenter;
            //
            // pZamknij
            //
            pZamknij.DialogResult = DialogResult.Cancel;
            pZamknij.Location = new Point(122, 118);
            pZamknij.Name = "pZamknij";
            pZamknij.Size = new Size(80, 25);
            pZamknij.TabIndex = 3;
            pZamknij.Text = "&Zamknij";
            pZamknij.UseVisualStyleBackColor = true;
            pZamknij.Click += new EventHandler(pZamknij_Click);
            //
            // oProgramie
            //
            AcceptButton = pZamknij;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = pZamknij;
            ClientSize = new Size(324, 156);
            Controls.Add(pZamknij);
            Controls.Add(lData);
            Controls.Add(lWersja);
            Controls.Add(lNazwa);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "oProgramie";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "O programie";
            ResumeLayout(false);
        }
    }
}
