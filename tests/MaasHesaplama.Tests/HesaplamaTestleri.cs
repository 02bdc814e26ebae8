/*
 * Drives the salary screens through the device helper. Each test registers a new user for an
 * institution number, starts the app with that user and opens the salary menu. It then taps, types
 * and picks by on-screen label and reads the results back as decimals. Expected figures come
 * either from numbers traced from the inputs or from the Methods state and settings the
 * calculation filled in.
 */
using System;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>The salary menu and each institution's salary, gross to net and net to gross.</summary>
    public class HesaplamaTestleri
    {
        /// <summary>
        /// Each call registers a user with a fresh phone number, so no test sees another's record;
        /// yetkili decides whether the menu lists every institution.
        /// </summary>
        static Cihaz Hesaplamalar(int kurumNo, bool yetkili = false) => Ortam.Baslat(Ortam.Kullanici(kurumNo, yetkili)).Dokun("Maaş Hesaplama");

        [Fact]
        public void MaasMenusu_KullaniciKendiKurumunuYoneticiHepsiniGorur()
        {
            var cihaz = Hesaplamalar(4);
            // Labels are matched with their quotes, so a longer label merely containing GDZ does
            // not count; a plain user of institution 4 sees only GDZ and the net-to-gross entry.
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
            // The exemption stays as the page opens unless muafiyet is false, when the toggle is
            // tapped.
            if (!muafiyet) cihaz.Dokun("Vergi Muafiyet YOK");
            // Picks month index 0, daily wage 2000 and 30 days, so normal work is 2000 × 30 =
            // 60000.
            return cihaz.Sec("Hesaplama ayı seçiniz", 0).Yaz("Yevmiye", "2000").Yaz("Çalışma Gün", "30").Dokun("Hesapla");
        }

        [Fact]
        public void Evralix_AySecilipHesaplaninceSonucGelir()
        {
            var cihaz = Evralix(muafiyet: true);
            Assert.Equal(2000m, Methods.hesap.Yevmiye);
            Assert.Equal("FrmSonuc", cihaz.Sayfa);
            Assert.Equal(60000m, cihaz.Sayi("Normal Çlş"));
            var net = cihaz.Sayi("Net Ele Geçen");
            Assert.Equal(Math.Round(Methods.hesap.NetEleGecen, 2), net);

            // back returns to the entry page with the earlier inputs still there, since only the
            // new fields are typed.
            cihaz.Komut("back").Yaz("Vardiya 2-3", "2").Yaz("Ağır Vasıta 1-2", "1").Dokun("Hesapla");
            Assert.True(cihaz.Sayi("Vardiya") > 0 && cihaz.Sayi("Ağır Vasıta") > 0);
            // Zeroing both entries must zero those items and give back the first net exactly, so
            // nothing from the previous run is carried over.
            cihaz.Komut("back").Yaz("Vardiya 2-3", "0").Yaz("Ağır Vasıta 1-2", "0").Dokun("Hesapla");
            Assert.Equal((0m, 0m, net), (cihaz.Sayi("Vardiya"), cihaz.Sayi("Ağır Vasıta"), cihaz.Sayi("Net Ele Geçen")));
            cihaz.Komut("back").Yaz("Yol Parası", "1000").Dokun("Hesapla");
            Assert.Equal(1000m - 150m - 7.59m - 127.50m, cihaz.Sayi("Yol Parası Net"));
        }

        [Fact]
        public void Evralix_AySecilmedenHesaplanmaz()
        {
            var cihaz = Hesaplamalar(1).Dokun("SELNENO").Yaz("Yevmiye", "2000").Dokun("Hesapla");
            Assert.Contains("Hesaplama yapılması için ay seçiniz.", cihaz.Cikti);
            Assert.Equal("FrmHesaplama", cihaz.Sayfa);
        }

        [Fact]
        public void Evralix_VergiMuafiyetiAyinTutariKadarGelirVergisiniDusurur()
        {
            // Both runs use month 0 and the same inputs, so the difference in tax is what the
            // exemption removes, expected to equal the settings' ocak value.
            var muafiyetsiz = Evralix(muafiyet: false).Sayi("Gelir Vergisi");
            var muafiyetli = Evralix(muafiyet: true).Sayi("Gelir Vergisi");
            Assert.Equal(Methods.Ayar().Result.ocak, muafiyetsiz - muafiyetli);
        }

        [Theory]
        [InlineData(2, "ADM-Ö", "FrmAdmSonuc", 3)]
        [InlineData(3, "ADM-S", "FrmAdmSonuc", 3)]
        [InlineData(4, "GDZ", "FrmGdzSonuc", 4)]
        public void AdmVeGdz_HesaplaninceSonucGelir(int kurumNo, string kurum, string sonucSayfasi, int ay)
        {
            // Each row gives the institution number, menu label, expected result page and month
            // index; 600 × 22 = 13200 is expected as normal work even with one unpaid report day
            // entered.
            var cihaz = Hesaplamalar(kurumNo).Dokun(kurum).Sec("Hesaplama ayı seçiniz", ay)
                .Yaz("Yevmiye", "600").Yaz("Çalışma Gün", "22").Yaz("Ödenmeyen Rapor Gün", "1").Dokun("Hesapla");
            Assert.Equal(sonucSayfasi, cihaz.Sayfa);
            Assert.Equal(13200m, cihaz.Sayi("Normal Çlş"));
            Assert.True(cihaz.Sayi("Brüt Toplam") >= 13200m);
            // Net must equal gross total less total deductions, within one cent either way.
            Assert.InRange(cihaz.Sayi("Net Ele Geçen") - (cihaz.Sayi("Brüt Toplam") - cihaz.Sayi("Kesinti Topl.")), -0.01m, 0.01m);
        }

        [Theory]
        [InlineData(3, "ADM-S", "İş Güç. 1-2-3", "İş Güçlüğü.")]
        [InlineData(4, "GDZ", "Bölge Tazminatı 1-2-3", "Bölge Tazmt.")]
        public void AdmSVeGdz_IkinciHesaplamaOncekininTutarlariniTasimazVardiyaOranla(int kurumNo, string kurum, string secim, string tutar)
        {
            var cihaz = Hesaplamalar(kurumNo).Dokun(kurum).Sec("Hesaplama ayı seçiniz", 3).Yaz("Yevmiye", "600").Yaz("Çalışma Gün", "22")
                .Yaz("İş Güç. Gün", "5").Yaz("Vardiya 2'li", "10").Yaz(secim, "1").Dokun("Hesapla");
            // Ten two-shift days on a 600 wage give 1800, that is 10 × 180 with 180 = 0.3 × 600.
            Assert.Equal(1800m, cihaz.Sayi("Vardiya"));
            Assert.True(cihaz.Sayi(tutar) > 0 && cihaz.Sayi("İşsizlik Şahıs") > 0);
            // The second pass ticks EYT'liyim and sets the allowance choice to 0: shift pay stays
            // 1800 while the allowance and both unemployment shares must drop to 0.
            cihaz.Komut("back").Dokun("EYT'liyim").Yaz(secim, "0").Dokun("Hesapla");
            Assert.Equal((1800m, 0m, 0m, 0m), (cihaz.Sayi("Vardiya"), cihaz.Sayi(tutar), cihaz.Sayi("İşsizlik Şahıs"), cihaz.Sayi("İşsizlik İşveren")));
        }

        [Fact]
        public void Slm_HesaplaninceSonucGelir()
        {
            // The SLM page labels its day count Gün Sayısı; 600 × 22 again gives 13200.
            var cihaz = Hesaplamalar(5).Dokun("SLM BİRLİĞİ").Sec("Hesaplama ayı seçiniz", 0)
                .Yaz("Yevmiye", "600").Yaz("Gün Sayısı", "22").Dokun("Hesapla");
            Assert.Equal("FrmSlmSonuc", cihaz.Sayfa);
            Assert.Equal(13200m, cihaz.Sayi("Normal Çalışma"));
        }

        [Fact]
        public void BruttenNete_VergiKesilirBulunanNetTekrarBruteCevrilinceAyniBrutGelir()
        {
            var cihaz = Hesaplamalar(1).Dokun("NETTEN BRÜTE").Yaz("Brüt Ücret", "34970.14").Dokun("Brütten Nete Hesaplama");
            var net = cihaz.Sayi("Hesaplanan Ücret");
            Assert.Equal(25000.50m, net);
            // The net is written back in the current culture, the one Sayi parses with, so the
            // decimal separator matches; converting it back must land within a cent of 34970.14.
            cihaz.Yaz("Net Ücret", net.ToString(System.Globalization.CultureInfo.CurrentCulture)).Dokun("Netten Brüte Hesaplama");
            Assert.InRange(cihaz.Sayi("Hesaplanan Ücret"), 34970.13m, 34970.15m);
        }
    }
}
