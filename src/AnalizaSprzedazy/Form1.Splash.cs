/*
 * A splash dialog stays up until zamknijSpl sets its koniec flag, which a background poller then
 * sees and uses to close it; poleInfo is filled from tab-separated lines.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using System.IO.Compression;
using System.Reflection;

namespace AnalizaSprzedazy {
    public partial class Form1 : Form {

        // The poller closes the splash it was started for: the field may already hold the next
        // job's splash, which its own poller closes.
        void usun(Splash splash) {
            Thread.Sleep(200);
            while (true) {
                if (splash != null && splash.koniec) {
                    // Close and Dispose are sent to the splash's own UI thread, since this polling
                    // thread does not own the form.
                    splash.BeginInvoke(new MethodInvoker(() => { splash.Close(); splash.Dispose(); }));
                    Thread.Sleep(500);
                    break;
                }
                else { Thread.Sleep(200); continue; }
            }
        }

        void pokazSplash() {
            Splash s = splash = new Splash();
            var th1 = new Thread(() => usun(s)) { IsBackground = true };
            th1.Start();
            // ShowDialog blocks until the poller closes the splash.
            splash.ShowDialog();
        }
        
        void zamknijSpl() {
            splash.BeginInvoke(new MethodInvoker(() => { splash.koniec = true; }));
        }

        void wpiszInfo(string s) {
            if (listaDob.RowCount == 0) return;
            poleInfo.Rows.Clear();
            string[] spl = s.Split('\n');
            foreach(string ss in spl) { 
                string[] tab = ss.Split('\t');
                // Each line becomes one row with one cell per tab-separated field, so "a\tb" gives
                // cells a and b.
                poleInfo.Rows.Add(tab);
            }
        }
        
        public static int porownaj(string czas, string godzina) {
            //returns less than 0 - when string1 is earlier than string2;
            //0 - when string1 is equal to string2
            //more than 0 - when string1 is later than string2
            string[] spl = godzina.Split(':');
            // Only the hour and minute of godzina are used, so "12:30:45" is compared as "12:30"; a
            // godzina without a colon throws.
            return czas.CompareTo(spl[0] + ':' + spl[1]);
        }

    }
}
