/*
 * Releases the form's components container only on an explicit dispose, then passes the call to
 * the base Form so that it releases its own resources as well.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Drawing;
using System.Management;
using System.Xml;
using iTextSharp.text.pdf;
using OfficeOpenXml;

namespace WindowsFormsApplication1 {
    public partial class Form1 : Form {
        #region MENU_GŁÓWNE

        #endregion

        #region MENU_NARZĘDZIA

        #endregion
        #region dispose
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, as on the finalizer path, the components container is
            // skipped, and the null test covers a form that has no container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
