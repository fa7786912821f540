namespace AnalizaSprzedazy
{
    partial class dataBackupForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grupaTypKopii = new System.Windows.Forms.GroupBox();
            this.rKopiaPelna = new System.Windows.Forms.RadioButton();
            this.rKopiaPrzyrostowa = new System.Windows.Forms.RadioButton();
            this.tSciezkaKopii = new System.Windows.Forms.TextBox();
            this.labelSciezka = new System.Windows.Forms.Label();
            this.bWybierzKatalog = new System.Windows.Forms.Button();
            this.bOK = new System.Windows.Forms.Button();
            this.bAnuluj = new System.Windows.Forms.Button();
            this.bZmianaParametrow = new System.Windows.Forms.Button();
            this.grupFiltrPobierania = new System.Windows.Forms.GroupBox();
            this.rFiltrCalosc = new System.Windows.Forms.RadioButton();
            this.rFiltrWgDat = new System.Windows.Forms.RadioButton();
            this.rFiltrWgNumerow = new System.Windows.Forms.RadioButton();
            this.rFiltrPokazListe = new System.Windows.Forms.RadioButton();
            this.labelOd = new System.Windows.Forms.Label();
            this.labelDo = new System.Windows.Forms.Label();
            this.dataOd = new System.Windows.Forms.DateTimePicker();
            this.dataDo = new System.Windows.Forms.DateTimePicker();
            this.numerOd = new System.Windows.Forms.NumericUpDown();
            this.numerDo = new System.Windows.Forms.NumericUpDown();
            this.grupaTypKopii.SuspendLayout();
            this.grupFiltrPobierania.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numerOd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerDo)).BeginInit();
            this.SuspendLayout();
            // 
            // grupaTypKopii
            // 
            this.grupaTypKopii.Controls.Add(this.rKopiaPelna);
            this.grupaTypKopii.Controls.Add(this.rKopiaPrzyrostowa);
            this.grupaTypKopii.Location = new System.Drawing.Point(12, 12);
            this.grupaTypKopii.Name = "grupaTypKopii";
            this.grupaTypKopii.Size = new System.Drawing.Size(302, 70);
            this.grupaTypKopii.TabIndex = 0;
            this.grupaTypKopii.TabStop = false;
            this.grupaTypKopii.Text = "Typ kopii";
            // 
            // rKopiaPelna
            // 
            this.rKopiaPelna.AutoSize = true;
            this.rKopiaPelna.Location = new System.Drawing.Point(190, 31);
            this.rKopiaPelna.Name = "rKopiaPelna";
            this.rKopiaPelna.Size = new System.Drawing.Size(53, 17);
            this.rKopiaPelna.TabIndex = 1;
            this.rKopiaPelna.Text = "P&ełny";
            this.rKopiaPelna.UseVisualStyleBackColor = true;
            // 
            // rKopiaPrzyrostowa
            // 
            this.rKopiaPrzyrostowa.AutoSize = true;
            this.rKopiaPrzyrostowa.Checked = true;
            this.rKopiaPrzyrostowa.Location = new System.Drawing.Point(37, 31);
            this.rKopiaPrzyrostowa.Name = "rKopiaPrzyrostowa";
            this.rKopiaPrzyrostowa.Size = new System.Drawing.Size(81, 17);
            this.rKopiaPrzyrostowa.TabIndex = 0;
            this.rKopiaPrzyrostowa.TabStop = true;
            this.rKopiaPrzyrostowa.Text = "&Przyrostowy";
            this.rKopiaPrzyrostowa.UseVisualStyleBackColor = true;
            // 
            // tSciezkaKopii
            // 
            this.tSciezkaKopii.Location = new System.Drawing.Point(12, 105);
            this.tSciezkaKopii.Name = "tSciezkaKopii";
            this.tSciezkaKopii.ReadOnly = true;
            this.tSciezkaKopii.Size = new System.Drawing.Size(250, 20);
            this.tSciezkaKopii.TabIndex = 1;
            // 
            // labelSciezka
            // 
            this.labelSciezka.AutoSize = true;
            this.labelSciezka.Location = new System.Drawing.Point(40, 87);
            this.labelSciezka.Name = "labelSciezka";
            this.labelSciezka.Size = new System.Drawing.Size(45, 13);
            this.labelSciezka.TabIndex = 2;
            this.labelSciezka.Text = "Ścieżka";
            // 
            // bWybierzKatalog
            // 
            this.bWybierzKatalog.Location = new System.Drawing.Point(268, 103);
            this.bWybierzKatalog.Name = "bWybierzKatalog";
            this.bWybierzKatalog.Size = new System.Drawing.Size(48, 23);
            this.bWybierzKatalog.TabIndex = 3;
            this.bWybierzKatalog.Text = "...";
            this.bWybierzKatalog.UseVisualStyleBackColor = true;
            this.bWybierzKatalog.Click += new System.EventHandler(this.bWybierzKatalog_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(22, 153);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "&Wykonaj";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bAnuluj
            // 
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Location = new System.Drawing.Point(129, 153);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new System.Drawing.Size(75, 23);
            this.bAnuluj.TabIndex = 5;
            this.bAnuluj.Text = "&Zamknij";
            this.bAnuluj.UseVisualStyleBackColor = true;
            // 
            // bZmianaParametrow
            // 
            this.bZmianaParametrow.Location = new System.Drawing.Point(225, 132);
            this.bZmianaParametrow.Name = "bZmianaParametrow";
            this.bZmianaParametrow.Size = new System.Drawing.Size(91, 51);
            this.bZmianaParametrow.TabIndex = 8;
            this.bZmianaParametrow.Text = "Z&miana parametrów połączenia";
            this.bZmianaParametrow.UseVisualStyleBackColor = true;
            this.bZmianaParametrow.Click += new System.EventHandler(this.button1_Click);
            // 
            // grupFiltrPobierania
            // 
            this.grupFiltrPobierania.Controls.Add(this.numerDo);
            this.grupFiltrPobierania.Controls.Add(this.numerOd);
            this.grupFiltrPobierania.Controls.Add(this.dataDo);
            this.grupFiltrPobierania.Controls.Add(this.dataOd);
            this.grupFiltrPobierania.Controls.Add(this.labelDo);
            this.grupFiltrPobierania.Controls.Add(this.labelOd);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrPokazListe);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrWgNumerow);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrWgDat);
            this.grupFiltrPobierania.Controls.Add(this.rFiltrCalosc);
            this.grupFiltrPobierania.Location = new System.Drawing.Point(322, 12);
            this.grupFiltrPobierania.Name = "grupFiltrPobierania";
            this.grupFiltrPobierania.Size = new System.Drawing.Size(178, 164);
            this.grupFiltrPobierania.TabIndex = 9;
            this.grupFiltrPobierania.TabStop = false;
            this.grupFiltrPobierania.Text = "Filtr pobierania";
            // 
            // rFiltrCalosc
            // 
            this.rFiltrCalosc.AutoSize = true;
            this.rFiltrCalosc.Checked = true;
            this.rFiltrCalosc.Location = new System.Drawing.Point(10, 19);
            this.rFiltrCalosc.Name = "rFiltrCalosc";
            this.rFiltrCalosc.Size = new System.Drawing.Size(93, 17);
            this.rFiltrCalosc.TabIndex = 0;
            this.rFiltrCalosc.TabStop = true;
            this.rFiltrCalosc.Text = "&Bez filtrowania";
            this.rFiltrCalosc.UseVisualStyleBackColor = true;
            this.rFiltrCalosc.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // rFiltrWgDat
            // 
            this.rFiltrWgDat.AutoSize = true;
            this.rFiltrWgDat.Location = new System.Drawing.Point(10, 42);
            this.rFiltrWgDat.Name = "rFiltrWgDat";
            this.rFiltrWgDat.Size = new System.Drawing.Size(126, 17);
            this.rFiltrWgDat.TabIndex = 1;
            this.rFiltrWgDat.Text = "Według &dat raportów";
            this.rFiltrWgDat.UseVisualStyleBackColor = true;
            this.rFiltrWgDat.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // rFiltrWgNumerow
            // 
            this.rFiltrWgNumerow.AutoSize = true;
            this.rFiltrWgNumerow.Location = new System.Drawing.Point(10, 65);
            this.rFiltrWgNumerow.Name = "rFiltrWgNumerow";
            this.rFiltrWgNumerow.Size = new System.Drawing.Size(154, 17);
            this.rFiltrWgNumerow.TabIndex = 2;
            this.rFiltrWgNumerow.Text = "Według &numerów raportów";
            this.rFiltrWgNumerow.UseVisualStyleBackColor = true;
            this.rFiltrWgNumerow.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // rFiltrPokazListe
            // 
            this.rFiltrPokazListe.AutoSize = true;
            this.rFiltrPokazListe.Location = new System.Drawing.Point(10, 88);
            this.rFiltrPokazListe.Name = "rFiltrPokazListe";
            this.rFiltrPokazListe.Size = new System.Drawing.Size(168, 17);
            this.rFiltrPokazListe.TabIndex = 3;
            this.rFiltrPokazListe.Text = "Pokaż &listę plików do pobrania";
            this.rFiltrPokazListe.UseVisualStyleBackColor = true;
            this.rFiltrPokazListe.CheckedChanged += new System.EventHandler(this.rFiltrCalosc_CheckedChanged);
            // 
            // labelOd
            // 
            this.labelOd.AutoSize = true;
            this.labelOd.Location = new System.Drawing.Point(13, 120);
            this.labelOd.Name = "labelOd";
            this.labelOd.Size = new System.Drawing.Size(19, 13);
            this.labelOd.TabIndex = 4;
            this.labelOd.Text = "od";
            this.labelOd.Visible = false;
            // 
            // labelDo
            // 
            this.labelDo.AutoSize = true;
            this.labelDo.Location = new System.Drawing.Point(13, 139);
            this.labelDo.Name = "labelDo";
            this.labelDo.Size = new System.Drawing.Size(19, 13);
            this.labelDo.TabIndex = 5;
            this.labelDo.Text = "do";
            this.labelDo.Visible = false;
            // 
            // dataOd
            // 
            this.dataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataOd.Location = new System.Drawing.Point(50, 120);
            this.dataOd.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dataOd.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dataOd.Name = "dataOd";
            this.dataOd.Size = new System.Drawing.Size(100, 20);
            this.dataOd.TabIndex = 6;
            this.dataOd.Visible = false;
            this.dataOd.ValueChanged += new System.EventHandler(this.dataOd_ValueChanged);
            // 
            // dataDo
            // 
            this.dataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dataDo.Location = new System.Drawing.Point(50, 139);
            this.dataDo.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dataDo.MinDate = new System.DateTime(2008, 1, 1, 0, 0, 0, 0);
            this.dataDo.Name = "dataDo";
            this.dataDo.Size = new System.Drawing.Size(100, 20);
            this.dataDo.TabIndex = 7;
            this.dataDo.Visible = false;
            // 
            // numerOd
            // 
            this.numerOd.Location = new System.Drawing.Point(52, 118);
            this.numerOd.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numerOd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numerOd.Name = "numerOd";
            this.numerOd.Size = new System.Drawing.Size(84, 20);
            this.numerOd.TabIndex = 8;
            this.numerOd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numerOd.Visible = false;
            this.numerOd.ValueChanged += new System.EventHandler(this.numerOd_ValueChanged);
            // 
            // numerDo
            // 
            this.numerDo.Location = new System.Drawing.Point(52, 139);
            this.numerDo.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numerDo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numerDo.Name = "numerDo";
            this.numerDo.Size = new System.Drawing.Size(84, 20);
            this.numerDo.TabIndex = 9;
            this.numerDo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numerDo.Visible = false;
            // 
            // dataBackupForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(512, 185);
            this.ControlBox = false;
            this.Controls.Add(this.grupFiltrPobierania);
            this.Controls.Add(this.bZmianaParametrow);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bWybierzKatalog);
            this.Controls.Add(this.labelSciezka);
            this.Controls.Add(this.tSciezkaKopii);
            this.Controls.Add(this.grupaTypKopii);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "dataBackupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kopia danych";
            this.Load += new System.EventHandler(this.dataBackupForm_Load);
            this.grupaTypKopii.ResumeLayout(false);
            this.grupaTypKopii.PerformLayout();
            this.grupFiltrPobierania.ResumeLayout(false);
            this.grupFiltrPobierania.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numerOd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerDo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grupaTypKopii;
        private System.Windows.Forms.RadioButton rKopiaPelna;
        private System.Windows.Forms.RadioButton rKopiaPrzyrostowa;
        private System.Windows.Forms.TextBox tSciezkaKopii;
        private System.Windows.Forms.Label labelSciezka;
        private System.Windows.Forms.Button bWybierzKatalog;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bAnuluj;
        private System.Windows.Forms.Button bZmianaParametrow;
        private System.Windows.Forms.GroupBox grupFiltrPobierania;
        private System.Windows.Forms.RadioButton rFiltrCalosc;
        private System.Windows.Forms.RadioButton rFiltrWgDat;
        private System.Windows.Forms.RadioButton rFiltrPokazListe;
        private System.Windows.Forms.RadioButton rFiltrWgNumerow;
        private System.Windows.Forms.Label labelDo;
        private System.Windows.Forms.Label labelOd;
        private System.Windows.Forms.NumericUpDown numerDo;
        private System.Windows.Forms.NumericUpDown numerOd;
        private System.Windows.Forms.DateTimePicker dataDo;
        private System.Windows.Forms.DateTimePicker dataOd;
    }
}
