extern alias Sunucu;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Cihaz;
using MaasHesaplama.Droid;
using MaasHesaplama.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MaasHesaplama.Tests
{
    /// <summary>The server stand-in on a free loopback port and a local database, both in a folder of the test run's own.</summary>
    public static class Ortam
    {
        static readonly StringBuilder sunucuCiktisi = new StringBuilder();
        static readonly object kilit = new object();

        sealed class Ikili : TextWriter
        {
            readonly TextWriter asil;
            public Ikili(TextWriter asil) { this.asil = asil; }
            public override Encoding Encoding => Encoding.UTF8;
            /// <summary>
            /// Overriding only Write(char) is enough, because TextWriter's other Write overloads go
            /// through it one character at a time. Each character still reaches the real console.
            /// </summary>
            public override void Write(char value) { lock (kilit) sunucuCiktisi.Append(value); asil.Write(value); }
        }

        /// <summary>
        /// Runs once, before the first use of Ortam. Tests never run in parallel, so they share
        /// this one server and the static state in Methods.
        /// </summary>
        static Ortam()
        {
            var klasor = Path.Combine(Path.GetTempPath(), "maashesaplama-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(klasor);
            // Set before the server starts and before the local database is first opened, so the
            // data lands in the run's own folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", klasor);
            int port = BosPort();
            // Console output is captured before the server starts, so no SMS line it prints is
            // missed.
            Console.SetOut(new Ikili(Console.Out));
            // Wait blocks until the server is listening, so Methods is never pointed at a port
            // that is not yet open.
            Sunucu::MaasHesaplama.Api.Sunucu.Olustur(new[] { "--urls", "http://127.0.0.1:" + port, "--VeriKlasoru", Path.Combine(klasor, "sunucu") }).StartAsync().Wait();
            Environment.SetEnvironmentVariable("MAASHESAPLAMA_API_URL", "http://127.0.0.1:" + port + "/api/Mobil/");
            Methods.url = "http://127.0.0.1:" + port + "/api/Mobil/";
        }

        /// <summary>
        /// Left empty on purpose. Calling it forces the static constructor to run before
        /// Methods.Database or Methods.url is touched.
        /// </summary>
        public static void Hazirla() { }

        public static int BosPort()
        {
            // Port 0 lets the operating system choose a free port. The listener is stopped so the
            // caller can bind that port.
            var dinleyici = new TcpListener(IPAddress.Loopback, 0);
            dinleyici.Start();
            int port = ((IPEndPoint)dinleyici.LocalEndpoint).Port;
            dinleyici.Stop();
            return port;
        }

        /// <summary>The last code that the server's SMS stand-in sent to this phone.</summary>
        public static string SonKod(string telefon)
        {
            // Takes the last match because one phone may be sent several codes. Returns null when
            // no code was printed for it.
            lock (kilit)
                return Regex.Matches(sunucuCiktisi.ToString(), "SMS " + telefon + ": (\\d+)").Select(m => m.Groups[1].Value).LastOrDefault();
        }

        /// <summary>Runs the steps with the server out of reach, as on a phone without a connection.</summary>
        public static void Sunucusuz(Action adimlar)
        {
            var adres = Methods.url;
            // A port that was just freed has nothing listening on it, so every call fails as if
            // the phone were offline.
            Methods.url = "http://127.0.0.1:" + BosPort() + "/api/Mobil/";
            Environment.SetEnvironmentVariable("MAASHESAPLAMA_API_URL", Methods.url);
            try { adimlar(); }
            finally { Methods.url = adres; Environment.SetEnvironmentVariable("MAASHESAPLAMA_API_URL", adres); }
        }

        static int sayac;

        /// <summary>A phone number that no other test uses.</summary>
        public static string YeniTelefon() => "5559" + System.Threading.Interlocked.Increment(ref sayac).ToString("D6");

        /// <summary>A user registered through Methods, with a code from the SMS stand-in.</summary>
        public static KisiTbl Kullanici(int kurumNo, bool yetkili = false, string adSoyad = "Test Kullanıcı")
        {
            Hazirla();
            var telefon = YeniTelefon();
            var kisi = new KisiTbl { AdSoyad = adSoyad, Telefon = telefon, KurumNo = kurumNo, Yetkili = yetkili, DogumTarihi = new DateTime(1990, 1, 1) };
            Assert.True(Methods.KullaniciKayit(kisi).Result);
            // The code must be requested before SonKod reads it, and KullaniciGetir only succeeds
            // with that code set.
            Assert.True(Methods.CebeKodGonder(new KisiTbl { Telefon = telefon }).Result);
            kisi.KayitKodu = SonKod(telefon);
            return Methods.KullaniciGetir(kisi).Result;
        }

        /// <summary>Starts the app on the device, as the phone does, with this user kept in the local database (or none).</summary>
        public static Cihaz Baslat(KisiTbl kayitli = null)
        {
            Hazirla();
            // Clears the local users so only kayitli is kept. It also resets the logged-in user
            // and selection left behind by an earlier test.
            foreach (var k in Methods.Database.GetKisiTblsAsync().Result) Methods.Database.DeleteKisiTblAsync(k).Wait();
            if (kayitli != null) Methods.Database.SaveKisiTblAsync(kayitli).Wait();
            Methods.girisYapanKisi = new KisiTbl();
            Methods.secilenId = 0;
            var cihaz = new Cihaz();
            cihaz.Telefon.Baslat(new MainActivity());
            return cihaz;
        }
    }

    /// <summary>The test's hand on the device: finds an element by its label on the screen and gives the command.</summary>
    public sealed class Cihaz
    {
        readonly StringWriter cikti = new StringWriter();
        public Telefon Telefon { get; }
        public Cihaz() { Telefon = new Telefon(cikti); }

        public string Ekran => Telefon.Ekran;
        public string Cikti => cikti.ToString();

        public int No(string etiket, int kacinci = 0)
        {
            // First looks for the label as a whole quoted text or at the end of a line. Only if
            // none is found does it fall back to any line that contains the label. kacinci counts
            // from zero.
            var tam = Regex.Matches(Ekran, @"\[(\d+)\] \S+ (""" + Regex.Escape(etiket) + @"""|" + Regex.Escape(etiket) + @"\r?$)", RegexOptions.Multiline);
            var bulunan = (tam.Count > 0 ? tam : Regex.Matches(Ekran, @"\[(\d+)\] [^\n]*" + Regex.Escape(etiket)))
                .Select(m => int.Parse(m.Groups[1].Value)).ToList();
            Assert.True(bulunan.Count > kacinci, "Ekranda yok: " + etiket + "\n" + Ekran);
            return bulunan[kacinci];
        }

        /// <summary>Taps the element labelled hedef in the list item that shows etiket.</summary>
        public Cihaz DokunOgede(string etiket, string hedef)
        {
            var oge = Oge(etiket);
            var m = Regex.Match(oge, @"\[(\d+)\] \S+ (""" + Regex.Escape(hedef) + @"""|" + Regex.Escape(hedef) + @"\r?$)", RegexOptions.Multiline);
            Assert.True(m.Success, "Öğede yok: " + hedef + "\n" + oge);
            return Komut("tap " + m.Groups[1].Value);
        }

        /// <summary>The lines of the list item that shows etiket.</summary>
        public string Oge(string etiket) => Regex.Split(Ekran, @"\n\s*- öğe").First(b => b.Contains("\"" + etiket + "\""));

        /// <summary>The value shown beside the element with this label.</summary>
        public string Deger(string etiket)
        {
            var satir = Ekran.Split('\n').First(l => l.Contains("[" + No(etiket) + "] "));
            return satir.Substring(satir.IndexOf(" = ") + 3).TrimEnd();
        }

        /// <summary>
        /// Parsed in the current culture, the same culture the screen formats numbers in.
        /// </summary>
        public decimal Sayi(string etiket) => decimal.Parse(Deger(etiket), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture);

        public Cihaz Komut(string komut) { Telefon.Komut(komut); return this; }
        public Cihaz Dokun(string etiket, int kacinci = 0) => Komut("tap " + No(etiket, kacinci));
        public Cihaz Yaz(string etiket, string metin, int kacinci = 0) => Komut("type " + No(etiket, kacinci) + " " + metin);
        public Cihaz Sec(string etiket, int sira) => Komut("pick " + No(etiket) + " " + sira);
        public Cihaz Cevapla(bool evet) => Komut("answer " + (evet ? "yes" : "no"));
        public string Sayfa => Telefon.Sayfa?.GetType().Name;
    }
}
