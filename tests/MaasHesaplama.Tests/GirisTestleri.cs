/*
 * Tests starting the app, registration, sign-in, resending the code, the main menu and deleting
 * one's account. Each test drives the app through Ortam and checks the page name, screen text and
 * output. Ortam.SonKod supplies the last code sent to a phone. Ortam.Sunucusuz runs a step while
 * the server cannot be reached.
 */
using System.Linq;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>The start, registration, sign-in, the code sent again, the main menu, deleting one's account.</summary>
    public class GirisTestleri
    {
        [Fact]
        public void Acilis_KayitliKullaniciAnasayfayaGecerRoluSunucudanYenilenir()
        {
            var yonetici = Ortam.Kullanici(1, yetkili: true);
            // The stored copy is marked non-administrator while the server record is an
            // administrator. Seeing Ayarlar therefore shows the role was refreshed from the
            // server.
            yonetici.Yetkili = false;
            var cihaz = Ortam.Baslat(yonetici);
            Assert.Equal("FrmAnasayfa", cihaz.Sayfa);
            Assert.Contains("\"Ayarlar\"", cihaz.Ekran);
            yonetici.Yetkili = true;
            // With the server unreachable, the stored copy, now marked administrator, is expected
            // to decide the menu.
            Ortam.Sunucusuz(() => Assert.Contains("\"Ayarlar\"", Ortam.Baslat(yonetici).Ekran));

            // With no stored user, start-up must land on the sign-in page.
            Assert.Equal("FrmGiris", Ortam.Baslat().Sayfa);
        }

        [Fact]
        public void KayitOl_KurumAdTelefonEpostaDogumTarihiKaydedilirKodSmsIleGider()
        {
            var telefon = Ortam.YeniTelefon();
            var cihaz = Ortam.Baslat().Dokun("Kayıt Ol");
            Assert.Equal("FrmKayitOl", cihaz.Sayfa);
            // Picker index 3 is expected to store institution 4. The birth date is typed as
            // year-month-day.
            cihaz.Sec("Kurum Seçiniz", 3).Yaz("Ad Soyad", "Ayşe Yılmaz").Yaz("Telefon", telefon)
                .Yaz("Doğum Tarihi", "1985-04-03").Yaz("Email", "ayse@example.com").Dokun("Kayıt Ol");

            Assert.Contains("Cep telefonunuza kayıt kodunuz gönderilmiştir.", cihaz.Cikti);
            Assert.Equal("FrmGiris", cihaz.Sayfa);
            // The record is fetched with the phone and the code just sent, which also proves the
            // code was sent.
            var kisi = Methods.KullaniciGetir(new KisiTbl { Telefon = telefon, KayitKodu = Ortam.SonKod(telefon) }).Result;
            Assert.Equal(("Ayşe Yılmaz", 4, "ayse@example.com", 1985), (kisi.AdSoyad, kisi.KurumNo, kisi.Email, kisi.DogumTarihi.Year));
        }

        [Fact]
        public void KayitOl_BosTelefonKurumsuzVeKayitliTelefonReddedilir()
        {
            var kayitli = Ortam.Kullanici(1);
            // Checks run in order: an empty phone first, then a missing institution, then a phone
            // already registered. Each refusal keeps the page on FrmKayitOl.
            var cihaz = Ortam.Baslat().Dokun("Kayıt Ol").Dokun("Kayıt Ol");
            Assert.Contains("Telefon numaranızı giriniz.", cihaz.Cikti);
            cihaz.Yaz("Telefon", Ortam.YeniTelefon()).Dokun("Kayıt Ol");
            Assert.Contains("Kurum Seçiniz.", cihaz.Cikti);
            cihaz.Sec("Kurum Seçiniz", 0).Yaz("Telefon", kayitli.Telefon).Dokun("Kayıt Ol");
            Assert.Contains("Bu telefon numarasına ait kayıt vardır.", cihaz.Cikti);
            Assert.Equal("FrmKayitOl", cihaz.Sayfa);
            // With the server unreachable, the asserted behaviour is only that the retry message
            // does not appear.
            Ortam.Sunucusuz(() => cihaz.Yaz("Telefon", Ortam.YeniTelefon()).Dokun("Kayıt Ol"));
            Assert.DoesNotContain("Tekrar deneyiniz.", cihaz.Cikti);
        }

        [Fact]
        public void GirisYap_TelefonVeKodIleAnasayfayaGecerVeKullaniciSaklanir()
        {
            var kisi = Ortam.Kullanici(2);
            var cihaz = Ortam.Baslat();
            cihaz.Yaz("Telefon", kisi.Telefon).Yaz("Cebinize Gelen Kodu Giriniz", kisi.KayitKodu).Dokun("Giriş Yap");
            Assert.Equal("FrmAnasayfa", cihaz.Sayfa);
            // After sign-in, the local database must hold exactly this one user.
            Assert.Equal(kisi.ID, Methods.Database.GetKisiTblsAsync().Result.Single().ID);
        }

        [Fact]
        public void GirisYap_BosAlanVeYanlisKodReddedilir()
        {
            var kisi = Ortam.Kullanici(2);
            var cihaz = Ortam.Baslat().Yaz("Telefon", kisi.Telefon).Dokun("Giriş Yap");
            Assert.Contains("Telefon numaranızı ve kayıt kodunuzu giriniz.", cihaz.Cikti);
            // Picks a code sure to differ from the real one: 222222 if the real code is 111111,
            // otherwise 111111.
            cihaz.Yaz("Cebinize Gelen Kodu Giriniz", kisi.KayitKodu == "111111" ? "222222" : "111111").Dokun("Giriş Yap");
            Assert.Contains("Girdiğiniz bilgileri kontrol ediniz.", cihaz.Cikti);
            Assert.Equal("FrmGiris", cihaz.Sayfa);
            Ortam.Sunucusuz(() => cihaz.Dokun("Giriş Yap"));
            Assert.Contains("Sunucuya bağlanılamadı.", cihaz.Cikti);
            // None of the failed attempts may leave a user in the local database.
            Assert.Empty(Methods.Database.GetKisiTblsAsync().Result);
        }

        [Fact]
        public void KoduTekrarGonder_YeniKodSmsIleGelirBilinmeyenTelefonReddedilir()
        {
            var kisi = Ortam.Kullanici(3);
            var cihaz = Ortam.Baslat().Yaz("Telefon", kisi.Telefon).Dokun("Kodu Tekrar Gönder");
            Assert.Contains("Yeni kod telefonunuza gönderildi.", cihaz.Cikti);
            var yeniKod = Ortam.SonKod(kisi.Telefon);
            // The server must now accept the resent code.
            Assert.True(Methods.KullaniciTelefonSifreKontrol(new KisiTbl { Telefon = kisi.Telefon, KayitKodu = yeniKod }).Result);

            cihaz.Yaz("Telefon", Ortam.YeniTelefon()).Dokun("Kodu Tekrar Gönder");
            Assert.Contains("Telefon numaranızı kontrol ediniz.", cihaz.Cikti);
        }

        [Fact]
        public void Anasayfa_MenuRoleGoreTelefonNumarasiAranir()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1));
            // A plain member gets 8 menu items, counted as lines beginning with two spaces and "-
            // öğe", and no Kişi Listesi.
            Assert.Equal(8, cihaz.Ekran.Split('\n').Count(l => l.StartsWith("  - öğe")));
            Assert.DoesNotContain("\"Kişi Listesi\"", cihaz.Ekran);
            cihaz.Dokun("Tel: 0 555 000 00 00");
            Assert.Contains("ARANIYOR: 0 555 000 00 00", cihaz.Cikti);

            var yonetici = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true));
            // An administrator gets 13 items, Kişi Listesi among them.
            Assert.Equal(13, yonetici.Ekran.Split('\n').Count(l => l.StartsWith("  - öğe")));
            yonetici.Dokun("Kişi Listesi");
            Assert.Equal("FrmKullaniciListesi", yonetici.Sayfa);
        }

        [Fact]
        public void HesabiSil_OnaydanSonraSilinirVeGiriseDoner()
        {
            var kisi = Ortam.Kullanici(5);
            // Declining the prompt must keep the account.
            var cihaz = Ortam.Baslat(kisi).Dokun("Hesabı Sil").Cevapla(false);
            Assert.True(Methods.KullaniciTelefonKontrol(kisi).Result);
            cihaz.Dokun("Hesabı Sil").Cevapla(true);
            Assert.Equal("FrmGiris", cihaz.Sayfa);
            Assert.False(Methods.KullaniciTelefonKontrol(kisi).Result);

            // A fresh launch with a new MainActivity must also land on sign-in, so no stored user
            // survives the deletion.
            var yeniden = new Cihaz();
            yeniden.Telefon.Baslat(new MaasHesaplama.Droid.MainActivity());
            Assert.Equal("FrmGiris", yeniden.Sayfa);
        }
    }
}
