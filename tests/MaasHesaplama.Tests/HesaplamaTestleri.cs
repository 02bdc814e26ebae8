using System;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>Jobs 6-12: the salary menu and each institution's salary, gross to net and net to gross.</summary>
    public class HesaplamaTestleri
    {
        static Cihaz Hesaplamalar(int kurumNo, bool yetkili = false) => Ortam.Baslat(Ortam.Kullanici(kurumNo, yetkili)).Dokun("Maaş Hesaplama");

        [Fact]
        public void Is06_MaasMenusu_KullaniciKendiKurumunuYoneticiHepsiniGorur()
        {
            var cihaz = Hesaplamalar(4);
            Assert.Contains("\"GDZ\"", cihaz.Ekran);
            Assert.Contains("\"NETTEN BRÜTE\"", cihaz.Ekran);
            foreach (var diger in new[] { "\"SELNENO\"", "\"ADM-Ö\"", "\"ADM-S\"", "\"SLM BİRLİĞİ\"" })
                Assert.DoesNotContain(diger, cihaz.Ekran);

            var yonetici = Hesaplamalar(4, yetkili: true);
            foreach (var kurum in new[] { "\"SELNENO\"", "\"ADM-Ö\"", "\"ADM-S\"", "\"GDZ\"", "\"SLM BİRLİĞİ\"" })
                Assert.Contains(kurum, yonetici.Ekran);
        }

        static Cihaz Evralix(bool muafiyet)
        {
            var cihaz = Hesaplamalar(1).Dokun("SELNENO");
            if (!muafiyet) cihaz.Dokun("Vergi Muafiyet YOK");
            return cihaz.Sec("Hesaplama ayı seçiniz", 0).Yaz("Yevmiye", "2000").Yaz("Çalışma Gün", "30").Dokun("Hesapla");
        }

        [Fact]
        public void Is07_Evralix_AySecilipHesaplaninceSonucGelir()
        {
            var cihaz = Evralix(muafiyet: true);
            Assert.Equal(2000m, Methods.hesap.Yevmiye);
            Assert.Equal("FrmSonuc", cihaz.Sayfa);
            Assert.Equal(60000m, cihaz.Sayi("Normal Çlş"));
            Assert.Equal(Math.Round(Methods.hesap.NetEleGecen, 2), cihaz.Sayi("Net Ele Geçen"));
        }

        [Fact]
        public void Is07_Evralix_AySecilmedenHesaplanmaz()
        {
            var cihaz = Hesaplamalar(1).Dokun("SELNENO").Yaz("Yevmiye", "2000").Dokun("Hesapla");
            Assert.Contains("Hesaplama yapılması için ay seçiniz.", cihaz.Cikti);
            Assert.Equal("FrmHesaplama", cihaz.Sayfa);
        }

        [Fact]
        public void Is07_Evralix_VergiMuafiyetiAyinTutariKadarGelirVergisiniDusurur()
        {
            var muafiyetsiz = Evralix(muafiyet: false).Sayi("Gelir Vergisi");
            var muafiyetli = Evralix(muafiyet: true).Sayi("Gelir Vergisi");
            Assert.Equal(Methods.Ayar().Result.ocak, muafiyetsiz - muafiyetli);
        }

        [Theory]
        [InlineData(2, "ADM-Ö", "FrmAdmSonuc", 3)]
        [InlineData(3, "ADM-S", "FrmAdmSonuc", 3)]
        [InlineData(4, "GDZ", "FrmGdzSonuc", 4)]
        public void Is08_09_10_AdmVeGdz_HesaplaninceSonucGelir(int kurumNo, string kurum, string sonucSayfasi, int ay)
        {
            var cihaz = Hesaplamalar(kurumNo).Dokun(kurum).Sec("Hesaplama ayı seçiniz", ay)
                .Yaz("Yevmiye", "600").Yaz("Çalışma Gün", "22").Dokun("Hesapla");
            Assert.Equal(sonucSayfasi, cihaz.Sayfa);
            Assert.Equal(13200m, cihaz.Sayi("Normal Çlş"));
            Assert.True(cihaz.Sayi("Brüt Toplam") >= 13200m);
        }

        [Fact]
        public void Is11_Slm_HesaplaninceSonucGelir()
        {
            var cihaz = Hesaplamalar(5).Dokun("SLM BİRLİĞİ").Sec("Hesaplama ayı seçiniz", 0)
                .Yaz("Yevmiye", "600").Yaz("Gün Sayısı", "22").Dokun("Hesapla");
            Assert.Equal("FrmSlmSonuc", cihaz.Sayfa);
            Assert.Equal(13200m, cihaz.Sayi("Normal Çalışma"));
        }

        [Fact]
        public void Is12_NettenBrute_BulunanBrutTekrarNeteCevrilinceAyniNetGelir()
        {
            var cihaz = Hesaplamalar(1).Dokun("NETTEN BRÜTE").Yaz("Vergi Matrahı", "150000").Yaz("Net Ücret", "20000")
                .Dokun("Netten Brüte Hesaplama");
            var brut = cihaz.Sayi("Hesaplanan Ücret");
            Assert.True(brut > 20000m);
            cihaz.Yaz("Brüt Ücret", brut.ToString(System.Globalization.CultureInfo.CurrentCulture)).Dokun("Brütten Nete Hesaplama");
            Assert.InRange(cihaz.Sayi("Hesaplanan Ücret"), 19999.99m, 20000.01m);
        }
    }
}
