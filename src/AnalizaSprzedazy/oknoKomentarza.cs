/*
 * Edits an export comment, prefilled when the caller passes one. OK copies the text to komentarz
 * and sets stan true. Cancel or Escape sets stan false and leaves komentarz unchanged, so callers
 * check stan after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class oknoKomentarza : Form
    {
        public oknoKomentarza(String komentarz)
        {
            InitializeComponent();
            if (komentarz != null) this.poleKomentarza.Text = komentarz;
            this.Text = Lang.Wpisz_komentarz_do_eksportu;
            this.pOK.Text = Lang.OK;
            this.pAnuluj.Text = Lang.___Anuluj;
        }



        private void pAnuluj_Click(object sender, EventArgs e)
        {
            this.stan = false;
            this.Close();
        }

        private void pOK_Click(object sender, EventArgs e)
        {
            this.komentarz = this.poleKomentarza.Text;
            this.stan = true;
            this.Close();
        }
    }
}
