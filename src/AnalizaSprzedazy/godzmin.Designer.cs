using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace AnalizaSprzedazy
{
    public class godzmin : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.DateTimePicker time;

        public godzmin()
        {
            InitializeComponent();
        }

        public void ustaw(string lab, int h, int m)
        {
            label.Text = lab;
            time.Value = new DateTime(2013, 1, 1, h, m, 0);
        }

        public string czas()
        {
            return time.Value.Hour.ToString("00") + ":" + time.Value.Minute.ToString("00");
        }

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
            this.label = new System.Windows.Forms.Label();
            this.time = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(3, 5);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(17, 13);
            this.label.TabIndex = 0;
            this.label.Text = "xx";
            // 
            // time
            // 
            this.time.CustomFormat = "HH:mm";
            this.time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.time.Location = new System.Drawing.Point(35, 3);
            this.time.Name = "time";
            this.time.ShowUpDown = true;
            this.time.Size = new System.Drawing.Size(56, 20);
            this.time.TabIndex = 4;
            // 
            // godzmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.time);
            this.Controls.Add(this.label);
            this.Name = "godzmin";
            this.Size = new System.Drawing.Size(99, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
