namespace AnalizaSprzedazy
{
    partial class wydruki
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wydruki));
            this.labelTytul = new System.Windows.Forms.Label();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mKopiujParagon = new System.Windows.Forms.ToolStripMenuItem();
            this.mKopiujZaznaczenie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.drukujMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszDoPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.zaznaczWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pOK = new System.Windows.Forms.Button();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.pwPrawo = new System.Windows.Forms.Button();
            this.pwLewo = new System.Windows.Forms.Button();
            this.pPierwszy = new System.Windows.Forms.Button();
            this.pOstatni = new System.Windows.Forms.Button();
            this.tip = new System.Windows.Forms.ToolTip(this.components);
            this.poleText = new System.Windows.Forms.RichTextBox();
            this.menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTytul
            // 
            this.labelTytul.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTytul.AutoSize = true;
            this.labelTytul.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTytul.Location = new System.Drawing.Point(135, 15);
            this.labelTytul.Name = "labelTytul";
            this.labelTytul.Size = new System.Drawing.Size(64, 16);
            this.labelTytul.TabIndex = 0;
            this.labelTytul.Text = "Wydruki";
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mKopiujParagon,
            this.mKopiujZaznaczenie,
            this.toolStripMenuItem1,
            this.drukujMenuItem,
            this.zapiszDoPDFToolStripMenuItem,
            this.toolStripMenuItem2,
            this.zaznaczWszystkoToolStripMenuItem});
            this.menu.Name = "menu";
            this.menu.Size = new System.Drawing.Size(307, 148);
            // 
            // mKopiujParagon
            // 
            this.mKopiujParagon.Name = "mKopiujParagon";
            this.mKopiujParagon.ShortcutKeyDisplayString = "";
            this.mKopiujParagon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mKopiujParagon.Size = new System.Drawing.Size(306, 22);
            this.mKopiujParagon.Text = "Kopiuj do schowka cały wydruk";
            this.mKopiujParagon.Click += new System.EventHandler(this.mKopiujParagon_Click);
            // 
            // mKopiujZaznaczenie
            // 
            this.mKopiujZaznaczenie.Enabled = false;
            this.mKopiujZaznaczenie.Name = "mKopiujZaznaczenie";
            this.mKopiujZaznaczenie.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.mKopiujZaznaczenie.Size = new System.Drawing.Size(306, 22);
            this.mKopiujZaznaczenie.Text = "Kopiuj do schowka zaznaczony tekst";
            this.mKopiujZaznaczenie.Click += new System.EventHandler(this.mKopiujZaznaczenie_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(303, 6);
            // 
            // drukujMenuItem
            // 
            this.drukujMenuItem.Name = "drukujMenuItem";
            this.drukujMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.P)));
            this.drukujMenuItem.Size = new System.Drawing.Size(306, 22);
            this.drukujMenuItem.Text = "Drukuj";
            this.drukujMenuItem.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // zapiszDoPDFToolStripMenuItem
            // 
            this.zapiszDoPDFToolStripMenuItem.Name = "zapiszDoPDFToolStripMenuItem";
            this.zapiszDoPDFToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.zapiszDoPDFToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.zapiszDoPDFToolStripMenuItem.Text = "Zapisz wydruk do pliku PDF";
            this.zapiszDoPDFToolStripMenuItem.Click += new System.EventHandler(this.zapiszDoPDFToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(303, 6);
            // 
            // zaznaczWszystkoToolStripMenuItem
            // 
            this.zaznaczWszystkoToolStripMenuItem.Name = "zaznaczWszystkoToolStripMenuItem";
            this.zaznaczWszystkoToolStripMenuItem.ShortcutKeyDisplayString = "Szara *";
            this.zaznaczWszystkoToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.zaznaczWszystkoToolStripMenuItem.Text = "Zaznacz wszystko";
            this.zaznaczWszystkoToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWszystkoToolStripMenuItem_Click);
            // 
            // pOK
            // 
            this.pOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pOK.Location = new System.Drawing.Point(138, 426);
            this.pOK.Name = "pOK";
            this.pOK.Size = new System.Drawing.Size(75, 23);
            this.pOK.TabIndex = 4;
            this.pOK.Text = "&OK";
            this.pOK.UseVisualStyleBackColor = true;
            this.pOK.Click += new System.EventHandler(this.pOK_Click);
            // 
            // sfd
            // 
            this.sfd.Filter = "\"Adobe Acrobat PDF (*.pdf)|*.pdf\"";
            // 
            // pwPrawo
            // 
            this.pwPrawo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pwPrawo.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalka_w_prawo;
            this.pwPrawo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pwPrawo.Enabled = false;
            this.pwPrawo.FlatAppearance.BorderSize = 0;
            this.pwPrawo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pwPrawo.Location = new System.Drawing.Point(258, 12);
            this.pwPrawo.Name = "pwPrawo";
            this.pwPrawo.Size = new System.Drawing.Size(30, 23);
            this.pwPrawo.TabIndex = 2;
            this.pwPrawo.UseVisualStyleBackColor = true;
            this.pwPrawo.Click += new System.EventHandler(this.pwPrawo_Click);
            // 
            // pwLewo
            // 
            this.pwLewo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pwLewo.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalka_w_lewo;
            this.pwLewo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pwLewo.Enabled = false;
            this.pwLewo.FlatAppearance.BorderSize = 0;
            this.pwLewo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pwLewo.Location = new System.Drawing.Point(72, 12);
            this.pwLewo.Name = "pwLewo";
            this.pwLewo.Size = new System.Drawing.Size(30, 23);
            this.pwLewo.TabIndex = 1;
            this.pwLewo.UseVisualStyleBackColor = true;
            this.pwLewo.Click += new System.EventHandler(this.pwLewo_Click);
            // 
            // pPierwszy
            // 
            this.pPierwszy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pPierwszy.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalkap;
            this.pPierwszy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pPierwszy.Enabled = false;
            this.pPierwszy.FlatAppearance.BorderSize = 0;
            this.pPierwszy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pPierwszy.Location = new System.Drawing.Point(12, 12);
            this.pPierwszy.Name = "pPierwszy";
            this.pPierwszy.Size = new System.Drawing.Size(30, 23);
            this.pPierwszy.TabIndex = 5;
            this.pPierwszy.UseVisualStyleBackColor = true;
            this.pPierwszy.Click += new System.EventHandler(this.pPierwszy_Click);
            // 
            // pOstatni
            // 
            this.pOstatni.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pOstatni.BackgroundImage = global::AnalizaSprzedazy.Properties.Resources.strzalkak;
            this.pOstatni.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pOstatni.Enabled = false;
            this.pOstatni.FlatAppearance.BorderSize = 0;
            this.pOstatni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pOstatni.Location = new System.Drawing.Point(315, 12);
            this.pOstatni.Name = "pOstatni";
            this.pOstatni.Size = new System.Drawing.Size(30, 23);
            this.pOstatni.TabIndex = 6;
            this.pOstatni.UseVisualStyleBackColor = true;
            this.pOstatni.Click += new System.EventHandler(this.pOstatni_Click);
            // 
            // poleText
            // 
            this.poleText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.poleText.ContextMenuStrip = this.menu;
            this.poleText.DetectUrls = false;
            this.poleText.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.poleText.Location = new System.Drawing.Point(1, 41);
            this.poleText.Name = "poleText";
            this.poleText.ReadOnly = true;
            this.poleText.Size = new System.Drawing.Size(364, 365);
            this.poleText.TabIndex = 3;
            this.poleText.Text = "";
            this.poleText.WordWrap = false;
            this.poleText.SelectionChanged += new System.EventHandler(this.poleText_SelectionChanged);
            this.poleText.TextChanged += new System.EventHandler(this.poleText_TextChanged);
            // 
            // wydruki
            // 
            this.AcceptButton = this.pOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pOK;
            this.ClientSize = new System.Drawing.Size(366, 461);
            this.Controls.Add(this.pOstatni);
            this.Controls.Add(this.pPierwszy);
            this.Controls.Add(this.pOK);
            this.Controls.Add(this.poleText);
            this.Controls.Add(this.pwPrawo);
            this.Controls.Add(this.labelTytul);
            this.Controls.Add(this.pwLewo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "wydruki";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wydruk";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.wydruki_KeyDown);
            this.menu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelTytul;
        private System.Windows.Forms.Button pwLewo;
        private System.Windows.Forms.Button pwPrawo;
        private System.Windows.Forms.RichTextBox poleText;
        private System.Windows.Forms.Button pOK;
        private System.Windows.Forms.ContextMenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem mKopiujParagon;
        private System.Windows.Forms.ToolStripMenuItem mKopiujZaznaczenie;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem zapiszDoPDFToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.Button pPierwszy;
        private System.Windows.Forms.Button pOstatni;
        private System.Windows.Forms.ToolTip tip;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWszystkoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drukujMenuItem;
    }
}
