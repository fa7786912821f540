namespace AnalizaSprzedazy
{
    partial class verifyForm
    {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// This method is required for Windows Forms designer support.
        /// Do not use the code editor to modify the contents of this method.
        private void InitializeComponent()
        {
            this.doby = new System.Windows.Forms.DataGridView();
            this.doba = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bOK = new System.Windows.Forms.Button();
            this.bWeryfikuj = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.doby)).BeginInit();
            this.SuspendLayout();
            // 
            // doby
            // 
            this.doby.AllowUserToAddRows = false;
            this.doby.AllowUserToDeleteRows = false;
            this.doby.AllowUserToOrderColumns = true;
            this.doby.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.doby.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.doby.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.doba,
            this.Stan});
            this.doby.Location = new System.Drawing.Point(0, 0);
            this.doby.MultiSelect = false;
            this.doby.Name = "doby";
            this.doby.ReadOnly = true;
            this.doby.RowHeadersVisible = false;
            this.doby.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.doby.ShowCellErrors = false;
            this.doby.ShowCellToolTips = false;
            this.doby.ShowEditingIcon = false;
            this.doby.ShowRowErrors = false;
            this.doby.Size = new System.Drawing.Size(350, 331);
            this.doby.TabIndex = 0;
            // 
            // doba
            // 
            this.doba.HeaderText = "Numer doby";
            this.doba.Name = "doba";
            this.doba.ReadOnly = true;
            this.doba.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Stan
            // 
            this.Stan.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Stan.HeaderText = "Stan weryfikacji";
            this.Stan.Name = "Stan";
            this.Stan.ReadOnly = true;
            this.Stan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bOK
            // 
            this.bOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bOK.Location = new System.Drawing.Point(252, 342);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "&Zamknij";
            this.bOK.UseVisualStyleBackColor = true;
            // 
            // bWeryfikuj
            // 
            this.bWeryfikuj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bWeryfikuj.Location = new System.Drawing.Point(50, 342);
            this.bWeryfikuj.Name = "bWeryfikuj";
            this.bWeryfikuj.Size = new System.Drawing.Size(75, 23);
            this.bWeryfikuj.TabIndex = 2;
            this.bWeryfikuj.Text = "&Weryfikuj";
            this.bWeryfikuj.UseVisualStyleBackColor = true;
            this.bWeryfikuj.Click += new System.EventHandler(this.bWeryfikuj_Click);
            // 
            // verifyForm
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bOK;
            this.ClientSize = new System.Drawing.Size(350, 373);
            this.ControlBox = false;
            this.Controls.Add(this.bWeryfikuj);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.doby);
            this.MinimumSize = new System.Drawing.Size(366, 411);
            this.Name = "verifyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Weryfikacja danych";
            this.Load += new System.EventHandler(this.verifyForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doby)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView doby;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bWeryfikuj;
        private System.Windows.Forms.DataGridViewTextBoxColumn doba;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stan;

    }
}
