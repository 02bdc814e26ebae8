// Stand-in for the Android phone and the Android parts that the head calls: a terminal device that runs the app's
// activity on one UI thread, prints the current page after each command (every visible element numbered, with its
// label and value; list items under their list; toasts, alerts, dialled numbers and opened links as they happen)
// and takes the user's commands: tap N, type N TEXT, pick N INDEX, back, answer yes|no, notify TITLE|TEXT|LINK, quit.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.TabView;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Android.OS
{
    /// <summary>
    /// Holds no data in this stub, unlike Android's Bundle, which stores key-value pairs for saving
    /// and restoring activity state.
    /// </summary>
    public class Bundle { }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub, unlike Android's ResourceIdManager, which updates the
        /// resource identifiers of the loaded assemblies.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Derives from nothing here, unlike the real FormsAppCompatActivity, which is an Android
    /// AppCompatActivity with its own lifecycle. Its OnCreate runs only when the device's Olustur
    /// calls it, always with a null bundle.
    /// </summary>
    public class FormsAppCompatActivity
    {
        internal Application Uygulama;

        protected virtual void OnCreate(global::Android.OS.Bundle savedInstanceState) { }

        /// <summary>
        /// Starts the app at once in this stub: it marks the app as loaded, runs its OnStart and
        /// makes the first page appear before returning. In Xamarin.Forms, the activity's own
        /// lifecycle sends OnStart.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Uygulama = application;
            application.Yuklendi = true;
            application.Basladi();
            application.SayfaGorundu();
        }

        internal void Olustur() => OnCreate(null);
    }
}

namespace Android.Cihaz
{
    /// <summary>The phone's UI thread: one loop that runs the app's code and its awaited continuations.</summary>
    public sealed class AnaIs : SynchronizationContext
    {
        /// <summary>
        /// Every posted callback goes into this one queue and runs on the single UI thread that the
        /// constructor starts. SynchronizationContext's default Post sends each callback to the
        /// thread pool instead.
        /// </summary>
        readonly BlockingCollection<(SendOrPostCallback, object)> kuyruk = new BlockingCollection<(SendOrPostCallback, object)>();
        int bekleyen, calisan;
        Exception hata;
        internal TaskCompletionSource<bool> AcikUyari;
        internal static AnaIs Gecerli;

        public AnaIs()
        {
            Gecerli = this;
            new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var (is_, durum) in kuyruk.GetConsumingEnumerable())
                {
                    try { is_(durum); }
                    catch (Exception e) { hata ??= e; }
                    finally { Interlocked.Decrement(ref calisan); }
                }
            }) { IsBackground = true, Name = "UI" }.Start();
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref calisan);
            kuyruk.Add((d, state));
        }

        /// <summary>
        /// Send only queues the callback and returns at once here. SynchronizationContext.Send runs
        /// the callback and does not return until it has finished.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state) => Post(d, state);
        public override void OperationStarted() => Interlocked.Increment(ref bekleyen);
        public override void OperationCompleted() => Interlocked.Decrement(ref bekleyen);

        /// <summary>Runs the action on the UI thread and waits until the app has settled.</summary>
        public void Calistir(Action is_)
        {
            Post(_ => is_(), null);
            Bekle();
        }

        /// <summary>Waits until the app has settled; with ilkEkran, only until the first page is on the screen.</summary>
        public void Bekle(bool ilkEkran = false)
        {
            var son = DateTime.UtcNow.AddSeconds(60);
            int sakin = 0;
            while (sakin < 3)
            {
                if (hata != null) { var h = hata; hata = null; throw new InvalidOperationException("Uygulama çöktü: " + h.Message, h); }
                if (DateTime.UtcNow > son) throw new TimeoutException("Uygulama 60 saniyede durulmadı");
                sakin = calisan == 0 && (ilkEkran || bekleyen == 0 || AcikUyari != null) ? sakin + 1 : 0;
                Thread.Sleep(5);
            }
        }

        internal static Task<bool> Uyari(string baslik, string mesaj, string evet, string hayir)
        {
            Telefon.Olay("UYARI: " + baslik + " - " + mesaj + " [" + (evet == null ? "" : evet + "=yes / ") + hayir + "=no]");
            Gecerli.AcikUyari = new TaskCompletionSource<bool>();
            return Gecerli.AcikUyari.Task;
        }
    }

    /// <summary>The device: the phone's screen and the user's commands.</summary>
    public sealed class Telefon
    {
        static readonly object kilit = new object();
        static Telefon gecerli;
        readonly TextWriter cikti;
        readonly AnaIs ana = new AnaIs();
        FormsAppCompatActivity etkinlik;
        readonly List<object> numaralar = new List<object>();

        public Telefon(TextWriter cikti)
        {
            this.cikti = cikti;
            gecerli = this;
            OneSignalSDK.Xamarin.OneSignal.Default = new OneSignalSDK.Xamarin.OneSignal();
        }

        /// <summary>The last screen that was printed.</summary>
        public string Ekran { get; private set; }

        /// <summary>The page on top of the screen.</summary>
        public Page Sayfa
        {
            get
            {
                var ana = etkinlik?.Uygulama?.MainPage;
                return (ana as NavigationPage)?.CurrentPage ?? ana;
            }
        }

        public static void Olay(string satir)
        {
            lock (kilit) (gecerli?.cikti ?? Console.Out).WriteLine(satir);
        }

        public static int Calistir(FormsAppCompatActivity activity)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            var telefon = new Telefon(Console.Out);
            try
            {
                telefon.Baslat(activity);
                string satir;
                while ((satir = Console.In.ReadLine()) != null)
                {
                    Olay("> " + satir);
                    if (!telefon.Komut(satir)) break;
                }
                return 0;
            }
            catch (Exception e)
            {
                Olay("ÇÖKTÜ: " + (e.InnerException ?? e));
                return 1;
            }
        }

        public void Baslat(FormsAppCompatActivity activity)
        {
            etkinlik = activity;
            ana.Post(_ => activity.Olustur(), null);
            ana.Bekle(ilkEkran: true);
            Goster();
            ana.Bekle();
            Goster();
        }

        /// <summary>Runs one command; false for quit.</summary>
        public bool Komut(string satir)
        {
            var p = satir.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) return true;
            object hedef = p.Length > 1 && int.TryParse(p[1], out int n) && n >= 1 && n <= numaralar.Count ? numaralar[n - 1] : null;
            switch (p[0])
            {
                case "quit": return false;
                case "tap" when hedef != null: ana.Calistir(() => Dokun(hedef)); break;
                case "type" when hedef != null: ana.Calistir(() => Yaz(hedef, p.Length > 2 ? p[2] : "")); break;
                case "pick" when hedef is SfComboBox combo && p.Length > 2 && int.TryParse(p[2], out int sira): ana.Calistir(() => combo.SelectedIndex = sira); break;
                case "back": ana.Calistir(Geri); break;
                case "answer" when ana.AcikUyari != null && p.Length > 1:
                    var uyari = ana.AcikUyari;
                    ana.AcikUyari = null;
                    uyari.SetResult(p[1] == "yes");
                    ana.Bekle();
                    break;
                case "notify":
                    var b = (satir.Trim().Length > 7 ? satir.Trim().Substring(7) : "").Split('|');
                    ana.Calistir(() => OneSignalSDK.Xamarin.OneSignal.Default.BildirimAc(b[0], b.ElementAtOrDefault(1), b.ElementAtOrDefault(2)));
                    break;
                default: Olay("KOMUT ANLAŞILMADI: " + satir); return true;
            }
            Goster();
            return true;
        }

        void Geri()
        {
            if (Sayfa == null || Sayfa.GeriBasildi()) return;
            if (etkinlik.Uygulama.MainPage is NavigationPage nav && nav.NavigationStack.Count > 1) nav.PopAsync();
        }

        static bool Etkin(Element e)
        {
            for (; e != null; e = e.Parent) if (e is VisualElement v && !v.IsEnabled) return false;
            return true;
        }

        static void Dokun(object hedef)
        {
            if (hedef is Satir satir) { satir.Grid.SatirDokun(satir.Veri); return; }
            var e = (Element)hedef;
            if (!Etkin(e)) { Olay("ETKİN DEĞİL"); return; }
            switch (e)
            {
                case Button b: b.Tikla(); return;
                case ImageButton ib: ib.Tikla(); return;
                case CheckBox c: c.IsChecked = !c.IsChecked; return;
                case SfRadioButton r: r.IsChecked = true; return;
                case SfCheckBox c: c.IsChecked = c.IsChecked != true; return;
            }
            for (var x = e; x != null; x = x.Parent)
            {
                if (x is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer t) { t.Dokun(v); return; }
                if (x.Parent is SfListView liste) { liste.SelectedItem = x.BindingContext; return; }
            }
        }

        static void Yaz(object hedef, string metin)
        {
            var k = CultureInfo.CurrentCulture;
            switch (hedef)
            {
                case InputView g when !g.IsReadOnly: g.Text = metin; break;
                case SfNumericTextBox s when !s.IsReadOnly && decimal.TryParse(metin, NumberStyles.Any, k, out var d): s.Value = d; break;
                case DatePicker t when DateTime.TryParse(metin, k, DateTimeStyles.None, out var tarih): t.Date = tarih; break;
                case TimePicker t when TimeSpan.TryParse(metin, k, out var saat): t.Time = saat; break;
                default: Olay("YAZILAMAZ: " + metin); break;
            }
        }

        sealed class Satir
        {
            public SfDataGrid Grid;
            public object Veri;
        }

        void Goster()
        {
            numaralar.Clear();
            var sb = new StringBuilder();
            var sayfa = Sayfa;
            if (sayfa != null)
            {
                sb.AppendLine("=== " + (string.IsNullOrEmpty(sayfa.Title) ? sayfa.GetType().Name : sayfa.Title + " (" + sayfa.GetType().Name + ")") + " ===");
                Ciz(sayfa, sb, "");
            }
            Ekran = sb.ToString();
            Olay(Ekran.TrimEnd());
        }

        int No(object o)
        {
            numaralar.Add(o);
            return numaralar.Count;
        }

        static string Ipucu(Element e)
        {
            for (var x = e.Parent; x != null; x = x.Parent)
                if (x is SfTextInputLayout l) return l.Hint;
            return null;
        }

        static string Metin(object o) => Convert.ToString(o, CultureInfo.CurrentCulture);

        void Ciz(BindableObject o, StringBuilder sb, string girinti)
        {
            if (o is VisualElement v && !v.IsVisible) return;
            string satir = o switch
            {
                Label l => "Label \"" + l.Text + "\"",
                Button b => "Button \"" + b.Text + "\"",
                ImageButton ib => "ImageButton " + ib.Source,
                Image i => "Image " + i.Source,
                InputView g => (g is Editor ? "Editor" : "Entry") + " \"" + (Ipucu(g) ?? g.Placeholder) + "\" = " + g.Text,
                SfNumericTextBox s => "Sayı \"" + Ipucu(s) + "\" = " + (s.Value is IFormattable f ? f.ToString(s.FormatString, CultureInfo.CurrentCulture) : Metin(s.Value)),
                DatePicker d => "Tarih \"" + Ipucu(d) + "\" = " + d.Date.ToString("yyyy-MM-dd"),
                TimePicker t => "Saat = " + t.Time.ToString(@"hh\:mm"),
                CheckBox c => "CheckBox \"" + Ipucu(c) + "\" [" + (c.IsChecked ? "x" : " ") + "]",
                SfRadioButton r => "Radyo \"" + r.Text + "\" (" + (r.IsChecked == true ? "•" : " ") + ")",
                SfCheckBox c => "CheckBox \"" + c.Text + "\" [" + (c.IsChecked == true ? "x" : " ") + "]",
                SfComboBox c => "ComboBox \"" + (Ipucu(c) ?? c.Watermark) + "\" = " + Metin(c.SelectedItem) + "  {"
                    + string.Join(", ", (c.ComboBoxSource?.Cast<object>() ?? Enumerable.Empty<object>()).Select((x, i) => i + ":" + x)) + "}",
                WebView w => "WebView " + w.Source,
                _ => null,
            };
            if (satir != null)
            {
                sb.AppendLine(girinti + "[" + No(o) + "] " + satir + (Etkin((Element)o) ? "" : " (etkin değil)"));
                return;
            }
            switch (o)
            {
                case SfBusyIndicator bi:
                    if (bi.IsBusy) sb.AppendLine(girinti + "(" + bi.Title + ")");
                    return;
                case SfListView liste:
                    sb.AppendLine(girinti + "liste: " + liste.Ogeler.Count + " öğe");
                    for (int i = 0; i < liste.Ogeler.Count; i++)
                    {
                        sb.AppendLine(girinti + "  - öğe " + (i + 1) + (Equals(liste.SelectedItem, liste.Ogeler[i].BindingContext) ? " (seçili)" : ""));
                        Ciz(liste.Ogeler[i], sb, girinti + "    ");
                    }
                    return;
                case SfDataGrid grid:
                    sb.AppendLine(girinti + "tablo: " + string.Join(" | ", grid.Columns.Select(c => c.HeaderText)));
                    foreach (var veri in grid.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                        sb.AppendLine(girinti + "  [" + No(new Satir { Grid = grid, Veri = veri }) + "] " + string.Join(" | ",
                            grid.Columns.Select(c => Metin(veri.GetType().GetProperty(c.MappingName)?.GetValue(veri)))));
                    return;
                case SfTabItem tab:
                    sb.AppendLine(girinti + "sekme: " + tab.Title);
                    break;
            }
            foreach (var c in o.Cocuklar()) Ciz(c, sb, girinti);
        }
    }
}
