namespace WindowsFormsApplication1
{
partial class oknoFiltrPodgladu
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.DataGridView poleInfo;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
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
            this.poleInfo = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.poleInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // poleInfo
            // 
            this.poleInfo.AllowUserToAddRows = false;
            this.poleInfo.AllowUserToDeleteRows = false;
            this.poleInfo.AllowUserToOrderColumns = true;
            this.poleInfo.AllowUserToResizeRows = false;
            this.poleInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.poleInfo.ColumnHeadersVisible = false;
            this.poleInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.poleInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.poleInfo.Location = new System.Drawing.Point(0, 0);
            this.poleInfo.Name = "poleInfo";
            this.poleInfo.ReadOnly = true;
            this.poleInfo.RowHeadersVisible = false;
            this.poleInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.poleInfo.ShowRowErrors = false;
            this.poleInfo.Size = new System.Drawing.Size(337, 94);
            this.poleInfo.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // oknoFiltrPodgladu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 94);
            this.ControlBox = false;
            this.Controls.Add(this.poleInfo);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoFiltrPodgladu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Filtr podglądu";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.oknoFiltrPodgladu_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.oknoFiltrPodgladu_FormClosing);
            this.Load += new System.EventHandler(this.oknoFiltrPodgladu_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.oknoFiltrPodgladu_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.poleInfo)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion
    
}
}
