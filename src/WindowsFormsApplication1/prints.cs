/*
 * Turns text containing ESC control sequences into styled lines, shows them in a RichTextBox, and
 * prints them as paginated, multi-column pages. wydrukTekstu parses each row into X10Line chunks
 * tagged with a style byte and appends them to the static printOuts list. A prints instance shares
 * that same list, so lines queued earlier are what drukuj or drukujSzybko send to the printer.
 * Printing runs through PrintDocument events: pdoc_BeginPrint resets fonts and counters, then
 * pdoc_PrintPage is called once per page, and PrintLine draws one line at a time.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Text;
    using System.Windows.Forms;

    internal class prints
    {
        /// <summary>
        /// Width reference of 45 characters: one column is as wide as this string in f_main, and
        /// text advances are measured on a prefix of equal length so they do not depend on which
        /// characters are shown.
        /// </summary>
        private const string sampleLine = "123456789012345678901234567890123456789012345";
        /// <summary>
        /// Escape byte that starts a control sequence; the byte after it selects one of the four
        /// commands below.
        /// </summary>
        private const byte ESC = 27;
        private const byte LOGO = 32;
        private const byte BARCODE = 34;
        private const byte INSERTION = 37;
        private const byte GENERATOR = 33;

        /// <summary>
        /// Page geometry and progress, set again on every page or print run; printedLineNumber is
        /// the index into x10Lines and carries over from one page to the next.
        /// </summary>
        private float lineHeight;
        private int currentPageNumber;
        private int maxColumnsCount;
        private float columnWidth;
        private int printedLineNumber;
        private List<X10Line> X10Lines;
        /// <summary>
        /// Printer settings from the last accepted dialog, kept between instances so drukujSzybko
        /// can print without asking.
        /// </summary>
        public static PrinterSettings ps;
        private bool wydrukNaglowka;
        private string dataWydruku;
        /// <summary>
        /// Shared fonts. Both pdoc_BeginPrint and wydrukTekstu replace them, so the last caller
        /// decides the sizes used by getFont.
        /// </summary>
        public static Font f_main;
        public static Font f_bold;
        public static Font f_boldLow;
        public static Font f_bold24;

        public List<X10Line> x10Lines
        {
            get { return X10Lines; }
            set { X10Lines = value; }
        }

        private int HeaderLinesCount = 3;
        private int FooterLinesCount = 2;
        private int maxColumns = 2;

        /// <summary>
        /// Header texts, taken from marker lines while pages are printed and kept for later pages.
        /// </summary>
        public static string textNaglowka1 = "";
        public static string textNaglowka2 = "";
        private static bool gen24 = false;
        private static bool genWide = false;
        private static bool genHigh = false;
        private static bool genWideLow = false;
        /// <summary>
        /// Parser state for the row being read: the current style byte and the text collected since
        /// the last style change.
        /// </summary>
        private static byte activeGen = 34;
        private static string sLine = "";
        /// <summary>
        /// All parsed lines, appended by wydrukTekstu and printed by any prints instance.
        /// </summary>
        public static List<X10Line> printOuts = new List<X10Line>();
        /// <summary>
        /// Single-byte encoding, so byte index pos in the parsed row is also a valid character
        /// index into row.
        /// </summary>
        private static Encoding isoEncoding = Encoding.GetEncoding("iso-8859-2");
        private static bool ja = false;

        /// <summary>
        /// Uses the shared printOuts list rather than a copy, so lines added later still get
        /// printed; iloscKolumn sets how many text columns fit across a page.
        /// </summary>
        public prints(int iloscKolumn)
        {
            x10Lines = printOuts;
            maxColumns = iloscKolumn;
        }

        /// <summary>
        /// Shows the print dialog, starting from the saved settings if there are any, and prints
        /// without the header block. Nothing is printed if the dialog is cancelled.
        /// </summary>
        public void drukuj()
        {
            wydrukNaglowka = false;
            PrintDocument pdoc = new PrintDocument();
            pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
            PrintDialog dialog = new PrintDialog();
            dialog.UseEXDialog = true;
            if (ps != null)
            {
                dialog.PrinterSettings = ps;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Saved so that the next drukuj call or a drukujSzybko call reuses this printer
                // choice.
                ps = dialog.PrinterSettings;
                pdoc.PrinterSettings = dialog.PrinterSettings;
                // StandardPrintController prints without the progress dialog.
                pdoc.PrintController = new StandardPrintController();
                pdoc.DocumentName = "Wydruk z programu TELNELIX Analiza Sprzedaży";
                pdoc.Print();
            }
        }

        /// <summary>
        /// Prints straight away with the saved ps and draws the header block on each page; ps has
        /// to be set beforehand, for example by an accepted drukuj dialog.
        /// </summary>
        public void drukujSzybko()
        {
            wydrukNaglowka = true;
            PrintDocument pdoc = new PrintDocument();
            pdoc.BeginPrint += new PrintEventHandler(pdoc_BeginPrint);
            pdoc.PrintPage += new PrintPageEventHandler(pdoc_PrintPage);
            pdoc.PrinterSettings = ps;
            pdoc.PrintController = new StandardPrintController();
            pdoc.DocumentName = "Wydruk z programu TELNELIX Analiza Sprzedaży";
            pdoc.Print();
        }

        /// <summary>
        /// Lays out one page. It draws lines from printedLineNumber down a column, moves to the
        /// next column when the column is full, and asks for another page when all columns are full
        /// or a page-break marker is reached. A footer is drawn at the end of every page.
        /// </summary>
        private void pdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            int lineInColumn = 0;
            int column = 0;
            lineHeight = f_main.GetHeight(g);
            columnWidth = g.MeasureString(sampleLine, f_main).Width;
            maxColumnsCount = maxColumns;

            HeaderLinesCount = wydrukNaglowka ? 3 : 0;
            // Whole lines that fit in the margin height minus header and footer rows; for example,
            // a height of 1000 units and lineHeight 12.5 give 80 − 3 − 2 = 75 lines per column.
            int linesPerColumn = (int)((e.MarginBounds.Bottom - e.MarginBounds.Top) / lineHeight - HeaderLinesCount - FooterLinesCount);
            float headerY = e.MarginBounds.Top;
            float yPos = HeaderLinesCount * lineHeight + e.MarginBounds.Top;
            // The footer begins one line below the last body row.
            float footerY = e.MarginBounds.Top + (HeaderLinesCount + linesPerColumn + 1) * lineHeight;
            currentPageNumber++;
            bool headerPrinted = false;

            while (printedLineNumber < x10Lines.Count)
            {
                X10Line line = x10Lines[printedLineNumber];
                // A single chunk with style 255 is a page break. It is consumed here, but only if
                // more lines follow, so a break in the last line gives no blank page.
                if (line.printLine.Count == 1 && line.printLine[0].generator == 255 && printedLineNumber < x10Lines.Count - 1)
                {
                    printedLineNumber++;
                    e.HasMorePages = true;
                    break;
                }
                // Lines with style 240 or 241 are not drawn; they set the header texts for this
                // page and later pages.
                if (line.printLine.Count == 1 && line.printLine[0].generator == 240)
                {
                    textNaglowka1 = line.printLine[0].txt;
                }
                else if (line.printLine.Count == 1 && line.printLine[0].generator == 241)
                {
                    textNaglowka2 = line.printLine[0].txt;
                    // A long second header is cut to 90 characters plus "..." for a total of 93.
                    if (textNaglowka2.Length > 90)
                    {
                        textNaglowka2 = textNaglowka2.Substring(0, 90) + "...";
                    }
                }
                else
                {
                    if (wydrukNaglowka)
                    {
                        // Drawn on the first printable line of a page, so header marker lines that
                        // come before it still apply to this page.
                        if (!headerPrinted)
                        {
                            HeaderLinesCount = 3;
                            // Centered on the full paper width, not on the margins.
                            g.DrawString(textNaglowka1, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - g.MeasureString(textNaglowka1, f_main).Width) / 2f, headerY);
                            SizeF header2Size = g.MeasureString(textNaglowka2, f_main);
                            if (header2Size.Width < e.PageSettings.PaperSize.Width)
                            {
                                g.DrawString(textNaglowka2, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - g.MeasureString(textNaglowka2, f_main).Width) / 2f, headerY + lineHeight);
                            }
                            else
                            {
                                // If the second header is wider than the paper, it is drawn in 6
                                // pt in two parts starting at the position computed for the 8 pt
                                // width; the second part starts where the first part ends.
                                using (Font smallFont = new Font(f_main.FontFamily, 6f, FontStyle.Regular))
                                {
                                    int headCut = Math.Min(90, textNaglowka2.Length);
                                    string headPart = textNaglowka2.Substring(0, headCut);
                                    float headX = (e.PageSettings.PaperSize.Width - g.MeasureString(textNaglowka2, f_main).Width) / 2f;
                                    g.DrawString(headPart, smallFont, Brushes.Black, headX, headerY + lineHeight);
                                    g.DrawString(textNaglowka2.Substring(headCut), smallFont, Brushes.Black, headX + g.MeasureString(headPart, smallFont).Width, headerY + lineHeight);
                                }
                            }
                            // Rule under the header, two header-text heights below the top margin.
                            g.DrawLine(Pens.Black, (float)e.MarginBounds.Left, headerY + 2f * g.MeasureString(textNaglowka2, f_main).Height, (float)e.MarginBounds.Right, headerY + 2f * g.MeasureString(textNaglowka2, f_main).Height);
                            headerPrinted = true;
                        }
                    }
                    else
                    {
                        HeaderLinesCount = 0;
                    }

                    // Each column is shifted right by one sampleLine width, so maxColumns columns
                    // must fit between the margins.
                    PrintLine(g, e.MarginBounds.Left + column * columnWidth, yPos);
                    yPos += lineHeight;
                    lineInColumn++;
                    if (lineInColumn >= linesPerColumn)
                    {
                        column++;
                        if (column < maxColumnsCount)
                        {
                            lineInColumn = 0;
                            // A new column starts back at the first body row below the header.
                            yPos = HeaderLinesCount * lineHeight + e.MarginBounds.Top;
                        }
                        else
                        {
                            // The line just drawn is counted here because the break skips the
                            // increment at the end of the loop; the next page starts with the
                            // following line.
                            printedLineNumber++;
                            e.HasMorePages = true;
                            break;
                        }
                    }
                }
                printedLineNumber++;
            }

            g.DrawLine(Pens.Black, (float)e.MarginBounds.Left, footerY, (float)e.MarginBounds.Right, footerY);
            // Date and time recorded in pdoc_BeginPrint, so every page of one run shows the same
            // value.
            string footer = string.Format("TELNELIX Analiza sprzedaży wersja {0}. Wydrukowano: {1}", " 2.08 x64", dataWydruku);
            g.DrawString(footer, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - g.MeasureString(footer, f_main).Width) / 2f, footerY);
            footer = string.Format("Strona {0} ", currentPageNumber);
            g.DrawString(footer, f_main, Brushes.Black, (e.PageSettings.PaperSize.Width - g.MeasureString(footer, f_main).Width) / 2f, footerY + lineHeight);
        }

        /// <summary>
        /// Draws the line at printedLineNumber beginning at xPos. A line made of two outer
        /// non-blank chunks with a blank chunk between them is drawn left and right justified
        /// within 42 characters. Any other line is drawn chunk by chunk, and xPos moves on by the
        /// width of each chunk.
        /// </summary>
        private void PrintLine(Graphics graphics, float xPos, float yPos)
        {
            if (printedLineNumber >= x10Lines.Count)
            {
                return;
            }
            X10Line line = x10Lines[printedLineNumber];
            // Two chunks in different styles get an empty chunk inserted between them, so the
            // justified case below applies. The insert changes the stored line, and since the line
            // then has three chunks it is not inserted again on a later print.
            if (line.printLine.Count == 2 && line.printLine[0].generator != line.printLine[1].generator)
            {
                X10Line.lineChunk empty = default(X10Line.lineChunk);
                empty.txt = "";
                line.printLine.Insert(1, empty);
            }

            if (line.printLine.Count == 3 && line.printLine[0].txt.Trim() != "" && line.printLine[1].txt.Trim() == "" && line.printLine[2].txt.Trim() != "")
            {
                Font leftFont = getFont(line.printLine[0].generator);
                Font rightFont = getFont(line.printLine[2].generator);
                graphics.DrawString(line.printLine[0].txt, leftFont, Brushes.Black, xPos, yPos);
                float rightWidth = graphics.MeasureString(line.printLine[2].txt, rightFont).Width;
                // The right edge is the width of 42 characters in f_main, measured from xPos, so
                // the right-hand text ends there whatever its font.
                float lineWidth = graphics.MeasureString(sampleLine.Substring(0, 42), f_main).Width;
                graphics.DrawString(line.printLine[2].txt, rightFont, Brushes.Black, xPos + lineWidth - rightWidth, yPos);
                return;
            }

            foreach (X10Line.lineChunk chunk in line.printLine)
            {
                string text = chunk.txt;
                switch (chunk.generator)
                {
                    case (byte)GeneratorStyle.genWideLow:
                        graphics.DrawString(text, f_boldLow, Brushes.Black, xPos, yPos);
                        xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), f_boldLow).Width;
                        break;
                    case (byte)GeneratorStyle.gen24:
                        // For a total line, the first word is drawn on the left and everything
                        // from the last space onward is right-aligned at the 42-character edge;
                        // words in between are not drawn. For example, "SUMA A 12,50" draws "SUMA"
                        // and " 12,50".
                        if (text.StartsWith("SUMA "))
                        {
                            int lastSpace = text.LastIndexOf(' ');
                            string amount = text.Substring(lastSpace);
                            float amountWidth = graphics.MeasureString(amount, f_bold24).Width;
                            float lineWidth = graphics.MeasureString(sampleLine.Substring(0, 42), f_main).Width;
                            // Raised 5 units so the larger font stays level with the surrounding
                            // rows.
                            graphics.DrawString(text.Substring(0, text.IndexOf(' ')), f_bold24, Brushes.Black, xPos, yPos - 5f);
                            graphics.DrawString(amount, f_bold24, Brushes.Black, xPos + lineWidth - amountWidth, yPos - 5f);
                        }
                        else
                        {
                            graphics.DrawString(text, f_bold24, Brushes.Black, xPos, yPos - 5f);
                        }
                        xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), f_bold24).Width;
                        break;
                    case (byte)GeneratorStyle.genWide:
                    case (byte)GeneratorStyle.genWideHigh:
                        graphics.DrawString(text, f_boldLow, Brushes.Black, xPos, yPos);
                        xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), f_boldLow).Width;
                        break;
                    default:
                        graphics.DrawString(text, f_main, Brushes.Black, xPos, yPos);
                        // Text of 45 characters or more is measured directly, because sampleLine
                        // has no prefix that long.
                        if (text.Length < sampleLine.Length)
                        {
                            xPos += graphics.MeasureString(sampleLine.Substring(0, text.Length), f_main).Width;
                        }
                        else
                        {
                            xPos += graphics.MeasureString(text, f_main).Width;
                        }
                        break;
                }
            }
        }

        private void pdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            f_main = new Font("Courier New", 8f, FontStyle.Regular);
            f_bold = new Font(f_main.FontFamily, 12f, FontStyle.Bold);
            f_boldLow = new Font(f_main.FontFamily, 12f, FontStyle.Bold);
            f_bold24 = new Font(f_main.FontFamily, 14f, FontStyle.Bold);
            printedLineNumber = 0;
            currentPageNumber = 0;
            dataWydruku = DateTime.Now.ToString();
        }

        /// <summary>
        /// Maps a style byte to one of the four shared fonts; unknown bytes, the page-break and
        /// header markers included, get f_main.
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
        /// Parses s one row at a time. Plain bytes are collected into text, and each ESC 33 style
        /// change closes the current chunk and starts a new one. The finished line is queued in
        /// printOuts, padded so left and right parts line up, and appended to poleText with a font
        /// for each chunk.
        /// </summary>
        public static void wydrukTekstu(string s, RichTextBox poleText, bool clear)
        {
            ja = true;
            // Screen fonts: bold sizes are set relative to a 9 pt monospace base; pdoc_BeginPrint
            // sets print sizes again when printing starts.
            f_main = new Font(FontFamily.GenericMonospace, 9f, FontStyle.Regular);
            f_bold = new Font(f_main.FontFamily, f_main.Size + 5.1f, FontStyle.Bold);
            f_boldLow = new Font(f_main.FontFamily, f_main.Size + 2.9f, FontStyle.Bold);
            f_bold24 = new Font(f_main.FontFamily, f_main.Size + 6.15f, FontStyle.Bold);
            if (clear)
            {
                poleText.Clear();
            }

            // Rows are split on '\n', and a trailing '\r' is removed so Windows line endings do
            // not add a character.
            string[] rows = s.Split(new char[] { '\n' });
            foreach (string row in rows)
            {
                X10Line line = new X10Line();
                // Every row starts in the narrow style, whatever the previous row ended with.
                activeGen = (byte)GeneratorStyle.genNarrow;
                sLine = "";
                string rowText = row;
                if (row.EndsWith("\r"))
                {
                    rowText = row.Substring(0, row.Length - 1);
                }
                byte[] bytes = isoEncoding.GetBytes(rowText);
                gen24 = false;
                genWide = false;
                genHigh = false;
                genWideLow = false;
                // pos is the index of the last byte read; each read pre-increments it, and the
                // loop ends once the final byte is consumed.
                int pos = -1;
                try
                {
                    while (pos < bytes.Length - 1)
                    {
                        byte b = bytes[++pos];
                        if (b == ESC)
                        {
                            // The command byte is read next. If ESC is the last byte, the read
                            // fails with an index exception, which is logged below, and the text
                            // collected so far is kept.
                            b = bytes[++pos];
                            switch (b)
                            {
                                case LOGO:
                                    continue;
                                case GENERATOR:
                                    // The collected text is closed as one chunk in the previous
                                    // style before the style byte that follows is applied.
                                    if (sLine != "")
                                    {
                                        line.addLine(sLine, activeGen);
                                    }
                                    sLine = "";
                                    byte gen = bytes[++pos];
                                    activeGen = gen;
                                    if (gen == (byte)GeneratorStyle.gen24)
                                    {
                                        gen24 = true;
                                    }
                                    if (gen == (byte)GeneratorStyle.genWide || gen == (byte)GeneratorStyle.genWideHigh)
                                    {
                                        genWide = true;
                                    }
                                    if (gen == (byte)GeneratorStyle.genWideLow)
                                    {
                                        genWideLow = true;
                                    }
                                    if (gen == (byte)GeneratorStyle.genHigh || gen == (byte)GeneratorStyle.genNarrowHigh || gen == (byte)GeneratorStyle.genWideHigh)
                                    {
                                        genHigh = true;
                                    }
                                    // The narrow style clears all style flags.
                                    if (gen == (byte)GeneratorStyle.genNarrow)
                                    {
                                        gen24 = false;
                                        genWide = false;
                                        genWideLow = false;
                                        genHigh = false;
                                    }
                                    continue;
                                // A barcode sequence is skipped along with the two bytes that
                                // follow it.
                                case BARCODE:
                                    pos++;
                                    pos++;
                                    continue;
                                case INSERTION:
                                    // Repeat sequence: the count byte minus 32 gives the number of
                                    // copies, for example 35 gives 3, and the next byte is the
                                    // character to repeat, or '-' if that byte is 254.
                                    byte count = (byte)(bytes[++pos] - 32);
                                    byte code = bytes[++pos];
                                    char ch = row[pos];
                                    if (code == 254)
                                    {
                                        ch = '-';
                                    }
                                    while (count > 0)
                                    {
                                        sLine += ch;
                                        count--;
                                    }
                                    continue;
                                // Unknown commands are skipped after their command byte, with no
                                // arguments.
                                default:
                                    continue;
                            }
                        }
                        // Only reached for bytes that are not part of an escape sequence.
                        sLine += row[pos];
                    }
                }
                catch (Exception ex)
                {
                    fileFunctions.loguj(ex.ToString());
                }
                if (sLine != "")
                {
                    line.addLine(sLine, activeGen);
                }
                // Queued for printing before the padding steps below, which shape the on-screen
                // text.
                printOuts.Add(new X10Line(line));

                // Two chunks in different styles with a non-blank left part get a run of narrow
                // spaces between them. Spaces are added until the measured total reaches the width
                // of all 45 sample characters.
                if (line.printLine.Count == 2 && line.printLine[0].generator != line.printLine[1].generator && line.printLine[0].txt.Trim() != "")
                {
                    float leftWidth = TextRenderer.MeasureText(line.printLine[0].txt, getFont(line.printLine[0].generator)).Width;
                    float rightWidth = TextRenderer.MeasureText(line.printLine[1].txt, getFont(line.printLine[1].generator)).Width;
                    float lineWidth = TextRenderer.MeasureText(sampleLine, f_main).Width;
                    string padding = "";
                    while (leftWidth + rightWidth + TextRenderer.MeasureText(padding, f_main).Width < lineWidth)
                    {
                        padding += " ";
                    }
                    X10Line.lineChunk paddingChunk = default(X10Line.lineChunk);
                    paddingChunk.generator = (byte)GeneratorStyle.genNarrow;
                    paddingChunk.txt = padding;
                    line.printLine.Insert(1, paddingChunk);
                }

                // For three chunks with matching outer styles and a blank middle, the middle chunk
                // is replaced by spaces sized so the line fills 41 characters.
                if (line.printLine.Count == 3 && line.printLine[0].generator == line.printLine[2].generator && line.printLine[1].txt.Trim() == "")
                {
                    float leftWidth = TextRenderer.MeasureText(line.printLine[0].txt, getFont(line.printLine[0].generator)).Width;
                    float rightWidth = TextRenderer.MeasureText(line.printLine[2].txt, getFont(line.printLine[2].generator)).Width;
                    float lineWidth = TextRenderer.MeasureText(sampleLine.Substring(0, 41), f_main).Width;
                    string padding = "";
                    while (leftWidth + rightWidth + TextRenderer.MeasureText(padding, f_main).Width < lineWidth)
                    {
                        padding += " ";
                    }
                    X10Line.lineChunk paddingChunk = default(X10Line.lineChunk);
                    paddingChunk.generator = (byte)GeneratorStyle.genNarrow;
                    paddingChunk.txt = padding;
                    line.printLine[1] = paddingChunk;
                }

                foreach (X10Line.lineChunk chunk in line.printLine)
                {
                    // The caret is moved to the end and the font is set before appending, so the
                    // appended chunk takes that chunk's font.
                    poleText.SelectionStart = poleText.Text.Length;
                    poleText.SelectionLength = chunk.txt.Length;
                    poleText.SelectionFont = getFont(chunk.generator);
                    poleText.AppendText(chunk.txt);
                }
                poleText.AppendText("\n");
            }
            // Puts the caret back at the start after all rows are added.
            poleText.Select(0, 0);
            ja = false;
        }

        /// <summary>
        /// Style bytes as they appear after ESC 33. Values run from 0x20 to 0x29 (40 is 0x28); the
        /// page-break and header marker values used in pdoc_PrintPage are not in this enum.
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
            genWideLow = 40,
            genWideHigh = 0x29
        }
    }
}
