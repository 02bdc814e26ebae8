// Stand-in for Xamarin.Forms' XAML loader: reads a page's embedded .xaml at run time and builds its element tree:
// elements, attributes as property values, property elements, content properties, x:String lists, styles,
// OnPlatform, events joined to the page's methods and {Binding} markup. Properties that only draw are skipped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public static class Extensions
    {
        /// <summary>
        /// Finds the XAML only as a resource named after the bare class name plus .xaml;
        /// Xamarin.Forms maps types to resource IDs through XamlResourceId attributes.
        /// </summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            using var akis = callingType.Assembly.GetManifestResourceStream(callingType.Name + ".xaml")
                ?? throw new InvalidOperationException(callingType.Name + ".xaml bulunamadı");
            var kok = XDocument.Load(akis).Root;
            var adAlani = new Dictionary<string, object>();
            if (view is Element el) el.AdAlani = adAlani;
            new Yukleyici(view, adAlani).Doldur(view, kok);
            return view;
        }
    }

    internal sealed class Yukleyici
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        const BindingFlags Hepsi = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly object kok;
        readonly Dictionary<string, object> adAlani;

        public Yukleyici(object kok, Dictionary<string, object> adAlani)
        {
            this.kok = kok;
            this.adAlani = adAlani;
        }

        public void Doldur(object nesne, XElement e)
        {
            StilUygula(nesne, e);
            foreach (var a in e.Attributes())
            {
                if (a.IsNamespaceDeclaration) continue;
                // Dotted attributes such as Grid.Row are skipped, where Xamarin.Forms sets
                // attached properties.
                if (a.Name == X + "Name") adAlani[a.Value] = nesne;
                else if (a.Name.Namespace == XNamespace.None && !a.Name.LocalName.Contains('.'))
                    Ata(nesne, a.Name.LocalName, a.Name.LocalName == "TargetType" ? TipAdi(e, a.Value) : a.Value);
            }
            foreach (var c in e.Elements())
            {
                if (c.Name.LocalName.StartsWith(e.Name.LocalName + ".") || (c.Name.LocalName.Contains('.') && c.Name.Namespace == e.Name.Namespace))
                    OzellikElemani(nesne, c);
                else
                    IcerigeEkle(nesne, Olustur(c));
            }
            if (!e.HasElements && !string.IsNullOrWhiteSpace(e.Value) && IcerikOzelligi(nesne.GetType()) is string ad)
                Ata(nesne, ad, e.Value.Trim());
        }

        object Olustur(XElement e)
        {
            if (e.Name == X + "String") return e.Value;
            if (e.Name.LocalName == "DataTemplate")
            {
                var ic = e.Elements().First();
                return new DataTemplate { Uretici = () => new Yukleyici(kok, new Dictionary<string, object>()).Olustur(ic) };
            }
            var nesne = Activator.CreateInstance(TipBul(e));
            Doldur(nesne, e);
            return nesne;
        }

        static Type TipBul(XElement e)
        {
            var tip = TipBul(e.Name.NamespaceName, e.Name.LocalName);
            var arg = (string)e.Attribute(X + "TypeArguments");
            if (tip.IsGenericTypeDefinition && arg != null) tip = tip.MakeGenericType(TipAdi(e, arg));
            return tip;
        }

        static Type TipBul(string xmlns, string ad)
        {
            if (xmlns == X.NamespaceName && ad == "String") return typeof(string);
            // Any xmlns that is not clr-namespace maps to Xamarin.Forms, and assembly= is ignored
            // in favour of searching all loaded assemblies, unlike Xamarin.Forms.
            string ns = xmlns.StartsWith("clr-namespace:") ? xmlns.Substring(14).Split(';')[0] : "Xamarin.Forms";
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                var t = asm.GetType(ns + "." + ad) ?? asm.GetType(ns + "." + ad + "`1");
                if (t != null) return t;
            }
            throw new TypeLoadException("XAML: " + ns + "." + ad + " bulunamadı");
        }

        static Type TipAdi(XElement e, string ad)
        {
            var p = ad.Split(':');
            return p.Length == 2 ? TipBul(e.GetNamespaceOfPrefix(p[0]).NamespaceName, p[1]) : TipBul(e.GetDefaultNamespace().NamespaceName, ad);
        }

        static string IcerikOzelligi(Type tip) => tip.GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;

        void IcerigeEkle(object nesne, object cocuk)
        {
            if (IcerikOzelligi(nesne.GetType()) is string ad)
            {
                var p = nesne.GetType().GetProperty(ad);
                if (p.GetValue(nesne) is IList liste && !(cocuk is IList)) liste.Add(cocuk);
                else Ata(nesne, ad, cocuk);
            }
            else if (nesne is IList liste) liste.Add(cocuk);
        }

        void OzellikElemani(object nesne, XElement e)
        {
            var ad = e.Name.LocalName.Substring(e.Name.LocalName.LastIndexOf('.') + 1);
            var p = nesne.GetType().GetProperty(ad);
            if (p == null) return;
            var cocuklar = e.Elements().Select(Olustur).ToList();
            if (p.GetValue(nesne) is IList liste && (cocuklar.Count != 1 || !p.CanWrite || !p.PropertyType.IsInstanceOfType(cocuklar[0])))
                foreach (var c in cocuklar) liste.Add(c);
            else if (cocuklar.Count == 1)
                Ata(nesne, ad, cocuklar[0]);
        }

        void StilUygula(object nesne, XElement e)
        {
            var sozlukler = new List<ResourceDictionary>();
            if (kok is VisualElement ve) sozlukler.Add(ve.Resources);
            if (Application.Current != null) sozlukler.Add(Application.Current.Resources);
            // Takes the first Style whose type fits, keyed or not; Xamarin.Forms applies only
            // styles without an x:Key this way.
            var stil = sozlukler.SelectMany(s => s).OfType<Style>().FirstOrDefault(s => s.TargetType == nesne.GetType()
                || (s.ApplyToDerivedTypes && s.TargetType != null && s.TargetType.IsInstanceOfType(nesne)));
            if (stil == null) return;
            foreach (var s in stil.Setters.Where(s => s.Property != null && !s.Property.Contains('.')))
                Ata(nesne, s.Property, s.Value);
        }

        void Ata(object nesne, string ad, object deger)
        {
            var tip = nesne.GetType();
            if (tip.GetEvent(ad) is EventInfo olay && deger is string metodAdi)
            {
                var m = kok.GetType().GetMethod(metodAdi, Hepsi) ?? throw new MissingMethodException(kok.GetType().Name, metodAdi);
                olay.AddEventHandler(nesne, Delegate.CreateDelegate(olay.EventHandlerType, kok, m));
                return;
            }
            var p = tip.GetProperty(ad);
            // An unknown property is ignored, where Xamarin.Forms stops with a XAML parse error.
            if (p == null) return;
            // Only {Binding} is read as markup; StaticResource and other extensions go on as plain
            // strings.
            if (deger is string s && s.StartsWith("{Binding") && nesne is BindableObject bo)
            {
                var b = BaglamaOku(s);
                b.Hedef = p;
                bo.Baglamalar.Add(b);
                if (bo.BindingContext != null) bo.Uygula(b);
                return;
            }
            // Always takes the Android entry, or null without one, instead of the running
            // platform.
            if (deger != null && deger.GetType().IsGenericType && deger.GetType().GetGenericTypeDefinition() == typeof(OnPlatform<>))
                deger = ((IEnumerable<On>)deger.GetType().GetProperty("Platforms").GetValue(deger)).FirstOrDefault(o => o.Platform == "Android")?.Value;
            if (p.CanWrite && BindableObject.Donustur(deger, p.PropertyType, out var d))
                p.SetValue(nesne, d);
        }

        /// <summary>
        /// Reads only Path and StringFormat; Mode, Converter, Source and the rest are dropped.
        /// </summary>
        static Binding BaglamaOku(string s)
        {
            var b = new Binding { Path = "." };
            var ic = s.Substring(8, s.Length - 9).Trim();
            var parcalar = new List<string>();
            int derinlik = 0, bas = 0;
            bool tirnak = false;
            for (int i = 0; i <= ic.Length; i++)
            {
                if (i == ic.Length || (ic[i] == ',' && !tirnak && derinlik == 0)) { parcalar.Add(ic.Substring(bas, i - bas).Trim()); bas = i + 1; }
                else if (ic[i] == '\'') tirnak = !tirnak;
                else if (ic[i] == '{') derinlik++;
                else if (ic[i] == '}') derinlik--;
            }
            foreach (var p in parcalar.Where(p => p != ""))
            {
                int esit = p.IndexOf('=');
                var anahtar = esit < 0 ? "Path" : p.Substring(0, esit).Trim();
                var deger = (esit < 0 ? p : p.Substring(esit + 1)).Trim().Trim('\'');
                if (anahtar == "Path") b.Path = deger;
                else if (anahtar == "StringFormat") b.StringFormat = deger;
            }
            return b;
        }
    }
}
