/*
 * Bar chart window: one bar per value, labelled with the matching description (an hour, a day, a
 * product name), with the title on top, a value scale on the left and the value over each bar.
 * Everything is drawn in OnPaint with System.Drawing (Mono's DataVisualization chart is not
 * usable), and the layout is recomputed on every resize. When the category labels do not fit
 * side by side they are turned vertical and, if still too dense, only every n-th is written; the
 * values over the bars are turned vertical or left out the same way. Hovering a bar shows its
 * description and value in a tooltip, so nothing is lost when labels are left out. Negative
 * values are drawn downwards from the zero line. Escape closes the window.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public class Wykres : Form
    {
        private readonly string[] opisy;
        private readonly double[] wartosci;
        private readonly string tytul;

        private Font czcionkaTytulu;
        private Font czcionkaOpisow;
        private Font czcionkaWartosci;
        private ToolTip podpowiedz;
        private StringFormat sfTytul, sfSrodek, sfOs, sfPion, sfOpis;

        // Geometry of the last paint, used to find the bar under the mouse.
        private RectangleF obszarWykresu = RectangleF.Empty;
        private float szerokoscSlotu;
        private int podswietlony = -1;

        const int margines = 10;
        const float maksDlugoscOpisu = 220f;

        /// <summary>
        /// opisy[i] labels wartosci[i]. The number of bars is wartosci.Length; missing descriptions
        /// are shown empty and extra ones are ignored.
        /// </summary>
        public Wykres(string[] opisy, double[] wartosci, string tytul)
        {
            this.opisy = opisy ?? new string[0];
            this.wartosci = wartosci ?? new double[0];
            this.tytul = tytul ?? "";

            InitializeComponent();
            Text = this.tytul;
            czcionkaTytulu = new Font(Font.FontFamily, 12f, FontStyle.Bold);
            czcionkaOpisow = new Font(Font.FontFamily, 8.25f, FontStyle.Regular);
            czcionkaWartosci = new Font(Font.FontFamily, 7.5f, FontStyle.Regular);

            sfTytul = new StringFormat();
            sfTytul.Alignment = StringAlignment.Center;
            sfTytul.LineAlignment = StringAlignment.Near;
            sfSrodek = new StringFormat(StringFormatFlags.NoWrap);
            sfSrodek.Alignment = StringAlignment.Center;
            sfSrodek.LineAlignment = StringAlignment.Center;
            sfOs = new StringFormat(StringFormatFlags.NoWrap);
            sfOs.Alignment = StringAlignment.Far;
            sfOs.LineAlignment = StringAlignment.Center;
            sfPion = new StringFormat(StringFormatFlags.NoWrap);
            sfPion.Alignment = StringAlignment.Near;
            sfPion.LineAlignment = StringAlignment.Center;
            sfOpis = new StringFormat(StringFormatFlags.NoWrap);
            sfOpis.LineAlignment = StringAlignment.Center;
        }

        private string opis(int i)
        {
            return i < opisy.Length && opisy[i] != null ? opisy[i] : "";
        }

        private static double wartosc(double v)
        {
            return double.IsNaN(v) || double.IsInfinity(v) ? 0.0 : v;
        }

        /// <summary>
        /// Cuts s so that it fits in maks pixels, ending it with "…". Done here rather than with
        /// StringTrimming, which Mono does not apply to rotated text.
        /// </summary>
        private static string skroc(Graphics g, string s, Font f, float maks)
        {
            if (g.MeasureString(s, f).Width <= maks)
                return s;
            int dl = s.Length;
            while (dl > 0 && g.MeasureString(s.Substring(0, dl) + "…", f).Width > maks)
                dl--;
            return dl > 0 ? s.Substring(0, dl).TrimEnd() + "…" : "";
        }

        private static string tekstWartosci(double v)
        {
            return wartosc(v).ToString("#,0.##");
        }

        /// <summary>
        /// Rounds a raw step up to 1, 2 or 5 times a power of ten, e.g. 0.37 -> 0.5, 180 -> 200.
        /// </summary>
        private static double ladnyKrok(double surowy)
        {
            if (surowy <= 0 || double.IsNaN(surowy) || double.IsInfinity(surowy))
                return 1.0;
            double potega = Math.Pow(10, Math.Floor(Math.Log10(surowy)));
            double f = surowy / potega;
            double nf;
            if (f <= 1) nf = 1;
            else if (f <= 2) nf = 2;
            else if (f <= 5) nf = 5;
            else nf = 10;
            return nf * potega;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            obszarWykresu = RectangleF.Empty;

            float szer = ClientSize.Width;
            float wys = ClientSize.Height;
            if (szer < 4 * margines || wys < 4 * margines)
                return;

            // Title, wrapped to the window width.
            SizeF rozmiarTytulu = g.MeasureString(tytul, czcionkaTytulu, (int)(szer - 2 * margines), sfTytul);
            g.DrawString(tytul, czcionkaTytulu, Brushes.Black,
                new RectangleF(margines, margines, szer - 2 * margines, rozmiarTytulu.Height + 2), sfTytul);
            float gora = margines + rozmiarTytulu.Height + margines;

            int n = wartosci.Length;
            if (n == 0)
            {
                g.DrawString(Lang.Brak_danych, czcionkaOpisow, Brushes.Black,
                    new RectangleF(0, gora, szer, Math.Max(1, wys - gora)), sfSrodek);
                return;
            }

            // Value range always includes zero, so every bar starts at the zero line.
            double min = 0, max = 0;
            for (int i = 0; i < n; i++)
            {
                double v = wartosc(wartosci[i]);
                if (v < min) min = v;
                if (v > max) max = v;
            }
            if (max == min)
                max = min + 1;

            float wysOpisu = g.MeasureString("0", czcionkaOpisow).Height;
            float wysWartosci = g.MeasureString("0", czcionkaWartosci).Height;

            // Scale: about one line every 40 px of the (estimated) plot height.
            int podzialki = (int)Math.Max(2, Math.Min(10, (wys - gora - 3 * wysOpisu - 2 * margines) / 40));
            double krok = ladnyKrok((max - min) / podzialki);
            double osMin = Math.Floor(min / krok) * krok;
            double osMax = Math.Ceiling(max / krok) * krok;
            if (osMax <= osMin)
                osMax = osMin + krok;
            // Scale values are computed as osMin + k * krok (not by adding krok repeatedly), so
            // zero comes out exactly zero.
            int liczbaKrokow = (int)Math.Round((osMax - osMin) / krok);
            int miejsca = krok >= 1 ? 0 : (int)Math.Min(10, Math.Ceiling(-Math.Log10(krok)));
            string formatOsi = "N" + miejsca;

            float lewy = 0;
            for (int k = 0; k <= liczbaKrokow; k++)
                lewy = Math.Max(lewy, g.MeasureString((osMin + k * krok).ToString(formatOsi), czcionkaOpisow).Width);
            lewy += 2 * margines;
            float prawy = szer - 2 * margines;
            if (prawy - lewy < 10)
                return;
            float slot = (prawy - lewy) / n;

            // Category labels: horizontal when the widest fits in its slot, otherwise vertical,
            // cut to maksDlugoscOpisu (or a third of the window height), and only every krokOpisu-th
            // one when even vertical labels would overlap.
            float najdluzszyOpis = 0;
            for (int i = 0; i < n; i++)
                najdluzszyOpis = Math.Max(najdluzszyOpis, g.MeasureString(opis(i), czcionkaOpisow).Width);
            bool opisyPionowo = najdluzszyOpis > slot - 2;
            float dlugoscOpisu = Math.Min(najdluzszyOpis + 2, Math.Min(maksDlugoscOpisu, wys / 3));
            float dol = opisyPionowo ? dlugoscOpisu + 6 : wysOpisu + 6;
            int krokOpisu = opisyPionowo ? Math.Max(1, (int)Math.Ceiling((wysOpisu + 2) / slot)) : 1;

            // Values over the bars: horizontal, vertical, or none when the bars are too narrow.
            float najdluzszaWartosc = 0;
            for (int i = 0; i < n; i++)
                najdluzszaWartosc = Math.Max(najdluzszaWartosc, g.MeasureString(tekstWartosci(wartosci[i]), czcionkaWartosci).Width);
            int trybWartosci; // 0 none, 1 horizontal, 2 vertical
            if (najdluzszaWartosc <= slot - 2) trybWartosci = 1;
            else if (wysWartosci <= slot) trybWartosci = 2;
            else trybWartosci = 0;
            float zapasWartosci = trybWartosci == 1 ? wysWartosci + 2 : trybWartosci == 2 ? najdluzszaWartosc + 4 : 0;

            float zapasGora = max > 0 ? zapasWartosci : 0;
            float zapasDol = min < 0 ? zapasWartosci : 0;
            RectangleF ramka = new RectangleF(lewy, gora + zapasGora, prawy - lewy,
                wys - margines - dol - zapasDol - (gora + zapasGora));
            if (ramka.Height < 10)
                return;
            obszarWykresu = ramka;
            szerokoscSlotu = slot;

            Func<double, float> y = v => (float)(ramka.Bottom - (v - osMin) / (osMax - osMin) * ramka.Height);

            // Scale lines and their values.
            using (Pen siatka = new Pen(Color.LightGray))
            {
                siatka.DashStyle = DashStyle.Dash;
                for (int k = 0; k <= liczbaKrokow; k++)
                {
                    double t = osMin + k * krok;
                    float yt = y(t);
                    g.DrawLine(siatka, ramka.Left, yt, ramka.Right, yt);
                    g.DrawString(t.ToString(formatOsi), czcionkaOpisow, Brushes.Black,
                        new RectangleF(0, yt - wysOpisu, ramka.Left - margines / 2, 2 * wysOpisu), sfOs);
                }
            }

            // Bars.
            float zero = y(0);
            float szerSlupka = Math.Max(1f, slot * 0.7f);
            using (SolidBrush plus = new SolidBrush(Color.SteelBlue))
            using (SolidBrush minus = new SolidBrush(Color.IndianRed))
            using (SolidBrush wyroznienie = new SolidBrush(Color.Orange))
            using (Pen obrys = new Pen(Color.FromArgb(60, 60, 60)))
            {
                for (int i = 0; i < n; i++)
                {
                    double v = wartosc(wartosci[i]);
                    float x = ramka.Left + i * slot + (slot - szerSlupka) / 2;
                    float yv = y(v);
                    float gorna = Math.Min(yv, zero);
                    float h = Math.Abs(zero - yv);
                    if (h < 1 && v != 0) h = 1;
                    if (h <= 0)
                        continue;
                    g.FillRectangle(i == podswietlony ? wyroznienie : (v >= 0 ? plus : minus), x, gorna, szerSlupka, h);
                    if (szerSlupka >= 4)
                        g.DrawRectangle(obrys, x, gorna, szerSlupka, h);
                }
            }

            // Axes: the left scale line and the zero line.
            g.DrawLine(Pens.Black, ramka.Left, ramka.Top, ramka.Left, ramka.Bottom);
            g.DrawLine(Pens.Black, ramka.Left, zero, ramka.Right, zero);

            // Values over (or, for negative values, under) the bars.
            if (trybWartosci != 0)
            {
                for (int i = 0; i < n; i++)
                {
                    double v = wartosc(wartosci[i]);
                    string s = tekstWartosci(v);
                    float srodek = ramka.Left + i * slot + slot / 2;
                    float yv = y(v);
                    if (trybWartosci == 1)
                    {
                        float yt = v >= 0 ? yv - wysWartosci - 1 : yv + 1;
                        g.DrawString(s, czcionkaWartosci, Brushes.Black, new RectangleF(srodek - slot / 2, yt, slot, wysWartosci), sfSrodek);
                    }
                    else
                    {
                        float dl = g.MeasureString(s, czcionkaWartosci).Width + 2;
                        GraphicsState stan = g.Save();
                        g.TranslateTransform(srodek, v >= 0 ? yv - 2 : yv + 2 + dl);
                        g.RotateTransform(-90);
                        g.DrawString(s, czcionkaWartosci, Brushes.Black, new RectangleF(0, -wysWartosci / 2, dl, wysWartosci), sfPion);
                        g.Restore(stan);
                    }
                }
            }

            // Category labels under the plot.
            float yOpisow = ramka.Bottom + zapasDol + 3;
            for (int i = 0; i < n; i += krokOpisu)
            {
                float srodek = ramka.Left + i * slot + slot / 2;
                if (!opisyPionowo)
                {
                    sfOpis.Alignment = StringAlignment.Center;
                    g.DrawString(opis(i), czcionkaOpisow, Brushes.Black,
                        new RectangleF(srodek - slot / 2, yOpisow, slot, wysOpisu), sfOpis);
                }
                else
                {
                    // Rotated by -90 degrees the text runs upwards and ends just under the axis.
                    GraphicsState stan = g.Save();
                    g.TranslateTransform(srodek, yOpisow);
                    g.RotateTransform(-90);
                    sfOpis.Alignment = StringAlignment.Far;
                    g.DrawString(skroc(g, opis(i), czcionkaOpisow, dlugoscOpisu - 2), czcionkaOpisow, Brushes.Black,
                        new RectangleF(-dlugoscOpisu, -wysOpisu / 2, dlugoscOpisu, wysOpisu), sfOpis);
                    g.Restore(stan);
                }
            }
        }

        /// <summary>
        /// Highlights the bar under the mouse and shows its description and value.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int i = -1;
            if (!obszarWykresu.IsEmpty && szerokoscSlotu > 0
                && e.X >= obszarWykresu.Left && e.X < obszarWykresu.Right
                && e.Y >= obszarWykresu.Top - 2 * margines && e.Y <= obszarWykresu.Bottom + 2 * margines)
            {
                i = (int)((e.X - obszarWykresu.Left) / szerokoscSlotu);
                if (i >= wartosci.Length)
                    i = -1;
            }
            if (i == podswietlony)
                return;
            podswietlony = i;
            podpowiedz.SetToolTip(this, i >= 0 ? opis(i) + ": " + tekstWartosci(wartosci[i]) : "");
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (podswietlony >= 0)
            {
                podswietlony = -1;
                podpowiedz.SetToolTip(this, "");
                Invalidate();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (czcionkaTytulu != null) czcionkaTytulu.Dispose();
                if (czcionkaOpisow != null) czcionkaOpisow.Dispose();
                if (czcionkaWartosci != null) czcionkaWartosci.Dispose();
                if (podpowiedz != null) podpowiedz.Dispose();
                foreach (StringFormat sf in new StringFormat[] { sfTytul, sfSrodek, sfOs, sfPion, sfOpis })
                    if (sf != null) sf.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            podpowiedz = new ToolTip();
            SuspendLayout();
            //
            // podpowiedz
            //
            podpowiedz.InitialDelay = 200;
            podpowiedz.ReshowDelay = 100;
            //
            // Wykres
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(800, 500);
            DoubleBuffered = true;
            MinimumSize = new Size(400, 300);
            Name = "Wykres";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wykres";
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ResumeLayout(false);
        }
    }
}
