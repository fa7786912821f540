using System;

namespace AnalizaSprzedazy
{
    partial class oknoZwrotow
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.daneOpakowan = new System.Windows.Forms.DataGridView();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.raport = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iloscsp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wartoscso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosczw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wartosczw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pIdzDo = new System.Windows.Forms.Button();
            this.pZamknij = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.daneOpakowan)).BeginInit();
            this.SuspendLayout();
            // 
            // daneOpakowan
            // 
            this.daneOpakowan.AllowUserToAddRows = false;
            this.daneOpakowan.AllowUserToDeleteRows = false;
            this.daneOpakowan.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.daneOpakowan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.daneOpakowan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.data,
            this.raport,
            this.iloscsp,
            this.wartoscso,
            this.ilosczw,
            this.wartosczw,
            this.numer});
            this.daneOpakowan.Dock = System.Windows.Forms.DockStyle.Top;
            this.daneOpakowan.Location = new System.Drawing.Point(0, 0);
            this.daneOpakowan.Name = "daneOpakowan";
            this.daneOpakowan.RowHeadersVisible = false;
            this.daneOpakowan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.daneOpakowan.Size = new System.Drawing.Size(513, 212);
            this.daneOpakowan.TabIndex = 0;
            this.daneOpakowan.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.daneOpakowan_CellDoubleClick);
            this.daneOpakowan.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.daneOpakowan_SortCompare);
            // 
            // data
            // 
            this.data.HeaderText = "Data raportu";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            // 
            // raport
            // 
            this.raport.HeaderText = "Numer raportu";
            this.raport.Name = "raport";
            this.raport.ReadOnly = true;
            // 
            // iloscsp
            // 
            this.iloscsp.HeaderText = "Ilość sprzedana";
            this.iloscsp.Name = "iloscsp";
            this.iloscsp.ReadOnly = true;
            // 
            // wartoscso
            // 
            this.wartoscso.HeaderText = "Wartość sprzedaży";
            this.wartoscso.Name = "wartoscso";
            this.wartoscso.ReadOnly = true;
            // 
            // ilosczw
            // 
            this.ilosczw.HeaderText = "Ilość zwrócona";
            this.ilosczw.Name = "ilosczw";
            this.ilosczw.ReadOnly = true;
            // 
            // wartosczw
            // 
            this.wartosczw.HeaderText = "Wartość zwrotów";
            this.wartosczw.Name = "wartosczw";
            this.wartosczw.ReadOnly = true;
            // 
            // numer
            // 
            this.numer.HeaderText = "kolejnyNumer";
            this.numer.Name = "numer";
            this.numer.ReadOnly = true;
            this.numer.Visible = false;
            // 
            // pIdzDo
            // 
            this.pIdzDo.Location = new System.Drawing.Point(75, 224);
            this.pIdzDo.Name = "pIdzDo";
            this.pIdzDo.Size = new System.Drawing.Size(96, 23);
            this.pIdzDo.TabIndex = 1;
            this.pIdzDo.Text = "&Idź do raportu";
            this.pIdzDo.UseVisualStyleBackColor = true;
            this.pIdzDo.Click += new System.EventHandler(this.pIdzDo_Click);
            // 
            // pZamknij
            // 
            this.pZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pZamknij.Location = new System.Drawing.Point(304, 224);
            this.pZamknij.Name = "pZamknij";
            this.pZamknij.Size = new System.Drawing.Size(75, 23);
            this.pZamknij.TabIndex = 2;
            this.pZamknij.Text = "&Zamknij";
            this.pZamknij.UseVisualStyleBackColor = true;
            this.pZamknij.Click += new System.EventHandler(this.pZamknij_Click);
            // 
            // oknoZwrotow
            // 
            this.AcceptButton = this.pIdzDo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pZamknij;
            this.ClientSize = new System.Drawing.Size(513, 266);
            this.Controls.Add(this.pZamknij);
            this.Controls.Add(this.pIdzDo);
            this.Controls.Add(this.daneOpakowan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoZwrotow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zwrot i sprzedaż dla opakowania ";
            ((System.ComponentModel.ISupportInitialize)(this.daneOpakowan)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView daneOpakowan;
        private System.Windows.Forms.Button pIdzDo;
        private System.Windows.Forms.Button pZamknij;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn raport;
        private System.Windows.Forms.DataGridViewTextBoxColumn iloscsp;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartoscso;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosczw;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosczw;
        private System.Windows.Forms.DataGridViewTextBoxColumn numer;
        private const int kolumnaData = 0;
        private const int kolumnaNumer = 1;
        private const int kolumnaIloscSp = 2;
        private const int kolumnaWartoscSp = 3;
        private const int kolumnaIloscZw = 4;
        private const int kolumnaWartoscZw = 5;
        private const int kolumnaKolejnyNumer = 6;
        public String wybranyWiersz;
    }
}
