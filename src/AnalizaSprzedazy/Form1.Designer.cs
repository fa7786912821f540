namespace AnalizaSprzedazy
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public partial class Form1 : System.Windows.Forms.Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusPolaczenie = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelA = new System.Windows.Forms.ToolStripStatusLabel();
            this.grupaSciezka = new System.Windows.Forms.GroupBox();
            this.pOtworz = new System.Windows.Forms.Button();
            this.tSciezka = new System.Windows.Forms.TextBox();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.tNazwa = new System.Windows.Forms.TextBox();
            this.labelNazwaTowaru = new System.Windows.Forms.Label();
            this.wStawka = new System.Windows.Forms.ComboBox();
            this.grupaParametryFiltrowania = new System.Windows.Forms.GroupBox();
            this.cAnulowane = new System.Windows.Forms.CheckBox();
            this.etykiety = new System.Windows.Forms.ComboBox();
            this.cEtykieta = new System.Windows.Forms.CheckBox();
            this.pWyczysc = new System.Windows.Forms.Button();
            this.pOdczyt = new System.Windows.Forms.Button();
            this.cStawka = new System.Windows.Forms.CheckBox();
            this.grupaOkres = new System.Windows.Forms.GroupBox();
            this.cSprzedazWGodzinach = new System.Windows.Forms.CheckBox();
            this.godzminDo = new godzmin();
            this.godzminOd = new godzmin();
            this.numer2 = new System.Windows.Forms.NumericUpDown();
            this.numer1 = new System.Windows.Forms.NumericUpDown();
            this.rCalosc = new System.Windows.Forms.RadioButton();
            this.lDo = new System.Windows.Forms.Label();
            this.lOd = new System.Windows.Forms.Label();
            this.data2 = new System.Windows.Forms.DateTimePicker();
            this.data1 = new System.Windows.Forms.DateTimePicker();
            this.rNumery = new System.Windows.Forms.RadioButton();
            this.rDaty = new System.Windows.Forms.RadioButton();
            this.listaDob = new System.Windows.Forms.DataGridView();
            this.nrDoby = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataDoby = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numerU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plikDoby = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.infoDob = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.suma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numerwDanych = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.x = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modelKasy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weryfikacja = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.menuDoby = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDobyUsunPlikZDysku = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDobyWykresSprzedazy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDobyPokazWydruki = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDobyPokazRaport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDobyWeryfikuj = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.taby = new System.Windows.Forms.TabControl();
            this.tabSprzedaz = new System.Windows.Forms.TabPage();
            this.labelInfo = new System.Windows.Forms.Label();
            this.daneTowarow = new System.Windows.Forms.DataGridView();
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stawka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kasowana = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabOpakowania = new System.Windows.Forms.TabPage();
            this.labelOpakowania = new System.Windows.Forms.Label();
            this.opakowania = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosczw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WartoscZw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabLaczna = new System.Windows.Forms.TabPage();
            this.sprzedazLaczna = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.anulowana = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabOpakowaniaLacznie = new System.Windows.Forms.TabPage();
            this.opakowaniaLacznie = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabFiltr = new System.Windows.Forms.TabPage();
            this.cPokazAnulowane = new System.Windows.Forms.CheckBox();
            this.cFiltAktywny = new System.Windows.Forms.CheckBox();
            this.pWyczyscPola = new System.Windows.Forms.Button();
            this.pFiltruj = new System.Windows.Forms.Button();
            this.labelOd2 = new System.Windows.Forms.Label();
            this.labelDo2 = new System.Windows.Forms.Label();
            this.fWartosc2 = new System.Windows.Forms.TextBox();
            this.fWartosc1 = new System.Windows.Forms.TextBox();
            this.labelOd1 = new System.Windows.Forms.Label();
            this.labelDo1 = new System.Windows.Forms.Label();
            this.fIlosc2 = new System.Windows.Forms.TextBox();
            this.fIlosc1 = new System.Windows.Forms.TextBox();
            this.labelWartosc = new System.Windows.Forms.Label();
            this.labelIlosc = new System.Windows.Forms.Label();
            this.cFiltr = new System.Windows.Forms.ComboBox();
            this.labelFiltrowanyTekst = new System.Windows.Forms.Label();
            this.labelFiltrNazwy = new System.Windows.Forms.Label();
            this.fNazwa = new System.Windows.Forms.TextBox();
            this.poleInfo = new System.Windows.Forms.DataGridView();
            this.pole = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inf = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.eksportDoPlikuToolStripMenuItemx = new System.Windows.Forms.ToolStripMenuItem();
            this.doxlsxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dotxtToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.doCsvToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dopdfToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.koniecToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramieToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.plikToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.oProgramieToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.plikToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wybierzFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doxlsxToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dotxtToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.doCsvToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dopdfToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dohtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.drukowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            historiaWczytywanychFolderowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.koniecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ustawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pomocMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.oprogramieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.sprawdźaktualizacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fiskalneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.połaczToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kopiaDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weryfikacjaKartyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportTowarówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.sprawdzenieSpójnościKartyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.exportDoXLSXToolButton = new System.Windows.Forms.ToolStripButton();
            this.exportDoTxtToolButton = new System.Windows.Forms.ToolStripButton();
            this.exportDoCsvToolButton = new System.Windows.Forms.ToolStripButton();
            this.exportDoPdfToolButton = new System.Windows.Forms.ToolStripButton();
            this.exportDoHtmlToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.drukowanieToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.chartsButton = new System.Windows.Forms.ToolStripButton();
            this.plusButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbFiltr = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bDrukujKopie = new System.Windows.Forms.ToolStripButton();
            this.fileWatcher = new System.IO.FileSystemWatcher();
            this.menuBars = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.godzinowyDlaWybranejDobyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dobowyDlaCałegoOkresuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.ilośćParagonówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iloscParagonowWCalymOkresieMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.formyPłatnościToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.platnosciWCalymOkresieMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.bestselleryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bestselleryZaCałyOkresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();

            this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separatorUslugCzasowych = new System.Windows.Forms.ToolStripSeparator();
            this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usługiCzasoweWCałymOkresieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.sprzedażToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHistoriiGodzinowej = new System.Windows.Forms.ContextMenuStrip(this.components);
            //historia całej sprzedaży!
            this.menuHistoriiCalej = new System.Windows.Forms.ContextMenuStrip(this.components);

            this.SprzedażCalaMenuSTrip = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrukowanieWydrukow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wydrukNaDrukarke = new System.Windows.Forms.ToolStripMenuItem();
            this.wydrukDoPdfa = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.grupaSciezka.SuspendLayout();
            this.grupaParametryFiltrowania.SuspendLayout();
            this.grupaOkres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaDob)).BeginInit();
            this.menuDoby.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.taby.SuspendLayout();
            this.tabSprzedaz.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daneTowarow)).BeginInit();
            this.tabOpakowania.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opakowania)).BeginInit();
            this.tabLaczna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sprzedazLaczna)).BeginInit();
            this.tabOpakowaniaLacznie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opakowaniaLacznie)).BeginInit();
            this.tabFiltr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.poleInfo)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcher)).BeginInit();
            this.menuBars.SuspendLayout();
            this.menuHistoriiGodzinowej.SuspendLayout();
            this.menuHistoriiCalej.SuspendLayout();
            this.menuDrukowanieWydrukow.SuspendLayout();
            this.SuspendLayout();
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status,
            this.statusPolaczenie,
            this.labelA});
            this.statusStrip1.Location = new System.Drawing.Point(0, 595);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(732, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";

            this.status.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(487, 17);
            this.status.Spring = true;
            this.status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusPolaczenie
            // 
            this.statusPolaczenie.AutoSize = false;
            this.statusPolaczenie.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.statusPolaczenie.Name = "statusPolaczenie";
            this.statusPolaczenie.Size = new System.Drawing.Size(230, 17);
            // 
            // labelA
            // 
            this.labelA.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(0, 17);
            this.labelA.Click += new System.EventHandler(this.labelA_Click);
            // 
            // grupaSciezka
            // 
            this.grupaSciezka.Controls.Add(this.pOtworz);
            this.grupaSciezka.Controls.Add(this.tSciezka);
            this.grupaSciezka.Location = new System.Drawing.Point(6, 27);
            this.grupaSciezka.Name = "grupaSciezka";
            this.grupaSciezka.Size = new System.Drawing.Size(276, 37);
            this.grupaSciezka.TabIndex = 3;
            this.grupaSciezka.TabStop = false;
            this.grupaSciezka.Text = "Ścieżka";
            // 
            // pOtworz
            // 
            this.pOtworz.Location = new System.Drawing.Point(246, 10);
            this.pOtworz.Name = "pOtworz";
            this.pOtworz.Size = new System.Drawing.Size(24, 23);
            this.pOtworz.TabIndex = 1;
            this.pOtworz.Text = "...";
            this.pOtworz.UseVisualStyleBackColor = true;
            this.pOtworz.Click += new System.EventHandler(this.wybierzFolderToolStripMenuItem_Click);
            // 
            // tSciezka
            // 
            this.tSciezka.Location = new System.Drawing.Point(6, 12);
            this.tSciezka.Name = "tSciezka";
            this.tSciezka.ReadOnly = true;
            this.tSciezka.ShortcutsEnabled = false;
            this.tSciezka.Size = new System.Drawing.Size(234, 20);
            this.tSciezka.TabIndex = 0;
            this.tSciezka.DoubleClick += new System.EventHandler(this.tSciezka_DoubleClick);
            // 
            // fbd
            // 
            this.fbd.ShowNewFolderButton = false;
            // 
            // tNazwa
            // 
            this.tNazwa.Location = new System.Drawing.Point(88, 19);
            this.tNazwa.MaxLength = 40;
            this.tNazwa.Name = "tNazwa";
            this.tNazwa.Size = new System.Drawing.Size(163, 20);
            this.tNazwa.TabIndex = 2;
            // 
            // labelNazwaTowaru
            // 
            this.labelNazwaTowaru.AutoSize = true;
            this.labelNazwaTowaru.Location = new System.Drawing.Point(7, 19);
            this.labelNazwaTowaru.Name = "labelNazwaTowaru";
            this.labelNazwaTowaru.Size = new System.Drawing.Size(75, 13);
            this.labelNazwaTowaru.TabIndex = 2;
            this.labelNazwaTowaru.Text = "&Nazwa towaru";
            // 
            // wStawka
            // 
            this.wStawka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.wStawka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.wStawka.FormattingEnabled = true;
            this.wStawka.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G"});
            this.wStawka.Location = new System.Drawing.Point(102, 226);
            this.wStawka.Name = "wStawka";
            this.wStawka.Size = new System.Drawing.Size(48, 21);
            this.wStawka.TabIndex = 13;
            this.wStawka.TextChanged += new System.EventHandler(this.wStawka_TextChanged);
            // Mono raises no TextChanged when a DropDownList selection changes.
            this.wStawka.SelectedIndexChanged += new System.EventHandler(this.wStawka_TextChanged);
            // 
            // grupaParametryFiltrowania
            // 
            this.grupaParametryFiltrowania.Controls.Add(this.cAnulowane);
            this.grupaParametryFiltrowania.Controls.Add(this.etykiety);
            this.grupaParametryFiltrowania.Controls.Add(this.cEtykieta);
            this.grupaParametryFiltrowania.Controls.Add(this.wStawka);
            this.grupaParametryFiltrowania.Controls.Add(this.pWyczysc);
            this.grupaParametryFiltrowania.Controls.Add(this.pOdczyt);
            this.grupaParametryFiltrowania.Controls.Add(this.cStawka);
            this.grupaParametryFiltrowania.Controls.Add(this.grupaOkres);
            this.grupaParametryFiltrowania.Controls.Add(this.labelNazwaTowaru);
            this.grupaParametryFiltrowania.Controls.Add(this.tNazwa);
            this.grupaParametryFiltrowania.Enabled = false;
            this.grupaParametryFiltrowania.Location = new System.Drawing.Point(6, 66);
            this.grupaParametryFiltrowania.Name = "grupaParametryFiltrowania";
            this.grupaParametryFiltrowania.Size = new System.Drawing.Size(276, 298);
            this.grupaParametryFiltrowania.TabIndex = 4;
            this.grupaParametryFiltrowania.TabStop = false;
            this.grupaParametryFiltrowania.Text = "Parametry filtrowania";
            // 
            // cAnulowane
            // 
            this.cAnulowane.AutoSize = true;
            this.cAnulowane.Location = new System.Drawing.Point(10, 253);
            this.cAnulowane.Name = "cAnulowane";
            this.cAnulowane.Size = new System.Drawing.Size(185, 17);
            this.cAnulowane.TabIndex = 14;
            this.cAnulowane.Text = "Uwzględniaj paragony &anulowane";
            this.cAnulowane.UseVisualStyleBackColor = true;
            // 
            // etykiety
            // 
            this.etykiety.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.etykiety.FormattingEnabled = true;
            this.etykiety.Location = new System.Drawing.Point(47, 203);
            this.etykiety.Name = "etykiety";
            this.etykiety.Size = new System.Drawing.Size(218, 21);
            this.etykiety.TabIndex = 11;
            this.etykiety.TextChanged += new System.EventHandler(this.etykiety_TextChanged);
            this.etykiety.SelectedIndexChanged += new System.EventHandler(this.etykiety_TextChanged);
            // 
            // cEtykieta
            // 
            this.cEtykieta.AutoSize = true;
            this.cEtykieta.Location = new System.Drawing.Point(10, 180);
            this.cEtykieta.Name = "cEtykieta";
            this.cEtykieta.Size = new System.Drawing.Size(90, 17);
            this.cEtykieta.TabIndex = 10;
            this.cEtykieta.Text = "&Etykieta karty";
            this.cEtykieta.UseVisualStyleBackColor = true;
            this.cEtykieta.CheckedChanged += new System.EventHandler(this.cEtykieta_CheckedChanged);
            // 
            // pWyczysc
            // 
            this.pWyczysc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pWyczysc.Location = new System.Drawing.Point(139, 271);
            this.pWyczysc.Name = "pWyczysc";
            this.pWyczysc.Size = new System.Drawing.Size(112, 23);
            this.pWyczysc.TabIndex = 15;
            this.pWyczysc.Text = "&Wyczyść parametry";
            this.pWyczysc.UseVisualStyleBackColor = true;
            this.pWyczysc.Click += new System.EventHandler(this.pWyczysc_Click);
            // 
            // pOdczyt
            // 
            this.pOdczyt.Enabled = false;
            this.pOdczyt.Location = new System.Drawing.Point(21, 271);
            this.pOdczyt.Name = "pOdczyt";
            this.pOdczyt.Size = new System.Drawing.Size(100, 23);
            this.pOdczyt.TabIndex = 14;
            this.pOdczyt.Text = "&Odczyt danych";
            this.pOdczyt.UseVisualStyleBackColor = true;
            this.pOdczyt.Click += new System.EventHandler(this.pOdczyt_Click);
            // 
            // cStawka
            // 
            this.cStawka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.cStawka.AutoSize = true;
            this.cStawka.Location = new System.Drawing.Point(10, 230);
            this.cStawka.Name = "cStawka";
            this.cStawka.Size = new System.Drawing.Size(86, 17);
            this.cStawka.TabIndex = 12;
            this.cStawka.Text = "&Stawka VAT";
            this.cStawka.UseVisualStyleBackColor = true;
            this.cStawka.CheckedChanged += new System.EventHandler(this.cStawka_CheckedChanged);
            // 
            // grupaOkres
            // 
            this.grupaOkres.Controls.Add(this.godzminDo);
            this.grupaOkres.Controls.Add(this.godzminOd);
            this.grupaOkres.Controls.Add(this.cSprzedazWGodzinach);
            this.grupaOkres.Controls.Add(this.numer2);
            this.grupaOkres.Controls.Add(this.numer1);
            this.grupaOkres.Controls.Add(this.rCalosc);
            this.grupaOkres.Controls.Add(this.lDo);
            this.grupaOkres.Controls.Add(this.lOd);
            this.grupaOkres.Controls.Add(this.data2);
            this.grupaOkres.Controls.Add(this.data1);
            this.grupaOkres.Controls.Add(this.rNumery);
            this.grupaOkres.Controls.Add(this.rDaty);
            this.grupaOkres.Location = new System.Drawing.Point(10, 45);
            this.grupaOkres.Name = "grupaOkres";
            this.grupaOkres.Size = new System.Drawing.Size(255, 129);
            this.grupaOkres.TabIndex = 3;
            this.grupaOkres.TabStop = false;
            this.grupaOkres.Text = "Okres";
            // 
            // cSprzedazWGodzinach
            // 
            this.cSprzedazWGodzinach.AutoSize = true;
            this.cSprzedazWGodzinach.Location = new System.Drawing.Point(6, 80);
            this.cSprzedazWGodzinach.Name = "cSprzedazWGodzinach";
            this.cSprzedazWGodzinach.Size = new System.Drawing.Size(216, 17);
            this.cSprzedazWGodzinach.TabIndex = 17;
            this.cSprzedazWGodzinach.Text = "Uwzględniaj sprzedaż tylko w godzinach";
            this.cSprzedazWGodzinach.UseVisualStyleBackColor = true;
            this.cSprzedazWGodzinach.CheckedChanged += new System.EventHandler(this.cSprzedazWGodzinach_CheckedChanged);
            // 
            // godzminDo
            // 
            this.godzminDo.Location = new System.Drawing.Point(129, 100);
            this.godzminDo.Name = "godzminDo";
            this.godzminDo.Size = new System.Drawing.Size(87, 29);
            this.godzminDo.TabIndex = 19;
            // 
            // godzminOd
            // 
            this.godzminOd.Location = new System.Drawing.Point(15, 100);
            this.godzminOd.Name = "godzminOd";
            this.godzminOd.Size = new System.Drawing.Size(87, 29);
            this.godzminOd.TabIndex = 18;
            // 
            // numer2
            // 
            this.numer2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.numer2.Location = new System.Drawing.Point(133, 57);
            this.numer2.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numer2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numer2.Name = "numer2";
            this.numer2.Size = new System.Drawing.Size(54, 20);
            this.numer2.TabIndex = 9;
            this.numer2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numer2.ThousandsSeparator = true;
            this.numer2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numer2.Visible = false;
            this.numer2.Validating += new System.ComponentModel.CancelEventHandler(this.numer2_Validating);
            // 
            // numer1
            // 
            this.numer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.numer1.Location = new System.Drawing.Point(133, 33);
            this.numer1.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numer1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numer1.Name = "numer1";
            this.numer1.Size = new System.Drawing.Size(54, 20);
            this.numer1.TabIndex = 8;
            this.numer1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numer1.ThousandsSeparator = true;
            this.numer1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numer1.Visible = false;
            this.numer1.ValueChanged += new System.EventHandler(this.numer1_ValueChanged);
            this.numer1.Validating += new System.ComponentModel.CancelEventHandler(this.numer1_Validating);
            // 
            // rCalosc
            // 
            this.rCalosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rCalosc.AutoSize = true;
            this.rCalosc.Checked = true;
            this.rCalosc.Location = new System.Drawing.Point(15, 19);
            this.rCalosc.Name = "rCalosc";
            this.rCalosc.Size = new System.Drawing.Size(59, 17);
            this.rCalosc.TabIndex = 3;
            this.rCalosc.TabStop = true;
            this.rCalosc.Text = "&Całość";
            this.rCalosc.UseVisualStyleBackColor = true;
            this.rCalosc.CheckedChanged += new System.EventHandler(this.rCalosc_CheckedChanged);
            // 
            // lDo
            // 
            this.lDo.AutoSize = true;
            this.lDo.Location = new System.Drawing.Point(108, 64);
            this.lDo.Name = "lDo";
            this.lDo.Size = new System.Drawing.Size(19, 13);
            this.lDo.TabIndex = 5;
            this.lDo.Text = "do";
            this.lDo.Visible = false;
            // 
            // lOd
            // 
            this.lOd.AutoSize = true;
            this.lOd.Location = new System.Drawing.Point(108, 41);
            this.lOd.Name = "lOd";
            this.lOd.Size = new System.Drawing.Size(19, 13);
            this.lOd.TabIndex = 4;
            this.lOd.Text = "od";
            this.lOd.Visible = false;
            // 
            // data2
            // 
            this.data2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.data2.CustomFormat = "dd.MM.yyyy";
            this.data2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.data2.Location = new System.Drawing.Point(133, 57);
            this.data2.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.data2.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.data2.Name = "data2";
            this.data2.Size = new System.Drawing.Size(106, 20);
            this.data2.TabIndex = 6;
            this.data2.Visible = false;
            // 
            // data1
            // 
            this.data1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.data1.CustomFormat = "dd.MM.yyyy";
            this.data1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.data1.Location = new System.Drawing.Point(133, 36);
            this.data1.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.data1.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.data1.Name = "data1";
            this.data1.Size = new System.Drawing.Size(106, 20);
            this.data1.TabIndex = 5;
            this.data1.Visible = false;
            this.data1.ValueChanged += new System.EventHandler(this.data1_ValueChanged);
            // 
            // rNumery
            // 
            this.rNumery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rNumery.AutoSize = true;
            this.rNumery.Location = new System.Drawing.Point(15, 60);
            this.rNumery.Name = "rNumery";
            this.rNumery.Size = new System.Drawing.Size(61, 17);
            this.rNumery.TabIndex = 7;
            this.rNumery.Text = "N&umery";
            this.rNumery.UseVisualStyleBackColor = true;
            this.rNumery.CheckedChanged += new System.EventHandler(this.rNumery_CheckedChanged);
            // 
            // rDaty
            // 
            this.rDaty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rDaty.AutoSize = true;
            this.rDaty.Location = new System.Drawing.Point(15, 39);
            this.rDaty.Name = "rDaty";
            this.rDaty.Size = new System.Drawing.Size(47, 17);
            this.rDaty.TabIndex = 4;
            this.rDaty.Text = "&Daty";
            this.rDaty.UseVisualStyleBackColor = true;
            this.rDaty.CheckedChanged += new System.EventHandler(this.rDaty_CheckedChanged);
            // 
            // listaDob
            // 
            this.listaDob.AllowUserToAddRows = false;
            this.listaDob.AllowUserToDeleteRows = false;
            this.listaDob.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listaDob.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.listaDob.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaDob.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nrDoby,
            this.dataDoby,
            this.numerU,
            this.plikDoby,
            this.infoDob,
            this.suma,
            this.numerwDanych,
            this.x,
            this.modelKasy,
            this.weryfikacja});
            this.listaDob.Location = new System.Drawing.Point(6, 377);
            this.listaDob.MultiSelect = false;
            this.listaDob.Name = "listaDob";
            this.listaDob.RowHeadersVisible = false;
            this.listaDob.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listaDob.Size = new System.Drawing.Size(276, 215);
            this.listaDob.TabIndex = 16;
            this.listaDob.Visible = false;
            this.listaDob.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listaDob_CellClick);
            this.listaDob.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listaDob_CellDoubleClick);
            this.listaDob.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listaDob_CellMouseUp);
            this.listaDob.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listaDob_CellClick);
            this.listaDob.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.listaDob_SortCompare);
            this.listaDob.Sorted += new System.EventHandler(this.listaDob_Sorted);
            this.listaDob.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listaDob_MouseClick);
            this.listaDob.MouseHover += new System.EventHandler(this.listaDob_MouseHover);
            // 
            // nrDoby
            // 
            this.nrDoby.FillWeight = 61.43905F;
            this.nrDoby.HeaderText = "Numer doby";
            this.nrDoby.MinimumWidth = 25;
            this.nrDoby.Name = "nrDoby";
            this.nrDoby.ReadOnly = true;
            // 
            // dataDoby
            // 
            this.dataDoby.FillWeight = 121.8274F;
            this.dataDoby.HeaderText = "Data";
            this.dataDoby.MinimumWidth = 30;
            this.dataDoby.Name = "dataDoby";
            this.dataDoby.ReadOnly = true;
            // 
            // numerU
            // 
            this.numerU.FillWeight = 116.7335F;
            this.numerU.HeaderText = "Numer unikatowy";
            this.numerU.Name = "numerU";
            this.numerU.ReadOnly = true;
            // 
            // plikDoby
            // 
            this.plikDoby.HeaderText = "Plik";
            this.plikDoby.Name = "plikDoby";
            this.plikDoby.Visible = false;
            // 
            // infoDob
            // 
            this.infoDob.HeaderText = "Info";
            this.infoDob.Name = "infoDob";
            this.infoDob.Visible = false;
            // 
            // suma
            // 
            this.suma.HeaderText = "Suma doby";
            this.suma.Name = "suma";
            this.suma.Visible = false;
            // 
            // numerwDanych
            // 
            this.numerwDanych.HeaderText = "numer  w danych";
            this.numerwDanych.Name = "numerwDanych";
            this.numerwDanych.ReadOnly = true;
            this.numerwDanych.Visible = false;
            // 
            // x
            // 
            this.x.HeaderText = "daneDoby";
            this.x.Name = "x";
            this.x.Visible = false;
            // 
            // modelKasy
            // 
            this.modelKasy.HeaderText = "model";
            this.modelKasy.MaxInputLength = 30;
            this.modelKasy.Name = "modelKasy";
            this.modelKasy.Visible = false;
            // 
            // weryfikacja
            // 
            this.weryfikacja.HeaderText = "Weryfikacja";
            this.weryfikacja.Name = "weryfikacja";
            this.weryfikacja.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.weryfikacja.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.weryfikacja.ThreeState = true;
            this.weryfikacja.Visible = false;
            // 
            // menuDoby
            // 
            this.menuDoby.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDobyUsunPlikZDysku,
            this.toolStripMenuItem6,
            this.menuDobyWykresSprzedazy,
            this.toolStripSeparator5,
            this.menuDobyPokazWydruki,
            this.menuDobyPokazRaport,
            this.menuDobyWeryfikuj});

            this.menuDoby.Name = "menuDoby";
            this.menuDoby.Size = new System.Drawing.Size(271, 126);
            this.menuDoby.Opening += new System.ComponentModel.CancelEventHandler(this.menuDoby_Opening);
            // 
            // menuDobyUsunPlikZDysku
            // 
            this.menuDobyUsunPlikZDysku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDobyUsunPlikZDysku.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.menuDobyUsunPlikZDysku.ForeColor = System.Drawing.Color.Red;
            this.menuDobyUsunPlikZDysku.Name = "menuDobyUsunPlikZDysku";
            this.menuDobyUsunPlikZDysku.Size = new System.Drawing.Size(270, 22);
            this.menuDobyUsunPlikZDysku.Text = "&Usuń plik doby z dysku";
            this.menuDobyUsunPlikZDysku.Click += new System.EventHandler(this.usunPlikDobyZDysku_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(267, 6);
            // 
            // menuDobyWykresSprzedazy
            // 
            this.menuDobyWykresSprzedazy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDobyWykresSprzedazy.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.menuDobyWykresSprzedazy.ForeColor = System.Drawing.Color.Red;
            this.menuDobyWykresSprzedazy.Name = "menuDobyWykresSprzedazy";
            this.menuDobyWykresSprzedazy.Size = new System.Drawing.Size(270, 22);
            this.menuDobyWykresSprzedazy.Text = "&Wykres sprzedaży";
            this.menuDobyWykresSprzedazy.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(267, 6);
            // 
            // menuDobyPokazWydruki
            // 
            this.menuDobyPokazWydruki.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDobyPokazWydruki.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.menuDobyPokazWydruki.ForeColor = System.Drawing.Color.Red;
            this.menuDobyPokazWydruki.Name = "menuDobyPokazWydruki";
            this.menuDobyPokazWydruki.Size = new System.Drawing.Size(270, 22);
            this.menuDobyPokazWydruki.Text = "P&okaż wydruki              (Ctrl-F5)";
            this.menuDobyPokazWydruki.Click += new System.EventHandler(this.mPokazWydruki_Click);
            // 
            // menuDobyPokazRaport
            // 
            this.menuDobyPokazRaport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDobyPokazRaport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.menuDobyPokazRaport.ForeColor = System.Drawing.Color.Red;
            this.menuDobyPokazRaport.Name = "menuDobyPokazRaport";
            this.menuDobyPokazRaport.Size = new System.Drawing.Size(270, 22);
            this.menuDobyPokazRaport.Text = "&Pokaż raport dobowy   (Ctrl-R)";
            this.menuDobyPokazRaport.Click += new System.EventHandler(this.pPokazRaport_Click);
            // 
            // menuDobyWeryfikuj
            // 
            this.menuDobyWeryfikuj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDobyWeryfikuj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.menuDobyWeryfikuj.ForeColor = System.Drawing.Color.Red;
            this.menuDobyWeryfikuj.Name = "menuDobyWeryfikuj";
            this.menuDobyWeryfikuj.Size = new System.Drawing.Size(270, 22);
            this.menuDobyWeryfikuj.Text = "W&eryfikuj";
            this.menuDobyWeryfikuj.Click += new System.EventHandler(this.weryfikujMenuItem_Click);

            // 
            // eksportDoPlikuToolStripMenuItemx
            // 

            this.eksportDoPlikuToolStripMenuItemx.Name = "eksportDoPlikuToolStripMenuItemx";
            this.eksportDoPlikuToolStripMenuItemx.Size = new System.Drawing.Size(194, 22);
            this.eksportDoPlikuToolStripMenuItemx.Text = "&Eksport do pliku";
            // 
            // doxlsxToolStripMenuItem
            // 
            this.doxlsxToolStripMenuItem.Name = "doxlsxToolStripMenuItem";
            this.doxlsxToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.doxlsxToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.doxlsxToolStripMenuItem.Text = "Do &xlsx";
            this.doxlsxToolStripMenuItem.Click += new System.EventHandler(this.doxlsToolStripMenuItem_Click);
            // 
            // dotxtToolStripMenuItem1
            // 
            this.dotxtToolStripMenuItem1.Name = "dotxtToolStripMenuItem1";
            this.dotxtToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.dotxtToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.dotxtToolStripMenuItem1.Text = "Do &txt";
            this.dotxtToolStripMenuItem1.Click += new System.EventHandler(this.dotxtToolStripMenuItem_Click);
            // 
            // doCsvToolStripMenuItem1
            // 
            this.doCsvToolStripMenuItem1.Name = "doCsvToolStripMenuItem1";
            this.doCsvToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.doCsvToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.doCsvToolStripMenuItem1.Text = "Do cs&v";
            this.doCsvToolStripMenuItem1.Click += new System.EventHandler(this.docsvToolStripMenuItem_Click);
            // 
            // dopdfToolStripMenuItem1
            // 
            this.dopdfToolStripMenuItem1.Name = "dopdfToolStripMenuItem1";
            this.dopdfToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.dopdfToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.dopdfToolStripMenuItem1.Text = "Do &pdf";
            this.dopdfToolStripMenuItem1.Click += new System.EventHandler(this.dopdfToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(191, 6);
            // 
            // koniecToolStripMenuItem1
            // 
            this.koniecToolStripMenuItem1.Name = "koniecToolStripMenuItem1";
            this.koniecToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Alt)));
            this.koniecToolStripMenuItem1.Size = new System.Drawing.Size(194, 22);
            this.koniecToolStripMenuItem1.Text = "&Koniec";
            this.koniecToolStripMenuItem1.Click += new System.EventHandler(this.koniecToolStripMenuItem_Click);
            // 
            // oProgramieToolStripMenuItem1
            // 
            this.oProgramieToolStripMenuItem1.Name = "oProgramieToolStripMenuItem1";
            this.oProgramieToolStripMenuItem1.Size = new System.Drawing.Size(78, 17);
            this.oProgramieToolStripMenuItem1.Text = "O program&ie";
            this.oProgramieToolStripMenuItem1.Click += new System.EventHandler(this.oProgramieToolStripMenuItem_Click);
            // 
            // plikToolStripMenuItem2
            // 
            this.plikToolStripMenuItem2.Name = "plikToolStripMenuItem2";
            this.plikToolStripMenuItem2.Size = new System.Drawing.Size(34, 17);
            this.plikToolStripMenuItem2.Text = "&Plik";
            // 
            // oProgramieToolStripMenuItem2
            // 
            this.oProgramieToolStripMenuItem2.Name = "oProgramieToolStripMenuItem2";
            this.oProgramieToolStripMenuItem2.Size = new System.Drawing.Size(78, 17);
            this.oProgramieToolStripMenuItem2.Text = "O program&ie";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(292, 52);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.taby);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.poleInfo);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(440, 540);
            this.splitContainer1.SplitterDistance = 389;
            this.splitContainer1.TabIndex = 5;
            // 
            // taby
            // 
            this.taby.Controls.Add(this.tabSprzedaz);
            this.taby.Controls.Add(this.tabOpakowania);
            this.taby.Controls.Add(this.tabLaczna);
            this.taby.Controls.Add(this.tabOpakowaniaLacznie);
            this.taby.Controls.Add(this.tabFiltr);
            this.taby.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taby.Location = new System.Drawing.Point(0, 0);
            this.taby.Multiline = true;
            this.taby.Name = "taby";
            this.taby.SelectedIndex = 0;
            this.taby.Size = new System.Drawing.Size(440, 389);
            this.taby.TabIndex = 0;
            this.taby.SelectedIndexChanged += new System.EventHandler(this.taby_SelectedIndexChanged);
            // 
            // tabSprzedaz
            // 
            this.tabSprzedaz.Controls.Add(this.labelInfo);
            this.tabSprzedaz.Controls.Add(this.daneTowarow);
            this.tabSprzedaz.Location = new System.Drawing.Point(4, 22);
            this.tabSprzedaz.Name = "tabSprzedaz";
            this.tabSprzedaz.Padding = new System.Windows.Forms.Padding(3);
            this.tabSprzedaz.Size = new System.Drawing.Size(432, 363);
            this.tabSprzedaz.TabIndex = 0;
            this.tabSprzedaz.Text = "Sprzedaż";
            this.tabSprzedaz.UseVisualStyleBackColor = true;
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelInfo.AutoEllipsis = true;
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelInfo.Location = new System.Drawing.Point(78, 174);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(257, 20);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.Text = "Brak zakończonych paragonów";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // daneTowarow
            // 
            this.daneTowarow.AllowUserToAddRows = false;
            this.daneTowarow.AllowUserToDeleteRows = false;
            this.daneTowarow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.daneTowarow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.daneTowarow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nazwa,
            this.stawka,
            this.ilosc,
            this.wartosc,
            this.kasowana});
            this.daneTowarow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.daneTowarow.Location = new System.Drawing.Point(3, 3);
            this.daneTowarow.MultiSelect = false;
            this.daneTowarow.Name = "daneTowarow";
            this.daneTowarow.RowHeadersVisible = false;
            this.daneTowarow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.daneTowarow.Size = new System.Drawing.Size(426, 357);
            this.daneTowarow.TabIndex = 17;
            this.daneTowarow.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.daneTowarow_CellDoubleClick);
            this.daneTowarow.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.daneTowarow_CellMouseUp);
            this.daneTowarow.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.daneTowarow_RowsAdded);
            this.daneTowarow.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.daneTowarow_SortCompare);
            this.daneTowarow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.daneTowarow_MouseClick);
            this.daneTowarow.MouseHover += new System.EventHandler(this.daneTowarow_MouseHover_1);
            // 
            // nazwa
            // 
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.MinimumWidth = 50;
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            // 
            // stawka
            // 
            this.stawka.HeaderText = "VAT";
            this.stawka.MinimumWidth = 30;
            this.stawka.Name = "stawka";
            this.stawka.ReadOnly = true;
            // 
            // ilosc
            // 
            this.ilosc.HeaderText = "Ilość";
            this.ilosc.MinimumWidth = 80;
            this.ilosc.Name = "ilosc";
            this.ilosc.ReadOnly = true;
            // 
            // wartosc
            // 
            this.wartosc.HeaderText = "Wartość";
            this.wartosc.MinimumWidth = 80;
            this.wartosc.Name = "wartosc";
            this.wartosc.ReadOnly = true;
            // 
            // kasowana
            // 
            this.kasowana.HeaderText = "kasowana";
            this.kasowana.Name = "kasowana";
            this.kasowana.Visible = false;
            // 
            // tabOpakowania
            // 
            this.tabOpakowania.Controls.Add(this.labelOpakowania);
            this.tabOpakowania.Controls.Add(this.opakowania);
            this.tabOpakowania.Location = new System.Drawing.Point(4, 22);
            this.tabOpakowania.Name = "tabOpakowania";
            this.tabOpakowania.Padding = new System.Windows.Forms.Padding(3);
            this.tabOpakowania.Size = new System.Drawing.Size(432, 363);
            this.tabOpakowania.TabIndex = 1;
            this.tabOpakowania.Text = "Opak. zwr.";
            this.tabOpakowania.UseVisualStyleBackColor = true;
            // 
            // labelOpakowania
            // 
            this.labelOpakowania.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelOpakowania.AutoEllipsis = true;
            this.labelOpakowania.AutoSize = true;
            this.labelOpakowania.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelOpakowania.Location = new System.Drawing.Point(78, 138);
            this.labelOpakowania.Name = "labelOpakowania";
            this.labelOpakowania.Size = new System.Drawing.Size(288, 20);
            this.labelOpakowania.TabIndex = 6;
            this.labelOpakowania.Text = "Brak sprzedaży/zwrotów opakowań";
            this.labelOpakowania.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // opakowania
            // 
            this.opakowania.AllowUserToAddRows = false;
            this.opakowania.AllowUserToDeleteRows = false;
            this.opakowania.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.opakowania.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.opakowania.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.ilosczw,
            this.WartoscZw});
            this.opakowania.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opakowania.Location = new System.Drawing.Point(3, 3);
            this.opakowania.MultiSelect = false;
            this.opakowania.Name = "opakowania";
            this.opakowania.RowHeadersVisible = false;
            this.opakowania.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.opakowania.Size = new System.Drawing.Size(426, 357);
            this.opakowania.TabIndex = 5;
            this.opakowania.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.opakowania_CellDoubleClick);
            this.opakowania.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.opakowania_SortCompare);
            this.opakowania.MouseClick += new System.Windows.Forms.MouseEventHandler(this.opakowania_MouseClick);
            this.opakowania.MouseHover += new System.EventHandler(this.opakowania_MouseHover);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Nazwa";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Ilość sp.";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Wartość sp.";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // ilosczw
            // 
            this.ilosczw.HeaderText = "Ilość zw.";
            this.ilosczw.MinimumWidth = 20;
            this.ilosczw.Name = "ilosczw";
            this.ilosczw.ReadOnly = true;
            // 
            // WartoscZw
            // 
            this.WartoscZw.HeaderText = "Wartość zw.";
            this.WartoscZw.MinimumWidth = 50;
            this.WartoscZw.Name = "WartoscZw";
            this.WartoscZw.ReadOnly = true;
            // 
            // tabLaczna
            // 
            this.tabLaczna.Controls.Add(this.sprzedazLaczna);
            this.tabLaczna.Location = new System.Drawing.Point(4, 22);
            this.tabLaczna.Name = "tabLaczna";
            this.tabLaczna.Padding = new System.Windows.Forms.Padding(3);
            this.tabLaczna.Size = new System.Drawing.Size(432, 363);
            this.tabLaczna.TabIndex = 2;
            this.tabLaczna.Text = "Sprzedaż całkowita";
            this.tabLaczna.UseVisualStyleBackColor = true;
            // 
            // sprzedazLaczna
            // 
            this.sprzedazLaczna.AllowUserToAddRows = false;
            this.sprzedazLaczna.AllowUserToDeleteRows = false;
            this.sprzedazLaczna.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sprzedazLaczna.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sprzedazLaczna.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.anulowana});
            this.sprzedazLaczna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sprzedazLaczna.Location = new System.Drawing.Point(3, 3);
            this.sprzedazLaczna.MultiSelect = false;
            this.sprzedazLaczna.Name = "sprzedazLaczna";
            this.sprzedazLaczna.RowHeadersVisible = false;
            this.sprzedazLaczna.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sprzedazLaczna.Size = new System.Drawing.Size(426, 357);
            this.sprzedazLaczna.TabIndex = 5;
            this.sprzedazLaczna.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.sprzedazLaczna_CellDoubleClick);
            this.sprzedazLaczna.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.sprzedazLaczna_CellMouseUp);
            this.sprzedazLaczna.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.sprzedazLaczna_RowsAdded);
            this.sprzedazLaczna.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.sprzedazLaczna_SortCompare);
            this.sprzedazLaczna.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sprzedazLaczna_MouseClick);
            this.sprzedazLaczna.MouseHover += new System.EventHandler(this.sprzedazLaczna_MouseHover);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Nazwa";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 110;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "VAT";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 30;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Ilość";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 80;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Wartość";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 80;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // anulowana
            // 
            this.anulowana.HeaderText = "anulowana";
            this.anulowana.Name = "anulowana";
            this.anulowana.Visible = false;
            // 
            // tabOpakowaniaLacznie
            // 
            this.tabOpakowaniaLacznie.Controls.Add(this.opakowaniaLacznie);
            this.tabOpakowaniaLacznie.Location = new System.Drawing.Point(4, 22);
            this.tabOpakowaniaLacznie.Name = "tabOpakowaniaLacznie";
            this.tabOpakowaniaLacznie.Padding = new System.Windows.Forms.Padding(3);
            this.tabOpakowaniaLacznie.Size = new System.Drawing.Size(432, 363);
            this.tabOpakowaniaLacznie.TabIndex = 4;
            this.tabOpakowaniaLacznie.Text = "Opak. zwr. łącznie";
            this.tabOpakowaniaLacznie.UseVisualStyleBackColor = true;
            // 
            // opakowaniaLacznie
            // 
            this.opakowaniaLacznie.AllowUserToAddRows = false;
            this.opakowaniaLacznie.AllowUserToDeleteRows = false;
            this.opakowaniaLacznie.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.opakowaniaLacznie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.opakowaniaLacznie.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12});
            this.opakowaniaLacznie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opakowaniaLacznie.Location = new System.Drawing.Point(3, 3);
            this.opakowaniaLacznie.MultiSelect = false;
            this.opakowaniaLacznie.Name = "opakowaniaLacznie";
            this.opakowaniaLacznie.RowHeadersVisible = false;
            this.opakowaniaLacznie.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.opakowaniaLacznie.Size = new System.Drawing.Size(426, 357);
            this.opakowaniaLacznie.TabIndex = 6;
            this.opakowaniaLacznie.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.opakowaniaLacznie_CellDoubleClick);
            this.opakowaniaLacznie.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.opakowaniaLacznie_SortCompare);
            this.opakowaniaLacznie.MouseClick += new System.Windows.Forms.MouseEventHandler(this.opakowaniaLacznie_MouseClick);
            this.opakowaniaLacznie.MouseHover += new System.EventHandler(this.opakowaniaLacznie_MouseHover);
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn8.Frozen = true;
            this.dataGridViewTextBoxColumn8.HeaderText = "Nazwa";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 150;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Ilość sp.";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Wartość sp.";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "Ilość zw.";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "Wartość zw.";
            this.dataGridViewTextBoxColumn12.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // tabFiltr
            // 
            this.tabFiltr.BackColor = System.Drawing.Color.Gainsboro;
            this.tabFiltr.Controls.Add(this.cPokazAnulowane);
            this.tabFiltr.Controls.Add(this.cFiltAktywny);
            this.tabFiltr.Controls.Add(this.pWyczyscPola);
            this.tabFiltr.Controls.Add(this.pFiltruj);
            this.tabFiltr.Controls.Add(this.labelOd2);
            this.tabFiltr.Controls.Add(this.labelDo2);
            this.tabFiltr.Controls.Add(this.fWartosc2);
            this.tabFiltr.Controls.Add(this.fWartosc1);
            this.tabFiltr.Controls.Add(this.labelOd1);
            this.tabFiltr.Controls.Add(this.labelDo1);
            this.tabFiltr.Controls.Add(this.fIlosc2);
            this.tabFiltr.Controls.Add(this.fIlosc1);
            this.tabFiltr.Controls.Add(this.labelWartosc);
            this.tabFiltr.Controls.Add(this.labelIlosc);
            this.tabFiltr.Controls.Add(this.cFiltr);
            this.tabFiltr.Controls.Add(this.labelFiltrowanyTekst);
            this.tabFiltr.Controls.Add(this.labelFiltrNazwy);
            this.tabFiltr.Controls.Add(this.fNazwa);
            this.tabFiltr.Location = new System.Drawing.Point(4, 22);
            this.tabFiltr.Name = "tabFiltr";
            this.tabFiltr.Size = new System.Drawing.Size(432, 363);
            this.tabFiltr.TabIndex = 3;
            this.tabFiltr.Text = "Filtr podglądu";
            this.tabFiltr.Leave += new System.EventHandler(this.tabFiltr_Leave);
            // 
            // cPokazAnulowane
            // 
            this.cPokazAnulowane.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cPokazAnulowane.AutoSize = true;
            this.cPokazAnulowane.Enabled = false;
            this.cPokazAnulowane.Location = new System.Drawing.Point(51, 184);
            this.cPokazAnulowane.Name = "cPokazAnulowane";
            this.cPokazAnulowane.Size = new System.Drawing.Size(175, 17);
            this.cPokazAnulowane.TabIndex = 107;
            this.cPokazAnulowane.Text = "Pokaż tylko pozycje &anulowane";
            this.cPokazAnulowane.UseVisualStyleBackColor = true;
            // 
            // cFiltAktywny
            // 
            this.cFiltAktywny.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cFiltAktywny.AutoSize = true;
            this.cFiltAktywny.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cFiltAktywny.Location = new System.Drawing.Point(147, 11);
            this.cFiltAktywny.Name = "cFiltAktywny";
            this.cFiltAktywny.Size = new System.Drawing.Size(97, 17);
            this.cFiltAktywny.TabIndex = 100;
            this.cFiltAktywny.Text = "&Filtr aktywny";
            this.cFiltAktywny.UseVisualStyleBackColor = true;
            this.cFiltAktywny.CheckedChanged += new System.EventHandler(this.cFiltAktywny_CheckedChanged);
            // 
            // pWyczyscPola
            // 
            this.pWyczyscPola.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pWyczyscPola.Enabled = false;
            this.pWyczyscPola.Location = new System.Drawing.Point(252, 217);
            this.pWyczyscPola.Name = "pWyczyscPola";
            this.pWyczyscPola.Size = new System.Drawing.Size(96, 23);
            this.pWyczyscPola.TabIndex = 109;
            this.pWyczyscPola.Text = "W&yczyść pola";
            this.pWyczyscPola.UseVisualStyleBackColor = true;
            this.pWyczyscPola.Click += new System.EventHandler(this.button2_Click);
            // 
            // pFiltruj
            // 
            this.pFiltruj.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pFiltruj.Enabled = false;
            this.pFiltruj.Location = new System.Drawing.Point(87, 217);
            this.pFiltruj.Name = "pFiltruj";
            this.pFiltruj.Size = new System.Drawing.Size(75, 23);
            this.pFiltruj.TabIndex = 108;
            this.pFiltruj.Text = "&Zastosuj filtr";
            this.pFiltruj.UseVisualStyleBackColor = true;
            this.pFiltruj.Click += new System.EventHandler(this.pFiltruj_Click);
            // 
            // labelOd2
            // 
            this.labelOd2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelOd2.AutoSize = true;
            this.labelOd2.Enabled = false;
            this.labelOd2.Location = new System.Drawing.Point(115, 153);
            this.labelOd2.Name = "labelOd2";
            this.labelOd2.Size = new System.Drawing.Size(19, 13);
            this.labelOd2.TabIndex = 13;
            this.labelOd2.Text = "od";
            // 
            // labelDo2
            // 
            this.labelDo2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDo2.AutoSize = true;
            this.labelDo2.Enabled = false;
            this.labelDo2.Location = new System.Drawing.Point(240, 153);
            this.labelDo2.Name = "labelDo2";
            this.labelDo2.Size = new System.Drawing.Size(19, 13);
            this.labelDo2.TabIndex = 12;
            this.labelDo2.Text = "do";
            // 
            // fWartosc2
            // 
            this.fWartosc2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.fWartosc2.Enabled = false;
            this.fWartosc2.Location = new System.Drawing.Point(272, 150);
            this.fWartosc2.MaxLength = 10;
            this.fWartosc2.Name = "fWartosc2";
            this.fWartosc2.ShortcutsEnabled = false;
            this.fWartosc2.Size = new System.Drawing.Size(76, 20);
            this.fWartosc2.TabIndex = 106;
            this.fWartosc2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fIlosc1_KeyDown);
            this.fWartosc2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fIlosc1_KeyPress);
            // 
            // fWartosc1
            // 
            this.fWartosc1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.fWartosc1.Enabled = false;
            this.fWartosc1.Location = new System.Drawing.Point(147, 150);
            this.fWartosc1.MaxLength = 10;
            this.fWartosc1.Name = "fWartosc1";
            this.fWartosc1.ShortcutsEnabled = false;
            this.fWartosc1.Size = new System.Drawing.Size(76, 20);
            this.fWartosc1.TabIndex = 105;
            this.fWartosc1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fIlosc1_KeyDown);
            this.fWartosc1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fIlosc1_KeyPress);
            // 
            // labelOd1
            // 
            this.labelOd1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelOd1.AutoSize = true;
            this.labelOd1.Enabled = false;
            this.labelOd1.Location = new System.Drawing.Point(115, 127);
            this.labelOd1.Name = "labelOd1";
            this.labelOd1.Size = new System.Drawing.Size(19, 13);
            this.labelOd1.TabIndex = 9;
            this.labelOd1.Text = "od";
            // 
            // labelDo1
            // 
            this.labelDo1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDo1.AutoSize = true;
            this.labelDo1.Enabled = false;
            this.labelDo1.Location = new System.Drawing.Point(240, 127);
            this.labelDo1.Name = "labelDo1";
            this.labelDo1.Size = new System.Drawing.Size(19, 13);
            this.labelDo1.TabIndex = 8;
            this.labelDo1.Text = "do";
            // 
            // fIlosc2
            // 
            this.fIlosc2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.fIlosc2.Enabled = false;
            this.fIlosc2.Location = new System.Drawing.Point(272, 124);
            this.fIlosc2.MaxLength = 10;
            this.fIlosc2.Name = "fIlosc2";
            this.fIlosc2.ShortcutsEnabled = false;
            this.fIlosc2.Size = new System.Drawing.Size(76, 20);
            this.fIlosc2.TabIndex = 104;
            this.fIlosc2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fIlosc1_KeyDown);
            this.fIlosc2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fIlosc1_KeyPress);
            // 
            // fIlosc1
            // 
            this.fIlosc1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.fIlosc1.Enabled = false;
            this.fIlosc1.Location = new System.Drawing.Point(147, 124);
            this.fIlosc1.MaxLength = 10;
            this.fIlosc1.Name = "fIlosc1";
            this.fIlosc1.ShortcutsEnabled = false;
            this.fIlosc1.Size = new System.Drawing.Size(76, 20);
            this.fIlosc1.TabIndex = 103;
            this.fIlosc1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fIlosc1_KeyDown);
            this.fIlosc1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fIlosc1_KeyPress);
            // 
            // labelWartosc
            // 
            this.labelWartosc.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelWartosc.AutoSize = true;
            this.labelWartosc.Enabled = false;
            this.labelWartosc.Location = new System.Drawing.Point(48, 153);
            this.labelWartosc.Name = "labelWartosc";
            this.labelWartosc.Size = new System.Drawing.Size(47, 13);
            this.labelWartosc.TabIndex = 5;
            this.labelWartosc.Text = "&Wartość";
            // 
            // labelIlosc
            // 
            this.labelIlosc.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelIlosc.AutoSize = true;
            this.labelIlosc.Enabled = false;
            this.labelIlosc.Location = new System.Drawing.Point(48, 127);
            this.labelIlosc.Name = "labelIlosc";
            this.labelIlosc.Size = new System.Drawing.Size(29, 13);
            this.labelIlosc.TabIndex = 4;
            this.labelIlosc.Text = "&Ilość";
            // 
            // cFiltr
            // 
            this.cFiltr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cFiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cFiltr.Enabled = false;
            this.cFiltr.FormattingEnabled = true;
            this.cFiltr.Location = new System.Drawing.Point(147, 68);
            this.cFiltr.Name = "cFiltr";
            this.cFiltr.Size = new System.Drawing.Size(121, 21);
            this.cFiltr.TabIndex = 102;
            // 
            // labelFiltrowanyTekst
            // 
            this.labelFiltrowanyTekst.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelFiltrowanyTekst.AutoSize = true;
            this.labelFiltrowanyTekst.Enabled = false;
            this.labelFiltrowanyTekst.Location = new System.Drawing.Point(48, 76);
            this.labelFiltrowanyTekst.Name = "labelFiltrowanyTekst";
            this.labelFiltrowanyTekst.Size = new System.Drawing.Size(78, 13);
            this.labelFiltrowanyTekst.TabIndex = 2;
            this.labelFiltrowanyTekst.Text = "Fitrowany &tekst";
            // 
            // labelFiltrNazwy
            // 
            this.labelFiltrNazwy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelFiltrNazwy.AutoSize = true;
            this.labelFiltrNazwy.Enabled = false;
            this.labelFiltrNazwy.Location = new System.Drawing.Point(48, 41);
            this.labelFiltrNazwy.Name = "labelFiltrNazwy";
            this.labelFiltrNazwy.Size = new System.Drawing.Size(56, 13);
            this.labelFiltrNazwy.TabIndex = 1;
            this.labelFiltrNazwy.Text = "Filt&r nazwy";
            // 
            // fNazwa
            // 
            this.fNazwa.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.fNazwa.Enabled = false;
            this.fNazwa.Location = new System.Drawing.Point(147, 34);
            this.fNazwa.MaxLength = 40;
            this.fNazwa.Name = "fNazwa";
            this.fNazwa.Size = new System.Drawing.Size(170, 20);
            this.fNazwa.TabIndex = 101;
            // 
            // poleInfo
            // 
            this.poleInfo.AllowUserToAddRows = false;
            this.poleInfo.AllowUserToDeleteRows = false;
            this.poleInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.poleInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.poleInfo.ColumnHeadersVisible = false;
            this.poleInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pole,
            this.inf});
            this.poleInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.poleInfo.Location = new System.Drawing.Point(0, 0);
            this.poleInfo.MultiSelect = false;
            this.poleInfo.Name = "poleInfo";
            this.poleInfo.ReadOnly = true;
            this.poleInfo.RowHeadersVisible = false;
            this.poleInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.poleInfo.Size = new System.Drawing.Size(440, 147);
            this.poleInfo.TabIndex = 18;
            // 
            // pole
            // 
            this.pole.HeaderText = "Pole";
            this.pole.Name = "pole";
            this.pole.ReadOnly = true;
            // 
            // inf
            // 
            this.inf.HeaderText = "Info";
            this.inf.Name = "inf";
            this.inf.ReadOnly = true;
            // 
            // sfd
            // 
            this.sfd.OverwritePrompt = false;
            // 
            // toolTip
            // 
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Informacja";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plikToolStripMenuItem,
            this.ProgramToolStripMenuItem,
            this.fiskalneToolStripMenuItem});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(732, 23);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MenuActivate += new System.EventHandler(this.menuStrip1_MenuActivate);
            // 
            // plikToolStripMenuItem
            // 
            this.plikToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wybierzFolderToolStripMenuItem,
            this.eksportujToolStripMenuItem,
            this.toolStripSeparator9,
            this.historiaWczytywanychFolderowMenuItem,
            this.toolStripMenuItem3,
            this.koniecToolStripMenuItem});
            this.plikToolStripMenuItem.Name = "plikToolStripMenuItem";
            this.plikToolStripMenuItem.Size = new System.Drawing.Size(38, 19);
            this.plikToolStripMenuItem.Text = "&Plik";
            this.plikToolStripMenuItem.DropDownOpening += new System.EventHandler(this.plikToolStripMenuItem_DropDownOpening);
            // 
            // wybierzFolderToolStripMenuItem
            // 
            this.wybierzFolderToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.otworz));
            this.wybierzFolderToolStripMenuItem.Name = "wybierzFolderToolStripMenuItem";
            this.wybierzFolderToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.wybierzFolderToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.wybierzFolderToolStripMenuItem.Text = "&Wybierz folder";
            this.wybierzFolderToolStripMenuItem.Click += new System.EventHandler(this.tSciezka_DoubleClick);
            // 
            // eksportujToolStripMenuItem
            // 
            this.eksportujToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.doxlsxToolStripMenuItem1,
            this.dotxtToolStripMenuItem2,
            this.doCsvToolStripMenuItem2,
            this.dopdfToolStripMenuItem2,
            this.dohtmlToolStripMenuItem,
            this.toolStripMenuItem4,
            this.drukowanieToolStripMenuItem});
            this.eksportujToolStripMenuItem.Enabled = false;
            this.eksportujToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.strzalka_w_prawo1));
            this.eksportujToolStripMenuItem.Name = "eksportujToolStripMenuItem";
            this.eksportujToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.eksportujToolStripMenuItem.Text = "&Eksport do pliku";
            this.eksportujToolStripMenuItem.EnabledChanged += new System.EventHandler(this.eksportujToolStripMenuItem_EnabledChanged);
            // 
            // doxlsxToolStripMenuItem1
            // 
            this.doxlsxToolStripMenuItem1.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.xlsx));
            this.doxlsxToolStripMenuItem1.Name = "doxlsxToolStripMenuItem1";
            this.doxlsxToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.doxlsxToolStripMenuItem1.Size = new System.Drawing.Size(210, 22);
            this.doxlsxToolStripMenuItem1.Text = "Do &xlsx";
            this.doxlsxToolStripMenuItem1.Click += new System.EventHandler(this.doxlsToolStripMenuItem_Click);
            // 
            // dotxtToolStripMenuItem2
            // 
            this.dotxtToolStripMenuItem2.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.txt));
            this.dotxtToolStripMenuItem2.Name = "dotxtToolStripMenuItem2";
            this.dotxtToolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.dotxtToolStripMenuItem2.Size = new System.Drawing.Size(210, 22);
            this.dotxtToolStripMenuItem2.Text = "Do &txt";
            this.dotxtToolStripMenuItem2.Click += new System.EventHandler(this.dotxtToolStripMenuItem_Click);
            // 
            // doCsvToolStripMenuItem2
            // 
            this.doCsvToolStripMenuItem2.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.csv));
            this.doCsvToolStripMenuItem2.Name = "doCsvToolStripMenuItem2";
            this.doCsvToolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.doCsvToolStripMenuItem2.Size = new System.Drawing.Size(210, 22);
            this.doCsvToolStripMenuItem2.Text = "Do cs&v";
            this.doCsvToolStripMenuItem2.Click += new System.EventHandler(this.docsvToolStripMenuItem_Click);
            // 
            // dopdfToolStripMenuItem2
            // 
            this.dopdfToolStripMenuItem2.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.pdf));
            this.dopdfToolStripMenuItem2.Name = "dopdfToolStripMenuItem2";
            this.dopdfToolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.dopdfToolStripMenuItem2.Size = new System.Drawing.Size(210, 22);
            this.dopdfToolStripMenuItem2.Text = "Do &pdf";
            this.dopdfToolStripMenuItem2.Click += new System.EventHandler(this.dopdfToolStripMenuItem_Click);
            // 
            // dohtmlToolStripMenuItem
            // 
            this.dohtmlToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.html));
            this.dohtmlToolStripMenuItem.Name = "dohtmlToolStripMenuItem";
            this.dohtmlToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control)));
            this.dohtmlToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.dohtmlToolStripMenuItem.Text = "Do &html";
            this.dohtmlToolStripMenuItem.Click += new System.EventHandler(this.dohtmlToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(207, 6);
            // 
            // drukowanieToolStripMenuItem
            // 
            this.drukowanieToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.printer));
            this.drukowanieToolStripMenuItem.Name = "drukowanieToolStripMenuItem";
            this.drukowanieToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)));
            this.drukowanieToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.drukowanieToolStripMenuItem.Text = "Drukowanie";
            this.drukowanieToolStripMenuItem.Click += new System.EventHandler(this.drukowanieToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(242, 6);
            // 
            // historiaWczytywanychFolderowMenuItem
            // 
            this.historiaWczytywanychFolderowMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.folder_history));
            this.historiaWczytywanychFolderowMenuItem.Name = "historiaWczytywanychFolderowMenuItem";
            this.historiaWczytywanychFolderowMenuItem.Size = new System.Drawing.Size(245, 22);
            this.historiaWczytywanychFolderowMenuItem.Text = "&Historia wczytywanych folderów";
            this.historiaWczytywanychFolderowMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.historiaWczytywanychFolderowMenuItem_DropDownItemClicked);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(242, 6);
            // 
            // koniecToolStripMenuItem
            // 
            this.koniecToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.wyjscie));
            this.koniecToolStripMenuItem.Name = "koniecToolStripMenuItem";
            this.koniecToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Alt)));
            this.koniecToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.koniecToolStripMenuItem.Text = "&Koniec";
            this.koniecToolStripMenuItem.Click += new System.EventHandler(this.koniecToolStripMenuItem_Click);
            // 
            // ProgramToolStripMenuItem
            // 
            this.ProgramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ustawieniaToolStripMenuItem,
            this.pomocMenuItem,
            this.toolStripMenuItem1,
            this.oprogramieToolStripMenuItem,
            this.toolStripMenuItem7,
            this.sprawdźaktualizacjeToolStripMenuItem});
            this.ProgramToolStripMenuItem.Name = "ProgramToolStripMenuItem";
            this.ProgramToolStripMenuItem.Size = new System.Drawing.Size(65, 19);
            this.ProgramToolStripMenuItem.Text = "Pro&gram";
            // 
            // ustawieniaToolStripMenuItem
            // 
            this.ustawieniaToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.ustawienia));
            this.ustawieniaToolStripMenuItem.Name = "ustawieniaToolStripMenuItem";
            this.ustawieniaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.ustawieniaToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.ustawieniaToolStripMenuItem.Text = "&Ustawienia";
            this.ustawieniaToolStripMenuItem.Click += new System.EventHandler(this.ustawieniaToolStripMenuItem_Click);
            // 
            // pomocMenuItem
            // 
            this.pomocMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.pomoc));
            this.pomocMenuItem.Name = "pomocMenuItem";
            this.pomocMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.pomocMenuItem.Size = new System.Drawing.Size(182, 22);
            this.pomocMenuItem.Text = "&Pomoc";
            this.pomocMenuItem.Click += new System.EventHandler(this.pomocMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // oprogramieToolStripMenuItem
            // 
            this.oprogramieToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.oprogramie));
            this.oprogramieToolStripMenuItem.Name = "oprogramieToolStripMenuItem";
            this.oprogramieToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.oprogramieToolStripMenuItem.Text = "&O programie";
            this.oprogramieToolStripMenuItem.Click += new System.EventHandler(this.oProgramieToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(179, 6);
            // 
            // sprawdźaktualizacjeToolStripMenuItem
            // 
            this.sprawdźaktualizacjeToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.znak_zapytania));
            this.sprawdźaktualizacjeToolStripMenuItem.Name = "sprawdźaktualizacjeToolStripMenuItem";
            this.sprawdźaktualizacjeToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.sprawdźaktualizacjeToolStripMenuItem.Text = "Sprawdź &aktualizację";
            this.sprawdźaktualizacjeToolStripMenuItem.Click += new System.EventHandler(this.sprawdźaktualizacjeToolStripMenuItem_Click);
            // 
            // fiskalneToolStripMenuItem
            // 
            this.fiskalneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.połaczToolStripMenuItem,
            this.kopiaDanychToolStripMenuItem,
            this.weryfikacjaKartyToolStripMenuItem,
            this.eksportTowarówToolStripMenuItem,
            this.toolStripMenuItem12,
            this.sprawdzenieSpójnościKartyToolStripMenuItem});
            this.fiskalneToolStripMenuItem.Name = "fiskalneToolStripMenuItem";
            this.fiskalneToolStripMenuItem.Size = new System.Drawing.Size(61, 19);
            this.fiskalneToolStripMenuItem.Text = "&Fiskalne";
            // 
            // połaczToolStripMenuItem
            // 
            this.połaczToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.polacz));
            this.połaczToolStripMenuItem.Name = "połaczToolStripMenuItem";
            this.połaczToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.połaczToolStripMenuItem.Text = "&Połącz...";
            this.połaczToolStripMenuItem.Click += new System.EventHandler(this.połaczToolStripMenuItem_Click);
            // 
            // kopiaDanychToolStripMenuItem
            // 
            this.kopiaDanychToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.kopia));
            this.kopiaDanychToolStripMenuItem.Name = "kopiaDanychToolStripMenuItem";
            this.kopiaDanychToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.kopiaDanychToolStripMenuItem.Text = "&Kopia danych...";
            this.kopiaDanychToolStripMenuItem.Click += new System.EventHandler(this.kopiaDanychToolStripMenuItem_Click);
            // 
            // weryfikacjaKartyToolStripMenuItem
            // 
            this.weryfikacjaKartyToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.weryfikacja));
            this.weryfikacjaKartyToolStripMenuItem.Name = "weryfikacjaKartyToolStripMenuItem";
            this.weryfikacjaKartyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.weryfikacjaKartyToolStripMenuItem.Text = "&Weryfikacja karty...";
            this.weryfikacjaKartyToolStripMenuItem.Click += new System.EventHandler(this.weryfikacjaKartyToolStripMenuItem_Click);
            // 
            // eksportTowarówToolStripMenuItem
            // 
            this.eksportTowarówToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.export));
            this.eksportTowarówToolStripMenuItem.Name = "eksportTowarówToolStripMenuItem";
            this.eksportTowarówToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.eksportTowarówToolStripMenuItem.Text = "&Eksport towarów";
            this.eksportTowarówToolStripMenuItem.Click += new System.EventHandler(this.eksportTowarówToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(219, 6);
            // 
            // sprawdzenieSpójnościKartyToolStripMenuItem
            // 
            this.sprawdzenieSpójnościKartyToolStripMenuItem.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.check));
            this.sprawdzenieSpójnościKartyToolStripMenuItem.Name = "sprawdzenieSpójnościKartyToolStripMenuItem";
            this.sprawdzenieSpójnościKartyToolStripMenuItem.Size = new System.Drawing.Size(222, 22);
            this.sprawdzenieSpójnościKartyToolStripMenuItem.Text = "Sprawdzenie spójności karty";
            this.sprawdzenieSpójnościKartyToolStripMenuItem.Click += new System.EventHandler(this.sprawdzenieSpójnościKartyToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Enabled = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportDoXLSXToolButton,
            this.exportDoTxtToolButton,
            this.exportDoCsvToolButton,
            this.exportDoPdfToolButton,
            this.exportDoHtmlToolButton,
            this.toolStripSeparator4,
            this.drukowanieToolButton,
            this.toolStripSeparator1,
            this.chartsButton,
            this.plusButton,
            this.toolStripSeparator3,
            this.tbFiltr,
            this.toolStripSeparator2,
            this.bDrukujKopie});
            this.toolStrip1.Location = new System.Drawing.Point(292, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(402, 49);
            this.toolStrip1.TabIndex = 17;
            // 
            // exportDoXLSXToolButton
            // 
            this.exportDoXLSXToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportDoXLSXToolButton.Image = ((System.Drawing.Image)(resources.GetObject("exportDoXLSXToolButton.Image")));
            this.exportDoXLSXToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportDoXLSXToolButton.Name = "exportDoXLSXToolButton";
            this.exportDoXLSXToolButton.Size = new System.Drawing.Size(36, 46);
            this.exportDoXLSXToolButton.ToolTipText = "Eksport do xlsx (Ctrl-X)";
            this.exportDoXLSXToolButton.Click += new System.EventHandler(this.doxlsToolStripMenuItem_Click);
            // 
            // exportDoTxtToolButton
            // 
            this.exportDoTxtToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportDoTxtToolButton.Image = ((System.Drawing.Image)(resources.GetObject("exportDoTxtToolButton.Image")));
            this.exportDoTxtToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportDoTxtToolButton.Name = "exportDoTxtToolButton";
            this.exportDoTxtToolButton.Size = new System.Drawing.Size(36, 46);
            this.exportDoTxtToolButton.ToolTipText = "Eksport do txt (Ctrl-T)";
            this.exportDoTxtToolButton.Click += new System.EventHandler(this.dotxtToolStripMenuItem_Click);
            // 
            // exportDoCsvToolButton
            // 
            this.exportDoCsvToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportDoCsvToolButton.Image = ((System.Drawing.Image)(resources.GetObject("exportDoCsvToolButton.Image")));
            this.exportDoCsvToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportDoCsvToolButton.Name = "exportDoCsvToolButton";
            this.exportDoCsvToolButton.Size = new System.Drawing.Size(36, 46);
            this.exportDoCsvToolButton.ToolTipText = "Eksport do csv (Ctrl-D)";
            this.exportDoCsvToolButton.Click += new System.EventHandler(this.docsvToolStripMenuItem_Click);
            // 
            // exportDoPdfToolButton
            // 
            this.exportDoPdfToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportDoPdfToolButton.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.pdf));
            this.exportDoPdfToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportDoPdfToolButton.Name = "exportDoPdfToolButton";
            this.exportDoPdfToolButton.Size = new System.Drawing.Size(36, 46);
            this.exportDoPdfToolButton.ToolTipText = "Ekport do pdf (Ctrl-P)";
            this.exportDoPdfToolButton.Click += new System.EventHandler(this.dopdfToolStripMenuItem_Click);
            // 
            // exportDoHtmlToolButton
            // 
            this.exportDoHtmlToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportDoHtmlToolButton.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.html));
            this.exportDoHtmlToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportDoHtmlToolButton.Name = "exportDoHtmlToolButton";
            this.exportDoHtmlToolButton.Size = new System.Drawing.Size(36, 46);
            this.exportDoHtmlToolButton.ToolTipText = "Eksport do html (Ctrl-H)";
            this.exportDoHtmlToolButton.Click += new System.EventHandler(this.dohtmlToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 49);
            // 
            // drukowanieToolButton
            // 
            this.drukowanieToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.drukowanieToolButton.Image = ((System.Drawing.Image)(resources.GetObject("drukowanieToolButton.Image")));
            this.drukowanieToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.drukowanieToolButton.Name = "drukowanieToolButton";
            this.drukowanieToolButton.Size = new System.Drawing.Size(36, 46);
            this.drukowanieToolButton.ToolTipText = "Drukuj (Ctrl-Shift-P)";
            this.drukowanieToolButton.Click += new System.EventHandler(this.drukowanieToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 49);
            // 
            // chartsButton
            // 
            this.chartsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chartsButton.Image = ((System.Drawing.Image)(resources.GetObject("chartsButton.Image")));
            this.chartsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chartsButton.Name = "chartsButton";
            this.chartsButton.Size = new System.Drawing.Size(36, 46);
            this.chartsButton.ToolTipText = "Wykresy (Ctrl-G)";
            this.chartsButton.Click += new System.EventHandler(this.hourSaleButton_Click);
            // 
            // plusButton
            // 
            this.plusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.plusButton.Image = ((System.Drawing.Image)(resources.GetObject("plusButton.Image")));
            this.plusButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.plusButton.Name = "plusButton";
            this.plusButton.Size = new System.Drawing.Size(36, 46);
            this.plusButton.ToolTipText = "Sumuje wartości dla poszczególnych stawek (Ctrl-1)";
            this.plusButton.Click += new System.EventHandler(this.plusButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 49);
            // 
            // tbFiltr
            // 
            this.tbFiltr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbFiltr.Enabled = false;
            this.tbFiltr.Image = ((System.Drawing.Image)(resources.GetObject("tbFiltr.Image")));
            this.tbFiltr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFiltr.Name = "tbFiltr";
            this.tbFiltr.Size = new System.Drawing.Size(36, 46);
            this.tbFiltr.ToolTipText = "Usuń filtr podglądu";
            this.tbFiltr.Click += new System.EventHandler(this.toolStripButton10_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 49);
            // 
            // bDrukujKopie
            // 
            this.bDrukujKopie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bDrukujKopie.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.print_button));
            this.bDrukujKopie.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bDrukujKopie.Name = "bDrukujKopie";
            this.bDrukujKopie.Size = new System.Drawing.Size(36, 46);
            this.bDrukujKopie.ToolTipText = "Wydruk filtrowanej kopii wydruków (Ctrl-K)";
            this.bDrukujKopie.Click += new System.EventHandler(this.bDrukujKopie_Click);
            // 
            // fileWatcher
            // 
            this.fileWatcher.EnableRaisingEvents = true;
            this.fileWatcher.IncludeSubdirectories = true;
            this.fileWatcher.SynchronizingObject = this;
            this.fileWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileWatcher_Changed);
            this.fileWatcher.Created += new System.IO.FileSystemEventHandler(this.fileWatcher_Created);
            this.fileWatcher.Deleted += new System.IO.FileSystemEventHandler(this.fileWatcher_Deleted);
            this.fileWatcher.Renamed += new System.IO.RenamedEventHandler(this.fileWatcher_Renamed);
            // 
            // menuBars
            // 
            this.menuBars.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {


            this.godzinowyDlaWybranejDobyToolStripMenuItem,
            this.dobowyDlaCałegoOkresuToolStripMenuItem,
            this.toolStripSeparator6,
            this.ilośćParagonówToolStripMenuItem,
            this.iloscParagonowWCalymOkresieMenuItem,
            this.toolStripSeparator7,
            this.formyPłatnościToolStripMenuItem,
            this.platnosciWCalymOkresieMenuItem,
            this.toolStripSeparator8,
            this.bestselleryToolStripMenuItem,
            this.bestselleryZaCałyOkresToolStripMenuItem,
            this.toolStripMenuItem10,

            this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem,
            this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem,
            this.separatorUslugCzasowych,
            this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem,
            this.usługiCzasoweWCałymOkresieToolStripMenuItem});
            this.menuBars.Name = "menuBars";
            this.menuBars.Size = new System.Drawing.Size(348, 298);
            this.menuBars.Opening += new System.ComponentModel.CancelEventHandler(this.menuBars_Opening);
            // 
            // godzinowyDlaWybranejDobyToolStripMenuItem
            // 
            this.godzinowyDlaWybranejDobyToolStripMenuItem.Name = "godzinowyDlaWybranejDobyToolStripMenuItem";
            this.godzinowyDlaWybranejDobyToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.godzinowyDlaWybranejDobyToolStripMenuItem.Text = "Sprzedaż w wybranym dniu &godzinowo";
            this.godzinowyDlaWybranejDobyToolStripMenuItem.Click += new System.EventHandler(this.godzinowyDlaWybranejDobyToolStripMenuItem_Click);
            // 
            // dobowyDlaCałegoOkresuToolStripMenuItem
            // 
            this.dobowyDlaCałegoOkresuToolStripMenuItem.Name = "dobowyDlaCałegoOkresuToolStripMenuItem";
            this.dobowyDlaCałegoOkresuToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.dobowyDlaCałegoOkresuToolStripMenuItem.Text = "Sprzedaż w całym &okresie";
            this.dobowyDlaCałegoOkresuToolStripMenuItem.Click += new System.EventHandler(this.dobowyDlaCałegoOkresuToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(344, 6);
            // 
            // ilośćParagonówToolStripMenuItem
            // 
            this.ilośćParagonówToolStripMenuItem.Name = "ilośćParagonówToolStripMenuItem";
            this.ilośćParagonówToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.ilośćParagonówToolStripMenuItem.Text = "&Ilość paragonów w wybranym dniu godzinowo";
            this.ilośćParagonówToolStripMenuItem.Click += new System.EventHandler(this.ilośćParagonówToolStripMenuItem_Click);
            // 
            // iloscParagonowWCalymOkresieMenuItem
            // 
            this.iloscParagonowWCalymOkresieMenuItem.Name = "iloscParagonowWCalymOkresieMenuItem";
            this.iloscParagonowWCalymOkresieMenuItem.Size = new System.Drawing.Size(347, 22);
            this.iloscParagonowWCalymOkresieMenuItem.Text = "Ilość &paragonów w całym okresie";
            this.iloscParagonowWCalymOkresieMenuItem.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(344, 6);
            // 
            // formyPłatnościToolStripMenuItem
            // 
            this.formyPłatnościToolStripMenuItem.Name = "formyPłatnościToolStripMenuItem";
            this.formyPłatnościToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.formyPłatnościToolStripMenuItem.Text = "&Formy płatności w wybranym dniu godzinowo";
            this.formyPłatnościToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.formyPłatnościToolStripMenuItem_DropDownItemClicked);
            // 
            // platnosciWCalymOkresieMenuItem
            // 
            this.platnosciWCalymOkresieMenuItem.Name = "platnosciWCalymOkresieMenuItem";
            this.platnosciWCalymOkresieMenuItem.Size = new System.Drawing.Size(347, 22);
            this.platnosciWCalymOkresieMenuItem.Text = "Fo&rmy płatności w całym okresie";
            this.platnosciWCalymOkresieMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.planosciWCalymOkresieMenuItem_DropDownItemClicked);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(344, 6);
            // 
            // bestselleryToolStripMenuItem
            // 
            this.bestselleryToolStripMenuItem.Name = "bestselleryToolStripMenuItem";
            this.bestselleryToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.bestselleryToolStripMenuItem.Text = "&Bestsellery w wybranym dniu";
            this.bestselleryToolStripMenuItem.Click += new System.EventHandler(this.bestselleryToolStripMenuItem_Click);
            // 
            // bestselleryZaCałyOkresToolStripMenuItem
            // 
            this.bestselleryZaCałyOkresToolStripMenuItem.Name = "bestselleryZaCałyOkresToolStripMenuItem";
            this.bestselleryZaCałyOkresToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.bestselleryZaCałyOkresToolStripMenuItem.Text = "Be&stsellery w całym okresie";
            this.bestselleryZaCałyOkresToolStripMenuItem.Click += new System.EventHandler(this.bestselleryZaCałyOkresToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(344, 6);
            // 
            // historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem
            // 
            this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Name = "historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem";
            this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Text = "&Historia ceny sprzedaży produktu w wybranym dniu";
            this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem.Click += new System.EventHandler(this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click);
            // 
            // historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem
            // 
            this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Name = "historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem";
            this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Text = "His&toria ceny sprzedaży produktu w całym okresie";
            this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem.Click += new System.EventHandler(this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click);
            // 
            // separatorUslugCzasowych
            // 
            this.separatorUslugCzasowych.Name = "separatorUslugCzasowych";
            this.separatorUslugCzasowych.Size = new System.Drawing.Size(344, 6);
            // 
            // usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem
            // 
            this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Name = "usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem";
            this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.Text = "Usługi &czasowe w wybranym dniu godzinowo";
            this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem_DropDownItemClicked);
            // 
            // usługiCzasoweWCałymOkresieToolStripMenuItem
            // 
            this.usługiCzasoweWCałymOkresieToolStripMenuItem.Name = "usługiCzasoweWCałymOkresieToolStripMenuItem";
            this.usługiCzasoweWCałymOkresieToolStripMenuItem.Size = new System.Drawing.Size(347, 22);
            this.usługiCzasoweWCałymOkresieToolStripMenuItem.Text = "&Usługi czasowe w całym okresie";
            this.usługiCzasoweWCałymOkresieToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.usługiCzasoweWCałymOkresieToolStripMenuItem_DropDownItemClicked);

            // 
            // sprzedażToolStripMenuItem
            // 
            this.sprzedażToolStripMenuItem.Name = "sprzedażToolStripMenuItem";
            this.sprzedażToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.sprzedażToolStripMenuItem.Text = "Sprzedaż ";
            this.sprzedażToolStripMenuItem.Click += new System.EventHandler(this.historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem_Click);
            // 
            // menuHistoriiGodzinowej
            // 
            this.menuHistoriiGodzinowej.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sprzedażToolStripMenuItem});
            this.menuHistoriiGodzinowej.Name = "menuHistoriiGodzinowej";
            this.menuHistoriiGodzinowej.Size = new System.Drawing.Size(124, 26);
            this.menuHistoriiGodzinowej.Opening += new System.ComponentModel.CancelEventHandler(this.menuHistoriiGodzinowej_Opening);
            // 
            // menuHistoriiCalej
            // 
            this.menuHistoriiCalej.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.SprzedażCalaMenuSTrip });
            this.menuHistoriiCalej.Name = "menuHistoriiGodzinowej";
            this.menuHistoriiCalej.Size = new System.Drawing.Size(124, 26);
            this.menuHistoriiCalej.Opening += new System.ComponentModel.CancelEventHandler(this.menuHistoriiCalej_Opening);
            // 
            // SprzedażCalaMenuSTrip
            // 
            this.SprzedażCalaMenuSTrip.Name = "SprzedażCalaMenuSTrip";
            this.SprzedażCalaMenuSTrip.Size = new System.Drawing.Size(123, 22);
            this.SprzedażCalaMenuSTrip.Text = "Sprzedaż ";
            this.SprzedażCalaMenuSTrip.Click += new System.EventHandler(this.historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem_Click);
            // 
            // menuDrukowanieWydrukow
            // 
            this.menuDrukowanieWydrukow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wydrukNaDrukarke,
            this.wydrukDoPdfa});
            this.menuDrukowanieWydrukow.Name = "menuDrukowanieWydrukow";
            this.menuDrukowanieWydrukow.Size = new System.Drawing.Size(204, 48);
            // 
            // wydrukNaDrukarke
            // 
            this.wydrukNaDrukarke.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wydrukNaDrukarke.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.printer));
            this.wydrukNaDrukarke.Name = "wydrukNaDrukarke";
            this.wydrukNaDrukarke.Size = new System.Drawing.Size(203, 22);
            this.wydrukNaDrukarke.Text = "Wydruk na drukarkę...";
            this.wydrukNaDrukarke.Click += new System.EventHandler(this.toolStripMenuItem8_Click_1);
            // 
            // wydrukDoPdfa
            // 
            this.wydrukDoPdfa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wydrukDoPdfa.Image = ((System.Drawing.Image)(global::AnalizaSprzedazy.Properties.Resources.pdf));
            this.wydrukDoPdfa.Name = "wydrukDoPdfa";
            this.wydrukDoPdfa.Size = new System.Drawing.Size(203, 22);
            this.wydrukDoPdfa.Text = "Wydruk do pliku pdf...";
            this.wydrukDoPdfa.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.pOdczyt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.pWyczysc;
            this.ClientSize = new System.Drawing.Size(732, 617);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.listaDob);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.grupaSciezka);
            this.Controls.Add(this.grupaParametryFiltrowania);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(740, 450);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analiza sprzedaży";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grupaSciezka.ResumeLayout(false);
            this.grupaSciezka.PerformLayout();
            this.grupaParametryFiltrowania.ResumeLayout(false);
            this.grupaParametryFiltrowania.PerformLayout();
            this.grupaOkres.ResumeLayout(false);
            this.grupaOkres.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaDob)).EndInit();
            this.menuDoby.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.taby.ResumeLayout(false);
            this.tabSprzedaz.ResumeLayout(false);
            this.tabSprzedaz.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.daneTowarow)).EndInit();
            this.tabOpakowania.ResumeLayout(false);
            this.tabOpakowania.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opakowania)).EndInit();
            this.tabLaczna.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sprzedazLaczna)).EndInit();
            this.tabOpakowaniaLacznie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.opakowaniaLacznie)).EndInit();
            this.tabFiltr.ResumeLayout(false);
            this.tabFiltr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.poleInfo)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcher)).EndInit();
            this.menuBars.ResumeLayout(false);
            this.menuHistoriiGodzinowej.ResumeLayout(false);
            this.menuHistoriiCalej.ResumeLayout(false);
            this.menuDrukowanieWydrukow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status;
        private System.Windows.Forms.ToolStripStatusLabel statusPolaczenie;
        private System.Windows.Forms.ToolStripStatusLabel labelA;
        private System.Windows.Forms.GroupBox grupaSciezka;
        private System.Windows.Forms.Button pOtworz;
        private System.Windows.Forms.TextBox tSciezka;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.TextBox tNazwa;
        private System.Windows.Forms.Label labelNazwaTowaru;
        private System.Windows.Forms.ComboBox wStawka;
        private System.Windows.Forms.GroupBox grupaParametryFiltrowania;
        private System.Windows.Forms.CheckBox cAnulowane;
        private System.Windows.Forms.ComboBox etykiety;
        private System.Windows.Forms.CheckBox cEtykieta;
        private System.Windows.Forms.Button pWyczysc;
        private System.Windows.Forms.Button pOdczyt;
        private System.Windows.Forms.CheckBox cStawka;
        private System.Windows.Forms.GroupBox grupaOkres;
        private System.Windows.Forms.CheckBox cSprzedazWGodzinach;
        private godzmin godzminDo;
        private godzmin godzminOd;
        private System.Windows.Forms.NumericUpDown numer2;
        private System.Windows.Forms.NumericUpDown numer1;
        private System.Windows.Forms.RadioButton rCalosc;
        private System.Windows.Forms.Label lDo;
        private System.Windows.Forms.Label lOd;
        private System.Windows.Forms.DateTimePicker data2;
        private System.Windows.Forms.DateTimePicker data1;
        private System.Windows.Forms.RadioButton rNumery;
        private System.Windows.Forms.RadioButton rDaty;
        private System.Windows.Forms.DataGridViewTextBoxColumn nrDoby;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataDoby;
        private System.Windows.Forms.DataGridViewTextBoxColumn numerU;
        private System.Windows.Forms.DataGridViewTextBoxColumn plikDoby;
        private System.Windows.Forms.DataGridViewTextBoxColumn infoDob;
        private System.Windows.Forms.DataGridViewTextBoxColumn suma;
        private System.Windows.Forms.DataGridViewTextBoxColumn numerwDanych;
        private System.Windows.Forms.DataGridViewTextBoxColumn x;
        private System.Windows.Forms.DataGridViewTextBoxColumn modelKasy;
        private System.Windows.Forms.DataGridViewCheckBoxColumn weryfikacja;
        private System.Windows.Forms.ContextMenuStrip menuDoby;
        private System.Windows.Forms.ToolStripMenuItem menuDobyUsunPlikZDysku;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuDobyWykresSprzedazy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuDobyPokazWydruki;
        private System.Windows.Forms.ToolStripMenuItem menuDobyPokazRaport;
        private System.Windows.Forms.ToolStripMenuItem menuDobyWeryfikuj;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl taby;
        private System.Windows.Forms.TabPage tabSprzedaz;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn kasowana;
        private System.Windows.Forms.TabPage tabOpakowania;
        private System.Windows.Forms.Label labelOpakowania;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ilosczw;
        private System.Windows.Forms.DataGridViewTextBoxColumn WartoscZw;
        private System.Windows.Forms.TabPage tabLaczna;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn anulowana;
        private System.Windows.Forms.TabPage tabOpakowaniaLacznie;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.TabPage tabFiltr;
        private System.Windows.Forms.CheckBox cPokazAnulowane;
        private System.Windows.Forms.CheckBox cFiltAktywny;
        private System.Windows.Forms.Button pWyczyscPola;
        private System.Windows.Forms.Button pFiltruj;
        private System.Windows.Forms.Label labelOd2;
        private System.Windows.Forms.Label labelDo2;
        private System.Windows.Forms.TextBox fWartosc2;
        private System.Windows.Forms.TextBox fWartosc1;
        private System.Windows.Forms.Label labelOd1;
        private System.Windows.Forms.Label labelDo1;
        private System.Windows.Forms.TextBox fIlosc2;
        private System.Windows.Forms.TextBox fIlosc1;
        private System.Windows.Forms.Label labelWartosc;
        private System.Windows.Forms.Label labelIlosc;
        private System.Windows.Forms.ComboBox cFiltr;
        private System.Windows.Forms.Label labelFiltrowanyTekst;
        private System.Windows.Forms.Label labelFiltrNazwy;
        private System.Windows.Forms.TextBox fNazwa;
        private System.Windows.Forms.DataGridView poleInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn pole;
        private System.Windows.Forms.DataGridViewTextBoxColumn inf;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem eksportDoPlikuToolStripMenuItemx;
        private System.Windows.Forms.ToolStripMenuItem doxlsxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dotxtToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem doCsvToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dopdfToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem koniecToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem oProgramieToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem plikToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem oProgramieToolStripMenuItem2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem plikToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wybierzFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doxlsxToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dotxtToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem doCsvToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem dopdfToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem dohtmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem drukowanieToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem koniecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ustawieniaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pomocMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem oprogramieToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem sprawdźaktualizacjeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fiskalneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem połaczToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kopiaDanychToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem weryfikacjaKartyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksportTowarówToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem sprawdzenieSpójnościKartyToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton exportDoXLSXToolButton;
        private System.Windows.Forms.ToolStripButton exportDoTxtToolButton;
        private System.Windows.Forms.ToolStripButton exportDoCsvToolButton;
        private System.Windows.Forms.ToolStripButton exportDoPdfToolButton;
        private System.Windows.Forms.ToolStripButton exportDoHtmlToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton drukowanieToolButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton chartsButton;
        private System.Windows.Forms.ToolStripButton plusButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tbFiltr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton bDrukujKopie;
        private System.IO.FileSystemWatcher fileWatcher;
        private System.Windows.Forms.ContextMenuStrip menuBars;
        private System.Windows.Forms.ToolStripMenuItem godzinowyDlaWybranejDobyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dobowyDlaCałegoOkresuToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem ilośćParagonówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iloscParagonowWCalymOkresieMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem formyPłatnościToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem platnosciWCalymOkresieMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem bestselleryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bestselleryZaCałyOkresToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem historiaCenySprzedażyProduktuWWybranymDniuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historiaCenySprzedażyProduktuWCałymOkresieToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separatorUslugCzasowych;
        private System.Windows.Forms.ToolStripMenuItem usługiczasoweWWybranymDniuGodzinowoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usługiCzasoweWCałymOkresieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sprzedażToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip menuHistoriiGodzinowej;
        private System.Windows.Forms.ContextMenuStrip menuHistoriiCalej;
        private System.Windows.Forms.ToolStripMenuItem SprzedażCalaMenuSTrip;
        private System.Windows.Forms.ContextMenuStrip menuDrukowanieWydrukow;
        private System.Windows.Forms.ToolStripMenuItem wydrukNaDrukarke;
        private System.Windows.Forms.ToolStripMenuItem wydrukDoPdfa;
        private System.Windows.Forms.ToolStripMenuItem historiaWczytywanychFolderowMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuJezyki = new System.Windows.Forms.ToolStripMenuItem();

    }
}
