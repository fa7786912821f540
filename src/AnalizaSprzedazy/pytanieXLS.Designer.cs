namespace AnalizaSprzedazy
{
    partial class pytanieXLS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pytanieXLS));
            this.pOK = new System.Windows.Forms.Button();
            this.pAnuluj = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rOpakowania = new System.Windows.Forms.RadioButton();
            this.rLaczna = new System.Windows.Forms.RadioButton();
            this.rZwrot = new System.Windows.Forms.RadioButton();
            this.rWszystkie = new System.Windows.Forms.RadioButton();
            this.rWybrany = new System.Windows.Forms.RadioButton();
            this.rLinieDoby = new System.Windows.Forms.RadioButton();
            this.rLinieDzienPoDniu = new System.Windows.Forms.RadioButton();
            this.rLinieLacznie = new System.Windows.Forms.RadioButton();
            this.rUslugiDoby = new System.Windows.Forms.RadioButton();
            this.rUslugiDzienPoDniu = new System.Windows.Forms.RadioButton();
            this.rUslugiLacznie = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cKomentarz = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pOK
            // 
            this.pOK.Location = new System.Drawing.Point(12, 444);
            this.pOK.Name = "pOK";
            this.pOK.Size = new System.Drawing.Size(75, 23);
            this.pOK.TabIndex = 10;
            this.pOK.Text = "&OK";
            this.pOK.UseVisualStyleBackColor = true;
            this.pOK.Click += new System.EventHandler(this.pOK_Click);
            // 
            // pAnuluj
            // 
            this.pAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pAnuluj.Location = new System.Drawing.Point(153, 444);
            this.pAnuluj.Name = "pAnuluj";
            this.pAnuluj.Size = new System.Drawing.Size(75, 23);
            this.pAnuluj.TabIndex = 11;
            this.pAnuluj.Text = "&Anuluj";
            this.pAnuluj.UseVisualStyleBackColor = true;
            this.pAnuluj.Click += new System.EventHandler(this.pAnuluj_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(20, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "Zapis danych do ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rUslugiLacznie);
            this.panel1.Controls.Add(this.rUslugiDzienPoDniu);
            this.panel1.Controls.Add(this.rUslugiDoby);
            this.panel1.Controls.Add(this.rLinieLacznie);
            this.panel1.Controls.Add(this.rLinieDzienPoDniu);
            this.panel1.Controls.Add(this.rLinieDoby);
            this.panel1.Controls.Add(this.rOpakowania);
            this.panel1.Controls.Add(this.rLaczna);
            this.panel1.Controls.Add(this.rZwrot);
            this.panel1.Controls.Add(this.rWszystkie);
            this.panel1.Controls.Add(this.rWybrany);
            this.panel1.Location = new System.Drawing.Point(12, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(219, 370);
            this.panel1.TabIndex = 3;
            // 
            // rOpakowania
            // 
            this.rOpakowania.AutoSize = true;
            this.rOpakowania.Location = new System.Drawing.Point(25, 144);
            this.rOpakowania.Name = "rOpakowania";
            this.rOpakowania.Size = new System.Drawing.Size(163, 17);
            this.rOpakowania.TabIndex = 4;
            this.rOpakowania.Text = "Opa&kowania zwrotne łącznie";
            this.rOpakowania.UseVisualStyleBackColor = true;
            this.rOpakowania.MouseHover += new System.EventHandler(this.rOpakowania_MouseHover);
            // 
            // rLinieDoby
            // 
            this.rLinieDoby.AutoSize = true;
            this.rLinieDoby.Location = new System.Drawing.Point(25, 177);
            this.rLinieDoby.Name = "rLinieDoby";
            this.rLinieDoby.TabIndex = 5;
            this.rLinieDoby.UseVisualStyleBackColor = true;
            // 
            // rLinieDzienPoDniu
            // 
            this.rLinieDzienPoDniu.AutoSize = true;
            this.rLinieDzienPoDniu.Location = new System.Drawing.Point(25, 210);
            this.rLinieDzienPoDniu.Name = "rLinieDzienPoDniu";
            this.rLinieDzienPoDniu.TabIndex = 6;
            this.rLinieDzienPoDniu.UseVisualStyleBackColor = true;
            // 
            // rLinieLacznie
            // 
            this.rLinieLacznie.AutoSize = true;
            this.rLinieLacznie.Location = new System.Drawing.Point(25, 243);
            this.rLinieLacznie.Name = "rLinieLacznie";
            this.rLinieLacznie.TabIndex = 7;
            this.rLinieLacznie.UseVisualStyleBackColor = true;
            // 
            // rUslugiDoby
            // 
            this.rUslugiDoby.AutoSize = true;
            this.rUslugiDoby.Location = new System.Drawing.Point(25, 276);
            this.rUslugiDoby.Name = "rUslugiDoby";
            this.rUslugiDoby.TabIndex = 8;
            this.rUslugiDoby.UseVisualStyleBackColor = true;
            // 
            // rUslugiDzienPoDniu
            // 
            this.rUslugiDzienPoDniu.AutoSize = true;
            this.rUslugiDzienPoDniu.Location = new System.Drawing.Point(25, 309);
            this.rUslugiDzienPoDniu.Name = "rUslugiDzienPoDniu";
            this.rUslugiDzienPoDniu.TabIndex = 9;
            this.rUslugiDzienPoDniu.UseVisualStyleBackColor = true;
            // 
            // rUslugiLacznie
            // 
            this.rUslugiLacznie.AutoSize = true;
            this.rUslugiLacznie.Location = new System.Drawing.Point(25, 342);
            this.rUslugiLacznie.Name = "rUslugiLacznie";
            this.rUslugiLacznie.TabIndex = 10;
            this.rUslugiLacznie.UseVisualStyleBackColor = true;
            // 
            // rLaczna
            // 
            this.rLaczna.AutoSize = true;
            this.rLaczna.Location = new System.Drawing.Point(25, 76);
            this.rLaczna.Name = "rLaczna";
            this.rLaczna.Size = new System.Drawing.Size(119, 17);
            this.rLaczna.TabIndex = 2;
            this.rLaczna.Text = "Sp&rzedaż całkowita";
            this.rLaczna.UseVisualStyleBackColor = true;
            this.rLaczna.MouseHover += new System.EventHandler(this.rLaczna_MouseHover);
            // 
            // rZwrot
            // 
            this.rZwrot.AutoSize = true;
            this.rZwrot.Location = new System.Drawing.Point(25, 109);
            this.rZwrot.Name = "rZwrot";
            this.rZwrot.Size = new System.Drawing.Size(191, 17);
            this.rZwrot.TabIndex = 3;
            this.rZwrot.Text = "Opakowania &zwrotne dzień po dniu";
            this.rZwrot.UseVisualStyleBackColor = true;
            this.rZwrot.MouseHover += new System.EventHandler(this.rZwrot_MouseHover);
            // 
            // rWszystkie
            // 
            this.rWszystkie.AutoSize = true;
            this.rWszystkie.Location = new System.Drawing.Point(25, 42);
            this.rWszystkie.Name = "rWszystkie";
            this.rWszystkie.Size = new System.Drawing.Size(135, 17);
            this.rWszystkie.TabIndex = 1;
            this.rWszystkie.Text = "&Sprzedaż dzień po dniu";
            this.rWszystkie.UseVisualStyleBackColor = true;
            this.rWszystkie.MouseHover += new System.EventHandler(this.rWszystkie_MouseHover);
            // 
            // rWybrany
            // 
            this.rWybrany.AutoSize = true;
            this.rWybrany.Checked = true;
            this.rWybrany.Location = new System.Drawing.Point(25, 10);
            this.rWybrany.Name = "rWybrany";
            this.rWybrany.Size = new System.Drawing.Size(95, 17);
            this.rWybrany.TabIndex = 0;
            this.rWybrany.TabStop = true;
            this.rWybrany.Text = "Wybrany &dzień";
            this.rWybrany.UseVisualStyleBackColor = true;
            this.rWybrany.MouseHover += new System.EventHandler(this.rWybrany_MouseHover);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Informacja";
            // 
            // cKomentarz
            // 
            this.cKomentarz.AutoSize = true;
            this.cKomentarz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cKomentarz.Location = new System.Drawing.Point(37, 406);
            this.cKomentarz.Name = "cKomentarz";
            this.cKomentarz.Size = new System.Drawing.Size(171, 18);
            this.cKomentarz.TabIndex = 5;
            this.cKomentarz.Text = "Doda&j komentarz do eksportu";
            this.cKomentarz.UseVisualStyleBackColor = true;
            this.cKomentarz.CheckedChanged += new System.EventHandler(this.cKomentarz_CheckedChanged);
            // 
            // pytanieXLS
            // 
            this.AcceptButton = this.pOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pAnuluj;
            this.ClientSize = new System.Drawing.Size(248, 491);
            this.Controls.Add(this.cKomentarz);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pAnuluj);
            this.Controls.Add(this.pOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "pytanieXLS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zapis do pliku ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pytanieXLS_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button pOK;
        private System.Windows.Forms.Button pAnuluj;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rWszystkie;
        private System.Windows.Forms.RadioButton rWybrany;
        private System.Windows.Forms.RadioButton rZwrot;
        private System.Windows.Forms.RadioButton rLaczna;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RadioButton rOpakowania;
        private System.Windows.Forms.CheckBox cKomentarz;
        private System.Windows.Forms.RadioButton rLinieDoby;
        private System.Windows.Forms.RadioButton rLinieDzienPoDniu;
        private System.Windows.Forms.RadioButton rLinieLacznie;
        private System.Windows.Forms.RadioButton rUslugiDoby;
        private System.Windows.Forms.RadioButton rUslugiDzienPoDniu;
        private System.Windows.Forms.RadioButton rUslugiLacznie;
    }
}
