using System.Linq;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    public class GirisTestleri
    {
        [Fact]
        public void Acilis_KayitliKullaniciYoksaGirisSayfasiAcilir()
        {
            var cihaz = Ortam.Baslat();
            Assert.Equal("FrmGiris", cihaz.Sayfa);
        }

        [Fact]
        public void GirisYap_TelefonVeKodIleAnasayfayaGecerVeKullaniciSaklanir()
        {
            var kisi = Ortam.Kullanici("5551110001", 2);
            var cihaz = Ortam.Baslat();
            cihaz.Yaz("Telefon", kisi.Telefon).Yaz("Cebinize Gelen Kodu Giriniz", kisi.KayitKodu).Dokun("Giriş Yap");
            Assert.Equal("FrmAnasayfa", cihaz.Sayfa);
            Assert.Equal(kisi.ID, Methods.Database.GetKisiTblsAsync().Result.Single().ID);
        }
    }
}
