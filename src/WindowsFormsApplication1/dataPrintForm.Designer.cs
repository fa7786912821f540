namespace WindowsFormsApplication1
{
    partial class dataPrintForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.pZaznacz = new System.Windows.Forms.Button();
            this.pOdznacz = new System.Windows.Forms.Button();
            this.pAnuluj = new System.Windows.Forms.Button();
            this.pDrukuj = new System.Windows.Forms.Button();
            this.cWszystko = new System.Windows.Forms.CheckBox();
            this.cLista = new System.Windows.Forms.CheckedListBox();
            this.cDrukujTylkoNiepusteDoby = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(140, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wybierz dane do wydruku";
            // 
            // pZaznacz
            // 
            this.pZaznacz.Enabled = false;
            this.pZaznacz.Location = new System.Drawing.Point(315, 272);
            this.pZaznacz.Name = "pZaznacz";
            this.pZaznacz.Size = new System.Drawing.Size(116, 23);
            this.pZaznacz.TabIndex = 4;
            this.pZaznacz.Text = "&Zaznacz wszystkie";
            this.pZaznacz.UseVisualStyleBackColor = true;
            this.pZaznacz.Click += new System.EventHandler(this.pZaznacz_Click);
            // 
            // pOdznacz
            // 
            this.pOdznacz.Enabled = false;
            this.pOdznacz.Location = new System.Drawing.Point(315, 313);
            this.pOdznacz.Name = "pOdznacz";
            this.pOdznacz.Size = new System.Drawing.Size(116, 23);
            this.pOdznacz.TabIndex = 5;
            this.pOdznacz.Text = "&Odznacz wszystkie";
            this.pOdznacz.UseVisualStyleBackColor = true;
            this.pOdznacz.Click += new System.EventHandler(this.pOdznacz_Click);
            // 
            // pAnuluj
            // 
            this.pAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pAnuluj.Location = new System.Drawing.Point(315, 482);
            this.pAnuluj.Name = "pAnuluj";
            this.pAnuluj.Size = new System.Drawing.Size(116, 23);
            this.pAnuluj.TabIndex = 7;
            this.pAnuluj.Text = "&Anuluj";
            this.pAnuluj.UseVisualStyleBackColor = true;
            this.pAnuluj.Click += new System.EventHandler(this.pAnuluj_Click);
            // 
            // pDrukuj
            // 
            this.pDrukuj.Location = new System.Drawing.Point(315, 432);
            this.pDrukuj.Name = "pDrukuj";
            this.pDrukuj.Size = new System.Drawing.Size(116, 23);
            this.pDrukuj.TabIndex = 6;
            this.pDrukuj.Text = "&Drukuj";
            this.pDrukuj.UseVisualStyleBackColor = true;
            this.pDrukuj.Click += new System.EventHandler(this.pDrukuj_Click);
            // 
            // cWszystko
            // 
            this.cWszystko.AutoSize = true;
            this.cWszystko.Checked = true;
            this.cWszystko.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cWszystko.Location = new System.Drawing.Point(29, 78);
            this.cWszystko.Name = "cWszystko";
            this.cWszystko.Size = new System.Drawing.Size(72, 17);
            this.cWszystko.TabIndex = 1;
            this.cWszystko.Text = "&Wszystko";
            this.cWszystko.UseVisualStyleBackColor = true;
            this.cWszystko.CheckedChanged += new System.EventHandler(this.cWszystko_CheckedChanged);
            // 
            // cLista
            // 
            this.cLista.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.cLista.CheckOnClick = true;
            this.cLista.Enabled = false;
            this.cLista.FormattingEnabled = true;
            this.cLista.Items.AddRange(new object[] {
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
            "Kwit parkingowy",
            "Raport inwentaryzacyjny"});
            this.cLista.Location = new System.Drawing.Point(29, 111);
            this.cLista.Name = "cLista";
            this.cLista.Size = new System.Drawing.Size(239, 405);
            this.cLista.TabIndex = 3;
            // 
            // cDrukujTylkoNiepusteDoby
            // 
            this.cDrukujTylkoNiepusteDoby.AutoSize = true;
            this.cDrukujTylkoNiepusteDoby.Checked = true;
            this.cDrukujTylkoNiepusteDoby.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cDrukujTylkoNiepusteDoby.Location = new System.Drawing.Point(235, 78);
            this.cDrukujTylkoNiepusteDoby.Name = "cDrukujTylkoNiepusteDoby";
            this.cDrukujTylkoNiepusteDoby.Size = new System.Drawing.Size(151, 17);
            this.cDrukujTylkoNiepusteDoby.TabIndex = 2;
            this.cDrukujTylkoNiepusteDoby.Text = "Drukuj &tylko niepuste doby";
            this.cDrukujTylkoNiepusteDoby.UseVisualStyleBackColor = true;
            // 
            // dataPrintForm
            // 
            this.AcceptButton = this.pDrukuj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pAnuluj;
            this.ClientSize = new System.Drawing.Size(472, 519);
            this.ControlBox = false;
            this.Controls.Add(this.cDrukujTylkoNiepusteDoby);
            this.Controls.Add(this.cLista);
            this.Controls.Add(this.cWszystko);
            this.Controls.Add(this.pDrukuj);
            this.Controls.Add(this.pAnuluj);
            this.Controls.Add(this.pOdznacz);
            this.Controls.Add(this.pZaznacz);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "dataPrintForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wydruk kopii";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button pZaznacz;
        private System.Windows.Forms.Button pOdznacz;
        private System.Windows.Forms.Button pAnuluj;
        private System.Windows.Forms.Button pDrukuj;
        private System.Windows.Forms.CheckBox cWszystko;
        private System.Windows.Forms.CheckedListBox cLista;
        private System.Windows.Forms.CheckBox cDrukujTylkoNiepusteDoby;
    }
}
