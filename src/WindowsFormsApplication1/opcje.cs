/*
 * A settings dialog that copies string-valued settings from the passed-in `ustawienia` object into
 * checkboxes, three radio buttons and four colour swatch panels. It lets the user edit them, and
 * on OK writes every value through `rejestr.zapisRejestru` and back into that same object. Flags
 * are kept as "1"/"0", the path option as "0"/"1"/"2", and colours as "R|G|B" text. On load it
 * asks `rejestr.jestSkojarzony` for the .ekps association state, and OK only adds or removes the
 * association when the checkbox differs from that state. The caller reads `wynik` afterwards: 1
 * after OK, -1 after Anuluj.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

using System.Runtime.InteropServices;
namespace WindowsFormsApplication1
{
	public class opcje : System.Windows.Forms.Form
	{
		#region DllImport
		/// <summary>
		/// Used only by `chkAdmin` to choose which error text to show after an association call
		/// fails.
		/// </summary>
		[DllImport("shell32.dll", EntryPoint = "IsUserAnAdmin")]
		public static extern bool IsUserAnAdmin();
		#endregion
		/// <summary>
		/// Passed to `rejestr.ustawRozszerzenie` together with the extension and the running
		/// executable path.
		/// </summary>
		public string programID = "AnalizaKartyPamieciTELNELIX";
		public const string rozszerzenie = ".ekps";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button pOK;
		private System.Windows.Forms.Button pAnuluj;
		
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox cAutomatycznie;
		private System.Windows.Forms.Button pWyborSciezki;
		private System.Windows.Forms.TextBox tDomyslnaSciezka;
		private System.Windows.Forms.RadioButton rPomin;
		private System.Windows.Forms.RadioButton rOdtwarzaj;
		private System.Windows.Forms.RadioButton rDomyslna;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lKolorAnulowane;
		private System.Windows.Forms.Panel pAnulowaneWybrane;
		private System.Windows.Forms.Panel pAnulowane;
		private System.Windows.Forms.CheckBox cAnulowane;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox cRozmiar;
		private System.Windows.Forms.CheckBox cPozycja;
		/// <summary>
		/// `pOK_Click` writes each saved value into this field as well as through `zapisRejestru`.
		/// </summary>
		public Form1.ustawienia ustawienia;
		/// <summary>
		/// Set to -1 by Anuluj (also reached by Escape, since it is the `CancelButton`) and to 1 by
		/// OK; it stays 0 if the window is closed some other way.
		/// </summary>
		public int wynik;
		/// <summary>
		/// These four colours are parsed in the constructor and refreshed from the swatch panels'
		/// `BackColor` in `pOK_Click`.
		/// </summary>
		public Color kolorA;
		public Color kolorP;
		public Color kolorD;
		public Color kolorAD;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.FolderBrowserDialog fbd;
		private System.Windows.Forms.Panel pPowtorzoneDoby;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox cPowtarzajace;
		private System.Windows.Forms.Panel pAktywnyPowtorzony;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox cSkojarzenie;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox cOknoAktywne;
		private System.Windows.Forms.CheckBox cSprawdzajAktualizacje;
		
		/// <summary>
		/// The association state read in `opcje_Load`; `pOK_Click` compares it with the checkbox to
		/// decide whether to add, remove or do nothing.
		/// </summary>
		bool skojarzony = false;
		
		/// <summary>
		/// `rPomin` starts checked, so the path box, the browse button and `cAutomatycznie` start
		/// disabled, matching what the `CheckedChanged` handlers would set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pOK = new System.Windows.Forms.Button();
			this.pAnuluj = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cAutomatycznie = new System.Windows.Forms.CheckBox();
			this.pWyborSciezki = new System.Windows.Forms.Button();
			this.tDomyslnaSciezka = new System.Windows.Forms.TextBox();
			this.rPomin = new System.Windows.Forms.RadioButton();
			this.rOdtwarzaj = new System.Windows.Forms.RadioButton();
			this.rDomyslna = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pAktywnyPowtorzony = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.pPowtorzoneDoby = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.cPowtarzajace = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lKolorAnulowane = new System.Windows.Forms.Label();
			this.pAnulowaneWybrane = new System.Windows.Forms.Panel();
			this.pAnulowane = new System.Windows.Forms.Panel();
			this.cAnulowane = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cRozmiar = new System.Windows.Forms.CheckBox();
			this.cPozycja = new System.Windows.Forms.CheckBox();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fbd = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cSkojarzenie = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cOknoAktywne = new System.Windows.Forms.CheckBox();
			this.cSprawdzajAktualizacje = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// pOK
			// 
			this.pOK.Location = new System.Drawing.Point(87, 460);
			this.pOK.Name = "pOK";
			this.pOK.TabIndex = 100;
			this.pOK.Size = new System.Drawing.Size(75, 23);
			this.pOK.Text = "&OK";
			this.pOK.UseVisualStyleBackColor = true;
			this.pOK.Click += new System.EventHandler(this.pOK_Click);
			// 
			// pAnuluj
			// 
			this.pAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.pAnuluj.Location = new System.Drawing.Point(295, 460);
			this.pAnuluj.Name = "pAnuluj";
			this.pAnuluj.TabIndex = 101;
			this.pAnuluj.Size = new System.Drawing.Size(75, 23);
			this.pAnuluj.Text = "&Anuluj";
			this.pAnuluj.UseVisualStyleBackColor = true;
			this.pAnuluj.Click += new System.EventHandler(this.pAnuluj_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cAutomatycznie);
			this.groupBox1.Controls.Add(this.pWyborSciezki);
			this.groupBox1.Controls.Add(this.tDomyslnaSciezka);
			this.groupBox1.Controls.Add(this.rPomin);
			this.groupBox1.Controls.Add(this.rOdtwarzaj);
			this.groupBox1.Controls.Add(this.rDomyslna);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(447, 93);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Ścieżka danych";
			// 
			// cAutomatycznie
			// 
			this.cAutomatycznie.AutoSize = true;
			this.cAutomatycznie.Enabled = false;
			this.cAutomatycznie.Location = new System.Drawing.Point(208, 52);
			this.cAutomatycznie.Name = "cAutomatycznie";
			this.cAutomatycznie.TabIndex = 5;
			this.cAutomatycznie.Size = new System.Drawing.Size(237, 17);
			this.cAutomatycznie.Text = "&Automatycznie analizuj etykiety przy otwarciu";
			this.cAutomatycznie.UseVisualStyleBackColor = true;
			// 
			// pWyborSciezki
			// 
			this.pWyborSciezki.Enabled = false;
			this.pWyborSciezki.Location = new System.Drawing.Point(408, 22);
			this.pWyborSciezki.Name = "pWyborSciezki";
			this.pWyborSciezki.TabIndex = 3;
			this.pWyborSciezki.Size = new System.Drawing.Size(33, 23);
			this.pWyborSciezki.Text = "...";
			this.pWyborSciezki.UseVisualStyleBackColor = true;
			this.pWyborSciezki.Click += new System.EventHandler(this.pWyborSciezki_Click);
			// 
			// tDomyslnaSciezka
			// 
			this.tDomyslnaSciezka.Enabled = false;
			this.tDomyslnaSciezka.Location = new System.Drawing.Point(208, 25);
			this.tDomyslnaSciezka.Name = "tDomyslnaSciezka";
			this.tDomyslnaSciezka.ReadOnly = true;
			this.tDomyslnaSciezka.TabIndex = 2;
			this.tDomyslnaSciezka.Size = new System.Drawing.Size(184, 20);
			// 
			// rPomin
			// 
			this.rPomin.AutoSize = true;
			this.rPomin.Checked = true;
			this.rPomin.Location = new System.Drawing.Point(21, 74);
			this.rPomin.Name = "rPomin";
			this.rPomin.TabIndex = 6;
			this.rPomin.TabStop = true;
			this.rPomin.Size = new System.Drawing.Size(112, 17);
			this.rPomin.Text = "&Zostaw puste pole";
			this.rPomin.UseVisualStyleBackColor = true;
			this.rPomin.CheckedChanged += new System.EventHandler(this.rPomin_CheckedChanged);
			// 
			// rOdtwarzaj
			// 
			this.rOdtwarzaj.AutoSize = true;
			this.rOdtwarzaj.Location = new System.Drawing.Point(21, 51);
			this.rOdtwarzaj.Name = "rOdtwarzaj";
			this.rOdtwarzaj.TabIndex = 4;
			this.rOdtwarzaj.Size = new System.Drawing.Size(151, 17);
			this.rOdtwarzaj.Text = "O&dtwarzaj ostatnią ścieżkę";
			this.rOdtwarzaj.UseVisualStyleBackColor = true;
			this.rOdtwarzaj.CheckedChanged += new System.EventHandler(this.rOdtwarzaj_CheckedChanged);
			// 
			// rDomyslna
			// 
			this.rDomyslna.AutoSize = true;
			this.rDomyslna.Location = new System.Drawing.Point(21, 28);
			this.rDomyslna.Name = "rDomyslna";
			this.rDomyslna.TabIndex = 1;
			this.rDomyslna.Size = new System.Drawing.Size(186, 17);
			this.rDomyslna.Text = "&Używaj domyślnej ścieżki otwarcia";
			this.rDomyslna.UseVisualStyleBackColor = true;
			this.rDomyslna.CheckedChanged += new System.EventHandler(this.rDomyslna_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.pAktywnyPowtorzony);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.pPowtorzoneDoby);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.cPowtarzajace);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.lKolorAnulowane);
			this.groupBox2.Controls.Add(this.pAnulowaneWybrane);
			this.groupBox2.Controls.Add(this.pAnulowane);
			this.groupBox2.Controls.Add(this.cAnulowane);
			this.groupBox2.Location = new System.Drawing.Point(12, 181);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(447, 179);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Opcje zaznaczania";
			// 
			// pAktywnyPowtorzony
			// 
			this.pAktywnyPowtorzony.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pAktywnyPowtorzony.Location = new System.Drawing.Point(283, 140);
			this.pAktywnyPowtorzony.Name = "pAktywnyPowtorzony";
			this.pAktywnyPowtorzony.TabIndex = 13;
			this.pAktywnyPowtorzony.Size = new System.Drawing.Size(63, 22);
			this.pAktywnyPowtorzony.TabStop = true;
			this.pAktywnyPowtorzony.Click += new System.EventHandler(this.pAktywnyPowtorzony_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 149);
			this.label3.Name = "label3";
			this.label3.TabIndex = 14;
			this.label3.Size = new System.Drawing.Size(217, 13);
			this.label3.Text = "Kolor ak&tywnej linii z pozycjami powtórzonymi";
			// 
			// pPowtorzoneDoby
			// 
			this.pPowtorzoneDoby.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pPowtorzoneDoby.Location = new System.Drawing.Point(283, 112);
			this.pPowtorzoneDoby.Name = "pPowtorzoneDoby";
			this.pPowtorzoneDoby.TabIndex = 12;
			this.pPowtorzoneDoby.Size = new System.Drawing.Size(63, 22);
			this.pPowtorzoneDoby.TabStop = true;
			this.pPowtorzoneDoby.Click += new System.EventHandler(this.pPowtorzoneDoby_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 121);
			this.label2.Name = "label2";
			this.label2.TabIndex = 13;
			this.label2.Size = new System.Drawing.Size(172, 13);
			this.label2.Text = "Kolor linii z pozyc&jami powtórzonymi";
			// 
			// cPowtarzajace
			// 
			this.cPowtarzajace.AutoSize = true;
			this.cPowtarzajace.Location = new System.Drawing.Point(21, 91);
			this.cPowtarzajace.Name = "cPowtarzajace";
			this.cPowtarzajace.TabIndex = 12;
			this.cPowtarzajace.Size = new System.Drawing.Size(183, 17);
			this.cPowtarzajace.Text = "Zaz&naczaj powtarzające się doby";
			this.cPowtarzajace.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 66);
			this.label1.Name = "label1";
			this.label1.TabIndex = 4;
			this.label1.Size = new System.Drawing.Size(214, 13);
			this.label1.Text = "Kolor aktywnej &linii z pozycjami anulowanymi";
			// 
			// lKolorAnulowane
			// 
			this.lKolorAnulowane.AutoSize = true;
			this.lKolorAnulowane.Location = new System.Drawing.Point(18, 39);
			this.lKolorAnulowane.Name = "lKolorAnulowane";
			this.lKolorAnulowane.TabIndex = 3;
			this.lKolorAnulowane.Size = new System.Drawing.Size(169, 13);
			this.lKolorAnulowane.Text = "&Kolor linii z pozycjami anulowanymi";
			// 
			// pAnulowaneWybrane
			// 
			this.pAnulowaneWybrane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pAnulowaneWybrane.Location = new System.Drawing.Point(283, 57);
			this.pAnulowaneWybrane.Name = "pAnulowaneWybrane";
			this.pAnulowaneWybrane.TabIndex = 11;
			this.pAnulowaneWybrane.Size = new System.Drawing.Size(63, 22);
			this.pAnulowaneWybrane.TabStop = true;
			this.pAnulowaneWybrane.Click += new System.EventHandler(this.pAnulowaneWybrane_Click);
			// 
			// pAnulowane
			// 
			this.pAnulowane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pAnulowane.Location = new System.Drawing.Point(283, 30);
			this.pAnulowane.Name = "pAnulowane";
			this.pAnulowane.TabIndex = 10;
			this.pAnulowane.Size = new System.Drawing.Size(63, 22);
			this.pAnulowane.TabStop = true;
			this.pAnulowane.Click += new System.EventHandler(this.pAnulowane_Click);
			// 
			// cAnulowane
			// 
			this.cAnulowane.AutoSize = true;
			this.cAnulowane.Location = new System.Drawing.Point(21, 19);
			this.cAnulowane.Name = "cAnulowane";
			this.cAnulowane.TabIndex = 9;
			this.cAnulowane.Size = new System.Drawing.Size(169, 17);
			this.cAnulowane.Text = "Zaznaczaj &pozycje anulowane";
			this.cAnulowane.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cRozmiar);
			this.groupBox3.Controls.Add(this.cPozycja);
			this.groupBox3.Location = new System.Drawing.Point(12, 111);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(447, 64);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Opcje okna";
			// 
			// cRozmiar
			// 
			this.cRozmiar.AutoSize = true;
			this.cRozmiar.Location = new System.Drawing.Point(21, 41);
			this.cRozmiar.Name = "cRozmiar";
			this.cRozmiar.TabIndex = 8;
			this.cRozmiar.Size = new System.Drawing.Size(140, 17);
			this.cRozmiar.Text = "Przywracaj &rozmiar okna";
			this.cRozmiar.UseVisualStyleBackColor = true;
			// 
			// cPozycja
			// 
			this.cPozycja.AutoSize = true;
			this.cPozycja.Location = new System.Drawing.Point(21, 18);
			this.cPozycja.Name = "cPozycja";
			this.cPozycja.TabIndex = 7;
			this.cPozycja.Size = new System.Drawing.Size(143, 17);
			this.cPozycja.Text = "Przywra&caj pozycję okna";
			this.cPozycja.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cSkojarzenie);
			this.groupBox4.Location = new System.Drawing.Point(12, 365);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(441, 38);
			this.groupBox4.TabIndex = 14;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Skojarzenie plików ekps";
			// 
			// cSkojarzenie
			// 
			this.cSkojarzenie.AutoSize = true;
			this.cSkojarzenie.Location = new System.Drawing.Point(21, 15);
			this.cSkojarzenie.Name = "cSkojarzenie";
			this.cSkojarzenie.TabIndex = 0;
			this.cSkojarzenie.Size = new System.Drawing.Size(188, 17);
			this.cSkojarzenie.Text = "Pliki &ekps skojarzone z programem";
			this.toolTip1.SetToolTip(this.cSkojarzenie, "Plik z rozszerzeniem ekps musi mieć w pierwszej linii ścieżkę do katalogu z danymi.\r\nJeśli plik będzie pusty, to nastąpi odczyt z katalogu, w którym plik się znajduje");
			this.cSkojarzenie.UseVisualStyleBackColor = true;
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip1.ToolTipTitle = "Jak działa skojarzenie?";
			// 
			// cOknoAktywne
			// 
			this.cOknoAktywne.AutoSize = true;
			this.cOknoAktywne.Location = new System.Drawing.Point(33, 409);
			this.cOknoAktywne.Name = "cOknoAktywne";
			this.cOknoAktywne.TabIndex = 1;
			this.cOknoAktywne.Size = new System.Drawing.Size(223, 17);
			this.cOknoAktywne.Text = "Okno z &filtrem podglądu zawsze widoczne";
			this.cOknoAktywne.UseVisualStyleBackColor = true;
			// 
			// cSprawdzajAktualizacje
			// 
			this.cSprawdzajAktualizacje.AutoSize = true;
			this.cSprawdzajAktualizacje.Location = new System.Drawing.Point(33, 432);
			this.cSprawdzajAktualizacje.Name = "cSprawdzajAktualizacje";
			this.cSprawdzajAktualizacje.TabIndex = 102;

			this.cSprawdzajAktualizacje.Size = new System.Drawing.Size(277, 17);
			this.cSprawdzajAktualizacje.Text = "&Sprawdzaj aktualizację przy uruchomieniu (okresowo)";
			this.cSprawdzajAktualizacje.UseVisualStyleBackColor = true;
			// 
			// opcje
			// 
			this.AcceptButton = this.pOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.pAnuluj;
			this.ClientSize = new System.Drawing.Size(467, 495);

			this.Controls.Add(this.cSprawdzajAktualizacje);
			this.Controls.Add(this.cOknoAktywne);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pAnuluj);
			this.Controls.Add(this.pOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "opcje";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ustawienia";
			this.Load += new System.EventHandler(this.opcje_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.opcje_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// `components` owns `toolTip1`, so disposing it releases the tooltip.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Only the exact string "1" ticks a box; any other value, including null, leaves the
		/// designer's unchecked default.
		/// </summary>
		public opcje(Form1.ustawienia u)
		{
			InitializeComponent();
			ustawienia = u;
			if (ustawienia.autoRead == "1")
			{
				cAutomatycznie.Checked = true;
			}
			if (ustawienia.autoSRestore == "1")
			{
				cRozmiar.Checked = true;
			}
			if (ustawienia.autoWRestore == "1")
			{
				cPozycja.Checked = true;
			}
			if (ustawienia.cancelCheck == "1")
			{
				cAnulowane.Checked = true;
			}
			if (ustawienia.repeatCheck == "1")
			{
				cPowtarzajace.Checked = true;
			}
			if (ustawienia.filterActiveWindow == "1")
			{
				cOknoAktywne.Checked = true;
			}
			if (ustawienia.checkNewVersion == "1")
			{
				cSprawdzajAktualizacje.Checked = true;
			}
			tDomyslnaSciezka.Text = ustawienia.openPath;
			// Checking `rDomyslna` or `rOdtwarzaj` unchecks `rPomin`, whose handler then enables
			// `cAutomatycznie`. Any value other than "0" or "1" falls through to `rPomin`, which
			// is already checked, so no handler fires.
			if (ustawienia.optionPath == "0")
			{
				rDomyslna.Checked = true;
			}
			else if (ustawienia.optionPath == "1")
			{
				rOdtwarzaj.Checked = true;
			}
			else
			{
				rPomin.Checked = true;
			}
			// For example, "255|200|0" splits into three parts and gives `Color(255,200,0)`. Fewer
			// parts, non-numeric text or values above 255 make `byte.Parse` or the index throw,
			// and the constructor has no catch.
			string kolA = ustawienia.cancelColor;
			string [] rgbType = kolA.Split('|');
			kolorA = Color.FromArgb(byte.Parse(rgbType[0]), byte.Parse(rgbType[1]),byte.Parse(rgbType[2]));
			kolA = ustawienia.cancelActiveColor;
			rgbType = kolA.Split('|');
			kolorP = Color.FromArgb(Byte.Parse(rgbType[0]), Byte.Parse(rgbType[1]),Byte.Parse(rgbType[2]));
			
			kolA = ustawienia.repeatedDColor;
			rgbType = kolA.Split('|');
			kolorD = Color.FromArgb(Byte.Parse(rgbType[0]), Byte.Parse(rgbType[1]),Byte.Parse(rgbType[2]));
			kolA = ustawienia.repeatedActiveDColor;
			rgbType = kolA.Split('|');
			kolorAD = Color.FromArgb(Byte.Parse(rgbType[0]), Byte.Parse(rgbType[1]),Byte.Parse(rgbType[2]));
			
			// The panels' `BackColor` is the working value: the colour pickers change it and
			// `pOK_Click` reads it back.
			pAnulowane.BackColor = kolorA;
			pAnulowaneWybrane.BackColor = kolorP;
			pPowtorzoneDoby.BackColor = kolorD;
			pAktywnyPowtorzony.BackColor = kolorAD;
		}

		/// <summary>
		/// Nothing is written, so both the registry and `ustawienia` keep their old values.
		/// </summary>
		private void pAnuluj_Click(object sender, System.EventArgs e)
		{
			wynik = -1;
			this.Close();
		}

		/// <summary>
		/// A fresh dialog is seeded with the panel's current colour. `FromArgb(r,g,b)` drops the
		/// alpha, so the stored colour is always opaque and fits the three-part format.
		/// </summary>
		private void pAnulowane_Click(object sender, System.EventArgs e)
		{
			colorDialog = new ColorDialog();
			colorDialog.Color = pAnulowane.BackColor;
			colorDialog.FullOpen = true;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				byte r=colorDialog.Color.R,g=colorDialog.Color.G,b=colorDialog.Color.B;
					pAnulowane.BackColor = Color.FromArgb(r,g,b);
			}
		}

		private void pAnulowaneWybrane_Click(object sender, System.EventArgs e)
		{
			colorDialog = new ColorDialog();
			colorDialog.Color = pAnulowaneWybrane.BackColor;
			colorDialog.FullOpen = true;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				byte r=colorDialog.Color.R,g=colorDialog.Color.G,b=colorDialog.Color.B;
				pAnulowaneWybrane.BackColor = Color.FromArgb(r,g,b);
			}
		}

		private void rOdtwarzaj_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The path box and the browse button can only be used while the default-path option is
		/// chosen.
		/// </summary>
		private void rDomyslna_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rDomyslna.Checked)
			{
				tDomyslnaSciezka.Enabled = true;
				pWyborSciezki.Enabled = true;
			}
			else
			{
				tDomyslnaSciezka.Enabled = false;
				pWyborSciezki.Enabled = false;
			}
		}

		/// <summary>
		/// Automatic analysis on open can only be chosen when a path will be filled in.
		/// </summary>
		private void rPomin_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rPomin.Checked)
			{
				cAutomatycznie.Enabled = false;
			}
			else
			{
				cAutomatycznie.Enabled = true;
			}
		}
		#region metody pomocnicze
		/// <summary>
		/// Both message boxes are modal and owned by this form.
		/// </summary>
		public void blad(string s)
		{
			MessageBox.Show(this, s, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		public void info(string s)
		{
			MessageBox.Show(this, s, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		#endregion
		/// <summary>
		/// An empty default path shows an error and returns before anything is written, leaving the
		/// form open. Each later block writes the registry first and then `ustawienia`.
		/// </summary>
		private void pOK_Click(object sender, System.EventArgs e)
		{
			if (rDomyslna.Checked)
			{
				if (tDomyslnaSciezka.Text == "")
				{
					blad("Nie wybrano domyślnej ścieżki!");
					return;
				}
				else
				{
					// `openPath` is saved only for the default-path option; the other options
					// leave the earlier stored path as it was.
					rejestr.zapisRejestru("openPath", tDomyslnaSciezka.Text);
					ustawienia.openPath = tDomyslnaSciezka.Text;
					rejestr.zapisRejestru("optionPath", "0");
					ustawienia.optionPath = "0";

				}
			}
			else if (rOdtwarzaj.Checked)
			{				
				rejestr.zapisRejestru("optionPath", "1");
				ustawienia.optionPath = "1";
			}
			else
			{
				rejestr.zapisRejestru("optionPath", "2");
				ustawienia.optionPath = "2";
			}
			// The checkbox state is saved even while the checkbox is disabled.
			if (cAutomatycznie.Checked)
			{
				rejestr.zapisRejestru("autoRead", "1");
				ustawienia.autoRead = "1";
			}
			else
			{	rejestr.zapisRejestru("autoRead", "0");
				ustawienia.autoRead = "0";
			}
			if (cPozycja.Checked)
			{
				rejestr.zapisRejestru("autoWRestore", "1");
				ustawienia.autoWRestore = "1";
			}
			else
			{
				rejestr.zapisRejestru("autoWRestore", "0");
				ustawienia.autoWRestore = "0";
			}
			if (cRozmiar.Checked)
			{
				rejestr.zapisRejestru("autoSRestore", "1");
				ustawienia.autoSRestore = "1";
			}
			else
			{
				rejestr.zapisRejestru("autoSRestore", "0");
				ustawienia.autoSRestore = "0";
			}
			if (cAnulowane.Checked)
			{
				rejestr.zapisRejestru("cancelCheck", "1");
				ustawienia.cancelCheck = "1";
			}
			else
			{
				rejestr.zapisRejestru("cancelCheck", "0");
				ustawienia.cancelCheck = "0";
			}
			if (cPowtarzajace.Checked)
			{
				rejestr.zapisRejestru("repeatCheck", "1");
				ustawienia.repeatCheck = "1";
			}
			else
			{
				rejestr.zapisRejestru("repeatCheck", "0");
				ustawienia.repeatCheck = "0";
			}
			if (cOknoAktywne.Checked)
			{
				rejestr.zapisRejestru("filterActiveWindow", "1");
				ustawienia.filterActiveWindow = "1";
			}
			else
			{
				rejestr.zapisRejestru("filterActiveWindow", "0");
				ustawienia.filterActiveWindow = "0";
			}
			
			kolorA = pAnulowane.BackColor;
			// This is the inverse of the constructor's parsing: `Color(255,200,0)` becomes
			// "255|200|0".
			string kolA = kolorA.R+"|"+kolorA.G+"|"+kolorA.B;
			rejestr.zapisRejestru("cancelColor", kolA);
			ustawienia.cancelColor = kolA;
			kolorP = pAnulowaneWybrane.BackColor;
			kolA = kolorP.R+"|"+kolorP.G+"|"+kolorP.B;
			rejestr.zapisRejestru("cancelActiveColor", kolA);
			ustawienia.cancelActiveColor = kolA;
			kolorD = pPowtorzoneDoby.BackColor;
			kolA = kolorD.R+"|"+kolorD.G+"|"+kolorD.B;
			rejestr.zapisRejestru("repeatedDColor", kolA);
			ustawienia.repeatedDColor = kolA;
			kolorAD = pAktywnyPowtorzony.BackColor;
			kolA = kolorAD.R+"|"+kolorAD.G+"|"+kolorAD.B;
			rejestr.zapisRejestru("repeatedActiveDColor", kolA);
			ustawienia.repeatedActiveDColor = kolA;
			ustawienia.checkNewVersion = (cSprawdzajAktualizacje.Checked)?"1":"0";
			rejestr.zapisRejestru("checkNewVersion", ustawienia.checkNewVersion);

			// Set before the association attempt, so a failure there still reports the other
			// settings as saved.
			wynik = 1;
			try
			{
				// When the checkbox matches the state read at load, the association is not
				// touched.
				if (skojarzony && !cSkojarzenie.Checked)
				{
					rejestr.skasujRozszerzenie(rozszerzenie);
				}
				else if (!skojarzony && cSkojarzenie.Checked)
				{
					rejestr.ustawRozszerzenie(rozszerzenie, programID, Application.ExecutablePath);
				}
			}
			catch(Exception err)
			{
				fileFunctions.loguj(err.ToString());
				chkAdmin(err);
			}
			
			this.Close();
		}

		/// <summary>
		/// The browser opens at the current path; cancelling leaves the text unchanged.
		/// </summary>
		private void pWyborSciezki_Click(object sender, System.EventArgs e)
		{
			fbd = new FolderBrowserDialog();
			fbd.SelectedPath = tDomyslnaSciezka.Text;
			if(fbd.ShowDialog(this) == DialogResult.OK)
			{
				tDomyslnaSciezka.Text = fbd.SelectedPath;
			}
		}

		/// <summary>
		/// `KeyPreview` lets the form see these keys first. Alt+K/L/J/T match the mnemonics of the
		/// colour labels, and each opens the picker for the panel beside that label. Passing null
		/// event args works because the handlers ignore them, and `SuppressKeyPress` keeps the key
		/// from the focused control.
		/// </summary>
		private void opcje_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Alt && e.KeyCode == Keys.K)
			{
				pAnulowane_Click(sender, null);
				e.SuppressKeyPress = true;
			}
			if (e.Alt && e.KeyCode == Keys.L)
			{
				pAnulowaneWybrane_Click(sender, null);
				e.SuppressKeyPress = true;
			}
			if (e.Alt && e.KeyCode == Keys.J)
			{
				pPowtorzoneDoby_Click(sender, null);
				e.SuppressKeyPress = true;
			}
			if (e.Alt && e.KeyCode == Keys.T)
			{
				pAktywnyPowtorzony_Click(sender, null);
				e.SuppressKeyPress = true;
			}
		}

		private void pPowtorzoneDoby_Click(object sender, System.EventArgs e)
		{
			colorDialog = new ColorDialog();
			colorDialog.Color = pPowtorzoneDoby.BackColor;
			colorDialog.FullOpen = true;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				byte r=colorDialog.Color.R,g=colorDialog.Color.G,b=colorDialog.Color.B;
				pPowtorzoneDoby.BackColor = Color.FromArgb(r,g,b);
			}
		}

		private void pAktywnyPowtorzony_Click(object sender, System.EventArgs e)
		{
			colorDialog = new ColorDialog();
			colorDialog.Color = pAktywnyPowtorzony.BackColor;
			colorDialog.FullOpen = true;
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				byte r=colorDialog.Color.R,g=colorDialog.Color.G,b=colorDialog.Color.B;
				pAktywnyPowtorzony.BackColor = Color.FromArgb(r,g,b);
			}
		}

		private void opcje_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The chained assignment sets the remembered state and the checkbox together. If
				// the call throws, both stay false.
				skojarzony = cSkojarzenie.Checked = rejestr.jestSkojarzony(rozszerzenie);
			}
			catch(Exception err)
			{
				fileFunctions.loguj(err.ToString());
				chkAdmin(err);
			}
		}
		
		/// <summary>
		/// A non-administrator is told to rerun as administrator; an administrator sees the full
		/// exception text.
		/// </summary>
		private void chkAdmin(Exception x)
		{
			if (!IsUserAnAdmin())
			{
				blad("Nie można zmienić ustawień skojarzenia pliku! Uruchom program jako administrator");
				return;
			}
			blad("Błąd:\n"+x.ToString());
		}
	}
}
