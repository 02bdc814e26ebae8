/*
 * Tests the remaining screens by driving the app through Ortam and confirming results through
 * Methods. Covered are partner places (validation, listing by province, deletion), notifications
 * delivered as commands, the about page, feedback, the six settings pages and the user list.
 * Several tests switch between an administrator and a plain member to check what each role can
 * reach.
 */
using System.Linq;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>Partner places, notifications, about, feedback, settings and the user list.</summary>
    public class DigerTestleri
    {
        [Fact]
        public void AnlasmaliYer_YoneticiEklerIleGoreListelenirSiteAcilirAranirSilinir()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Anlaşmalı Yer Ekle").Dokun("Anlaşmalı Yer Ekle")
                .Yaz("İş Yeri Adı", "Kitap Evi").Yaz("İş Yeri Web", "kitapevi.example").Yaz("İş Yeri İletişim", "02580001122")
                .Yaz("Açıklama", "Yüzde 10 indirim").Dokun("Kaydet");
            // The province is checked before the other fields, and a description made of only a
            // space counts as empty.
            Assert.Contains("İl Seçiniz.", cihaz.Cikti);
            cihaz.Sec("İl Seçiniz", 2).Yaz("Açıklama", " ").Dokun("Kaydet");
            Assert.Contains("Tüm alanları doldurunuz.", cihaz.Cikti);
            cihaz.Yaz("Açıklama", "Yüzde 10 indirim").Dokun("Kaydet");
            Assert.Contains("Kayıt eklendi", cihaz.Cikti);

            // A plain member sees no place until a province is chosen. Index 2 is the province the
            // place was saved under.
            var liste = Ortam.Baslat(Ortam.Kullanici(2)).Dokun("Anlaşmalı Yerler");
            Assert.DoesNotContain("\"Kitap Evi\"", liste.Ekran);
            liste.Sec("İl Seçiniz", 2).Dokun("kitapevi.example").Dokun("02580001122").Dokun("Kitap Evi");
            // The address was typed without a scheme, so it is expected to open as https with a
            // trailing slash.
            Assert.Contains("TARAYICI: https://kitapevi.example/", liste.Cikti);
            Assert.Contains("ARANIYOR: 02580001122", liste.Cikti);
            // For a plain member, tapping the name must leave the page on the list.
            Assert.Equal("FrmAnlasmaliYerListesi", liste.Sayfa);

            // An administrator tapping the same name is expected to open the saved record, showing
            // its description and offering Sil.
            var yonetici = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Anlaşmalı Yerler").Sec("İl Seçiniz", 2).Dokun("Kitap Evi");
            Assert.Equal("Yüzde 10 indirim", yonetici.Deger("Açıklama"));
            yonetici.Dokun("Sil").Cevapla(true);
            Assert.Contains("Silme işlemi yapıldı", yonetici.Cikti);
            Assert.DoesNotContain(Methods.AnlasmaliYerListesi().Result, y => y.IsYeriAdi == "Kitap Evi");

            // After the deletion, a second place is added from the same session to check the add
            // form still saves.
            yonetici.Komut("back").Dokun("Anlaşmalı Yer Ekle").Dokun("Anlaşmalı Yer Ekle").Sec("İl Seçiniz", 2).Yaz("İş Yeri Adı", "Çiçekçi")
                .Yaz("İş Yeri Web", "cicekci.example").Yaz("İş Yeri İletişim", "02580003344").Yaz("Açıklama", "Yüzde 5 indirim").Dokun("Kaydet");
            Assert.Contains("Kayıt eklendi", yonetici.Cikti);
            Assert.Contains(Methods.AnlasmaliYerListesi().Result, y => y.IsYeriAdi == "Çiçekçi");
        }

        [Fact]
        public void Bildirimler_AcilanBildirimSaklanirYenisiUstteListelenir()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1))
                .Komut("notify Genel Kurul|Cuma 18:00|https://sendika.example/kurul").Komut("notify Zam|Yeni zam oranları|");
            var kayit = Methods.BildirimListesi().Result.Single(b => b.Baslik == "Genel Kurul");
            Assert.Equal(("Cuma 18:00", "https://sendika.example/kurul"), (kayit.Icerik, kayit.Url));
            cihaz.Dokun("Bildirimler");
            // Zam arrived second, so it must be listed above Genel Kurul.
            Assert.True(cihaz.No("Zam") < cihaz.No("Genel Kurul"));
        }

        [Fact]
        public void Hakkimizda_WebSayfasiGosterilir()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1)).Dokun("Hakkımızda");
            Assert.Equal("FrmHakkimizda", cihaz.Sayfa);
            Assert.Matches("WebView https?://", cihaz.Ekran);
        }

        [Fact]
        public void GorusOneri_Gonderilir()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1)).Dokun("Görüş ve Öneri")
                .Yaz("Ad Soyad", "Ali Kaya").Yaz("Telefon", "5551234567").Yaz("Görüş veya Önerinizi yazınız", "Servis saatleri").Dokun("Gönder");
            Assert.Contains("Mesajınız gönderildi", cihaz.Cikti);
            // The feedback box is expected to be cleared once the message is sent.
            Assert.Equal("", cihaz.Deger("Görüş veya Önerinizi yazınız"));
        }

        [Fact]
        public void Ayarlar_HerKurumunVeAylarinAyarlariYuklenirKaydedilir()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Ayarlar");
            // Each pair names a settings page and one numeric field on it. The last page labels
            // its field Slm Kıdem, which is compared below with SlmKidem.
            var sayfalar = new[] { ("SELNENO", "evralixHzt"), ("ADM-Ö", "admoSeyyarGorev"), ("ADM-S", "admsBktz"), ("GDZ", "gdzIsGuclugu"), ("SLM-BİRLİĞİ", "slmYpr"), ("AYLAR VE GENEL AYARLAR", "Slm Kıdem") };
            var kaydedilen = new System.Collections.Generic.List<decimal>();
            foreach (var (sayfa, alan) in sayfalar)
            {
                // Reads the current value, adds 1, saves, and records the value shown after
                // saving, so the test holds whatever the starting numbers are.
                var yeni = cihaz.Dokun(sayfa).Sayi(alan) + 1;
                kaydedilen.Add(cihaz.Yaz(alan, yeni.ToString()).Dokun("Kaydet").Sayi(alan));
                cihaz.Komut("back");
            }
            Assert.Equal(6, cihaz.Cikti.Split('\n').Count(l => l.Contains("Ayarlar güncellendi")));
            // The settings are read before the server is made unreachable. The saved values are
            // then compared with this read, in the order of sayfalar.
            var ayar = Methods.Ayar().Result;
            Ortam.Sunucusuz(() => cihaz.Dokun("SELNENO"));
            Assert.Contains("Sunucuya bağlanılamadı.", cihaz.Cikti);
            Assert.Equal(kaydedilen, new[] { ayar.evralixHzt, ayar.admoSeyyarGorev, ayar.admsBktz, ayar.gdzIsGuclugu, ayar.slmYpr, ayar.SlmKidem });
        }

        [Fact]
        public void KisiListesi_SuzulurGuncellenirSilinirKendisiSilinmez()
        {
            var yonetici = Ortam.Kullanici(1, yetkili: true, adSoyad: "Yönetici Bey");
            var uye = Ortam.Kullanici(2, adSoyad: "Zeynep Deniz");
            var cihaz = Ortam.Baslat(yonetici).Dokun("Kişi Listesi").Yaz("Filtreleme alanı...", "zeynep");
            // Items are counted by their "- öğe" lines. The lower-case query must match Zeynep
            // Deniz and nothing else.
            Assert.Equal(1, cihaz.Ekran.Split('\n').Count(l => l.Contains("- öğe")));

            cihaz.Dokun("Zeynep Deniz");
            Assert.Equal("FrmKayitOl", cihaz.Sayfa);
            // Picker index 4 is expected to store institution 5, and tapping Yönetici to make the
            // member an administrator.
            cihaz.Sec("Kurum Seçiniz", 4).Dokun("Yönetici").Yaz("Kayıt Kodu", "424242").Dokun("Güncelle");
            Assert.Contains("Güncelleme işlemi yapılmıştır.", cihaz.Cikti);
            var guncel = Methods.KullaniciGetirID(new KisiTbl { ID = uye.ID }).Result;
            Assert.Equal((5, true, "424242"), (guncel.KurumNo, guncel.Yetkili, guncel.KayitKodu));

            // The administrator confirms deleting their own account, yet their phone must still be
            // registered afterwards.
            cihaz.Yaz("Filtreleme alanı...", "yönetici bey").DokunOgede("Yönetici Bey", "sil").Cevapla(true);
            Assert.True(Methods.KullaniciTelefonKontrol(yonetici).Result);
            cihaz.Yaz("Filtreleme alanı...", "zeynep").DokunOgede("Zeynep Deniz", "sil").Cevapla(true);
            Assert.Contains("Silme işlemi yapıldı", cihaz.Cikti);
            Assert.False(Methods.KullaniciTelefonKontrol(uye).Result);
        }
    }
}
