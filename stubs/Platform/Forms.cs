// Stand-in for Xamarin.Forms: a plain element tree with bindings, pages and navigation, no drawing.
// Only the members that the app calls, plus what the XAML loader (Xaml.cs) and the device (Android.cs) need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Cihaz;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public class Binding
    {
        public PropertyInfo Hedef;
        public string Path;
        public string StringFormat;
    }

    public class BindableObject
    {
        object baglam;
        bool kendiBaglami;
        bool baglaniyor;
        internal readonly List<Binding> Baglamalar = new List<Binding>();

        public object BindingContext
        {
            get => baglam;
            set { kendiBaglami = value != null; BaglamiAyarla(value); }
        }

        internal virtual IEnumerable<BindableObject> Cocuklar() => Enumerable.Empty<BindableObject>();

        internal void BaglamiAyarla(object deger)
        {
            baglam = deger;
            foreach (var b in Baglamalar) Uygula(b);
            foreach (var c in Cocuklar().ToList())
                if (!c.kendiBaglami) c.BaglamiAyarla(deger);
        }

        internal void DevralinanBaglam(object deger)
        {
            if (!kendiBaglami) BaglamiAyarla(deger);
        }

        internal void Uygula(Binding b)
        {
            object deger = baglam;
            if (deger != null && b.Path != ".")
                foreach (var ad in b.Path.Split('.'))
                    deger = deger?.GetType().GetProperty(ad)?.GetValue(deger);
            if (deger == null && baglam == null) return;
            if (b.StringFormat != null) deger = string.Format(CultureInfo.CurrentCulture, b.StringFormat, deger);
            baglaniyor = true;
            try { b.Hedef.SetValue(this, Donustur(deger, b.Hedef.PropertyType, out var d) ? d : null); }
            finally { baglaniyor = false; }
        }

        /// <summary>Two-way input: what the user changed goes back to the bound property of the model.</summary>
        protected void GeriYaz(string ozellik, object deger)
        {
            if (baglaniyor || baglam == null) return;
            foreach (var b in Baglamalar.Where(x => x.Hedef.Name == ozellik && x.Path != "." && x.StringFormat == null))
            {
                object kaynak = baglam;
                var adlar = b.Path.Split('.');
                for (int i = 0; i < adlar.Length - 1 && kaynak != null; i++)
                    kaynak = kaynak.GetType().GetProperty(adlar[i])?.GetValue(kaynak);
                var p = kaynak?.GetType().GetProperty(adlar.Last());
                if (p != null && p.CanWrite && Donustur(deger, p.PropertyType, out var d))
                    p.SetValue(kaynak, d);
            }
        }

        internal static bool Donustur(object deger, Type tip, out object sonuc)
        {
            sonuc = null;
            var asil = Nullable.GetUnderlyingType(tip) ?? tip;
            if (deger == null || (deger is string bos && bos.Trim() == "" && asil != typeof(string)))
                return !tip.IsValueType || Nullable.GetUnderlyingType(tip) != null;
            if (tip.IsInstanceOfType(deger)) { sonuc = deger; return true; }
            if (asil == typeof(string)) { sonuc = Convert.ToString(deger, CultureInfo.CurrentCulture); return true; }
            try
            {
                if (asil.IsEnum) sonuc = Enum.Parse(asil, deger.ToString(), true);
                else if (asil == typeof(TimeSpan)) sonuc = TimeSpan.Parse(deger.ToString(), CultureInfo.CurrentCulture);
                else if (asil == typeof(ImageSource)) sonuc = ImageSource.FromFile(deger.ToString());
                else if (asil == typeof(WebViewSource)) sonuc = new UrlWebViewSource { Url = deger.ToString() };
                else if (deger is string s && (asil == typeof(decimal) || asil == typeof(double) || asil == typeof(int)))
                    sonuc = Convert.ChangeType(decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture), asil, CultureInfo.CurrentCulture);
                else sonuc = Convert.ChangeType(deger, asil, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                return false;
            }
        }
    }

    public class Element : BindableObject
    {
        public Element Parent { get; internal set; }
        public string ClassId { get; set; }
        internal Dictionary<string, object> AdAlani;
        View tekCocuk;

        /// <summary>The one child view of a content-holding element (Content, InputView).</summary>
        internal View TekCocuk { get => tekCocuk; set { tekCocuk = value; Bagla(value); } }
        internal override IEnumerable<BindableObject> Cocuklar() => tekCocuk == null ? base.Cocuklar() : new[] { tekCocuk };

        internal void Bagla(Element cocuk)
        {
            if (cocuk == null) return;
            cocuk.Parent = this;
            cocuk.DevralinanBaglam(BindingContext);
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name) =>
            element.AdAlani != null && element.AdAlani.TryGetValue(name, out var o) ? (T)o : default;
    }

    public class ElemanListesi<T> : Collection<T> where T : Element
    {
        readonly Element sahip;
        public ElemanListesi(Element sahip) { this.sahip = sahip; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); sahip.Bagla(item); }
    }

    /// <summary>
    /// A plain list here, with no keys and no lookup, unlike Xamarin.Forms' ResourceDictionary,
    /// which maps keys to resources.
    /// </summary>
    public class ResourceDictionary : List<object>
    {
    }

    [ContentProperty("Setters")]
    public class Style
    {
        public Style() { }
        public Style(Type targetType) { TargetType = targetType; }
        public Type TargetType { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();
    }

    [ContentProperty("Value")]
    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty("Platforms")]
    public class OnPlatform<T>
    {
        public IList<On> Platforms { get; } = new List<On>();
    }

    /// <summary>
    /// Empty in this stub, unlike Xamarin.Forms' Thickness, which carries Left, Top, Right and
    /// Bottom values.
    /// </summary>
    public struct Thickness { }

    public class On
    {
        public string Platform { get; set; }
        public object Value { get; set; }
    }

    public class VisualElement : Element
    {
        bool gorunur = true;
        public bool IsVisible { get => gorunur; set => gorunur = value; }
        public bool IsEnabled { get; set; } = true;
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();
    }

    public interface IGestureRecognizer { }

    public class TapGestureRecognizer : Element, IGestureRecognizer
    {
        public event EventHandler Tapped;
        internal void Dokun(View kimden) => Tapped?.Invoke(kimden, EventArgs.Empty);
    }

    public class View : VisualElement
    {
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
    }

    public abstract class Layout : View
    {
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        protected Layout() { Children = new ElemanListesi<T>(this); }
        public IList<T> Children { get; }
        internal override IEnumerable<BindableObject> Cocuklar() => Children;
    }

    public class StackLayout : Layout<View> { }
    public class Grid : Layout<View> { }
    public class AbsoluteLayout : Layout<View> { }

    [ContentProperty("Content")]
    public class ContentView : Layout
    {
        public View Content { get => TekCocuk; set => TekCocuk = value; }
    }

    public class Frame : ContentView { }
    public class ScrollView : ContentView { }

    [ContentProperty("Text")]
    public class Label : View
    {
        public string Text { get; set; }
    }

    public class Button : View
    {
        public string Text { get; set; }
        public event EventHandler Clicked;
        internal void Tikla() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    public abstract class ImageSource
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };
        public static implicit operator ImageSource(string source) => FromFile(source);
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
        public override string ToString() => File;
    }

    public class Image : View
    {
        public ImageSource Source { get; set; }
    }

    public class ImageButton : View
    {
        public ImageSource Source { get; set; }
        public event EventHandler Clicked;
        internal void Tikla() => Clicked?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Carries no text here, unlike Xamarin.Forms' TextChangedEventArgs, which gives the old and
    /// new values in OldTextValue and NewTextValue.
    /// </summary>
    public class TextChangedEventArgs : EventArgs { }

    public class InputView : View
    {
        string metin;
        public string Placeholder { get; set; }
        public bool IsReadOnly { get; set; }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public string Text
        {
            get => metin;
            set
            {
                if (metin == value) return;
                metin = value;
                GeriYaz(nameof(Text), value);
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
    }

    public class Entry : InputView { }
    public class Editor : InputView { }

    public class CheckBox : View
    {
        bool secili;
        /// <summary>
        /// This stub has no CheckedChanged event, which Xamarin.Forms' CheckBox raises when the
        /// value changes. The setter also writes back to the model even when the value is
        /// unchanged.
        /// </summary>
        public bool IsChecked { get => secili; set { secili = value; GeriYaz(nameof(IsChecked), value); } }
    }

    public class DatePicker : View
    {
        DateTime tarih = DateTime.Today;
        public DateTime Date { get => tarih; set { tarih = value; GeriYaz(nameof(Date), value); } }
    }

    public class TimePicker : View
    {
        TimeSpan saat;
        public TimeSpan Time { get => saat; set { saat = value; GeriYaz(nameof(Time), value); } }
    }

    public abstract class WebViewSource
    {
        public static implicit operator WebViewSource(string url) => new UrlWebViewSource { Url = url };
    }

    public class UrlWebViewSource : WebViewSource
    {
        public string Url { get; set; }
        public override string ToString() => Url;
    }

    public class WebView : View
    {
        WebViewSource kaynak;
        /// <summary>
        /// Only records the source and writes it on the device's screen; nothing is loaded.
        /// Xamarin.Forms' WebView loads the page.
        /// </summary>
        public WebViewSource Source { get => kaynak; set { kaynak = value; Telefon.Olay("WEB SAYFASI: " + value); } }
    }

    public class DataTemplate
    {
        internal Func<object> Uretici;
        public object CreateContent() => Uretici?.Invoke();
    }

    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
    }

    public class Page : VisualElement
    {
        public string Title { get; set; }
        /// <summary>
        /// Null for a page that is not directly inside a NavigationPage. In Xamarin.Forms, a page's
        /// Navigation property is always set.
        /// </summary>
        public INavigation Navigation => Parent as NavigationPage;

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        protected virtual bool OnBackButtonPressed() => false;
        internal void Gorundu() => OnAppearing();
        internal void Kayboldu() => OnDisappearing();
        internal bool GeriBasildi() => OnBackButtonPressed();

        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel) =>
            AnaIs.Uyari(title, message, accept, cancel);

        public Task DisplayAlert(string title, string message, string cancel) =>
            AnaIs.Uyari(title, message, null, cancel);
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public View Content { get => TekCocuk; set => TekCocuk = value; }
    }

    public class NavigationPage : Page, INavigation
    {
        readonly List<Page> yigin = new List<Page>();

        public NavigationPage(Page root) { Ekle(root); }

        public Page CurrentPage => yigin.LastOrDefault();
        public IReadOnlyList<Page> NavigationStack => yigin;
        internal override IEnumerable<BindableObject> Cocuklar() => yigin;
        internal bool Ekranda => Application.Current?.MainPage == this;

        void Ekle(Page sayfa)
        {
            sayfa.Parent = this;
            yigin.Add(sayfa);
        }

        public Task PushAsync(Page page) => PushAsync(page, true);

        public Task PushAsync(Page page, bool animated)
        {
            if (Ekranda) CurrentPage?.Kayboldu();
            Ekle(page);
            if (Ekranda) page.Gorundu();
            // The push completes at once, with no animation or platform work, so the page is
            // already on top when the caller's await resumes.
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => PopAsync(true);

        public Task<Page> PopAsync(bool animated)
        {
            if (yigin.Count < 2) return Task.FromResult<Page>(null);
            var sayfa = CurrentPage;
            yigin.RemoveAt(yigin.Count - 1);
            if (Ekranda) { sayfa.Kayboldu(); CurrentPage.Gorundu(); }
            return Task.FromResult(sayfa);
        }
    }

    public class Application : Element
    {
        Page anaSayfa;
        internal bool Yuklendi;

        public Application() { Current = this; }

        public static Application Current { get; set; }
        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        public Page MainPage
        {
            get => anaSayfa;
            set
            {
                anaSayfa = value;
                if (value != null) value.Parent = this;
                if (Yuklendi) SayfaGorundu();
            }
        }

        internal void SayfaGorundu() => ((MainPage as NavigationPage)?.CurrentPage ?? MainPage)?.Gorundu();
        internal void Basladi() => OnStart();

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        public PlatformConfiguration.IPlatformElementConfiguration<T, Application> On<T>() where T : PlatformConfiguration.IConfigPlatform =>
            new PlatformConfiguration.Yapilandirma<T, Application>(this);
    }

    public static class DependencyService
    {
        static readonly Dictionary<Type, Type> kayitlar = new Dictionary<Type, Type>();
        static readonly Dictionary<Type, object> ornekler = new Dictionary<Type, object>();

        public static void Register<T>() where T : class
        {
            foreach (var arayuz in typeof(T).GetInterfaces().Append(typeof(T)))
                kayitlar[arayuz] = typeof(T);
        }

        public static T Get<T>() where T : class
        {
            if (!kayitlar.TryGetValue(typeof(T), out var tip)) return null;
            if (!ornekler.TryGetValue(tip, out var o)) ornekler[tip] = o = Activator.CreateInstance(tip);
            return (T)o;
        }
    }

    public static class Forms
    {
        /// <summary>
        /// Does nothing in this stub, unlike Xamarin.Forms.Forms.Init, which sets up the Forms
        /// platform for the activity.
        /// </summary>
        public static void Init(global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity activity, global::Android.OS.Bundle bundle) { }
    }

    /// <summary>
    /// Empty here: no items, routes or flyout, unlike Xamarin.Forms' Shell.
    /// </summary>
    public class Shell : Page { }
    public class FlyoutItem : VisualElement { }
    public class Tab : VisualElement { }
    public class ShellContent : VisualElement { }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Module)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// Discards the option, unlike the real XamlCompilationAttribute, which keeps it in its
        /// XamlCompilationOptions property.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { }
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public interface IConfigPlatform { }
    public sealed class Android : IConfigPlatform { }

    public interface IPlatformElementConfiguration<out TConsumer, out TElement> where TConsumer : IConfigPlatform
    {
        TElement Element { get; }
    }

    internal sealed class Yapilandirma<TConsumer, TElement> : IPlatformElementConfiguration<TConsumer, TElement> where TConsumer : IConfigPlatform
    {
        public Yapilandirma(TElement element) { Element = element; }
        public TElement Element { get; }
    }
}

namespace Xamarin.Forms.PlatformConfiguration.AndroidSpecific
{
    public enum WindowSoftInputModeAdjust { Pan, Resize, Unspecified }

    public static class Application
    {
        /// <summary>
        /// Returns the configuration unchanged and has no effect here. Xamarin.Forms sets how the
        /// Android window adjusts when the soft keyboard opens.
        /// </summary>
        public static IPlatformElementConfiguration<Android, Xamarin.Forms.Application> UseWindowSoftInputModeAdjust(
            this IPlatformElementConfiguration<Android, Xamarin.Forms.Application> config, WindowSoftInputModeAdjust value) => config;
    }
}
