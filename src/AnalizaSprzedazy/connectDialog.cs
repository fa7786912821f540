/*
 * Runs the connect dialog. On load it lists the serial ports, marking the USB-attached ones, and
 * restores the last settings saved through rejestr. The connect button then opens either a direct
 * serial link through comm or a network link through lann. Results go into the public static
 * fields, which other code reads after the dialog closes with OK. The owner must be a Form1,
 * because findPorts casts Owner to it to show and restore the status text. Settings are stored as
 * pipe-separated strings under the keys connect, connectLAN and connectType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;

namespace AnalizaSprzedazy
{
	public class connectDialog : Form
	{
		/// <summary>
		/// Static, so the outcome outlives the dialog instance; bPolacz_Click clears both flags at
		/// the start of every attempt, so a failed attempt never leaves an earlier success visible.
		/// </summary>
		public static bool polaczonyZKasa = false;
		public static bool polaczonyZKasaPrzezLAN = false;
		public static bool polaczonyZKasaPrzezWifi = false;
		public static string numerUnikatowy = "";
		/// <summary>
		/// Set to 1 for the K10 option, 2 for DF5e and 0 for the first option, then passed to
		/// comm.polaczZkasa.
		/// </summary>
		public static int typProtokolu = 1;
		public static string portPolaczenia = "";
		public static string predkoscPolaczenia = "";
		public static string typPolaczenia = "";

		private IContainer components = null;
		private Button bPolacz;
		private Button bAnuluj;
		private TabControl taby;
		private TabPage tabBezposrednio;
		private RadioButton df5e;
		private Label label2;
		private ComboBox cPorty;
		private Label label1;
		private ComboBox cPredkosc;
		private RadioButton kasySTX;
		private RadioButton kasyESC;
		private TabPage tabLAN;
		private TextBox tHaslo;
		private Label label3;
		private NumericUpDown nPort;
		private Label label4;
		private TextBox tIP;
		private Label label5;
		private ComboBox cPredkoscLAN;
		private ComboBox cKanal;
		private Label label8;
		private Label label7;
		private Label label6;

		public void blad(string s)
		{
			MessageBox.Show(this, s, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void info(string s)
		{
			MessageBox.Show(this, s, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Holds the port names; a port matched by the WMI query is replaced by "USB/" plus
		/// its name, so COM5 becomes USB/COM5.
		/// </summary>
		List<string> serialPorts = new List<string>();

		public connectDialog(Form owner)
		{
			InitializeComponent();
			this.Owner = owner;
		}

		void findPorts()
		{
			// Keeps the owner's current status text so it can be put back once the search ends.
			string status = ((Form1)Owner).pobierzStatus();
			((Form1)Owner).ustawStatus("Czekaj, trwa wyszukiwanie portów...");

			string[] names = SerialPort.GetPortNames();

			serialPorts.Clear();

			foreach (string n in names)
				serialPorts.Add(n);

			// The WMI query runs inside try, so a failure only logs and leaves the plain port
			// names in place.
			try
			{
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSSerial_PortName"))
				using (ManagementObjectCollection wyniki = searcher.Get())
				foreach (ManagementObject queryObj in wyniki)
				{
					string m = queryObj["InstanceName"].ToString().ToUpper();
					if (Regex.Match(m, "USB.*VID.0483").Success)
					{
						string n = queryObj["PortName"].ToString().ToUpper();
						// IndexOf returns -1 for a WMI port that GetPortNames did not report, and
						// such a port is skipped.
						int idx = serialPorts.IndexOf(n);
						if (idx >= 0)
							serialPorts[idx] = "USB/" + n;
					}
				}
			}
			catch (Exception ex)
			{
				fileFunctions.loguj(ex.ToString());
			}

			((Form1)Owner).ustawStatus(status);
		}

		private void connectDialog_Load(object sender, EventArgs e)
		{
			findPorts();

			// With no ports, the direct tab is disabled and the LAN tab is selected.
			if (serialPorts.Count == 0)
			{
				this.blad("Brak portów szeregowych");
				taby.TabPages[0].Enabled = false;
				taby.SelectedIndex = 1;
			}
			else
			{
				// Sorts by length first, then by text, so COM2 (4 characters) comes before COM10
				// (5).
				serialPorts.Sort(delegate(string s1, string s2)
				{
					if (s1.Length != s2.Length) 
						return s1.Length.CompareTo(s2.Length); 
					return s1.CompareTo(s2);
				});
				cPorty.Items.Clear();
				cPorty.Items.AddRange(serialPorts.ToArray());

				// Defaults the speed to the first item, 9600, before any saved settings override
				// it.
				cPredkosc.Text = cPredkosc.Items[0].ToString();

				cPorty.SelectedIndex = 0;
			}

			cPredkoscLAN.SelectedIndex = 0;
			cKanal.SelectedIndex = 0;

			string ostatnio = rejestr.odczytRejestru("connect");
			if (ostatnio != "")
			{
				string[] it = ostatnio.Split('|');
				// A saved value is applied only if it has exactly three parts; a saved protocol of
				// 0 leaves the designer default, the first option, checked.
				if (it.Length == 3)
				{
					if(it[0]==1.ToString())
						kasySTX.Checked = true;
					if (it[0] == 2.ToString())
						df5e.Checked = true;
					cPorty.Text = it[1];
					cPredkosc.Text = it[2];
				}
			}

			ostatnio = rejestr.odczytRejestru("connectLAN");
			if (ostatnio != "")
			{
				string[] it = ostatnio.Split('|');
				tIP.Text = it[0];
				nPort.Text = it[1];
				tHaslo.Text = it[2];
				cKanal.Text = it[3];
				cPredkoscLAN.Text = it[4];
			}

			ostatnio = rejestr.odczytRejestru("connectType");
			if (ostatnio != "")
			{
				// Restores the tab last used: 0 is direct, 1 is LAN.
				taby.SelectedIndex = int.Parse(ostatnio);
			}

		}

		private void bPolacz_Click(object sender, EventArgs e)
		{
			polaczonyZKasa = false;
			polaczonyZKasaPrzezLAN = false;
			rejestr.zapisRejestru("connectType", taby.SelectedIndex.ToString());
			if (taby.SelectedIndex == 0)
			{
				// The port text is empty when no ports were found; the click then switches to the
				// LAN tab instead of connecting.
				if (cPorty.Text == "")
				{
					taby.SelectedIndex=1;
					return;
				}

				int zapisProtokolu = 0;

				comm.stxNaRS = false;
				if (kasySTX.Checked)
					zapisProtokolu = 1;
				if (df5e.Checked)
					zapisProtokolu = 2;
				// Saved before connecting, so the choice is kept even if the attempt fails, e.g.
				// "0|USB/COM5|9600".
				rejestr.zapisRejestru("connect", zapisProtokolu.ToString() + "|" + cPorty.Text + "|" + cPredkosc.Text);
				string showPort = cPorty.Text;
				// Strips "USB/" (4 characters), so USB/COM5 opens COM5.
				if (showPort.StartsWith("USB"))
					showPort = showPort.Substring(4);
				portPolaczenia = showPort;
				predkoscPolaczenia = cPredkosc.Text;
				if (kasySTX.Checked)
				{
					typProtokolu = 1;
					// K10 always uses 115200, whatever the speed box shows.
					predkoscPolaczenia = "115200";
					typPolaczenia = "STX0";
				}
				else if (df5e.Checked)
				{
					typProtokolu = 2;
					typPolaczenia = null;
				}
				else
				{
					typProtokolu = 0;
					typPolaczenia = "MUX0";
				}
				comm.polaczZkasa(showPort, int.Parse(predkoscPolaczenia), typProtokolu);

				// An empty device type means the link failed; a null unique number below is
				// treated as a failure too.
				if (comm.typPodlaczonejKasy == "")
				{
					polaczonyZKasa = false;
					blad("Błąd połączenia:\n" + comm.bladPolaczenia);
					return;
				}

				numerUnikatowy = comm.numerUnikatowyUrzadzenia;
				if (numerUnikatowy != null)
				{
					polaczonyZKasa = true;
					info("Połączono z urządzeniem " + comm.typPodlaczonejKasy + "\nNumer unikatowy: " + numerUnikatowy);
					DialogResult = System.Windows.Forms.DialogResult.OK;
				}
				else
				{
					polaczonyZKasa = false;
					blad("Błąd połączenia:\n" + comm.bladPolaczenia);
					return;
				}
			}
			else
			{
				// The password must be exactly 8 characters; the box's MaxLength of 8 caps it from
				// above.
				if (tHaslo.Text.Length != 8)
				{
					blad("Hasło musi mieć 8 znaków!");
					return;
				}

				rejestr.zapisRejestru("connectLAN", tIP.Text + "|" + nPort.Text + "|" + tHaslo.Text + "|" + cKanal.Text+ "|" + cPredkoscLAN.Text);
				polaczonyZKasaPrzezLAN = false;
				if (!lann.openSocket(tIP.Text, int.Parse(nPort.Text)))
				{
					blad("Błąd połączenia:\n"+lann.opisBledu);
					return;
				}

				// SelectedIndex is 0-based, so channel "1" is passed as 0.
				lann.autoryzuj(tHaslo.Text, cKanal.SelectedIndex, int.Parse(cPredkoscLAN.Text));
				if(lann.statusZKasy!=0)
				{
					blad("Błąd połączenia:\n" + lann.pokazStatus());
					return;
				}
				byte status1 = lann.status1();
				// statusZKasy is checked again after status1, just as it was after autoryzuj.
				if (lann.statusZKasy != 0)
				{
					blad("Błąd połączenia:\n" + lann.pokazStatus());
					return;
				}
				// If bit 0x10 of the first status byte is set, the attempt stops with the message
				// asking to initialise the clock.
				if ((status1 & 0x10) != 0)
				{
					blad("Skasowana pamięć RAM!\nZainicjuj zegar");
					return;
				}

				// Both queries must succeed; the number shown and stored comes from comm.numerU.
				if (lann.typKasy() && lann.numerUnik())
				{
					numerUnikatowy = comm.numerU;
					polaczonyZKasa = false;
					info("Połączono z urządzeniem " + comm.typPodlaczonejKasy + "\nNumer unikatowy: " + comm.numerU);
					DialogResult = System.Windows.Forms.DialogResult.OK;
					polaczonyZKasaPrzezLAN = true;
				}
				else
					blad("Błąd połączenia:\n" + lann.pokazStatus());

			}

		}

		private void bAnuluj_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Only the first protocol option lets the user pick a speed; for the other options the box
		/// stays disabled and keeps its last value.
		/// </summary>
		private void kasyESC_CheckedChanged(object sender, EventArgs e)
		{
			cPredkosc.Enabled=kasyESC.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the direct tab (protocol radios, speeds 9600–115200, port list) and the LAN tab
		/// (IP, port 1–65535 defaulting to 1001, password, channels 1–4, speeds 9600–57600); Połącz
		/// is the accept button and Anuluj the cancel button.
		/// </summary>
		private void InitializeComponent()
		{
			this.bPolacz = new System.Windows.Forms.Button();
			this.bAnuluj = new System.Windows.Forms.Button();
			this.taby = new System.Windows.Forms.TabControl();
			this.tabBezposrednio = new System.Windows.Forms.TabPage();
			this.df5e = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.cPorty = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cPredkosc = new System.Windows.Forms.ComboBox();
			this.kasySTX = new System.Windows.Forms.RadioButton();
			this.kasyESC = new System.Windows.Forms.RadioButton();
			this.tabLAN = new System.Windows.Forms.TabPage();
			this.cPredkoscLAN = new System.Windows.Forms.ComboBox();
			this.cKanal = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tHaslo = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.nPort = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.tIP = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.taby.SuspendLayout();
			this.tabBezposrednio.SuspendLayout();
			this.tabLAN.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nPort)).BeginInit();
			this.SuspendLayout();
			// 
			// bPolacz
			// 
			this.bPolacz.Location = new System.Drawing.Point(99, 204);
			this.bPolacz.Name = "bPolacz";
			this.bPolacz.Size = new System.Drawing.Size(75, 23);
			this.bPolacz.TabIndex = 6;
			this.bPolacz.Text = "&Połącz";
			this.bPolacz.UseVisualStyleBackColor = true;
			this.bPolacz.Click += new System.EventHandler(this.bPolacz_Click);
			// 
			// bAnuluj
			// 
			this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAnuluj.Location = new System.Drawing.Point(249, 204);
			this.bAnuluj.Name = "bAnuluj";
			this.bAnuluj.Size = new System.Drawing.Size(75, 23);
			this.bAnuluj.TabIndex = 7;
			this.bAnuluj.Text = "&Anuluj";
			this.bAnuluj.UseVisualStyleBackColor = true;
			this.bAnuluj.Click += new System.EventHandler(this.bAnuluj_Click);
			// 
			// taby
			// 
			this.taby.Controls.Add(this.tabBezposrednio);
			this.taby.Controls.Add(this.tabLAN);
			this.taby.Dock = System.Windows.Forms.DockStyle.Top;
			this.taby.Location = new System.Drawing.Point(0, 0);
			this.taby.Name = "taby";
			this.taby.SelectedIndex = 0;
			this.taby.Size = new System.Drawing.Size(426, 176);
			this.taby.TabIndex = 9;
			// 
			// tabBezposrednio
			// 
			this.tabBezposrednio.Controls.Add(this.df5e);
			this.tabBezposrednio.Controls.Add(this.label2);
			this.tabBezposrednio.Controls.Add(this.cPorty);
			this.tabBezposrednio.Controls.Add(this.label1);
			this.tabBezposrednio.Controls.Add(this.cPredkosc);
			this.tabBezposrednio.Controls.Add(this.kasySTX);
			this.tabBezposrednio.Controls.Add(this.kasyESC);
			this.tabBezposrednio.Location = new System.Drawing.Point(4, 22);
			this.tabBezposrednio.Name = "tabBezposrednio";
			this.tabBezposrednio.Padding = new System.Windows.Forms.Padding(3);
			this.tabBezposrednio.Size = new System.Drawing.Size(418, 150);
			this.tabBezposrednio.TabIndex = 0;
			this.tabBezposrednio.Text = "Bezpośrednio";
			this.tabBezposrednio.UseVisualStyleBackColor = true;
			// 
			// df5e
			// 
			this.df5e.AutoSize = true;
			this.df5e.Location = new System.Drawing.Point(20, 74);
			this.df5e.Name = "df5e";
			this.df5e.Size = new System.Drawing.Size(51, 17);
			this.df5e.TabIndex = 15;
			this.df5e.Text = "DF5e";
			this.df5e.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(235, 98);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 14;
			this.label2.Text = "Port";
			// 
			// cPorty
			// 
			this.cPorty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cPorty.FormattingEnabled = true;
			this.cPorty.Location = new System.Drawing.Point(191, 112);
			this.cPorty.Name = "cPorty";
			this.cPorty.Size = new System.Drawing.Size(121, 21);
			this.cPorty.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(43, 98);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Prędkość połączenia";
			// 
			// cPredkosc
			// 
			this.cPredkosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cPredkosc.FormattingEnabled = true;
			this.cPredkosc.Items.AddRange(new object[] {
			"9600",
			"19200",
			"28800",
			"38400",
			"57600",
			"115200"});
			this.cPredkosc.Location = new System.Drawing.Point(30, 114);
			this.cPredkosc.Name = "cPredkosc";
			this.cPredkosc.Size = new System.Drawing.Size(121, 21);
			this.cPredkosc.TabIndex = 11;
			// 
			// kasySTX
			// 
			this.kasySTX.AutoSize = true;
			this.kasySTX.Location = new System.Drawing.Point(20, 51);
			this.kasySTX.Name = "kasySTX";
			this.kasySTX.Size = new System.Drawing.Size(44, 17);
			this.kasySTX.TabIndex = 10;
			this.kasySTX.Text = "K10";
			this.kasySTX.UseVisualStyleBackColor = true;
			// 
			// kasyESC
			// 
			this.kasyESC.AutoSize = true;
			this.kasyESC.Checked = true;
			this.kasyESC.Location = new System.Drawing.Point(20, 28);
			this.kasyESC.Name = "kasyESC";
			this.kasyESC.Size = new System.Drawing.Size(278, 17);
			this.kasyESC.TabIndex = 9;
			this.kasyESC.TabStop = true;
			this.kasyESC.Text = "MiniE/JotaE/AlfaMaxE/DeltaMaxE/Mera E,FE,TE,FV";
			this.kasyESC.UseVisualStyleBackColor = true;
			this.kasyESC.CheckedChanged += new System.EventHandler(this.kasyESC_CheckedChanged);
			// 
			// tabLAN
			// 
			this.tabLAN.Controls.Add(this.cPredkoscLAN);
			this.tabLAN.Controls.Add(this.cKanal);
			this.tabLAN.Controls.Add(this.label8);
			this.tabLAN.Controls.Add(this.label7);
			this.tabLAN.Controls.Add(this.label6);
			this.tabLAN.Controls.Add(this.tHaslo);
			this.tabLAN.Controls.Add(this.label3);
			this.tabLAN.Controls.Add(this.nPort);
			this.tabLAN.Controls.Add(this.label4);
			this.tabLAN.Controls.Add(this.tIP);
			this.tabLAN.Controls.Add(this.label5);
			this.tabLAN.Location = new System.Drawing.Point(4, 22);
			this.tabLAN.Name = "tabLAN";
			this.tabLAN.Padding = new System.Windows.Forms.Padding(3);
			this.tabLAN.Size = new System.Drawing.Size(418, 150);
			this.tabLAN.TabIndex = 1;
			this.tabLAN.Text = "LAN";
			this.tabLAN.UseVisualStyleBackColor = true;
			// 
			// cPredkoscLAN
			// 
			this.cPredkoscLAN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cPredkoscLAN.FormattingEnabled = true;
			this.cPredkoscLAN.Items.AddRange(new object[] {
			"9600",
			"19200",
			"28800",
			"57600"});
			this.cPredkoscLAN.Location = new System.Drawing.Point(245, 103);
			this.cPredkoscLAN.Name = "cPredkoscLAN";
			this.cPredkoscLAN.Size = new System.Drawing.Size(75, 21);
			this.cPredkoscLAN.TabIndex = 16;
			// 
			// cKanal
			// 
			this.cKanal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cKanal.FormattingEnabled = true;
			this.cKanal.Items.AddRange(new object[] {
			"1",
			"2",
			"3",
			"4"});
			this.cKanal.Location = new System.Drawing.Point(245, 55);
			this.cKanal.Name = "cKanal";
			this.cKanal.Size = new System.Drawing.Size(75, 21);
			this.cKanal.TabIndex = 15;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(242, 86);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(97, 13);
			this.label8.TabIndex = 14;
			this.label8.Text = "Prędkość transmisji";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(242, 39);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 13);
			this.label7.TabIndex = 13;
			this.label7.Text = "Kanał multipleksera";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.label6.Location = new System.Drawing.Point(29, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(261, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Uwaga: tylko Delta Max E, Alfa Max E, Jota E, Mini E!";
			// 
			// tHaslo
			// 
			this.tHaslo.Location = new System.Drawing.Point(63, 96);
			this.tHaslo.MaxLength = 8;
			this.tHaslo.Name = "tHaslo";
			this.tHaslo.Size = new System.Drawing.Size(148, 20);
			this.tHaslo.TabIndex = 11;
			this.tHaslo.Text = "ELZABMOD";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 103);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Hasło";
			// 
			// nPort
			// 
			this.nPort.Location = new System.Drawing.Point(63, 65);
			this.nPort.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nPort.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.nPort.Name = "nPort";
			this.nPort.Size = new System.Drawing.Size(120, 20);
			this.nPort.TabIndex = 9;
			this.nPort.Value = new decimal(new int[] {
			1001,
			0,
			0,
			0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(14, 67);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Port";
			// 
			// tIP
			// 
			this.tIP.Location = new System.Drawing.Point(63, 32);
			this.tIP.Name = "tIP";
			this.tIP.Size = new System.Drawing.Size(148, 20);
			this.tIP.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(14, 39);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(17, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "IP";
			// 
			// connectDialog
			// 
			this.AcceptButton = this.bPolacz;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bAnuluj;
			this.ClientSize = new System.Drawing.Size(426, 227);
			this.ControlBox = false;
			this.Controls.Add(this.taby);
			this.Controls.Add(this.bAnuluj);
			this.Controls.Add(this.bPolacz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "connectDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Połącz...";
			this.Load += new System.EventHandler(this.connectDialog_Load);
			this.taby.ResumeLayout(false);
			this.tabBezposrednio.ResumeLayout(false);
			this.tabBezposrednio.PerformLayout();
			this.tabLAN.ResumeLayout(false);
			this.tabLAN.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nPort)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
