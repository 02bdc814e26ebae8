// Stand-in for the app's REST backend (/api/Mobil/): every endpoint that Methods calls, worked out from its callers.
// Its data stays in a SQLite file in the folder that the setting VeriKlasoru names; tohum.json seeds a new one.
// The SMS that CebeKodGonder sends is written to the server's output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MaasHesaplama.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;

namespace MaasHesaplama.Api
{
    public static class Sunucu
    {
        public static void Main(string[] args) => Olustur(args).Run();

        public static WebApplication Olustur(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("MaasHesaplama.Api dinliyor: " + string.Join(", ", app.Urls)));
            var depo = new Depo(app.Configuration["VeriKlasoru"] ?? "veri", Path.Combine(AppContext.BaseDirectory, "tohum.json"));
            new Uclar(depo).Esle(app);
            return app;
        }
    }

    /// <summary>Every record is kept as JSON, by its type, in one SQLite table.</summary>
    public sealed class Depo
    {
        public class Kayit
        {
            [PrimaryKey, AutoIncrement] public int ID { get; set; }
            [Indexed] public string Tur { get; set; }
            public string Veri { get; set; }
        }

        readonly SQLiteConnection db;
        public bool DogumTarihiGoster { get; }

        public Depo(string klasor, string tohumDosyasi)
        {
            Directory.CreateDirectory(klasor);
            db = new SQLiteConnection(Path.Combine(klasor, "maashesaplama-sunucu.db3"));
            db.CreateTable<Kayit>();
            var tohum = JObject.Parse(File.ReadAllText(tohumDosyasi));
            DogumTarihiGoster = (bool)tohum["DogumTarihiGoster"];
            if (Hepsi<AyarTbl>().Count == 0)
            {
                Ekle(tohum["Ayar"].ToObject<AyarTbl>());
                foreach (var yonetici in tohum["Yoneticiler"].ToObject<List<KisiTbl>>())
                {
                    yonetici.Yetkili = true;
                    Ekle(yonetici);
                }
            }
        }

        public List<T> Hepsi<T>(string tur = null)
        {
            tur ??= typeof(T).Name;
            return db.Table<Kayit>().Where(k => k.Tur == tur).ToList().Select(k => JsonConvert.DeserializeObject<T>(k.Veri)).ToList();
        }

        public T Ekle<T>(T veri, string tur = null)
        {
            var kayit = new Kayit { Tur = tur ?? typeof(T).Name, Veri = "{}" };
            db.Insert(kayit);
            typeof(T).GetProperty("ID").SetValue(veri, kayit.ID);
            kayit.Veri = JsonConvert.SerializeObject(veri);
            db.Update(kayit);
            return veri;
        }

        public bool Guncelle<T>(T veri)
        {
            var id = (int)typeof(T).GetProperty("ID").GetValue(veri);
            return db.Execute("UPDATE Kayit SET Veri = ? WHERE ID = ? AND Tur = ?", JsonConvert.SerializeObject(veri), id, typeof(T).Name) > 0;
        }

        public bool Sil<T>(int id, string tur = null) => db.Execute("DELETE FROM Kayit WHERE ID = ? AND Tur = ?", id, tur ?? typeof(T).Name) > 0;
    }

    public sealed class Uclar
    {
        readonly Depo depo;
        readonly Random rastgele = new Random();

        public Uclar(Depo depo) { this.depo = depo; }

        void Post<T>(WebApplication app, string ad, Func<T, object> is_) =>
            app.MapPost("/api/Mobil/" + ad + "/", async (HttpRequest istek) =>
            {
                var govde = await new StreamReader(istek.Body).ReadToEndAsync();
                object sonuc;
                lock (depo) sonuc = is_(JsonConvert.DeserializeObject<T>(govde));
                return Results.Text(JsonConvert.SerializeObject(sonuc), "application/json");
            });

        void Get(WebApplication app, string ad, Func<object> is_) =>
            app.MapGet("/api/Mobil/" + ad + "/", () =>
            {
                object sonuc;
                lock (depo) sonuc = is_();
                return Results.Text(JsonConvert.SerializeObject(sonuc), "application/json");
            });

        KisiTbl Kisi(string telefon) => depo.Hepsi<KisiTbl>().FirstOrDefault(k => k.Telefon?.Trim() == telefon?.Trim());

        public void Esle(WebApplication app)
        {
            // Users
            Post<KisiTbl>(app, "KullaniciKayit", k => k.ID == 0 ? depo.Ekle(k) != null : depo.Guncelle(k));
            Post<KisiTbl>(app, "KullaniciTelefonKontrol", k => Kisi(k.Telefon) != null);
            Post<KisiTbl>(app, "KullaniciTelefonSifreKontrol", k =>
                !string.IsNullOrWhiteSpace(k.KayitKodu) && Kisi(k.Telefon)?.KayitKodu == k.KayitKodu.Trim());
            Post<KisiTbl>(app, "KullaniciGetir", k =>
                Kisi(k.Telefon) is KisiTbl kisi && !string.IsNullOrWhiteSpace(k.KayitKodu) && kisi.KayitKodu == k.KayitKodu.Trim() ? kisi : null);
            Post<KisiTbl>(app, "KullaniciGetirID", k => depo.Hepsi<KisiTbl>().FirstOrDefault(x => x.ID == k.ID));
            Post<KisiTbl>(app, "Kullanicilar", k => depo.Hepsi<KisiTbl>());
            Post<KisiTbl>(app, "KisiSil", k => depo.Sil<KisiTbl>(k.ID));
            Post<KisiTbl>(app, "GorusOneriGonder", k => depo.Ekle(k, "GorusOneri") != null);
            Post<KisiTbl>(app, "CebeKodGonder", k =>
            {
                var kisi = Kisi(k.Telefon);
                if (kisi == null) return false;
                kisi.KayitKodu = rastgele.Next(100000, 1000000).ToString();
                depo.Guncelle(kisi);
                Console.WriteLine("SMS " + kisi.Telefon + ": " + kisi.KayitKodu);
                return true;
            });
            Get(app, "DogumTarihiGoster", () => depo.DogumTarihiGoster);

            // Settings
            Get(app, "Ayarlar", () => depo.Hepsi<AyarTbl>().First());
            Post<AyarTbl>(app, "AyarGuncelle", a =>
            {
                a.ID = depo.Hepsi<AyarTbl>().First().ID;
                return depo.Guncelle(a);
            });

            // Timesheet
            PuantajTbl Gunun(PuantajTbl p) => depo.Hepsi<PuantajTbl>().FirstOrDefault(x => x.KullaniciID == p.KullaniciID && x.Tarih.Date == p.Tarih.Date);
            Post<PuantajTbl>(app, "PuantajVarmi", p => Gunun(p) != null);
            Post<PuantajTbl>(app, "PuantajKayit", p =>
            {
                if (p.ID == 0 && Gunun(p) is PuantajTbl eski) p.ID = eski.ID;
                return p.ID == 0 ? depo.Ekle(p) != null : depo.Guncelle(p);
            });
            Post<PuantajTbl>(app, "PuantajGetir", p => depo.Hepsi<PuantajTbl>().Where(x => x.KullaniciID == p.KullaniciID).OrderBy(x => x.Tarih).ToList());
            Post<PuantajTbl>(app, "PuantajSil", p => depo.Sil<PuantajTbl>(p.ID));

            // Surveys
            Post<AnketTbl>(app, "AnketKayit", a =>
            {
                var sorular = a.AnketSorulari;
                a.AnketSorulari = new List<AnketSoruTbl>();
                a.AnketEklenmeTarihi = DateTime.Now;
                depo.Ekle(a);
                for (int i = 0; i < sorular.Count; i++)
                {
                    var secenekler = sorular[i].Secenekler ?? new List<AnketSoruSecenekTbl>();
                    sorular[i].AnketID = a.ID;
                    sorular[i].SoruSirasi = i + 1;
                    sorular[i].Secenekler = null;
                    depo.Ekle(sorular[i]);
                    foreach (var s in secenekler)
                    {
                        s.AnketID = a.ID;
                        s.AnketSoruID = sorular[i].ID;
                        depo.Ekle(s);
                    }
                }
                return true;
            });
            Get(app, "AnketListesi", () => depo.Hepsi<AnketTbl>());
            Post<AnketTbl>(app, "AnketSil", a =>
            {
                foreach (var s in depo.Hepsi<AnketSoruTbl>().Where(x => x.AnketID == a.ID)) depo.Sil<AnketSoruTbl>(s.ID);
                foreach (var s in depo.Hepsi<AnketSoruSecenekTbl>().Where(x => x.AnketID == a.ID)) depo.Sil<AnketSoruSecenekTbl>(s.ID);
                foreach (var c in depo.Hepsi<AnketKullaniciCevapTbl>().Where(x => x.AnketID == a.ID)) depo.Sil<AnketKullaniciCevapTbl>(c.ID);
                return depo.Sil<AnketTbl>(a.ID);
            });
            Post<KisiTbl>(app, "KullaniciyaGoreAnketListesi", k =>
            {
                var cevaplanan = depo.Hepsi<AnketKullaniciCevapTbl>().Where(c => c.KullaniciID == k.ID).Select(c => c.AnketID).ToHashSet();
                return depo.Hepsi<AnketTbl>().Where(a => (a.AnketKurumID == k.KurumNo || a.AnketKurumID == 7)
                    && a.AnketEklenmeTarihi.AddMinutes(a.AnketSureDakika ?? 0) > DateTime.Now && !cevaplanan.Contains(a.ID)).ToList();
            });
            Post<AnketSoruCevap>(app, "AnketSoruCevapListesi", istek =>
            {
                var anket = depo.Hepsi<AnketTbl>().FirstOrDefault(a => a.ID == istek.ID);
                if (anket == null) return new List<AnketSoruCevap>();
                var secenekler = depo.Hepsi<AnketSoruSecenekTbl>();
                return depo.Hepsi<AnketSoruTbl>().Where(s => s.AnketID == anket.ID).OrderBy(s => s.SoruSirasi)
                    .SelectMany(s => (s.SecenekliSoru == true ? secenekler.Where(x => x.AnketSoruID == s.ID).OrderBy(x => x.SecenekSira).ToList()
                        : new List<AnketSoruSecenekTbl> { null })
                        .Select(x => new AnketSoruCevap
                        {
                            ID = anket.ID, AnketKurumID = anket.AnketKurumID ?? 0, AnketSureDakika = anket.AnketSureDakika ?? 0,
                            AnketEklenmeTarihi = anket.AnketEklenmeTarihi, SoruID = s.ID, SecenekliSoru = s.SecenekliSoru == true,
                            CevapSayisi = s.CevapSayisi, Soru = s.Soru, SoruSirasi = s.SoruSirasi,
                            SecenekID = x?.ID ?? 0, SecenekSira = x?.SecenekSira ?? 0, Secenek = x?.Secenek,
                        })).ToList();
            });
            Post<List<AnketSoruCevap>>(app, "AnketSoruCevapKullanici", cevaplar =>
            {
                foreach (var c in cevaplar.GroupBy(x => x.SoruID).Select(g => g.First()))
                    depo.Ekle(new AnketKullaniciCevapTbl
                    {
                        AnketID = c.ID, SoruID = c.SoruID, KullaniciID = c.CevaplayanKullaniciID,
                        KullaniciCevap = c.KullaniciCevap, SecilenSecenekID = c.SecilenSecenekID,
                    });
                return cevaplar.Count > 0;
            });
            Get(app, "YapilanAnketler", () =>
            {
                var cevaplanan = depo.Hepsi<AnketKullaniciCevapTbl>().Select(c => c.AnketID).ToHashSet();
                return depo.Hepsi<AnketTbl>().Where(a => cevaplanan.Contains(a.ID)).ToList();
            });
            Post<AnketSoruTbl>(app, "AnketSorulari", s => depo.Hepsi<AnketSoruTbl>().Where(x => x.AnketID == s.AnketID).OrderBy(x => x.SoruSirasi).ToList());
            Post<AnketKullaniciCevapTbl>(app, "SoruyaGoreKullaniciCevaplari", istek =>
            {
                var kisiler = depo.Hepsi<KisiTbl>();
                var soru = depo.Hepsi<AnketSoruTbl>().FirstOrDefault(s => s.ID == istek.SoruID);
                return depo.Hepsi<AnketKullaniciCevapTbl>().Where(c => c.SoruID == istek.SoruID).Select(c =>
                {
                    c.AdSoyad = kisiler.FirstOrDefault(k => k.ID == c.KullaniciID)?.AdSoyad ?? "";
                    c.Soru = soru?.Soru;
                    c.KullaniciCevap ??= "";
                    return c;
                }).ToList();
            });
            Post<AnketSoruSecenekTbl>(app, "SecenekliIsaretlenmeYuzdeleri", istek =>
            {
                var cevaplar = depo.Hepsi<AnketKullaniciCevapTbl>().Where(c => c.SoruID == istek.AnketSoruID).ToList();
                return depo.Hepsi<AnketSoruSecenekTbl>().Where(s => s.AnketSoruID == istek.AnketSoruID).OrderBy(s => s.SecenekSira).Select(s =>
                {
                    s.IsaretlenmeYuzdesi = cevaplar.Count == 0 ? 0 : Math.Round(100m * cevaplar.Count(c => c.SecilenSecenekID == s.ID) / cevaplar.Count, 2);
                    return s;
                }).ToList();
            });
            Post<AnketKullaniciCevapTbl>(app, "SecenekliKullanicilar", istek =>
            {
                var secenler = depo.Hepsi<AnketKullaniciCevapTbl>().Where(c => c.SecilenSecenekID == istek.SecilenSecenekID).Select(c => c.KullaniciID).ToHashSet();
                return depo.Hepsi<KisiTbl>().Where(k => secenler.Contains(k.ID)).ToList();
            });

            // Notifications and partner places
            Post<BildirimTbl>(app, "BildirimKayit", b =>
            {
                b.EklenmeTarihi = DateTime.Now;
                return depo.Ekle(b) != null;
            });
            Get(app, "BildirimListesi", () => depo.Hepsi<BildirimTbl>());
            Post<AnlasmaliYerTbl>(app, "AnlasmaliYerKayit", y => y.ID == 0 ? depo.Ekle(y) != null : depo.Guncelle(y));
            Get(app, "AnlasmaliYerListesi", () => depo.Hepsi<AnlasmaliYerTbl>());
            Post<AnlasmaliYerTbl>(app, "AnlasmaliYerGetir", y => depo.Hepsi<AnlasmaliYerTbl>().FirstOrDefault(x => x.ID == y.ID));
            Post<AnlasmaliYerTbl>(app, "AnlasmaliYerSil", y => depo.Sil<AnlasmaliYerTbl>(y.ID));
        }
    }
}
