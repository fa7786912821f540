using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public class itemPriceForm : System.Windows.Forms.Form
    {
        public int cena;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bZapisz;
        private System.Windows.Forms.Button bAnuluj;
        private System.Windows.Forms.RadioButton rCena0;
        private System.Windows.Forms.RadioButton rCenaOstatnia;

        public itemPriceForm()
        {
            InitializeComponent();
            Text = Lang.Eksport_do_pliku_towarytxt;
            rCena0.Text = Lang.Cena_;
            rCenaOstatnia.Text = Lang.Cena_ostatnia;
            bAnuluj.Text = Lang.__Anuluj;
            bZapisz.Text = Lang.Zapisz;
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            if (rCena0.Checked)
                cena = 0;
            else
                cena = 1;
            DialogResult = DialogResult.OK;
        }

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
            this.bZapisz = new System.Windows.Forms.Button();
            this.bAnuluj = new System.Windows.Forms.Button();
            this.rCena0 = new System.Windows.Forms.RadioButton();
            this.rCenaOstatnia = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // bZapisz
            // 
            this.bZapisz.Location = new System.Drawing.Point(59, 79);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Size = new System.Drawing.Size(75, 23);
            this.bZapisz.TabIndex = 0;
            this.bZapisz.Text = "&Zapisz";
            this.bZapisz.UseVisualStyleBackColor = true;
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // bAnuluj
            // 
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Location = new System.Drawing.Point(225, 79);
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Size = new System.Drawing.Size(75, 23);
            this.bAnuluj.TabIndex = 1;
            this.bAnuluj.Text = "&Anuluj";
            this.bAnuluj.UseVisualStyleBackColor = true;
            // 
            // rCena0
            // 
            this.rCena0.AutoSize = true;
            this.rCena0.Checked = true;
            this.rCena0.Location = new System.Drawing.Point(49, 32);
            this.rCena0.Name = "rCena0";
            this.rCena0.Size = new System.Drawing.Size(74, 17);
            this.rCena0.TabIndex = 2;
            this.rCena0.TabStop = true;
            this.rCena0.Text = "&Cena 0,00";
            this.rCena0.UseVisualStyleBackColor = true;
            // 
            // rCenaOstatnia
            // 
            this.rCenaOstatnia.AutoSize = true;
            this.rCenaOstatnia.Location = new System.Drawing.Point(192, 32);
            this.rCenaOstatnia.Name = "rCenaOstatnia";
            this.rCenaOstatnia.Size = new System.Drawing.Size(90, 17);
            this.rCenaOstatnia.TabIndex = 3;
            this.rCenaOstatnia.Text = "Cena &ostatnia";
            this.rCenaOstatnia.UseVisualStyleBackColor = true;
            // 
            // itemPriceForm
            // 
            this.AcceptButton = this.bZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(359, 135);
            this.ControlBox = false;
            this.Controls.Add(this.rCenaOstatnia);
            this.Controls.Add(this.rCena0);
            this.Controls.Add(this.bAnuluj);
            this.Controls.Add(this.bZapisz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "itemPriceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eksport do pliku towary.txt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
