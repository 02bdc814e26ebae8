/*
 * Checks server rules that the pages depend on by calling the server through Methods: one
 * timesheet record per user and day, and data kept across a restart. It also checks that every app
 * page constructs with its named elements set.
 */
extern alias Sunucu;
using System;
using System.IO;
using System.Linq;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>Rules of the server stand-in that the pages rest on, through Methods; and every page loading.</summary>
    public class SunucuTestleri
    {
        [Fact]
        public void PuantajKayit_AyniGunKimliksizKaydedilinceIkinciKayitAcilmazGuncellenir()
        {
            var kisi = Ortam.Kullanici(1);
            var gun = new DateTime(2025, 3, 14, 9, 0, 0);
            Assert.True(Methods.PuantajKayit(new PuantajTbl { KullaniciID = kisi.ID, Tarih = gun, Mesai = 8, CalistigiYer = "Merkez" }).Result);
            // Hours differ but the date is the same, so 14:00 still finds the 09:00 record, while
            // another user ID does not; a second save without an ID replaces it, leaving one
            // record with 6 hours at Şube.
            Assert.True(Methods.PuantajVarmi(new PuantajTbl { KullaniciID = kisi.ID, Tarih = gun.AddHours(5) }).Result);
            Assert.False(Methods.PuantajVarmi(new PuantajTbl { KullaniciID = kisi.ID + 1, Tarih = gun }).Result);
            Assert.True(Methods.PuantajKayit(new PuantajTbl { KullaniciID = kisi.ID, Tarih = gun.AddHours(3), Mesai = 6, CalistigiYer = "Şube" }).Result);
            var kayit = Methods.PuantajGetir(new PuantajTbl { KullaniciID = kisi.ID }).Result.Single();
            Assert.Equal((6m, "Şube"), (kayit.Mesai, kayit.CalistigiYer));
        }

        [Fact]
        public void Sunucu_YenidenBaslayincaVerisiniKorur()
        {
            // A separate server on its own folder and free port; Methods.url is put back in
            // finally so later tests reach the shared server again.
            var klasor = Path.Combine(Path.GetTempPath(), "maashesaplama-yeniden-" + Guid.NewGuid().ToString("N"));
            var adres = "http://127.0.0.1:" + Ortam.BosPort();
            var eski = Methods.url;
            try
            {
                var sunucu = Sunucu::MaasHesaplama.Api.Sunucu.Olustur(new[] { "--urls", adres, "--VeriKlasoru", klasor });
                sunucu.StartAsync().Wait();
                Methods.url = adres + "/api/Mobil/";
                Assert.True(Methods.KullaniciKayit(new KisiTbl { Telefon = "5557654321", AdSoyad = "Kalıcı" }).Result);
                sunucu.StopAsync().Wait();
                // Restarted on the same folder, the server must still know the phone registered
                // before and list exactly one authorized user.
                sunucu = Sunucu::MaasHesaplama.Api.Sunucu.Olustur(new[] { "--urls", adres, "--VeriKlasoru", klasor });
                sunucu.StartAsync().Wait();
                Assert.True(Methods.KullaniciTelefonKontrol(new KisiTbl { Telefon = "5557654321" }).Result);
                Assert.Single(Methods.Kullanicilar(new KisiTbl()).Result, k => k.Yetkili);
                sunucu.StopAsync().Wait();
            }
            finally
            {
                Methods.url = eski;
            }
        }

        [Fact]
        public void Sayfalar_FrmMenuDisindaHepsiYuklenirAdlanmisAlanlariDolar()
        {
            var cihaz = Ortam.Baslat();
            // Every Page subclass in the app assembly except FrmMenu, expected to number 44.
            var sayfalar = typeof(App).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Xamarin.Forms.Page)) && t.Name != "FrmMenu").ToList();
            Assert.Equal(44, sayfalar.Count);
            foreach (var tip in sayfalar)
            {
                // The first constructor gets true for each parameter; each non-public instance
                // field of an Element type must then be set, and a failure names the page and
                // field.
                var sayfa = tip.GetConstructors()[0].Invoke(tip.GetConstructors()[0].GetParameters().Select(p => (object)true).ToArray());
                foreach (var alan in tip.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Where(f => typeof(Xamarin.Forms.Element).IsAssignableFrom(f.FieldType)))
                    Assert.True(alan.GetValue(sayfa) != null, tip.Name + "." + alan.Name);
            }
        }
    }
}
