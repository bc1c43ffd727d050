using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Citace;
using Citace.Properties;
using Word;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Citace.Tests
{
    /// <summary>One services stand-in (the sample account marked active) and one Word stand-in with the add-in, for all tests.</summary>
    public static class Prostredi
    {
        /// <summary>
        /// Also the name of the account file and the one account marked active.
        /// </summary>
        public const string Kod = "ukazka2024";
        /// <summary>
        /// A fresh folder per run, because tests rewrite, move and add files in it.
        /// </summary>
        public static readonly string Data = Path.Combine(Path.GetTempPath(), "citace-testy-" + Guid.NewGuid().ToString("N"));
        public static readonly Server.Server Server;
        public static readonly Host Host;

        static Prostredi()
        {
            string zdroj = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (string soubor in Directory.GetFiles(zdroj, "*", SearchOption.AllDirectories))
            {
                string cil = Path.Combine(Data, soubor.Substring(zdroj.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(cil));
                File.Copy(soubor, cil);
            }
            // Port 0 lets the system pick a free port. The listener is stopped so the server can
            // bind that port.
            TcpListener volny = new TcpListener(IPAddress.Loopback, 0);
            volny.Start();
            int port = ((IPEndPoint)volny.LocalEndpoint).Port;
            volny.Stop();
            Server = new Server.Server(Data, port);
            Server.Spust();
            Server.OznacAktivni(Kod);
            // The redirect is set before the Host is built, the same order as Word's Main.
            Redirect.To(Server.Adresa);
            Host = new Host(new WordDocument(15));
        }

        public static string Ucet => Path.Combine(Data, "ucty", Kod + ".xml");
    }

    /// <summary>Word's window with a new document and a new ribbon of the add-in, after settings set back to their defaults.</summary>
    public sealed class Okno : IDisposable
    {
        public readonly WordDocument Dokument;
        public readonly RibbonWindow Window;
        public readonly Ribbon1 Ribbon;

        /// <summary>
        /// Every window starts from default settings, since tests share Settings.Default and change
        /// it.
        /// </summary>
        public Okno(string text = "", int kurzor = 0, int rezim = 15, bool prihlasit = true, int styl = -1)
        {
            foreach (SettingsProperty p in Settings.Default.Properties)
                Settings.Default[p.Name] = Convert.ChangeType(p.DefaultValue, p.PropertyType);
            Settings.Default.Save();
            Dokument = new WordDocument(rezim);
            // The new document goes to the shared host before the ribbon is built, so the ribbon's
            // load sees it.
            Prostredi.Host.Application.Document = Dokument;
            Dokument.Main.Replace(0, 0, text, null);
            Dokument.Selection.Select(kurzor, kurzor);
            // Signs in without the dialog. This stores the user code in the settings.
            if (prihlasit)
                new SeznamCitaci().nacteniCitaci(Prostredi.Kod);
            // Applied after the reset. -1 keeps the default style.
            if (styl >= 0)
                Settings.Default.vybranyStyl = styl;
            Ribbon = (Ribbon1)Prostredi.Host.Ribbon();
            Window = new RibbonWindow(Prostredi.Host.Application, Ribbon);
            Window.Show();
        }

        public string Text => Dokument.Main.Text.ToString();

        public Control Prvek(string id) => Window.Strip.Controls[id];

        /// <summary>Clicks a ribbon control while the steps handle the dialogs it opens; returns the captions of the message boxes.</summary>
        public List<string> Klik(string id, params Action<Form>[] kroky) => Klik(id, 0, kroky);

        public List<string> Klik(string id, int index, params Action<Form>[] kroky)
        {
            List<string> zpravy = Dialogy.Obsluz(() => Window.Press(id, index), kroky);
            // Every click must leave the window's status text empty.
            Assert.Equal("", Window.Status.Text);
            return zpravy;
        }

        public void Dispose()
        {
            Window.Dispose();
        }
    }

    public static class Dialogy
    {
        /// <summary>
        /// Runs the work; each dialog it opens is handed to the next step, message boxes are closed and their
        /// captions returned, and a dialog left open when no step remains is closed.
        /// </summary>
        public static List<string> Obsluz(Action prace, params Action<Form>[] kroky)
        {
            List<string> zpravy = new List<string>();
            int krok = 0;
            // Past this deadline dialogs are closed instead of handed to steps. The unrun steps
            // then fail the count check below.
            DateTime konec = DateTime.Now.AddSeconds(60);
            // A Windows Forms timer ticks on the UI thread, so it also runs inside the modal loops
            // of the dialogs that prace waits on.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last visible form other than the ribbon window is the dialog on top.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f is RibbonWindow));
                if (form == null)
                    return;
                // a step runs after the tick, so that the timer ticks on in the message boxes that the step opens
                if (form.GetType().Name.Contains("MessageBox"))
                {
                    zpravy.Add(form.Text);
                    form.Close();
                }
                else if (krok < kroky.Length && DateTime.Now < konec)
                    form.BeginInvoke(kroky[krok++], form);
                else
                    form.Close();
            };
            timer.Start();
            try
            {
                prace();
            }
            finally
            {
                // Disposed so that it cannot act on the dialogs of a later test.
                timer.Dispose();
            }
            // Every step must have been handed a dialog.
            Assert.Equal(kroky.Length, krok);
            return zpravy;
        }

        /// <summary>
        /// The search covers nested controls. No match throws IndexOutOfRangeException.
        /// </summary>
        public static T Prvek<T>(this Form form, string nazev) where T : Control => (T)form.Controls.Find(nazev, true)[0];

        /// <summary>A key released in a control, as a person types.</summary>
        public static void Stisk(this Control control, Keys klavesa)
        {
            // OnKeyUp is protected, so reflection is used to raise KeyUp as a real key would.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(klavesa) });
        }

        public static void Napis(this Form form, string nazev, string text)
        {
            TextBox box = form.Prvek<TextBox>(nazev);
            box.Text = text;
            // Any key does. Only the key-up handler running after the new text matters.
            box.Stisk(Keys.A);
        }

        public static void Stiskni(this Form form, string nazev) => form.Prvek<Button>(nazev).PerformClick();

        public static int Radku(this Form form, string nazev = "dataGridView1") => form.Prvek<DataGridView>(nazev).Rows.Count;
    }
}
