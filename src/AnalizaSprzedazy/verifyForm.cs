/*
 * Lists the days passed in and, on request, checks each one in grid order against the fiscal
 * device. For each day it hashes the day's file with Form1.CalculateSHA1 and passes the hash, the
 * file signature and the day number to comm.weryfikacjaDoby. Each result is written both to the
 * grid (with a colour) and to the public stanWeryfikacji array. One button both starts and stops a
 * run: the loop pumps messages, so a second click sets stop, which is checked before each day.
 * When the loop ends, the port is closed and the pass and fail counts are shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using System.Security.Cryptography;

namespace AnalizaSprzedazy
{
    public partial class verifyForm : Form
    {
        /// <summary>
        /// Row i of the grid, listDob[i] and stanWeryfikacji[i] refer to the same day, because the
        /// Load handler adds rows in list order and the columns are not sortable.
        /// </summary>
        List<Form1.daneDoWeryfikacji> listDob;
        public CheckState[] stanWeryfikacji;
        const int KOLUMNA_NUMERDOBY = 0;
        const int KOLUMNA_STAN = 1;
        bool stop;
        bool trwaWeryfikacja;

        public verifyForm(List<Form1.daneDoWeryfikacji> listDob)
        {
            InitializeComponent();

            this.listDob = listDob;
            // Starts as a copy of each day's incoming state, so days skipped by a stop keep their
            // previous state.
            stanWeryfikacji = new CheckState[listDob.Count];
            for (int i = 0; i < listDob.Count; i++)
            {
                stanWeryfikacji[i] = listDob[i].stanWeryfikacji;
            }

            doby.Rows.Clear();

            // Napisy zależne od języka
            this.Text = Lang.Weryfikacja_danych;
            doby.Columns[KOLUMNA_NUMERDOBY].HeaderText = Lang.Numer_doby;
            doby.Columns[KOLUMNA_STAN].HeaderText = Lang.Stan_weryfikacji;

            bWeryfikuj.Text = Lang._Weryfikuj;
            bOK.Text = Lang._Zamknij;
        }

        private void verifyForm_Load(object sender, EventArgs e)
        {
            foreach (Form1.daneDoWeryfikacji dob in listDob)
            {
                // "?" marks a day that has not been checked in this run.
                doby.Rows.Add(dob.numerDoby, "?");
            }
        }

        private void bWeryfikuj_Click(object sender, EventArgs e)
        {
            // Application.DoEvents in the loop lets this handler run during a check, so a click
            // then only requests a stop instead of starting a nested run.
            if (trwaWeryfikacja)
            {
                stop = true;
                return;
            }
            weryfikuj();
        }

        void weryfikuj()
        {
            int zweryfikowaneOK = 0;
            int zweryfikowaneBlad = 0;

            trwaWeryfikacja = true;
            bWeryfikuj.Text = Lang.Przerwij;
            bOK.Enabled = false;
            // Cleared so that a stop from the previous run does not end this one at once.
            stop = false;

            foreach (DataGridViewRow rw in doby.Rows)
            {
                rw.Cells[KOLUMNA_STAN].Style.ForeColor = Color.Black;
                rw.Cells[KOLUMNA_STAN].Value = "?";
            }

            for (int i = 0; i < doby.RowCount; i++)  // jedna doba = jeden wiersz
            {
                int ile_wierszy = doby.DisplayedRowCount(true);
                int pierwszy_wiersz = doby.FirstDisplayedScrollingRowIndex;

                // Scrolls one row once the current index passes the visible window, e.g. with 10
                // rows shown from row 0, i = 11 moves the first shown row to 1.
                if (i > ile_wierszy + pierwszy_wiersz)
                {
                    doby.FirstDisplayedScrollingRowIndex = pierwszy_wiersz + 1;
                }

                doby.CurrentCell = doby[KOLUMNA_NUMERDOBY, i];
                
                // Tested before the status is changed, so the day where the stop happens keeps
                // "?".
                if (stop)
                    break;
                doby[KOLUMNA_STAN, i].Value = Lang.Weryfikuje;
                // Repaints the status and lets a stop click through before the device call blocks.
                Application.DoEvents();

                // A true result means the exchange with the device completed; comm.verOK then says
                // whether this day passed.
                if (comm.weryfikacjaDoby(Form1.CalculateSHA1(listDob[i].plik), listDob[i].podpisPliku, listDob[i].numerDoby, false))
                {
                    if (comm.verOK)
                    {
                        stanWeryfikacji[i] = CheckState.Checked;
                        zweryfikowaneOK++;
                        doby[KOLUMNA_STAN, i].Value = comm.wyjscieRaportu;
                        doby[KOLUMNA_STAN, i].Style.ForeColor = Color.Green;
                    }
                    else
                    {
                        zweryfikowaneBlad++;
                        doby[KOLUMNA_STAN, i].Style.ForeColor = Color.Red;

                        // Jeżeli to unikatowy numer inny niż zapisany w pliku albo błąd w podpisie pliku nie wiemy czy błąd to po stronie pliku czy ramki i akceptujemy plik (!?)
                        if (listDob[i].numerUnikatowy != connectDialog.numerUnikatowy)
                        {
                            // Still counted as an error, but the state is Indeterminate rather
                            // than Unchecked.
                            stanWeryfikacji[i] = CheckState.Indeterminate;
                            doby[KOLUMNA_STAN, i].Value = Lang.Nieprawidlowy_numer_unikatowy;
                        }
                        else
                        {
                            stanWeryfikacji[i] = CheckState.Unchecked;
                            doby[KOLUMNA_STAN, i].Value = comm.wyjscieRaportu; 
                        }
                    }
                }
                else  // błąd połączenia 
                {
                    // Not added to either count, so the two totals in the summary can add up to
                    // fewer than the number of rows.
                    stanWeryfikacji[i] = CheckState.Indeterminate; 
                    doby[KOLUMNA_STAN, i].Value = comm.wyjscieRaportu;
                    doby[KOLUMNA_STAN, i].Style.ForeColor = Color.Red;
                }

                Application.DoEvents();
                Thread.Sleep(2);
            }
            trwaWeryfikacja = false;
            bWeryfikuj.Text = Lang._Weryfikuj;
            bOK.Enabled = true;

            // Also reached after a stop, because break leaves the loop to this point.
            comm.zamknijPort();

            // Wyświetlenie podsumowania
            MessageBox.Show(this, Lang.Zweryfikowanych_prawidlowo + ": " + zweryfikowaneOK + "\n" +
                                  Lang.Zweryfikowanych_nieprawidlowo + ": " + zweryfikowaneBlad, 
                                Lang.Weryfikacja_danych, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);
        }
    }
}
