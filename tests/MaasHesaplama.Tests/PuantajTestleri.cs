/*
 * Exercises the timesheet pages on the device: entering a day, the question raised when that day
 * already has a record, and the monthly list with its totals, editing, deleting and month filter.
 * Each outcome is checked on screen and again on the server through Methods.PuantajGetir.
 */
using System;
using System.Linq;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>The timesheet.</summary>
    public class PuantajTestleri
    {
        [Fact]
        public void PuantajKaydi_KayitliGunSorulurHayirKaydiDegistirmez()
        {
            var kisi = Ortam.Kullanici(1);
            // The second element labelled Puantaj on the menu opens the entry page.
            var cihaz = Ortam.Baslat(kisi).Dokun("Puantaj").Dokun("Puantaj", 1);
            Assert.Equal("FrmPuantaj", cihaz.Sayfa);
            cihaz.Yaz("Mesai Süresi", "8").Yaz("Çalıştığı Yer", "Merkez").Dokun("KAYDET");
            Assert.Contains("Kayıt başarılı", cihaz.Cikti);
            Assert.DoesNotContain("UYARI", cihaz.Cikti);

            // Saving the same day again must ask before updating; answering no leaves the first
            // record, 8 hours at Merkez, on the server.
            cihaz.Yaz("Mesai Süresi", "10").Yaz("Çalıştığı Yer", "Şube").Dokun("KAYDET");
            Assert.Contains("Bu puantaja ait kayıt vardır. Güncellemek istiyor musunuz ?", cihaz.Cikti);
            cihaz.Cevapla(false);
            var kayit = Methods.PuantajGetir(new PuantajTbl { KullaniciID = kisi.ID }).Result.Single();
            Assert.Equal((8m, "Merkez"), (kayit.Mesai, kayit.CalistigiYer));

            // With the server out of reach, tapping KAYDET must still raise the same question,
            // making two prompt lines in the output.
            Ortam.Sunucusuz(() => cihaz.Dokun("KAYDET"));
            Assert.Equal(2, cihaz.Cikti.Split('\n').Count(l => l.Contains("Bu puantaja ait kayıt vardır.")));
        }

        [Fact]
        public void PuantajListesi_AyinToplamlariListedenAcilanGunGuncellenirVeSilinirYeniGunBosAcilir()
        {
            var kisi = Ortam.Kullanici(1);
            var gecenAy = DateTime.Now.AddMonths(-1);
            // Seeded straight through Methods: a weekend record today and one last month, so the
            // current month's list holds only the first.
            Assert.True(Methods.PuantajKayit(new PuantajTbl { KullaniciID = kisi.ID, Tarih = DateTime.Now, Mesai = 8, CalistigiYer = "Merkez", HaftaSonu = true }).Result);
            Assert.True(Methods.PuantajKayit(new PuantajTbl { KullaniciID = kisi.ID, Tarih = gecenAy, Mesai = 5, CalistigiYer = "Eski" }).Result);

            var cihaz = Ortam.Baslat(kisi).Dokun("Puantaj").Dokun("Puantaj Listesi");
            Assert.Equal("1", cihaz.Deger("Toplam Çalıştığı Yer"));
            // A trailing ".0" is removed so the hours compare the same whether shown as 8 or 8.0.
            Assert.Equal("8 saat 1 haftasonu", cihaz.Deger("Mesai").Replace(".0", ""));

            cihaz.Dokun("Merkez");
            Assert.Equal("FrmPuantaj", cihaz.Sayfa);
            // The day opened from the list is updated after confirming; the screen afterwards
            // shows no delete button.
            cihaz.Yaz("Mesai Süresi", "9").Dokun("KAYDET").Cevapla(true);
            Assert.Contains("Güncelleme başarılı", cihaz.Cikti);
            Assert.DoesNotContain("SİL", cihaz.Ekran);
            Assert.Equal(9m, Methods.PuantajGetir(new PuantajTbl { KullaniciID = kisi.ID }).Result.Single(p => p.CalistigiYer == "Merkez").Mesai);

            cihaz.Komut("back").Dokun("Merkez").Dokun("SİL").Cevapla(true);
            Assert.Contains("Silme işlemi yapıldı", cihaz.Cikti);
            Assert.Equal("Eski", Methods.PuantajGetir(new PuantajTbl { KullaniciID = kisi.ID }).Result.Single().CalistigiYer);

            // The month picker counts from zero, hence Month - 1; listing last month and editing
            // Eski to 6 hours must show 6 hours and no weekend.
            cihaz.Sec("Ay Seçiniz", gecenAy.Month - 1).Yaz("Yılı Giriniz", gecenAy.Year.ToString()).Dokun("Listele").Dokun("Eski")
                .Yaz("Mesai Süresi", "6").Dokun("KAYDET").Cevapla(true).Komut("back");
            Assert.Equal("6 saat 0 haftasonu", cihaz.Deger("Mesai").Replace(".0", ""));

            cihaz.Komut("back").Dokun("Puantaj", 1);
            // A new day opened from the menu offers no delete.
            Assert.DoesNotContain("SİL", cihaz.Ekran);
            cihaz.Yaz("Mesai Süresi", "7").Yaz("Çalıştığı Yer", "Yeni").Dokun("KAYDET");
            Assert.Contains("Kayıt başarılı", cihaz.Cikti);
            Assert.Equal(new[] { "Eski", "Yeni" }, Methods.PuantajGetir(new PuantajTbl { KullaniciID = kisi.ID }).Result.Select(p => p.CalistigiYer).OrderBy(y => y));
        }
    }
}
