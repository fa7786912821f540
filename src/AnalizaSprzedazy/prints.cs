/*
 * Turns fiscal printout text into styled chunks and renders them twice. wydrukTekstu parses each
 * line's ESC control codes into X10Line chunks tagged with a generator byte, shows them in a
 * RichTextBox and appends them to the static printOuts list. A prints instance then sends that
 * same list to a printer through a PrintDocument. BeginPrint resets the fonts and counters, and
 * each PrintPage call resumes at printedLineNumber, filling up to maxColumns columns with an
 * optional header, a footer and a page number. Single-chunk lines with generators 0xf0, 0xf1 and
 * 0xff carry the header texts and forced page breaks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    class prints
    {
        /// <summary>
        /// The 45-character reference string. With the monospaced fonts, its prefixes give the
        /// width of N characters. That width sets the column width, how far each chunk advances and
        /// where right-aligned text ends (at the first 42 characters).
        /// </summary>
        private const string sampleLine = "123456789012345678901234567890123456789012345";

        private float lineHeight;
        private int currentPageNumber;
        private int maxColumnsCount;
        private float columnWidth;
        /// <summary>
        /// Index of the next line in x10Lines to print. It persists across PrintPage calls, so each
        /// page resumes where the last one stopped, and BeginPrint resets it to 0.
        /// </summary>
        private int printedLineNumber;
        private List<X10Line> X10Lines;
        /// <summary>
        /// Static, so the last dialog choice is reused by later print jobs and by drukujSzybko,
        /// which shows no dialog.
        /// </summary>
        public static PrinterSettings ps;
        /// <summary>
        /// The column count of a text report: one column a page.
        /// </summary>
        public const int PREVIEW = 1;

        public List<X10Line> x10Lines
        {
            get
            {
                return X10Lines;
            }
            set
            {
                X10Lines = value;
            }
        }

        private const byte ESC = 0x1b;      //ESC prefix for generator commands      
        /// <summary>
        /// These are command bytes that follow ESC. wydrukTekstu skips LOGO alone and skips BARCODE
        /// with two more bytes. After GENERATOR it reads a style byte, and after INSERTION it reads
        /// a count byte and a fill byte.
        /// </summary>
        private const byte LOGO = 0x20;
        private const byte BARCODE = 0x22;
        private const byte INSERTION = 0x25;
        private const byte GENERATOR = 0x21;
        /// <summary>
        /// HeaderLinesCount is not constant: pdoc_PrintPage sets it to 0 when no header is printed
        /// and to 3 when one is, at the start of each page and again in the loop.
        /// </summary>
        private int HeaderLinesCount = 3;
        private int FooterLinesCount = 2;
        private int maxColumns=2;

        /// <summary>
        /// Binds the printer to the shared static printOuts list, so it prints every line
        /// wydrukTekstu has appended so far. iloscKolumn is the number of columns side by side on a
        /// page.
        /// </summary>
        public prints(int iloscKolumn)
        {
            x10Lines = printOuts;
            maxColumns = iloscKolumn;
        }

        /// <summary>
        /// When true, each page gets the two header texts taken from the 0xf0 and 0xf1 lines.
        /// drukuj clears it and drukujSzybko sets it.
        /// </summary>
        bool wydrukNaglowka;

        /// <summary>
        /// Opens the print dialog preloaded with the last settings. Only on OK does it store the
        /// choice in ps and print, without a header.
        /// </summary>
        public void drukuj()
        {
            wydrukNaglowka = false;
            PrintDocument pdoc = new PrintDocument();
            pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);

            PrintDialog printDialog = new PrintDialog();
            if (ps != null)
            {
                printDialog.PrinterSettings = ps;
            }
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                ps = printDialog.PrinterSettings;
                pdoc.PrinterSettings = printDialog.PrinterSettings;
                // StandardPrintController prints without showing a progress dialog.
                pdoc.PrintController = new StandardPrintController();
                pdoc.DocumentName = Lang.Wydruk_z_programu_TELNELIX_Analiza_Sprzedazy;
                pdoc.Print();
            }

        }

        /// <summary>
        /// Prints with the header, straight to whatever settings ps holds, normally the ones chosen
        /// in an earlier drukuj.
        /// </summary>
        public void drukujSzybko()
        {
                wydrukNaglowka = true;
                PrintDocument pdoc = new PrintDocument();
                pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
                pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
                pdoc.PrinterSettings = ps;
                pdoc.PrintController = new StandardPrintController();
                pdoc.DocumentName = Lang.Wydruk_z_programu_TELNELIX_Analiza_Sprzedazy;
                pdoc.Print();
        }


        /// <summary>
        /// Called once per page. It measures line and column sizes, then walks x10Lines from
        /// printedLineNumber. Along the way it handles marker lines, draws the header once and
        /// fills columns top to bottom until the page is full or a break line is met. Setting
        /// HasMorePages makes the framework call it again for the next page.
        /// </summary>
        void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // The page is laid out in points: Mono (libgdiplus) puts text drawn in the printer's
            // default 1/100-inch units at 100/72 of its place, so the lower part of a page was lost.
            g.PageUnit = GraphicsUnit.Point;
            RectangleF marginBounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
            float szerokoscPapieru = e.PageSettings.PaperSize.Width * 0.72f;
            int linesPrinted = 0;
            int columnNumber = 0;

            // A column is as wide as the 45-character sample, so every line gets a fixed
            // 45-character cell.
            lineHeight = f_main.GetHeight(g);
            columnWidth = g.MeasureString(sampleLine, f_main).Width;
            maxColumnsCount = maxColumns;

            // Rows per column are the margin height in lines minus the header and footer lines.
            // For example, 900 units at a 12-unit line gives 75, minus 3 and 2, leaving 70 rows.
            HeaderLinesCount = wydrukNaglowka ? 3 : 0;
            int maxLine = (int)((marginBounds.Bottom - marginBounds.Top) / lineHeight - HeaderLinesCount - FooterLinesCount);

            float topLeftY = marginBounds.Top;

            float columnTop = (HeaderLinesCount * lineHeight) + marginBounds.Top;
            // The footer starts one row below the last possible body row.
            float extraStuffTop = marginBounds.Top + ((HeaderLinesCount + maxLine + 1) * lineHeight);

            currentPageNumber++;
            bool wydrukowano = false;
            // This next section in particular is severely hacked. There's got to be a better way ...
            while (printedLineNumber < x10Lines.Count)
            {
                X10Line line = x10Lines[printedLineNumber];
                // A single-chunk line with generator 0xff is a forced page break: it is consumed
                // and the page ends. On the last line of the list it is not treated as a break and
                // falls through to the body branch.
                if (line.printLine.Count == 1 && line.printLine[0].generator == 0xff && printedLineNumber < x10Lines.Count-1)
                {
                    printedLineNumber++;
                    e.HasMorePages = true;
                    break;
                }
                // Lines with generator 0xf0 or 0xf1 draw nothing themselves. They set the two
                // header texts for this page and later ones.
                if (line.printLine.Count == 1 && line.printLine[0].generator == 0xf0)
                {
                    textNaglowka1 = line.printLine[0].txt;
                }
                else
                if (line.printLine.Count == 1 && line.printLine[0].generator == 0xf1)
                {
                    textNaglowka2 = line.printLine[0].txt;
                    // Keeps at most 90 characters plus "...", so a header stored here is at most
                    // 93 characters long.
                    if (textNaglowka2.Length > 90)
                        textNaglowka2 = textNaglowka2.Substring(0, 90) + "...";

                }
                else
                {
                    if (wydrukNaglowka)
                    {
                        // wydrukowano makes the header draw once per page, just before the first
                        // body line, so a page with no body line gets no header.
                        if (!wydrukowano)
                        {
                        HeaderLinesCount = 3;
                        // rysowanie naglówków
                        g.DrawString(textNaglowka1,
                            f_main, new SolidBrush(Color.Black),
                            (szerokoscPapieru - g.MeasureString(textNaglowka1, f_main).Width) / 2, topLeftY);

                        // If the second header fits the paper width in f_main, it is centered on
                        // the paper rather than on the margins. Otherwise it is drawn in 6-point
                        // type as two pieces split at character 90.
                        SizeF b = g.MeasureString(textNaglowka2, f_main);

                        if (b.Width < szerokoscPapieru)
                        {
                            g.DrawString(textNaglowka2,
                            f_main, new SolidBrush(Color.Black),
                            (szerokoscPapieru - g.MeasureString(textNaglowka2, f_main).Width) / 2, topLeftY + lineHeight);
                        }
                        else
                        {

                            using (Font c = new Font(f_main.FontFamily, 6, FontStyle.Regular))
                            {
                                int ile = Math.Min(90, textNaglowka2.Length);
                                float x = (szerokoscPapieru - g.MeasureString(textNaglowka2, f_main).Width) / 2;
                                g.DrawString(textNaglowka2.Substring(0, ile),
                                    c, new SolidBrush(Color.Black), x, topLeftY + lineHeight);
                                g.DrawString(textNaglowka2.Substring(ile),
                                    c, new SolidBrush(Color.Black), x + g.MeasureString(textNaglowka2.Substring(0, ile), c).Width, topLeftY + lineHeight);
                            }
                        }

                        // Draws a rule under the header, two header-text heights below the top
                        // margin.
                        g.DrawLine(Pens.Black,
                     marginBounds.Left, topLeftY + g.MeasureString(textNaglowka2, f_main).Height * 2,
                             marginBounds.Right, topLeftY + g.MeasureString(textNaglowka2, f_main).Height * 2);
                            wydrukowano = true;
                        }
                    }
                    else
                    {
                        // Without a header the body starts at the top margin, and later column
                        // resets and pages also use 0 header lines.
                        HeaderLinesCount = 0;
                    }
                    // Each column sits a whole column width further from the left margin.
                    // PrintLine reads the current line from printedLineNumber itself.
                    PrintLine(g, marginBounds.Left + columnNumber * columnWidth, columnTop);

                    columnTop += lineHeight;
                    linesPrinted++;

                    // Once a column holds maxLine rows, printing moves to the top of the next
                    // column. After the last column it ends the page instead.
                    if (linesPrinted >= maxLine)
                    {
                        columnNumber++;

                        if (columnNumber < maxColumnsCount)
                        {
                            linesPrinted = 0;
                            columnTop = (HeaderLinesCount * lineHeight) + marginBounds.Top;
                        }
                        else
                        {
                            // Done printing what will fit on a page. Go to the next page.
                            printedLineNumber++;
                            // The line index is advanced just above because break skips the
                            // increment at the end of the loop.
                            e.HasMorePages = true;
                            break;
                        }
                    }

                }
                // Marker lines reach this increment too, so they take up no row on the page.
                printedLineNumber++;
            }

            // The footer is a rule, then the version and print-time line, then the page number one
            // row lower, all centered on the paper width.
            g.DrawLine(Pens.Black,
                     marginBounds.Left, extraStuffTop,
                             marginBounds.Right, extraStuffTop);

            string currentPage = string.Format(Lang.TELNELIX_Analiza_sprzedazy_wersja__Wydrukowano_, Form1.wersja, dataWydruku);
            g.DrawString(currentPage,
                f_main, new SolidBrush(Color.Black),
                (szerokoscPapieru - g.MeasureString(currentPage, f_main).Width) / 2, extraStuffTop);

            currentPage = string.Format(Lang._Strona + " {0} ", currentPageNumber);
            g.DrawString(currentPage,
                f_main, new SolidBrush(Color.Black),
                (szerokoscPapieru - g.MeasureString(currentPage, f_main).Width) / 2, extraStuffTop + lineHeight);
        }
        /// <summary>
        /// The print time is taken once in pdoc_BeginPrint, so every page of a job shows the same
        /// time.
        /// </summary>
        string dataWydruku;
        /// <param name="graphics">The graphics being printed to.</param>
        /// <param name="xPos">The left margin.</param>
        /// <param name="yPos">The top more-or-less corresponding with the top of the current vertical region. NOT necessarily the top of the line!</param>
        private void PrintLine(
            Graphics graphics,
            float xPos,
            float yPos)
        {
            // Returns without drawing once all lines have been used.
            if (printedLineNumber >= x10Lines.Count)
                return;

            X10Line line = x10Lines[printedLineNumber];

            X10Line.lineChunk empty;

            // If there are only two columns, the second is one of the column formatting generators, and 
            // there is no third column, add an empty column to hold the forced empty spacing.
            if (line.printLine.Count == 2 &&
                line.printLine[0].generator != line.printLine[1].generator)
            {
                empty = new X10Line.lineChunk();
                empty.txt = "";
                line.printLine.Insert(1, empty);
            }

            // A left, blank, right line is laid out as two columns: the left text at xPos and the
            // right text ending at the width of 42 sample characters. For instance, if 42
            // characters measure 252 units and the right text 60, the right text is drawn at xPos
            // + 192.
            if (line.printLine.Count == 3 && line.printLine[0].txt.Trim() != "" && line.printLine[1].txt.Trim() == "" && line.printLine[2].txt.Trim() != "")
            {
                Font f1 = getFont(line.printLine[0].generator);
                Font f2 = getFont(line.printLine[2].generator);
                graphics.DrawString(line.printLine[0].txt, f1, new SolidBrush(Color.Black), xPos, yPos);

                float szerokoscDoPrawej = graphics.MeasureString(line.printLine[2].txt, f2).Width;

                float szerokoscMax = graphics.MeasureString(sampleLine.Substring(0, 42),f_main).Width;

                graphics.DrawString(line.printLine[2].txt, f2, new SolidBrush(Color.Black), xPos + szerokoscMax - szerokoscDoPrawej, yPos);
                return;
            }

            // Other lines draw their chunks left to right. Each chunk advances xPos by the width
            // of as many sample characters in its font, which with a monospaced font equals the
            // chunk's own width.
            foreach (X10Line.lineChunk chunk in line.printLine)
            {
                byte generator = chunk.generator;
                string chunkStr = chunk.txt;
                Font f;

                switch (generator)
                {
                    case ((byte)GeneratorStyle.genWideLow):
                        f = f_boldLow;
                        graphics.DrawString(chunkStr, f, new SolidBrush(Color.Black), xPos, yPos);
                        xPos += graphics.MeasureString(sampleLine.Substring(0, chunkStr.Length), f).Width;
                        break;
                    case ((byte)GeneratorStyle.gen24):
                        f = f_bold24;
                        // A gen24 chunk starting with the SUMA label is split into the text before
                        // the first space and the text from the last space on. The second part is
                        // right-aligned at 42 sample characters, and both are drawn 5 units
                        // higher. For "SUMA PLN 12,30" it draws "SUMA" and " 12,30".
                        if (chunkStr.StartsWith(Lang.SUMA))
                        {
                            int indeks = chunkStr.LastIndexOf(' ');
                            string a = chunkStr.Substring(indeks);

                            float szerokoscDoPrawej = graphics.MeasureString(a, f_bold24).Width;
                            float szerokoscMax = graphics.MeasureString(sampleLine.Substring(0, 42), f_main).Width;

                            graphics.DrawString(chunkStr.Substring(0, chunkStr.IndexOf(' ')), f_bold24, new SolidBrush(Color.Black), 
                                xPos, yPos-5);
                            graphics.DrawString(a, f_bold24, new SolidBrush(Color.Black), xPos + szerokoscMax - szerokoscDoPrawej, yPos-5);
                        }
                        else
                        {
                            graphics.DrawString(chunkStr, f_bold24, new SolidBrush(Color.Black), xPos , yPos-5);
                        }

                        xPos += graphics.MeasureString(sampleLine.Substring(0, chunkStr.Length), f_bold24).Width;
                        break;
                    case ((byte)GeneratorStyle.genWideHigh):
                    case ((byte)GeneratorStyle.genWide):
                        f = f_boldLow;
                        graphics.DrawString(chunkStr, f, new SolidBrush(Color.Black), xPos, yPos);
                        xPos += graphics.MeasureString(sampleLine.Substring(0, chunkStr.Length), f).Width;
                        break;
                    default:
                        f = f_main;
                        graphics.DrawString(chunkStr, f, new SolidBrush(Color.Black), xPos, yPos);
                        // The sample holds only 45 characters, so a chunk of that length or longer
                        // is measured directly instead.
                        if (chunkStr.Length < sampleLine.Length)
                        {
                            xPos += graphics.MeasureString(sampleLine.Substring(0, chunkStr.Length), f_main).Width;
                        }
                        else
                        {
                            xPos += graphics.MeasureString(chunkStr, f_main).Width;
                        }

                        break;
                }
            }
        }

        // We don't know exactly what is going to be printed when we make these fonts, so 
        // all we can do is make good guesses. Personally, I think just a little smaller 
        // nudges us into letting everything we want fit.
        public static Font f_main;
        /// <summary>
        /// Preview and print share these static fonts. wydrukTekstu builds them from the generic
        /// monospace family, and pdoc_BeginPrint replaces them with Courier New sizes, so each
        /// operation draws with the set it last created.
        /// </summary>
        public static Font f_bold;
        public static Font f_boldLow;
        public static Font f_bold24;
        /// <summary>
        /// Header texts set from 0xf0 and 0xf1 lines. Being static, a later print job starts with
        /// the texts the previous one left until new marker lines are met.
        /// </summary>
        public static string textNaglowka1 = "";
        public static string textNaglowka2 = "";

        /// <summary>
        /// Runs once per job before the first page. It rebuilds the fonts as 12, 12 and 14 point
        /// bold against an 8-point body, restarts the line index and page counter, and records the
        /// time for the footer.
        /// </summary>
        void pdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            f_main = new Font("Courier New", 8, FontStyle.Regular);
            f_bold = new Font(f_main.FontFamily, 12, FontStyle.Bold);
            f_boldLow = new Font(f_main.FontFamily, 12, FontStyle.Bold);
            f_bold24 = new Font(f_main.FontFamily, 14, FontStyle.Bold);
            printedLineNumber = 0;
            currentPageNumber = 0;
            dataWydruku = System.DateTime.Now.ToString(); 
        }

        /// <summary>
        /// Maps a generator byte to its font. Any byte not listed, including the narrow, low and
        /// high styles, gets f_main.
        /// </summary>
        public static Font getFont(byte generator)
        {
            switch (generator)
            {
                case (byte)GeneratorStyle.gen24:
                    return f_bold24;
                case (byte)GeneratorStyle.genWideLow:
                    return f_boldLow;
                case (byte)GeneratorStyle.genWide:
                case (byte)GeneratorStyle.genWideHigh:
                    return f_bold;
                default:
                    return f_main;
            }
        }

        /// <summary>
        /// The style byte that follows ESC and the GENERATOR command in the printout text.
        /// </summary>
        private enum GeneratorStyle : byte
        {
            gen42 = 0x20,
            gen24 = 0x21,
            genNarrow = 0x22,
            genWide = 0x23,
            genLow = 0x24,
            genHigh = 0x25,
            genNarrowLow = 0x26,
            genNarrowHigh = 0x27,
            genWideLow = 0x28,
            genWideHigh = 0x29
        }

        /// <summary>
        /// Style flags for the line being parsed. They are reset at each new line, raised by
        /// matching generators and all cleared by genNarrow.
        /// </summary>
        private static bool gen24 = false;
        private static bool genWide = false;
        private static bool genHigh = false;
        private static bool genWideLow = false;
        /// <summary>
        /// Parser state kept in static fields. Each input line restarts with genNarrow and an empty
        /// text buffer.
        /// </summary>
        private static byte activeGen = (byte)GeneratorStyle.genNarrow;
        private static string sLine = "";

        /// <summary>
        /// Every parsed line is appended here and nothing in this class clears it. Repeated calls,
        /// even with clear set, add to what a new prints instance will print.
        /// </summary>
        public static List<X10Line> printOuts = new List<X10Line>();

        // The Encoding needs to be set to one that uses 8 bits per character for the 
        // extended characters to display correctly.
        private static System.Text.Encoding isoEncoding =
            System.Text.Encoding.GetEncoding("iso-8859-2");

        /// <summary>
        /// Parses each line of s into chunks, starting a new chunk at every generator change. It
        /// stores each line in printOuts and appends its chunks to poleText with matching fonts.
        /// The preview body is 9 points, and the bold styles add 5.1, 2.9 and 6.15, giving 14.1,
        /// 11.9 and 15.15.
        /// </summary>
        public static void wydrukTekstu(string s, System.Windows.Forms.RichTextBox poleText, bool clear)
        {
            ja = true;
            f_main = new Font(FontFamily.GenericMonospace, 9, FontStyle.Regular);
            f_bold = new Font(f_main.FontFamily, f_main.Size + 5.1f, FontStyle.Bold);
            f_boldLow = new Font(f_main.FontFamily, f_main.Size + 2.9f, FontStyle.Bold);
            f_bold24 = new Font(f_main.FontFamily, f_main.Size + 6.15f, FontStyle.Bold);
            if (clear)
                poleText.Clear();
            // Splits on '\n' and drops a trailing '\r', so both LF and CRLF input give the same
            // lines.
            string[] liniki = s.Split('\n');
            foreach (string S in liniki)
            {
                X10Line line = new X10Line();
                activeGen = (byte)GeneratorStyle.genNarrow;
                sLine = "";
                string s1 = S;
                if (S.EndsWith("\r"))
                    s1 = S.Substring(0, S.Length - 1);

                // In this encoding each character becomes exactly one byte, so byte index i also
                // indexes S, the string the appended characters are read from.
                byte[] buffer = isoEncoding.GetBytes(s1);

                gen24 = false;
                genWide = false;
                genHigh = false;
                genWideLow = false;

                // i starts at -1 and is pre-incremented, so each read lands on the next byte.
                // Command bytes and their parameters are consumed by further increments inside the
                // switch.
                int i = -1;

                try
                {
                    while (i < buffer.Length - 1)
                    {
                        byte c = buffer[++i];
                        // The byte after ESC selects the command. The default case swallows
                        // unknown commands as if they had no parameters.
                        if (c == ESC)
                        {

                            c = buffer[++i];

                            switch (c)
                            {
                                case LOGO:
                                    continue;
                                case GENERATOR:
                                    // Text gathered so far is passed with the generator that was
                                    // active for it. Empty text produces no chunk.
                                    if (sLine != "")
                                        line.addLine(sLine, activeGen);
                                    sLine = "";

                                    byte generator = buffer[++i];
                                    activeGen = generator;

                                    if (generator == (byte)GeneratorStyle.gen24)
                                        gen24 = true;
                                    if (generator == (byte)GeneratorStyle.genWide || generator == (byte)GeneratorStyle.genWideHigh)
                                        genWide = true;
                                    if (generator == (byte)GeneratorStyle.genWideLow)
                                        genWideLow = true;
                                    if (
                                        generator == (byte)GeneratorStyle.genHigh
                                        || generator == (byte)GeneratorStyle.genNarrowHigh
                                        || generator == (byte)GeneratorStyle.genWideHigh)
                                        genHigh = true;
                                    if (generator == (byte)GeneratorStyle.genNarrow)
                                    {
                                        gen24 = false;
                                        genWideLow = false;
                                        genWide = false;
                                        genHigh = false;
                                    }
                                    continue;
                                case BARCODE:
                                    // A barcode command skips two parameter bytes and adds no
                                    // text.
                                    i++;
                                    i++;
                                    continue;
                                case INSERTION:
                                    {
                                        // Insertion repeats one character. The count is the first
                                        // byte minus 0x20, and the character is the one at the
                                        // second byte, or '-' when that byte is 0xfe. For example,
                                        // ESC 0x25 0x23 '=' adds "===".
                                        byte ins = (byte)(buffer[++i] - 0x20);
                                        byte ins2 = buffer[++i];
                                        char ins3 = S[i];
                                        if (ins2 == 0xfe)
                                            ins3 = '-';
                                        while (ins-- > 0)
                                        {
                                            sLine += ins3;
                                        }
                                    }
                                    continue;
                                default:
                                    continue;
                            }

                        }
                        // A plain byte is copied as the original character at the same index.
                        sLine += S[i];
                    }
                }
                catch (Exception x)
                {
                    // A command cut off at the end of a line throws on the next buffer read. The
                    // exception is logged, and the text gathered so far is still added below.
                    fileFunctions.loguj(x.ToString());
                }
                if (sLine != "")
                {
                    line.addLine(sLine, activeGen);
                }

                printOuts.Add(new X10Line(line));
                // Two chunks in different styles get a spacer chunk of spaces between them, grown
                // until both texts plus the spaces reach the width of the 45-character sample. The
                // resulting line has different outer generators, so the next block leaves it
                // alone.
                if (line.printLine.Count == 2 &&
                    line.printLine[0].generator != line.printLine[1].generator
                    && line.printLine[0].txt.Trim() != "")
                {
                    float xPos = TextRenderer.MeasureText(line.printLine[0].txt, prints.getFont(line.printLine[0].generator)).Width;
                    float xPos2 = TextRenderer.MeasureText(line.printLine[1].txt, prints.getFont(line.printLine[1].generator)).Width;

                    float maxpos = TextRenderer.MeasureText(prints.sampleLine, prints.f_main).Width;

                    string s5 = "";
                    while (xPos + xPos2 + TextRenderer.MeasureText(s5, prints.f_main).Width < maxpos)
                    {
                        s5 += " ";
                    }//przesunąc druga kolumne tak aby prawie dochodzila do n pozycji znaku sampleLine

                    X10Line.lineChunk empty = new X10Line.lineChunk();
                    empty.generator = (byte)GeneratorStyle.genNarrow;
                    empty.txt = s5;
                    line.printLine.Insert(1, empty);
                }


                // A left, blank, right line with the same style on both sides has its middle
                // replaced by spaces up to the width of 41 sample characters.
                if (line.printLine.Count == 3 && line.printLine[0].generator == line.printLine[2].generator && line.printLine[1].txt.Trim() == "")
                {
                    float xPos = TextRenderer.MeasureText(line.printLine[0].txt, prints.getFont(line.printLine[0].generator)).Width;
                    float xPos2 = TextRenderer.MeasureText(line.printLine[2].txt, prints.getFont(line.printLine[1].generator)).Width;

                    float maxpos = TextRenderer.MeasureText(prints.sampleLine.Substring(0,41), prints.f_main).Width;

                    string s5 = "";
                    while (xPos + xPos2 + TextRenderer.MeasureText(s5, prints.f_main).Width < maxpos)
                    {
                        s5 += " ";
                    }
                    X10Line.lineChunk empty = new X10Line.lineChunk();
                    empty.generator = (byte)GeneratorStyle.genNarrow;
                    empty.txt = s5;
                    line.printLine[1] = empty;
                }

                foreach (X10Line.lineChunk lch in line.printLine)
                {
                    // Selecting the end of the text and setting SelectionFont before AppendText
                    // gives the appended chunk that font.
                    poleText.SelectionStart = poleText.Text.Length;
                    poleText.SelectionLength = lch.txt.Length;
                    poleText.SelectionFont = prints.getFont(lch.generator);
                    poleText.AppendText(lch.txt);
                }
                poleText.AppendText("\n");
            }
            // Moves the caret back to the start of the preview.
            poleText.Select(0, 0);
            ja = false;
        }
        /// <summary>
        /// Set at the start of wydrukTekstu and cleared at its end.
        /// </summary>
        static bool ja = false;
    }
}
