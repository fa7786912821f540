/*
 * The export writers of all days and of packaging day by day in txt, csv and html.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalizaSprzedazy
{
    public partial class Form1 : Form
    {
        void zapiszTXTW(string komentarz)
        {
            // Issue: Export to xlsx, txt, csv, pdf and html
        }

        void zapiszCSVW(string komentarz)
        {
            // Issue: Export to xlsx, txt, csv, pdf and html
        }

        void zapiszHTMLW(string komentarz)
        {
            // Issue: Export to xlsx, txt, csv, pdf and html
        }

        void zapiszZOCSV(string komentarz)
        {
            // Issue: Export to xlsx, txt, csv, pdf and html
        }

        void zapiszHTMLZO(string komentarz)
        {
            // Issue: Export to xlsx, txt, csv, pdf and html
        }
    }
}
