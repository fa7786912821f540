namespace AnalizaSprzedazy
{
    partial class opcje
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pOK = new System.Windows.Forms.Button();
            this.pAnuluj = new System.Windows.Forms.Button();
            this.grupaSciezka = new System.Windows.Forms.GroupBox();
            this.cAutomatycznie = new System.Windows.Forms.CheckBox();
            this.pWyborSciezki = new System.Windows.Forms.Button();
            this.tDomyslnaSciezka = new System.Windows.Forms.TextBox();
            this.rPomin = new System.Windows.Forms.RadioButton();
            this.rOdtwarzaj = new System.Windows.Forms.RadioButton();
            this.rDomyslna = new System.Windows.Forms.RadioButton();
            this.grupaOpcjeZaznaczania = new System.Windows.Forms.GroupBox();
            this.pAktywnyPowtorzony = new System.Windows.Forms.Panel();
            this.labelKoloraktywnejLiniizpowtorzynymi = new System.Windows.Forms.Label();
            this.pPowtorzoneDoby = new System.Windows.Forms.Panel();
            this.labelKoloLiniiZpowtorzynymi = new System.Windows.Forms.Label();
            this.cPowtarzajace = new System.Windows.Forms.CheckBox();
            this.labelKOlorAktywnejLinii = new System.Windows.Forms.Label();
            this.labelKolorAnulowane = new System.Windows.Forms.Label();
            this.pAnulowaneWybrane = new System.Windows.Forms.Panel();
            this.pAnulowane = new System.Windows.Forms.Panel();
            this.cAnulowane = new System.Windows.Forms.CheckBox();
            this.grupaOpcjeOkna = new System.Windows.Forms.GroupBox();
            this.cRozmiar = new System.Windows.Forms.CheckBox();
            this.cPozycja = new System.Windows.Forms.CheckBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.grupaSkojarzeniaPlikow = new System.Windows.Forms.GroupBox();
            this.cSkojarzenie = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cOknoAktywne = new System.Windows.Forms.CheckBox();
            this.cSprawdzajAktualizacje = new System.Windows.Forms.CheckBox();
            this.grupaSciezka.SuspendLayout();
            this.grupaOpcjeZaznaczania.SuspendLayout();
            this.grupaOpcjeOkna.SuspendLayout();
            this.grupaSkojarzeniaPlikow.SuspendLayout();
            this.SuspendLayout();
            // 
            // pOK
            // 
            this.pOK.Location = new System.Drawing.Point(87, 460);
            this.pOK.Name = "pOK";
            this.pOK.Size = new System.Drawing.Size(75, 23);
            this.pOK.TabIndex = 100;
            this.pOK.Text = "&OK";
            this.pOK.UseVisualStyleBackColor = true;
            this.pOK.Click += new System.EventHandler(this.pOK_Click);
            // 
            // pAnuluj
            // 
            this.pAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pAnuluj.Location = new System.Drawing.Point(295, 460);
            this.pAnuluj.Name = "pAnuluj";
            this.pAnuluj.Size = new System.Drawing.Size(75, 23);
            this.pAnuluj.TabIndex = 101;
            this.pAnuluj.Text = "&Anuluj";
            this.pAnuluj.UseVisualStyleBackColor = true;
            this.pAnuluj.Click += new System.EventHandler(this.pAnuluj_Click);
            // 
            // grupaSciezka
            // 
            this.grupaSciezka.Controls.Add(this.cAutomatycznie);
            this.grupaSciezka.Controls.Add(this.pWyborSciezki);
            this.grupaSciezka.Controls.Add(this.tDomyslnaSciezka);
            this.grupaSciezka.Controls.Add(this.rPomin);
            this.grupaSciezka.Controls.Add(this.rOdtwarzaj);
            this.grupaSciezka.Controls.Add(this.rDomyslna);
            this.grupaSciezka.Location = new System.Drawing.Point(12, 12);
            this.grupaSciezka.Name = "grupaSciezka";
            this.grupaSciezka.Size = new System.Drawing.Size(447, 93);
            this.grupaSciezka.TabIndex = 2;
            this.grupaSciezka.TabStop = false;
            this.grupaSciezka.Text = "Ścieżka danych";
            // 
            // cAutomatycznie
            // 
            this.cAutomatycznie.AutoSize = true;
            this.cAutomatycznie.Enabled = false;
            this.cAutomatycznie.Location = new System.Drawing.Point(208, 52);
            this.cAutomatycznie.Name = "cAutomatycznie";
            this.cAutomatycznie.Size = new System.Drawing.Size(237, 17);
            this.cAutomatycznie.TabIndex = 5;
            this.cAutomatycznie.Text = "&Automatycznie analizuj etykiety przy otwarciu";
            this.cAutomatycznie.UseVisualStyleBackColor = true;
            // 
            // pWyborSciezki
            // 
            this.pWyborSciezki.Enabled = false;
            this.pWyborSciezki.Location = new System.Drawing.Point(408, 22);
            this.pWyborSciezki.Name = "pWyborSciezki";
            this.pWyborSciezki.Size = new System.Drawing.Size(33, 23);
            this.pWyborSciezki.TabIndex = 3;
            this.pWyborSciezki.Text = "...";
            this.pWyborSciezki.UseVisualStyleBackColor = true;
            this.pWyborSciezki.Click += new System.EventHandler(this.pWyborSciezki_Click);
            // 
            // tDomyslnaSciezka
            // 
            this.tDomyslnaSciezka.Enabled = false;
            this.tDomyslnaSciezka.Location = new System.Drawing.Point(208, 25);
            this.tDomyslnaSciezka.Name = "tDomyslnaSciezka";
            this.tDomyslnaSciezka.ReadOnly = true;
            this.tDomyslnaSciezka.Size = new System.Drawing.Size(184, 20);
            this.tDomyslnaSciezka.TabIndex = 2;
            // 
            // rPomin
            // 
            this.rPomin.AutoSize = true;
            this.rPomin.Checked = true;
            this.rPomin.Location = new System.Drawing.Point(21, 74);
            this.rPomin.Name = "rPomin";
            this.rPomin.Size = new System.Drawing.Size(112, 17);
            this.rPomin.TabIndex = 6;
            this.rPomin.TabStop = true;
            this.rPomin.Text = "&Zostaw puste pole";
            this.rPomin.UseVisualStyleBackColor = true;
            this.rPomin.CheckedChanged += new System.EventHandler(this.rPomin_CheckedChanged);
            // 
            // rOdtwarzaj
            // 
            this.rOdtwarzaj.AutoSize = true;
            this.rOdtwarzaj.Location = new System.Drawing.Point(21, 51);
            this.rOdtwarzaj.Name = "rOdtwarzaj";
            this.rOdtwarzaj.Size = new System.Drawing.Size(151, 17);
            this.rOdtwarzaj.TabIndex = 4;
            this.rOdtwarzaj.Text = "O&dtwarzaj ostatnią ścieżkę";
            this.rOdtwarzaj.UseVisualStyleBackColor = true;
            this.rOdtwarzaj.CheckedChanged += new System.EventHandler(this.rOdtwarzaj_CheckedChanged);
            // 
            // rDomyslna
            // 
            this.rDomyslna.AutoSize = true;
            this.rDomyslna.Location = new System.Drawing.Point(21, 28);
            this.rDomyslna.Name = "rDomyslna";
            this.rDomyslna.Size = new System.Drawing.Size(186, 17);
            this.rDomyslna.TabIndex = 1;
            this.rDomyslna.Text = "&Używaj domyślnej ścieżki otwarcia";
            this.rDomyslna.UseVisualStyleBackColor = true;
            this.rDomyslna.CheckedChanged += new System.EventHandler(this.rDomyslna_CheckedChanged);
            // 
            // grupaOpcjeZaznaczania
            // 
            this.grupaOpcjeZaznaczania.Controls.Add(this.pAktywnyPowtorzony);
            this.grupaOpcjeZaznaczania.Controls.Add(this.labelKoloraktywnejLiniizpowtorzynymi);
            this.grupaOpcjeZaznaczania.Controls.Add(this.pPowtorzoneDoby);
            this.grupaOpcjeZaznaczania.Controls.Add(this.labelKoloLiniiZpowtorzynymi);
            this.grupaOpcjeZaznaczania.Controls.Add(this.cPowtarzajace);
            this.grupaOpcjeZaznaczania.Controls.Add(this.labelKOlorAktywnejLinii);
            this.grupaOpcjeZaznaczania.Controls.Add(this.labelKolorAnulowane);
            this.grupaOpcjeZaznaczania.Controls.Add(this.pAnulowaneWybrane);
            this.grupaOpcjeZaznaczania.Controls.Add(this.pAnulowane);
            this.grupaOpcjeZaznaczania.Controls.Add(this.cAnulowane);
            this.grupaOpcjeZaznaczania.Location = new System.Drawing.Point(12, 181);
            this.grupaOpcjeZaznaczania.Name = "grupaOpcjeZaznaczania";
            this.grupaOpcjeZaznaczania.Size = new System.Drawing.Size(447, 179);
            this.grupaOpcjeZaznaczania.TabIndex = 4;
            this.grupaOpcjeZaznaczania.TabStop = false;
            this.grupaOpcjeZaznaczania.Text = "Opcje zaznaczania";
            // 
            // pAktywnyPowtorzony
            // 
            this.pAktywnyPowtorzony.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAktywnyPowtorzony.Location = new System.Drawing.Point(283, 140);
            this.pAktywnyPowtorzony.Name = "pAktywnyPowtorzony";
            this.pAktywnyPowtorzony.Size = new System.Drawing.Size(63, 22);
            this.pAktywnyPowtorzony.TabIndex = 13;
            this.pAktywnyPowtorzony.TabStop = true;
            this.pAktywnyPowtorzony.Click += new System.EventHandler(this.pAktywnyPowtorzony_Click);
            // 
            // labelKoloraktywnejLiniizpowtorzynymi
            // 
            this.labelKoloraktywnejLiniizpowtorzynymi.AutoSize = true;
            this.labelKoloraktywnejLiniizpowtorzynymi.Location = new System.Drawing.Point(18, 149);
            this.labelKoloraktywnejLiniizpowtorzynymi.Name = "labelKoloraktywnejLiniizpowtorzynymi";
            this.labelKoloraktywnejLiniizpowtorzynymi.Size = new System.Drawing.Size(217, 13);
            this.labelKoloraktywnejLiniizpowtorzynymi.TabIndex = 14;
            this.labelKoloraktywnejLiniizpowtorzynymi.Text = "Kolor ak&tywnej linii z pozycjami powtórzonymi";
            // 
            // pPowtorzoneDoby
            // 
            this.pPowtorzoneDoby.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pPowtorzoneDoby.Location = new System.Drawing.Point(283, 112);
            this.pPowtorzoneDoby.Name = "pPowtorzoneDoby";
            this.pPowtorzoneDoby.Size = new System.Drawing.Size(63, 22);
            this.pPowtorzoneDoby.TabIndex = 12;
            this.pPowtorzoneDoby.TabStop = true;
            this.pPowtorzoneDoby.Click += new System.EventHandler(this.pPowtorzoneDoby_Click);
            // 
            // labelKoloLiniiZpowtorzynymi
            // 
            this.labelKoloLiniiZpowtorzynymi.AutoSize = true;
            this.labelKoloLiniiZpowtorzynymi.Location = new System.Drawing.Point(18, 121);
            this.labelKoloLiniiZpowtorzynymi.Name = "labelKoloLiniiZpowtorzynymi";
            this.labelKoloLiniiZpowtorzynymi.Size = new System.Drawing.Size(172, 13);
            this.labelKoloLiniiZpowtorzynymi.TabIndex = 13;
            this.labelKoloLiniiZpowtorzynymi.Text = "Kolor linii z pozyc&jami powtórzonymi";
            // 
            // cPowtarzajace
            // 
            this.cPowtarzajace.AutoSize = true;
            this.cPowtarzajace.Location = new System.Drawing.Point(21, 91);
            this.cPowtarzajace.Name = "cPowtarzajace";
            this.cPowtarzajace.Size = new System.Drawing.Size(183, 17);
            this.cPowtarzajace.TabIndex = 12;
            this.cPowtarzajace.Text = "Zaz&naczaj powtarzające się doby";
            this.cPowtarzajace.UseVisualStyleBackColor = true;
            // 
            // labelKOlorAktywnejLinii
            // 
            this.labelKOlorAktywnejLinii.AutoSize = true;
            this.labelKOlorAktywnejLinii.Location = new System.Drawing.Point(18, 66);
            this.labelKOlorAktywnejLinii.Name = "labelKOlorAktywnejLinii";
            this.labelKOlorAktywnejLinii.Size = new System.Drawing.Size(214, 13);
            this.labelKOlorAktywnejLinii.TabIndex = 4;
            this.labelKOlorAktywnejLinii.Text = "Kolor aktywnej &linii z pozycjami anulowanymi";
            // 
            // labelKolorAnulowane
            // 
            this.labelKolorAnulowane.AutoSize = true;
            this.labelKolorAnulowane.Location = new System.Drawing.Point(18, 39);
            this.labelKolorAnulowane.Name = "labelKolorAnulowane";
            this.labelKolorAnulowane.Size = new System.Drawing.Size(169, 13);
            this.labelKolorAnulowane.TabIndex = 3;
            this.labelKolorAnulowane.Text = "&Kolor linii z pozycjami anulowanymi";
            // 
            // pAnulowaneWybrane
            // 
            this.pAnulowaneWybrane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAnulowaneWybrane.Location = new System.Drawing.Point(283, 57);
            this.pAnulowaneWybrane.Name = "pAnulowaneWybrane";
            this.pAnulowaneWybrane.Size = new System.Drawing.Size(63, 22);
            this.pAnulowaneWybrane.TabIndex = 11;
            this.pAnulowaneWybrane.TabStop = true;
            this.pAnulowaneWybrane.Click += new System.EventHandler(this.pAnulowaneWybrane_Click);
            // 
            // pAnulowane
            // 
            this.pAnulowane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAnulowane.Location = new System.Drawing.Point(283, 30);
            this.pAnulowane.Name = "pAnulowane";
            this.pAnulowane.Size = new System.Drawing.Size(63, 22);
            this.pAnulowane.TabIndex = 10;
            this.pAnulowane.TabStop = true;
            this.pAnulowane.Click += new System.EventHandler(this.pAnulowane_Click);
            // 
            // cAnulowane
            // 
            this.cAnulowane.AutoSize = true;
            this.cAnulowane.Location = new System.Drawing.Point(21, 19);
            this.cAnulowane.Name = "cAnulowane";
            this.cAnulowane.Size = new System.Drawing.Size(169, 17);
            this.cAnulowane.TabIndex = 9;
            this.cAnulowane.Text = "Zaznaczaj &pozycje anulowane";
            this.cAnulowane.UseVisualStyleBackColor = true;
            // 
            // grupaOpcjeOkna
            // 
            this.grupaOpcjeOkna.Controls.Add(this.cRozmiar);
            this.grupaOpcjeOkna.Controls.Add(this.cPozycja);
            this.grupaOpcjeOkna.Location = new System.Drawing.Point(12, 111);
            this.grupaOpcjeOkna.Name = "grupaOpcjeOkna";
            this.grupaOpcjeOkna.Size = new System.Drawing.Size(447, 64);
            this.grupaOpcjeOkna.TabIndex = 3;
            this.grupaOpcjeOkna.TabStop = false;
            this.grupaOpcjeOkna.Text = "Opcje okna";
            // 
            // cRozmiar
            // 
            this.cRozmiar.AutoSize = true;
            this.cRozmiar.Location = new System.Drawing.Point(21, 41);
            this.cRozmiar.Name = "cRozmiar";
            this.cRozmiar.Size = new System.Drawing.Size(140, 17);
            this.cRozmiar.TabIndex = 8;
            this.cRozmiar.Text = "Przywracaj &rozmiar okna";
            this.cRozmiar.UseVisualStyleBackColor = true;
            // 
            // cPozycja
            // 
            this.cPozycja.AutoSize = true;
            this.cPozycja.Location = new System.Drawing.Point(21, 18);
            this.cPozycja.Name = "cPozycja";
            this.cPozycja.Size = new System.Drawing.Size(143, 17);
            this.cPozycja.TabIndex = 7;
            this.cPozycja.Text = "Przywra&caj pozycję okna";
            this.cPozycja.UseVisualStyleBackColor = true;
            // 
            // grupaSkojarzeniaPlikow
            // 
            this.grupaSkojarzeniaPlikow.Controls.Add(this.cSkojarzenie);
            this.grupaSkojarzeniaPlikow.Location = new System.Drawing.Point(12, 365);
            this.grupaSkojarzeniaPlikow.Name = "grupaSkojarzeniaPlikow";
            this.grupaSkojarzeniaPlikow.Size = new System.Drawing.Size(441, 38);
            this.grupaSkojarzeniaPlikow.TabIndex = 14;
            this.grupaSkojarzeniaPlikow.TabStop = false;
            this.grupaSkojarzeniaPlikow.Text = "Skojarzenie plików ekps";
            // 
            // cSkojarzenie
            // 
            this.cSkojarzenie.AutoSize = true;
            this.cSkojarzenie.Location = new System.Drawing.Point(21, 15);
            this.cSkojarzenie.Name = "cSkojarzenie";
            this.cSkojarzenie.Size = new System.Drawing.Size(188, 17);
            this.cSkojarzenie.TabIndex = 0;
            this.cSkojarzenie.Text = "Pliki &ekps skojarzone z programem";
            this.toolTip1.SetToolTip(this.cSkojarzenie, "Plik z rozszerzeniem ekps musi mieć w pierwszej linii ścieżkę do katalogu z danymi.\r\nJeśli plik będzie pusty, to nastąpi odczyt z katalogu, w którym plik się znajduje");
            this.cSkojarzenie.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Jak działa skojarzenie?";
            // 
            // cOknoAktywne
            // 
            this.cOknoAktywne.AutoSize = true;
            this.cOknoAktywne.Location = new System.Drawing.Point(33, 409);
            this.cOknoAktywne.Name = "cOknoAktywne";
            this.cOknoAktywne.Size = new System.Drawing.Size(223, 17);
            this.cOknoAktywne.TabIndex = 1;
            this.cOknoAktywne.Text = "Okno z &filtrem podglądu zawsze widoczne";
            this.cOknoAktywne.UseVisualStyleBackColor = true;
            // 
            // cSprawdzajAktualizacje
            // 
            this.cSprawdzajAktualizacje.AutoSize = true;
            this.cSprawdzajAktualizacje.Location = new System.Drawing.Point(33, 432);
            this.cSprawdzajAktualizacje.Name = "cSprawdzajAktualizacje";
            this.cSprawdzajAktualizacje.Size = new System.Drawing.Size(277, 17);
            this.cSprawdzajAktualizacje.TabIndex = 102;
            this.cSprawdzajAktualizacje.Text = "&Sprawdzaj aktualizację przy uruchomieniu (okresowo)";
            this.cSprawdzajAktualizacje.UseVisualStyleBackColor = true;
            // 
            // opcje
            // 
            this.AcceptButton = this.pOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pAnuluj;
            this.ClientSize = new System.Drawing.Size(467, 495);
            this.Controls.Add(this.cSprawdzajAktualizacje);
            this.Controls.Add(this.cOknoAktywne);
            this.Controls.Add(this.grupaSkojarzeniaPlikow);
            this.Controls.Add(this.grupaOpcjeOkna);
            this.Controls.Add(this.grupaOpcjeZaznaczania);
            this.Controls.Add(this.grupaSciezka);
            this.Controls.Add(this.pAnuluj);
            this.Controls.Add(this.pOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "opcje";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.Load += new System.EventHandler(this.opcje_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.opcje_KeyDown);
            this.grupaSciezka.ResumeLayout(false);
            this.grupaSciezka.PerformLayout();
            this.grupaOpcjeZaznaczania.ResumeLayout(false);
            this.grupaOpcjeZaznaczania.PerformLayout();
            this.grupaOpcjeOkna.ResumeLayout(false);
            this.grupaOpcjeOkna.PerformLayout();
            this.grupaSkojarzeniaPlikow.ResumeLayout(false);
            this.grupaSkojarzeniaPlikow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button pOK;
        private System.Windows.Forms.Button pAnuluj;
        private System.Windows.Forms.GroupBox grupaSciezka;
        private System.Windows.Forms.CheckBox cAutomatycznie;
        private System.Windows.Forms.Button pWyborSciezki;
        private System.Windows.Forms.TextBox tDomyslnaSciezka;
        private System.Windows.Forms.RadioButton rPomin;
        private System.Windows.Forms.RadioButton rOdtwarzaj;
        private System.Windows.Forms.RadioButton rDomyslna;
        private System.Windows.Forms.GroupBox grupaOpcjeZaznaczania;
        private System.Windows.Forms.Label labelKOlorAktywnejLinii;
        private System.Windows.Forms.Label labelKolorAnulowane;
        private System.Windows.Forms.Panel pAnulowaneWybrane;
        private System.Windows.Forms.Panel pAnulowane;
        private System.Windows.Forms.CheckBox cAnulowane;
        private System.Windows.Forms.GroupBox grupaOpcjeOkna;
        private System.Windows.Forms.CheckBox cRozmiar;
        private System.Windows.Forms.CheckBox cPozycja;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.Panel pPowtorzoneDoby;
        private System.Windows.Forms.Label labelKoloLiniiZpowtorzynymi;
        private System.Windows.Forms.CheckBox cPowtarzajace;
        private System.Windows.Forms.Panel pAktywnyPowtorzony;
        private System.Windows.Forms.Label labelKoloraktywnejLiniizpowtorzynymi;
        private System.Windows.Forms.GroupBox grupaSkojarzeniaPlikow;
        private System.Windows.Forms.CheckBox cSkojarzenie;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cOknoAktywne;
        private System.Windows.Forms.CheckBox cSprawdzajAktualizacje;
    }
}
