/*
 * Verifies a list of recorded days one by one through comm and shows each outcome in a two-column
 * grid of day number and status. The constructor copies each day's stored CheckState into
 * stanWeryfikacji, whose indexes match listDob and the grid rows added on Load. The verify button
 * starts weryfikuj, which runs on the UI thread and pumps messages with Application.DoEvents, so a
 * second click on the same button (now labelled Przerwij) only sets stop. When the loop ends, the
 * port is closed and a message box reports the correct and incorrect counts.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace WindowsFormsApplication1
{
    public class verifyForm : Form
    {
        private IContainer components;
        private DataGridView doby;
        private Button bOK;
        private Button bWeryfikuj;
        private DataGridViewTextBoxColumn doba;
        private DataGridViewTextBoxColumn Stan;
        /// <summary>
        /// Set by a click during a running pass and checked before each row, so rows not yet
        /// reached keep "?" and their earlier state.
        /// </summary>
        private bool stop;
        /// <summary>
        /// True while weryfikuj runs, which turns the verify button into a stop button.
        /// </summary>
        private bool trwaWeryfikacja;
        private List<Form1.daneDoWeryfikacji> listDob;
        /// <summary>
        /// Per-day result with the same index as listDob; it starts as a copy of each day's stored
        /// state and is overwritten only for days reached in a pass.
        /// </summary>
        public CheckState[] stanWeryfikacji;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        ///     This method is required for Windows Forms designer support.
        ///     Do not change the method contents inside the source code editor. The Forms designer might
        ///     not be able to load this method if it was changed manually.
        /// </summary>

        private void InitializeComponent()
        {
            doby = new DataGridView();
            doba = new DataGridViewTextBoxColumn();
            Stan = new DataGridViewTextBoxColumn();
            bOK = new Button();
            bWeryfikuj = new Button();
            (doby as ISupportInitialize).BeginInit();
            SuspendLayout();
            // 
            // doby
            // 
            doby.AllowUserToAddRows = false;
            doby.AllowUserToDeleteRows = false;
            doby.AllowUserToOrderColumns = true;
            doby.Anchor = ((((AnchorStyles.Top | AnchorStyles.Bottom)
                             | AnchorStyles.Left)
                            | AnchorStyles.Right));
            doby.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            doby.Columns.AddRange(new DataGridViewColumn[]
                                      {
                                          doba,
                                          Stan
                                      });
            doby.Location = new Point(0, 0);
            doby.MultiSelect = false;
            doby.Name = "doby";
            doby.ReadOnly = true;
            doby.RowHeadersVisible = false;
            doby.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            doby.ShowCellErrors = false;
            doby.ShowCellToolTips = false;
            doby.ShowEditingIcon = false;
            doby.ShowRowErrors = false;
            doby.Size = new Size(350, 331);
            doby.TabIndex = 0;
            // 
            // doba
            // 
            doba.HeaderText = "Numer doby";
            doba.Name = "doba";
            doba.ReadOnly = true;
            doba.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Stan
            // 
            Stan.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Stan.HeaderText = "Stan weryfikacji";
            Stan.Name = "Stan";
            Stan.ReadOnly = true;
            Stan.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bOK
            // 
            bOK.Anchor = AnchorStyles.Bottom;
            bOK.DialogResult = DialogResult.Cancel;
            bOK.Location = new Point(252, 342);
            bOK.Name = "bOK";
            bOK.Size = new Size(75, 23);
            bOK.TabIndex = 1;
            bOK.Text = "&Zamknij";
            bOK.UseVisualStyleBackColor = true;
            // 
            // bWeryfikuj
            // 
            bWeryfikuj.Anchor = AnchorStyles.Bottom;
            bWeryfikuj.Location = new Point(50, 342);
            bWeryfikuj.Name = "bWeryfikuj";
            bWeryfikuj.Size = new Size(75, 23);
            bWeryfikuj.TabIndex = 2;
            bWeryfikuj.Text = "&Weryfikuj";
            bWeryfikuj.UseVisualStyleBackColor = true;
            bWeryfikuj.Click += new EventHandler(bWeryfikuj_Click);
            // 
            // verifyForm
            // 
            AcceptButton = bOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bOK;
            ClientSize = new Size(350, 373);
            ControlBox = false;
            Controls.Add(bWeryfikuj);
            Controls.Add(bOK);
            Controls.Add(doby);
            MinimumSize = new Size(366, 411);
            Name = "verifyForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Weryfikacja danych";
            Load += new EventHandler(verifyForm_Load);
            (doby as ISupportInitialize).EndInit();
            ResumeLayout(false);
        }

        #endregion

        public verifyForm(List<Form1.daneDoWeryfikacji> listDob)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            this.listDob = listDob;
            stanWeryfikacji = new CheckState[listDob.Count];
            for (int c = 0; c < listDob.Count; c++)
            {
                stanWeryfikacji[c] = listDob[c].stanWeryfikacji;
            }
            doby.Rows.Clear();
        }

        private void verifyForm_Load(object sender, EventArgs e)
        {
            // Adds rows in listDob order, so row i and stanWeryfikacji[i] describe the same day.
            foreach (Form1.daneDoWeryfikacji d in listDob)
            {
                doby.Rows.Add(new object[]
                                  {d.numerDoby, "?"});
            }
        }

        private void bWeryfikuj_Click(object sender, EventArgs e)
        {
            // This handler can run re-entrantly from DoEvents inside weryfikuj; then it only flags
            // the loop to stop instead of starting a nested pass.
            if (trwaWeryfikacja)
            {
                stop = true;
                return;
            }
            weryfikuj();
        }

        private void weryfikuj()
        {
            int ok = 0;
            int nok = 0;
            trwaWeryfikacja = true;
            bWeryfikuj.Text = "&Przerwij";
            // Close is disabled so the dialog cannot end while a pass is running.
            bOK.Enabled = false;
            stop = false;
            // Resets every status cell so results from an earlier pass are not taken for new ones.
            foreach (DataGridViewRow dgvr in doby.Rows)
            {
                dgvr.Cells[1].Style.ForeColor = Color.Black;
                dgvr.Cells[1].Value = "?";
            }
            for (int i = 0; i < doby.RowCount; i++)
            {
                int liczbaWidoczynChKdo = doby.DisplayedRowCount(true);
                int iprzesiecia = doby.FirstDisplayedScrollingRowIndex;
                // Scrolls one row when the current row passes the visible window: with 10 rows
                // shown from row 0, at i = 11 the first shown row becomes 1.
                if (i > liczbaWidoczynChKdo + iprzesiecia)
                    doby.FirstDisplayedScrollingRowIndex = iprzesiecia + 1;
                doby.CurrentCell = doby[0, i];
                // Checked after selecting the row, so a stop leaves row i unverified.
                if (stop)
                    break;
                doby[1, i].Value = "Weryfikuję...";
                // Repaints the status text and lets a stop click through before the blocking
                // device call.
                Application.DoEvents();
                if (comm.weryfikacjaDoby(Form1.CalculateSHA1(listDob[i].plik),
                                         listDob[i].podpisPliku, listDob[i].numerDoby, false))
                {
                    if (comm.verOK)
                    {
                        stanWeryfikacji[i] = CheckState.Checked;
                        ok++;
                        doby[1, i].Value = comm.wyjscieRaportu;
                        doby[1, i].Style.ForeColor = Color.Green;
                    }
                    else
                    {
                        nok++;
                        doby[1, i].Style.ForeColor = Color.Red;
                        // A failed check for a day whose unique number differs from
                        // connectDialog's is marked Indeterminate rather than Unchecked, but is
                        // still counted in nok.
                        if (listDob[i].numerUnikatowy != connectDialog.numerUnikatowy)
                        {
                            stanWeryfikacji[i] = CheckState.Indeterminate;
                            doby[1, i].Value = "Nieprawidłowy numer unikatowy";
                        }
                        else
                        {
                            stanWeryfikacji[i] = CheckState.Unchecked;
                            doby[1, i].Value = comm.wyjscieRaportu;
                        }
                    }
                }
                else
                {
                    // A failed call is marked Indeterminate and counted in neither ok nor nok, so
                    // the totals can add up to fewer than the rows checked.
                    stanWeryfikacji[i] = CheckState.Indeterminate;
                    doby[1, i].Value = comm.wyjscieRaportu;
                    doby[1, i].Style.ForeColor = Color.Red;
                }
                Application.DoEvents();
                Thread.Sleep(2);
            }
            trwaWeryfikacja = false;
            bWeryfikuj.Text = "&Weryfikuj";
            bOK.Enabled = true;
            // Runs after a stop as well as after a full pass.
            comm.zamknijPort();
            MessageBox.Show(this,
                            "Zweryfikowanych prawidłowo: " + ok + "\nZweryfikowanych nieprawidłowo: " +
                            nok, "Weryfikacja", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
        }
    }
}
