using AnalizaSprzedazy.Properties;

namespace AnalizaSprzedazy 
{
    partial class dayViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dayViewer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listaWydrukow = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.anulowany = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.jestPozycjaAnulowana = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bPokazTylkoZPozycjami = new System.Windows.Forms.Button();
            this.bTylkoAnulowane = new System.Windows.Forms.Button();
            this.bWeryfikacja = new System.Windows.Forms.Button();
            this.wydrukKopii = new System.Windows.Forms.Button();
            this.pPrintPDF = new System.Windows.Forms.Button();
            this.cRaport = new System.Windows.Forms.CheckBox();
            this.cNiefiskalne = new System.Windows.Forms.CheckBox();
            this.cParagony = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bDukuj = new System.Windows.Forms.Button();
            this.poleText = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuDrukowaniaKopii = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.raportDobowyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszystkieWydrukiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczoneParagonyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczonyWydrukToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaWydrukow)).BeginInit();
            this.menuDrukowaniaKopii.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listaWydrukow);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.bPokazTylkoZPozycjami);
            this.splitContainer1.Panel2.Controls.Add(this.bTylkoAnulowane);
            this.splitContainer1.Panel2.Controls.Add(this.bWeryfikacja);
            this.splitContainer1.Panel2.Controls.Add(this.wydrukKopii);
            this.splitContainer1.Panel2.Controls.Add(this.pPrintPDF);
            this.splitContainer1.Panel2.Controls.Add(this.cRaport);
            this.splitContainer1.Panel2.Controls.Add(this.cNiefiskalne);
            this.splitContainer1.Panel2.Controls.Add(this.cParagony);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.bDukuj);
            this.splitContainer1.Panel2.Controls.Add(this.poleText);
            this.splitContainer1.Size = new System.Drawing.Size(857, 673);
            this.splitContainer1.SplitterDistance = 433;
            this.splitContainer1.TabIndex = 0;
            // 
            // listaWydrukow
            // 
            this.listaWydrukow.AllowUserToAddRows = false;
            this.listaWydrukow.AllowUserToDeleteRows = false;
            this.listaWydrukow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaWydrukow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column6,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.anulowany,
            this.jestPozycjaAnulowana});
            this.listaWydrukow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listaWydrukow.Location = new System.Drawing.Point(0, 0);
            this.listaWydrukow.Name = "listaWydrukow";
            this.listaWydrukow.ReadOnly = true;
            this.listaWydrukow.RowHeadersVisible = false;
            this.listaWydrukow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listaWydrukow.ShowEditingIcon = false;
            this.listaWydrukow.ShowRowErrors = false;
            this.listaWydrukow.Size = new System.Drawing.Size(433, 673);
            this.listaWydrukow.StandardTab = true;
            this.listaWydrukow.TabIndex = 0;
            this.listaWydrukow.SelectionChanged += new System.EventHandler(this.listaWydrukow_SelectionChanged);
            this.listaWydrukow.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.listaWydrukow_SortCompare);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "Numer wydruku";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column6.HeaderText = "Numer paragonu";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 60;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Typ wydruku";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "Czas wydruku";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "poczatek";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Visible = false;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "koniec";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            // 
            // anulowany
            // 
            this.anulowany.HeaderText = "jestAnulowany";
            this.anulowany.Name = "anulowany";
            this.anulowany.ReadOnly = true;
            this.anulowany.Visible = false;
            // 
            // jestPozycjaAnulowana
            // 
            this.jestPozycjaAnulowana.HeaderText = "jestPozycjaAnulowana";
            this.jestPozycjaAnulowana.Name = "jestPozycjaAnulowana";
            this.jestPozycjaAnulowana.ReadOnly = true;
            this.jestPozycjaAnulowana.Visible = false;
            // 
            // bPokazTylkoZPozycjami
            // 
            this.bPokazTylkoZPozycjami.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bPokazTylkoZPozycjami.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bPokazTylkoZPozycjami.Location = new System.Drawing.Point(2, 646);
            this.bPokazTylkoZPozycjami.Name = "bPokazTylkoZPozycjami";
            this.bPokazTylkoZPozycjami.Size = new System.Drawing.Size(263, 27);
            this.bPokazTylkoZPozycjami.TabIndex = 12;
            this.bPokazTylkoZPozycjami.Text = "Pokaż &tylko paragony z pozycjami anulowanymi";
            this.toolTip1.SetToolTip(this.bPokazTylkoZPozycjami, "Weryfikacja danych z urządzeniem");
            this.bPokazTylkoZPozycjami.UseVisualStyleBackColor = true;
            this.bPokazTylkoZPozycjami.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // bTylkoAnulowane
            // 
            this.bTylkoAnulowane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bTylkoAnulowane.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bTylkoAnulowane.Location = new System.Drawing.Point(3, 619);
            this.bTylkoAnulowane.Name = "bTylkoAnulowane";
            this.bTylkoAnulowane.Size = new System.Drawing.Size(262, 26);
            this.bTylkoAnulowane.TabIndex = 11;
            this.bTylkoAnulowane.Text = "Pokaż tylko paragony &anulowane";
            this.toolTip1.SetToolTip(this.bTylkoAnulowane, "Weryfikacja danych z urządzeniem");
            this.bTylkoAnulowane.UseVisualStyleBackColor = true;
            this.bTylkoAnulowane.Click += new System.EventHandler(this.button1_Click);
            // 
            // bWeryfikacja
            // 
            this.bWeryfikacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bWeryfikacja.Image = ((System.Drawing.Image)(resources.GetObject("bWeryfikacja.Image")));
            this.bWeryfikacja.Location = new System.Drawing.Point(287, 581);
            this.bWeryfikacja.Name = "bWeryfikacja";
            this.bWeryfikacja.Size = new System.Drawing.Size(36, 36);
            this.bWeryfikacja.TabIndex = 5;
            this.toolTip1.SetToolTip(this.bWeryfikacja, "Weryfikacja danych z urządzeniem");
            this.bWeryfikacja.UseVisualStyleBackColor = true;
            this.bWeryfikacja.Click += new System.EventHandler(this.bWeryfikacja_Click);
            // 
            // wydrukKopii
            // 
            this.wydrukKopii.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wydrukKopii.Image = ((System.Drawing.Image)(resources.GetObject("wydrukKopii.Image")));
            this.wydrukKopii.Location = new System.Drawing.Point(287, 625);
            this.wydrukKopii.Name = "wydrukKopii";
            this.wydrukKopii.Size = new System.Drawing.Size(36, 36);
            this.wydrukKopii.TabIndex = 6;
            this.toolTip1.SetToolTip(this.wydrukKopii, "Drukuj kopię na drukarce (Alt-E)");
            this.wydrukKopii.UseVisualStyleBackColor = true;
            this.wydrukKopii.Click += new System.EventHandler(this.wydrukKopii_Click);
            // 
            // pPrintPDF
            // 
            this.pPrintPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pPrintPDF.Image = global::AnalizaSprzedazy.Properties.Resources.drukdopdf;
            this.pPrintPDF.Location = new System.Drawing.Point(352, 623);
            this.pPrintPDF.Name = "pPrintPDF";
            this.pPrintPDF.Size = new System.Drawing.Size(42, 38);
            this.pPrintPDF.TabIndex = 8;
            this.toolTip1.SetToolTip(this.pPrintPDF, "Zapisz dobę w pliku PDF (2 kolumny) (Ctrl-P)");
            this.pPrintPDF.UseVisualStyleBackColor = true;
            this.pPrintPDF.Click += new System.EventHandler(this.pPrintPDF_Click);
            // 
            // cRaport
            // 
            this.cRaport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.cRaport.AutoCheck = false;
            this.cRaport.AutoSize = true;
            this.cRaport.Checked = true;
            this.cRaport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cRaport.Location = new System.Drawing.Point(12, 596);
            this.cRaport.Name = "cRaport";
            this.cRaport.Size = new System.Drawing.Size(98, 17);
            this.cRaport.TabIndex = 3;
            this.cRaport.Text = "&Raport dobowy";
            this.cRaport.UseVisualStyleBackColor = true;
            this.cRaport.CheckedChanged += new System.EventHandler(this.cRaport_CheckedChanged);
            this.cRaport.Click += new System.EventHandler(this.cRaport_Click);
            // 
            // cNiefiskalne
            // 
            this.cNiefiskalne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.cNiefiskalne.AutoCheck = false;
            this.cNiefiskalne.AutoSize = true;
            this.cNiefiskalne.Checked = true;
            this.cNiefiskalne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cNiefiskalne.Location = new System.Drawing.Point(116, 572);
            this.cNiefiskalne.Name = "cNiefiskalne";
            this.cNiefiskalne.Size = new System.Drawing.Size(74, 17);
            this.cNiefiskalne.TabIndex = 4;
            this.cNiefiskalne.Text = "&Pozostałe";
            this.cNiefiskalne.UseVisualStyleBackColor = true;
            this.cNiefiskalne.CheckedChanged += new System.EventHandler(this.cNiefiskalne_CheckedChanged);
            this.cNiefiskalne.Click += new System.EventHandler(this.cNiefiskalne_Click);
            // 
            // cParagony
            // 
            this.cParagony.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.cParagony.AutoCheck = false;
            this.cParagony.AutoSize = true;
            this.cParagony.Checked = true;
            this.cParagony.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cParagony.Location = new System.Drawing.Point(12, 572);
            this.cParagony.Name = "cParagony";
            this.cParagony.Size = new System.Drawing.Size(71, 17);
            this.cParagony.TabIndex = 2;
            this.cParagony.Text = "&Paragony";
            this.cParagony.UseVisualStyleBackColor = true;
            this.cParagony.CheckedChanged += new System.EventHandler(this.cParagony_CheckedChanged);
            this.cParagony.Click += new System.EventHandler(this.cParagony_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 556);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Wyświetl";
            // 
            // bDukuj
            // 
            this.bDukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDukuj.Image = global::AnalizaSprzedazy.Properties.Resources.printer;
            this.bDukuj.Location = new System.Drawing.Point(352, 581);
            this.bDukuj.Name = "bDukuj";
            this.bDukuj.Size = new System.Drawing.Size(42, 36);
            this.bDukuj.TabIndex = 7;
            this.toolTip1.SetToolTip(this.bDukuj, "Drukuj zaznaczone dokumenty (Alt-D)");
            this.bDukuj.UseVisualStyleBackColor = true;
            this.bDukuj.Click += new System.EventHandler(this.bDukuj_Click);
            // 
            // poleText
            // 
            this.poleText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.poleText.DetectUrls = false;
            this.poleText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.poleText.Location = new System.Drawing.Point(3, 3);
            this.poleText.Name = "poleText";
            this.poleText.ReadOnly = true;
            this.poleText.Size = new System.Drawing.Size(414, 545);
            this.poleText.TabIndex = 1;
            this.poleText.Text = "";
            // 
            // menuDrukowaniaKopii
            // 
            this.menuDrukowaniaKopii.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.raportDobowyToolStripMenuItem,
            this.wszystkieWydrukiToolStripMenuItem,
            this.zaznaczoneParagonyToolStripMenuItem,
            this.zaznaczonyWydrukToolStripMenuItem});
            this.menuDrukowaniaKopii.Name = "menu";
            this.menuDrukowaniaKopii.Size = new System.Drawing.Size(190, 92);
            this.menuDrukowaniaKopii.Opening += new System.ComponentModel.CancelEventHandler(this.menuDrukowaniaKopii_Opening);
            // 
            // raportDobowyToolStripMenuItem
            // 
            this.raportDobowyToolStripMenuItem.Name = "raportDobowyToolStripMenuItem";
            this.raportDobowyToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.raportDobowyToolStripMenuItem.Text = "&Raport dobowy";
            this.raportDobowyToolStripMenuItem.Click += new System.EventHandler(this.raportDobowyToolStripMenuItem_Click);
            // 
            // wszystkieWydrukiToolStripMenuItem
            // 
            this.wszystkieWydrukiToolStripMenuItem.Name = "wszystkieWydrukiToolStripMenuItem";
            this.wszystkieWydrukiToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.wszystkieWydrukiToolStripMenuItem.Text = "&Wszystkie wydruki";
            this.wszystkieWydrukiToolStripMenuItem.Click += new System.EventHandler(this.wszystkieWydrukiToolStripMenuItem_Click);
            // 
            // zaznaczoneParagonyToolStripMenuItem
            // 
            this.zaznaczoneParagonyToolStripMenuItem.Name = "zaznaczoneParagonyToolStripMenuItem";
            this.zaznaczoneParagonyToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.zaznaczoneParagonyToolStripMenuItem.Text = "&Zaznaczone paragony";
            this.zaznaczoneParagonyToolStripMenuItem.Click += new System.EventHandler(this.zaznaczoneParagonyToolStripMenuItem_Click);
            // 
            // zaznaczonyWydrukToolStripMenuItem
            // 
            this.zaznaczonyWydrukToolStripMenuItem.Name = "zaznaczonyWydrukToolStripMenuItem";
            this.zaznaczonyWydrukToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.zaznaczonyWydrukToolStripMenuItem.Text = "Zaznaczony w&ydruk";
            this.zaznaczonyWydrukToolStripMenuItem.Visible = false;
            this.zaznaczonyWydrukToolStripMenuItem.Click += new System.EventHandler(this.zaznaczonyWydrukToolStripMenuItem_Click);
            // 
            // dayViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 673);
            this.Controls.Add(this.splitContainer1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(740, 400);
            this.Name = "dayViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Podgląd wydruków";
            this.Load += new System.EventHandler(this.dayViewer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dayViewer_KeyDown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listaWydrukow)).EndInit();
            this.menuDrukowaniaKopii.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView listaWydrukow;
        private System.Windows.Forms.RichTextBox poleText;
        private System.Windows.Forms.Button bDukuj;
        private System.Windows.Forms.CheckBox cRaport;
        private System.Windows.Forms.CheckBox cNiefiskalne;
        private System.Windows.Forms.CheckBox cParagony;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button pPrintPDF;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button wydrukKopii;
        private System.Windows.Forms.Button bWeryfikacja;
        private System.Windows.Forms.ContextMenuStrip menuDrukowaniaKopii;
        private System.Windows.Forms.ToolStripMenuItem raportDobowyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wszystkieWydrukiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczoneParagonyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczonyWydrukToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewCheckBoxColumn anulowany;
        private System.Windows.Forms.DataGridViewCheckBoxColumn jestPozycjaAnulowana;
        private System.Windows.Forms.Button bTylkoAnulowane;
        private System.Windows.Forms.Button bPokazTylkoZPozycjami;
    }
}
