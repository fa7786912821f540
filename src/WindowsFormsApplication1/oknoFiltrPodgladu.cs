/*
 * Shows filter values as a two-column, read-only grid in a top-most window that opens without
 * taking focus, and keeps the window's position and size between runs. The constructor fills the
 * grid from tab-separated lines. Load reads the saved position and size from a subkey of the
 * current user's registry, and FormClosing writes them back. Both handlers share the two value
 * names and the "a|b" string format.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.Win32; 

namespace WindowsFormsApplication1
{
    public partial class oknoFiltrPodgladu : Form
    {
        /// <summary>
        /// Returning true lets the window appear without taking focus from the window that was
        /// active.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public oknoFiltrPodgladu(string s)
        {
            InitializeComponent();
            poleInfo.Rows.Clear();
            // Each line is split on tabs and kept only if it has at least two fields. For
            // "Kasa\t1\nuwaga", the row ["Kasa","1"] is added and "uwaga" is skipped.
            string[] ss=s.Split('\n');
            foreach(string r in ss)
            {
                string[] tab=r.Split('\t');
                if(tab.Length>1)
                {
                    poleInfo.Rows.Add(tab);
                }
            }
        }
        private void oknoFiltrPodgladu_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private string odczytRejestru(string key)
        {
            try
            {
                // If the subkey is missing, OpenSubKey returns null and GetValue throws. The catch
                // turns that into an empty string, which Load rejects because it splits into a
                // single field. A missing value instead comes back as null and is skipped by Load.
                using (RegistryKey privateKey2 = Registry.CurrentUser.OpenSubKey("SOFTWARE\\analizauSD", false))
                {
                    string privateResult2 = (string)privateKey2.GetValue(key);
                    return privateResult2;
                }
            }
            catch(Exception)
            {
                return "";
            }

        }
        private void zapisRejestru(string key,string value)
        {
            RegistryKey clefDeRegistre;

            try
            {
                // When the subkey does not exist, OpenSubKey returns null and SetValue throws. The
                // catch then creates the subkey and writes the value there.
                clefDeRegistre = Registry.CurrentUser.OpenSubKey("SOFTWARE\\analizauSD", true);
                clefDeRegistre.SetValue(key, value, RegistryValueKind.String);                
                clefDeRegistre.Close();
            }
            catch (Exception)
            {
                clefDeRegistre = Registry.CurrentUser.CreateSubKey("SOFTWARE\\analizauSD");
                clefDeRegistre.SetValue(key, value, RegistryValueKind.String);
                clefDeRegistre.Close();
            }

        }

        private void oknoFiltrPodgladu_Load(object sender, EventArgs e)
        {
            // Both values are stored as "x|y", for example "120|80". Anything that is not exactly
            // two integers leaves the designer's location or size in place.
            string loc = odczytRejestru("filterWindowLocation");
            string size = odczytRejestru("filterWindowSize");
            int x, y;
            if (loc != null)
            {
                string[] l = loc.Split('|');
                if (l.Length == 2)
                {
                    if (int.TryParse(l[0], out x) && int.TryParse(l[1], out y))
                    {
                        this.Location = new Point(x, y);
                    }
                }
            }
            if (size != null)
            {
                string[] l = size.Split('|');
                if (l.Length == 2)
                {
                    if (int.TryParse(l[0], out x) && int.TryParse(l[1], out y))
                    {
                        this.Size = new Size(x, y);
                    }
                }
            }
        }

        private void oknoFiltrPodgladu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Written in the same "a|b" form that Load parses; a window 337 wide and 94 high gives
            // "337|94".
            Rectangle b = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
            string loc = b.X + "|" + b.Y;
            zapisRejestru("filterWindowLocation", loc);
            string size = b.Width + "|" + b.Height;
            zapisRejestru("filterWindowSize", size);
        }

        private void oknoFiltrPodgladu_Activated(object sender, EventArgs e)
        {
        }
         
    }
}
