/*
 * Adds a page number to every page of an iTextSharp PDF: numeracjaStron runs at each page end and
 * writes the localized label and writer.PageNumber below the bottom margin.
 */
using AnalizaSprzedazy;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Media;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    class numeracjaStron : PdfPageEventHelper
    {
        public override void OnEndPage(PdfWriter writer, iTextSharp.text.Document document)
        {
            PdfContentByte content = writer.DirectContent;
            content.SaveState();
            content.SetFontAndSize(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, BaseFont.EMBEDDED), 10);
            content.BeginText();

            // The text starts at half the page width, so it runs rightward from the center rather
            // than being centered on it.
            content.SetTextMatrix((document.PageSize.Width / 2), document.Bottom-20);

            content.ShowText(Lang.Strona + " " + writer.PageNumber);
            content.EndText();
            content.RestoreState();
        }
    }
}
