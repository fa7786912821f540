// Test helpers: reach Form1's private members, pump the message loop, and answer the program's
// message boxes and dialogs the way a user would, recording what they said.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AnalizaSprzedazy;
using Xunit;

namespace AnalizaSprzedazy.Tests
{
    static class Ui
    {
        const BindingFlags Wszystko = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>The repository's root (the tests run from tests/AnalizaSprzedazy.Tests/bin/CONFIG/net48).</summary>
        public static readonly string Repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "..", "..", "..", "..", ".."));

        public static T Pole<T>(object o, string nazwa)
        {
            Type t = o as Type ?? o.GetType();
            return (T)t.GetField(nazwa, Wszystko).GetValue(o is Type ? null : o);
        }

        public static void Ustaw(object o, string nazwa, object wartosc)
        {
            Type t = o as Type ?? o.GetType();
            t.GetField(nazwa, Wszystko).SetValue(o is Type ? null : o, wartosc);
        }

        public static object Wywolaj(object o, string nazwa, params object[] argumenty)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo m = t.GetMethods(Wszystko).First(x => x.Name == nazwa && x.GetParameters().Length == argumenty.Length);
            try { return m.Invoke(o is Type ? null : o, argumenty); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Calls a handler with (sender, EventArgs.Empty or the given args).</summary>
        public static void Kliknij(object o, string handler, EventArgs e = null)
        {
            Wywolaj(o, handler, o, e ?? EventArgs.Empty);
        }

        public static void Pompuj(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static bool Czekaj(Func<bool> warunek, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (warunek()) return true;
                Thread.Sleep(10);
            }
            return warunek();
        }

        /// <summary>A fresh copy of a test journal folder.</summary>
        public static string KopiaDanych(string nazwa = "karta")
        {
            string zrodlo = Path.Combine(Repo, "tests", "data", nazwa);
            string cel = Path.Combine(Path.GetTempPath(), "as-test-" + Guid.NewGuid().ToString("N"));
            foreach (string d in Directory.GetDirectories(zrodlo, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(d.Replace(zrodlo, cel));
            Directory.CreateDirectory(cel);
            foreach (string f in Directory.GetFiles(zrodlo, "*", SearchOption.AllDirectories))
            {
                File.Copy(f, f.Replace(zrodlo, cel));
                File.SetAttributes(f.Replace(zrodlo, cel), FileAttributes.Normal);
            }
            return cel;
        }

        /// <summary>Starts the main window as the program does, with the given command line.</summary>
        public static Form1 Start(params string[] parametry)
        {
            Form1 f = new Form1(parametry);
            f.Show();
            Pompuj(300);
            return f;
        }

        /// <summary>A fresh copy of tests/data/karta read in a new main window, its three days listed.</summary>
        public static Form1 Odczytaj(Okna okna)
        {
            Form1 f = Start(KopiaDanych());
            Kliknij(f, "pOdczyt_Click");
            DataGridView listaDob = Pole<DataGridView>(f, "listaDob");
            Assert.True(Czekaj(() => listaDob.RowCount == 3), okna.Wszystkie);
            return f;
        }

        /// <summary>Presses Połącz in the connect dialog once it is shown, after wybierz (Anuluj when connecting fails).</summary>
        public static void Polacz(Form o, Action wybierz = null)
        {
            o.BeginInvoke((Action)(() =>
            {
                wybierz?.Invoke();
                Kliknij(o, "bPolacz_Click");
                if (o.DialogResult == DialogResult.None) o.DialogResult = DialogResult.Cancel;
            }));
        }

        /// <summary>Saves a setting through the program's rejestr.</summary>
        public static void Ustawienie(string klucz, string wartosc)
        {
            Wywolaj(typeof(Form1).Assembly.GetType("AnalizaSprzedazy.rejestr"), "zapisRejestru", klucz, wartosc);
        }

        /// <summary>Answers Mono's file dialog (a DialogForm owned by a FileDialog): names the path and presses its Open/Save button.</summary>
        public static bool Zapisz(Form o, string sciezka)
        {
            if (o.GetType().Name != "DialogForm" || !(Pole<CommonDialog>(o, "owner") is FileDialog d)) return false;
            BindingFlags b = BindingFlags.NonPublic | BindingFlags.Instance;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", b).GetValue(d)).Text = sciezka;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", b).Invoke(d, new object[] { d, EventArgs.Empty });
            return true;
        }

        public static void Zamknij(Form f)
        {
            // the designer's folder watcher is not among the components Dispose frees, and each
            // one left open holds one of the user's 128 inotify instances
            if (f is Form1)
                Pole<FileSystemWatcher>(f, "fileWatcher").Dispose();
            f.Close();
            f.Dispose();
            Pompuj(100);
        }
    }

    /// <summary>
    /// Answers every message box (and any other window not in the list it was made with) that
    /// opens while it runs: the text is recorded and the window closed with the given result.
    /// </summary>
    sealed class Okna : IDisposable
    {
        public readonly List<string> Teksty = new List<string>();
        readonly HashSet<Form> znane;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        public DialogResult Odpowiedz = DialogResult.OK;
        public Func<Form, bool> Obsluz;

        public Okna()
        {
            znane = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (znane.Contains(f) || f is Splash || f.InvokeRequired || !f.Visible || !f.Modal) continue;
                    if (Obsluz != null && Obsluz(f)) { znane.Add(f); continue; }
                    FieldInfo tekst = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Teksty.Add(tekst != null ? (string)tekst.GetValue(f) : f.Text);
                    f.DialogResult = Odpowiedz;
                    f.Close();
                }
            };
            timer.Start();
        }

        public string Wszystkie => string.Join("\n", Teksty);

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
