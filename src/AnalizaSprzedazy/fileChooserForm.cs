/*
 * Lets the user pick which files of the card listing to download (backup filter "4", pick from a
 * list). Only files (typ 0) are shown, each with its size and date; nothing is checked at the
 * start. OK puts the result in the static listaDoPobrania, which cardReadingInfoDialog reads after
 * the dialog closes: the checked files plus every directory entry of the listing, all in the
 * original listing order, so the folders the files go into are still created (the other backup
 * filters keep directories the same way). Cancel returns DialogResult.Cancel and leaves
 * listaDoPobrania unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public class fileChooserForm : Form
    {
        /// <summary>
        /// Entries chosen by the last OK: checked files and all directories, in listing order.
        /// </summary>
        public static List<comm.plikDanych> listaDoPobrania = new List<comm.plikDanych>();

        /// <summary>
        /// The whole listing, directories included. The constructor's row Tags and pOK_Click's
        /// flags both index into it, so it must not change while the form is open.
        /// </summary>
        private List<comm.plikDanych> listaPlikow;

        private ListView lista;
        private ColumnHeader kolNazwa;
        private ColumnHeader kolRozmiar;
        private ColumnHeader kolData;
        private Button pZaznacz;
        private Button pOdznacz;
        private Button pOK;
        private Button pAnuluj;

        public fileChooserForm(List<comm.plikDanych> listaPlikow)
        {
            InitializeComponent();
            // A null listing becomes an empty list, so the form opens with no rows and OK sets
            // listaDoPobrania to an empty list.
            this.listaPlikow = listaPlikow ?? new List<comm.plikDanych>();
            Text = Lang.Plikow_do_pobrania;
            kolNazwa.Text = Lang.Nazwa;
            kolRozmiar.Text = wielkaLitera(Lang.rozmiar);
            kolData.Text = Lang.Data;
            pZaznacz.Text = Lang._Zaznacz_wszystkie;
            pOdznacz.Text = Lang.Odznacz_wszystkie;
            pOK.Text = Lang.OK;
            pAnuluj.Text = Lang.___Anuluj;

            // The list item's Tag is the index into listaPlikow, so the result can be rebuilt in
            // the listing order.
            lista.BeginUpdate();
            for (int i = 0; i < this.listaPlikow.Count; i++)
            {
                comm.plikDanych pd = this.listaPlikow[i];
                // Entries with typ other than 0 get no row, so they cannot be unchecked; pOK_Click
                // adds them back unconditionally.
                if (pd.typ != 0)
                    continue;
                ListViewItem lvi = new ListViewItem(pd.nazwa);
                // N0 uses the current culture's group separator and shows no decimals.
                lvi.SubItems.Add(string.Format("{0:N0}", pd.rozmiar));
                lvi.SubItems.Add(data(pd.data));
                lvi.Tag = i;
                lista.Items.Add(lvi);
            }
            lista.EndUpdate();
        }

        /// <summary>
        /// Upper-cases only the first character, using the current culture, so "rozmiar" becomes
        /// "Rozmiar"; null or empty text comes back unchanged.
        /// </summary>
        private static string wielkaLitera(string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// "20160115123456" -> "2016-01-15 12:34:56"; anything that is not 14 characters long is
        /// shown as it is.
        /// </summary>
        private static string data(string d)
        {
            // Only the length is checked, not the characters, so any 14-character text is split at
            // these fixed positions.
            if (d == null || d.Length != 14)
                return d ?? "";
            return d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2) + " " +
                d.Substring(8, 2) + ":" + d.Substring(10, 2) + ":" + d.Substring(12, 2);
        }

        private void pZaznacz_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lista.Items)
                lvi.Checked = true;
        }

        private void pOdznacz_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lista.Items)
                lvi.Checked = false;
        }

        private void pOK_Click(object sender, EventArgs e)
        {
            // One flag per listing position; only positions that have a row in the list can become
            // true.
            bool[] wybrane = new bool[listaPlikow.Count];
            foreach (ListViewItem lvi in lista.Items)
                if (lvi.Checked)
                    wybrane[(int)lvi.Tag] = true;
            List<comm.plikDanych> wynik = new List<comm.plikDanych>();
            for (int i = 0; i < listaPlikow.Count; i++)
                if (listaPlikow[i].typ != 0 || wybrane[i])
                    wynik.Add(listaPlikow[i]);
            // A new list is assigned rather than the old one cleared, so a reference taken earlier
            // still holds the previous result.
            listaDoPobrania = wynik;
            // Setting DialogResult closes the modal form and makes ShowDialog return OK; as
            // AcceptButton, pOK also answers Enter.
            DialogResult = DialogResult.OK;
        }

        private void pAnuluj_Click(object sender, EventArgs e)
        {
            // Escape reaches here too, because pAnuluj is the form's CancelButton.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the controls with Polish literal texts that the constructor overwrites with Lang
        /// strings, so it must run before those assignments.
        /// </summary>
        private void InitializeComponent()
        {
            lista = new ListView();
            kolNazwa = new ColumnHeader();
            kolRozmiar = new ColumnHeader();
            kolData = new ColumnHeader();
            pZaznacz = new Button();
            pOdznacz = new Button();
            pOK = new Button();
            pAnuluj = new Button();
            SuspendLayout();
            //
            // lista
            //
            lista.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lista.CheckBoxes = true;
            lista.Columns.AddRange(new ColumnHeader[] { kolNazwa, kolRozmiar, kolData });
            lista.FullRowSelect = true;
            lista.HideSelection = false;
            lista.Location = new Point(12, 12);
            lista.Name = "lista";
            lista.Size = new Size(470, 380);
            lista.TabIndex = 0;
            lista.UseCompatibleStateImageBehavior = false;
            lista.View = View.Details;
            //
            // kolNazwa
            //
            kolNazwa.Text = "Nazwa";
            kolNazwa.Width = 230;
            //
            // kolRozmiar
            //
            kolRozmiar.Text = "Rozmiar";
            kolRozmiar.TextAlign = HorizontalAlignment.Right;
            kolRozmiar.Width = 80;
            //
            // kolData
            //
            kolData.Text = "Data";
            kolData.Width = 135;
            //
            // pZaznacz
            //
            pZaznacz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pZaznacz.Location = new Point(494, 12);
            pZaznacz.Name = "pZaznacz";
            pZaznacz.Size = new Size(116, 23);
            pZaznacz.TabIndex = 1;
            pZaznacz.Text = "&Zaznacz wszystkie";
            pZaznacz.UseVisualStyleBackColor = true;
            pZaznacz.Click += new EventHandler(pZaznacz_Click);
            //
            // pOdznacz
            //
            pOdznacz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pOdznacz.Location = new Point(494, 45);
            pOdznacz.Name = "pOdznacz";
            pOdznacz.Size = new Size(116, 23);
            pOdznacz.TabIndex = 2;
            pOdznacz.Text = "&Odznacz wszystkie";
            pOdznacz.UseVisualStyleBackColor = true;
            pOdznacz.Click += new EventHandler(pOdznacz_Click);
            //
            // pOK
            //
            pOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pOK.Location = new Point(494, 336);
            pOK.Name = "pOK";
            pOK.Size = new Size(116, 23);
            pOK.TabIndex = 3;
            pOK.Text = "&OK";
            pOK.UseVisualStyleBackColor = true;
            pOK.Click += new EventHandler(pOK_Click);
            //
            // pAnuluj
            //
            pAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pAnuluj.DialogResult = DialogResult.Cancel;
            pAnuluj.Location = new Point(494, 369);
            pAnuluj.Name = "pAnuluj";
            pAnuluj.Size = new Size(116, 23);
            pAnuluj.TabIndex = 4;
            pAnuluj.Text = "&Anuluj";
            pAnuluj.UseVisualStyleBackColor = true;
            pAnuluj.Click += new EventHandler(pAnuluj_Click);
            //
            // fileChooserForm
            //
            AcceptButton = pOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = pAnuluj;
            ClientSize = new Size(622, 404);
            Controls.Add(pAnuluj);
            Controls.Add(pOK);
            Controls.Add(pOdznacz);
            Controls.Add(pZaznacz);
            Controls.Add(lista);
            MinimizeBox = false;
            MinimumSize = new Size(450, 250);
            Name = "fileChooserForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Pliki do pobrania";
            ResumeLayout(false);
        }
    }
}
