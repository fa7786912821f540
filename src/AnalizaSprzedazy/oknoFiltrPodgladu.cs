/*
 * Shows tab-separated lines from the constructor as rows of a read-only two-column grid in a
 * topmost window. On load it restores the position and size saved through rejestr under
 * filterWindowLocation and filterWindowSize. On closing it writes both back as "a|b" strings, so
 * both handlers must keep that format.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoFiltrPodgladu : Form
    {

        public oknoFiltrPodgladu(string s)
        {
            InitializeComponent();
            this.Text = Lang._Filtr_podgladu;
            poleInfo.Rows.Clear();
            // Each newline-separated line becomes a row only if it contains a tab, so "Kasa\t2"
            // adds a row and an empty trailing line adds none.
            string[] tablica = s.Split('\n');
            foreach (string linia in tablica)
            {
                string[] pole = linia.Split('\t');
                if (pole.Length > 1)
                    poleInfo.Rows.Add((object[])pole);
            }
        }

        private void oknoFiltrPodgladu_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Returning true lets the window appear without taking focus from the form behind it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void oknoFiltrPodgladu_Load(object sender, EventArgs e)
        {
            string s = rejestr.odczytRejestru("filterWindowLocation");
            string s1 = rejestr.odczytRejestru("filterWindowSize");
            // A missing value, a wrong part count or a failed parse keeps the designer's value;
            // "120|40" places the window at x 120, y 40.
            if (s != null)
            {
                string[] wspolrzedne = s.Split('|');
                int x, y;
                if (wspolrzedne.Length == 2)
                    if (int.TryParse(wspolrzedne[0], out x) &&
                    int.TryParse(wspolrzedne[1], out y))
                    {
                        this.Location = new System.Drawing.Point(x, y);
                    }
            }
            if (s1 != null)
            {
                string[] wymiary = s1.Split('|');
                int width, height;
                if (wymiary.Length == 2)
                    if (int.TryParse(wymiary[0], out width) &&
                    int.TryParse(wymiary[1], out height))
                    {
                        this.Size = new System.Drawing.Size(width, height);
                    }
            }
        }

        private void oknoFiltrPodgladu_FormClosing(object sender, FormClosingEventArgs e)
        {
            string s = this.Location.X + "|" + this.Location.Y;
            rejestr.zapisRejestru("filterWindowLocation", s);
            string s1 = this.Size.Width + "|" + this.Size.Height;
            rejestr.zapisRejestru("filterWindowSize", s1);
        }

        private void oknoFiltrPodgladu_Activated(object sender, EventArgs e)
        {

        }
    }
}
