/*
 * Modal "please wait" window with a text, a progress bar and a stop button. Form1.pokazSplash
 * shows it with ShowDialog on its own thread, and a polling thread closes it once koniec is true.
 * koniec is set either by Form1.zamknijSpl (work finished) or by the user: the "Przerwij" button,
 * Escape and Alt+F4 all only set koniec, which the working loops check to stop, and the poller
 * then closes the window. The window therefore never closes itself, so the poller's BeginInvoke
 * always finds a live handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public class Splash : Form
    {
        /// <summary>
        /// Set when the work is finished or the user pressed stop. The working loops read it as
        /// "cancelled", the poller in Form1.usun closes the window when it turns true.
        /// </summary>
        public bool koniec;

        /// <summary>
        /// The progress bar. Form1.ustawSplash sets its Maximum directly and logs Value and Maximum
        /// when an update fails.
        /// </summary>
        public ProgressBar progres;

        private Label lTekst;
        private Button pPrzerwij;

        public Splash()
        {
            InitializeComponent();
            Text = Lang.Analiza_sprzedazy;
            lTekst.Text = Lang.Czekaj;
            pPrzerwij.Text = Lang.Przerwij;
        }

        /// <summary>
        /// Replaces the text shown above the progress bar.
        /// </summary>
        public void setText(string s)
        {
            lTekst.Text = s;
            lTekst.Refresh();
        }

        /// <summary>
        /// Moves the progress bar to i. Values outside Minimum..Maximum are clamped, so a counter
        /// that runs one past the maximum just fills the bar.
        /// </summary>
        public void ustawProgres(int i)
        {
            if (i > progres.Maximum)
                i = progres.Maximum;
            if (i < progres.Minimum)
                i = progres.Minimum;
            progres.Value = i;
        }

        private void pPrzerwij_Click(object sender, EventArgs e)
        {
            koniec = true;
            pPrzerwij.Enabled = false;
            lTekst.Text = Lang.Czekaj;
        }

        /// <summary>
        /// A close asked for by the user (Alt+F4) only marks the work as stopped; the poller does
        /// the real close once it sees koniec.
        /// </summary>
        private void Splash_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!koniec && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                pPrzerwij_Click(sender, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            lTekst = new Label();
            progres = new ProgressBar();
            pPrzerwij = new Button();
            SuspendLayout();
            //
            // lTekst
            //
            lTekst.AutoEllipsis = true;
            lTekst.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 238);
            lTekst.Location = new Point(12, 12);
            lTekst.Name = "lTekst";
            lTekst.Size = new Size(370, 40);
            lTekst.TabIndex = 0;
            lTekst.Text = "Czekaj...";
            lTekst.TextAlign = ContentAlignment.MiddleCenter;
            //
            // progres
            //
            progres.Location = new Point(12, 60);
            progres.Maximum = 100;
            progres.Minimum = 0;
            progres.Name = "progres";
            progres.Size = new Size(370, 23);
            progres.Style = ProgressBarStyle.Continuous;
            progres.TabIndex = 1;
            //
            // pPrzerwij
            //
            pPrzerwij.Location = new Point(147, 95);
            pPrzerwij.Name = "pPrzerwij";
            pPrzerwij.Size = new Size(100, 25);
            pPrzerwij.TabIndex = 2;
            pPrzerwij.Text = "&Przerwij";
            pPrzerwij.UseVisualStyleBackColor = true;
            pPrzerwij.Click += new EventHandler(pPrzerwij_Click);
            //
            // Splash
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = pPrzerwij;
            ClientSize = new Size(394, 132);
            ControlBox = false;
            Controls.Add(pPrzerwij);
            Controls.Add(progres);
            Controls.Add(lTekst);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Splash";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Analiza sprzedaży";
            FormClosing += new FormClosingEventHandler(Splash_FormClosing);
            ResumeLayout(false);
        }
    }
}
