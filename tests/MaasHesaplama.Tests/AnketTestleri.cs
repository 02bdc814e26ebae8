/*
 * Tests surveys end to end. Every test drives the app screen by screen through Ortam, then checks
 * the page, the screen text and what Methods reads back. The helper Anket stores a two-question
 * survey through Methods and returns the newest one: the first question is free text, the second
 * offers Evet and Hayır. Cevapla answers every row of one survey for one user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MaasHesaplama.Models;
using Xunit;

namespace MaasHesaplama.Tests
{
    /// <summary>Surveys.</summary>
    public class AnketTestleri
    {
        static AnketTbl Anket(int kurumId, int dakika = 60)
        {
            Ortam.Hazirla();
            var anket = new AnketTbl
            {
                AnketKurumID = kurumId,
                AnketSureDakika = dakika,
                AnketSorulari = new List<AnketSoruTbl>
                {
                    new AnketSoruTbl { Soru = "Nasıl buldunuz?", SecenekliSoru = false, CevapSayisi = 1 },
                    new AnketSoruTbl { Soru = "Memnun musunuz?", SecenekliSoru = true, CevapSayisi = 2, Secenekler = new List<AnketSoruSecenekTbl>
                        { new AnketSoruSecenekTbl { SecenekSira = 1, Secenek = "Evet" }, new AnketSoruSecenekTbl { SecenekSira = 2, Secenek = "Hayır" } } },
                },
            };
            Assert.True(Methods.AnketKayit(anket).Result);
            // The list is sorted here rather than trusting AnketListesi's order. Taking the
            // highest ID treats the largest ID as the newest survey.
            return Methods.AnketListesi().Result.OrderBy(a => a.ID).Last();
        }

        static void Cevapla(AnketTbl anket, KisiTbl kisi, string cevap, string secenek)
        {
            var satirlar = Methods.AnketSoruCevapListesi(new AnketSoruCevap { ID = anket.ID }).Result;
            foreach (var s in satirlar)
            {
                s.CevaplayanKullaniciID = kisi.ID;
                s.KullaniciCevap = cevap;
                // Every row of one question gets the same choice. For the option question it is
                // the row whose Secenek matches; a free-text question's only row matches through
                // !SecenekliSoru and gives its own SecenekID. With "Evet", both the Evet and the
                // Hayır rows of "Memnun musunuz?" carry the Evet option's ID.
                s.SecilenSecenekID = satirlar.First(x => x.SoruID == s.SoruID && (x.Secenek == secenek || !x.SecenekliSoru)).SecenekID;
            }
            Assert.True(Methods.AnketSoruCevapKullanici(satirlar).Result);
        }

        [Fact]
        public void AnketOlustur_KurumSureSerbestVeSecenekliSorularKaydedilir()
        {
            // The first question is free text. The second is marked as having options with Cevap
            // Sayısı 2, which is expected to open the option page FrmSoruSecenekleri.
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Anket Hazırla").Dokun("Anket Oluştur")
                .Sec("Ankete Katılacak Kurumu Seçiniz", 3).Yaz("Anketin Görünme Süresi (dakika)", "90").Dokun("Soru Hazırla")
                .Yaz("Soruyu Giriniz", "Servis yeterli mi?").Dokun("Kaydet")
                .Dokun("Sorular Seçenekli Olacak").Yaz("Cevap Sayısı", "2").Yaz("Soruyu Giriniz", "Hangi vardiya?").Dokun("Kaydet");
            Assert.Equal("FrmSoruSecenekleri", cihaz.Sayfa);
            cihaz.Yaz("1 nolu seçenek", "Gündüz").Yaz("2 nolu seçenek", "Gece").Dokun("KAYDET").Dokun("ANKETİ TAMAMLA");
            Assert.Contains("Anket oluşturuldu", cihaz.Cikti);

            var anket = Methods.AnketListesi().Result.OrderBy(a => a.ID).Last();
            // Picker index 3 is expected to store institution 4, one more than the index, and the
            // typed 90 to become the duration in minutes.
            Assert.Equal((4, 90), (anket.AnketKurumID, anket.AnketSureDakika));
            var satirlar = Methods.AnketSoruCevapListesi(new AnketSoruCevap { ID = anket.ID }).Result;
            // The free-text question gives one row with a null Secenek, which concatenates as
            // nothing and leaves the trailing space. The option question gives one row per option,
            // and both of those rows are numbered 2.
            Assert.Equal(new[] { "1 Servis yeterli mi? ", "2 Hangi vardiya? Gündüz", "2 Hangi vardiya? Gece" },
                satirlar.Select(s => s.SoruSirasi + " " + s.Soru + " " + s.Secenek));
        }

        [Fact]
        public void AnketOlustur_KurumVeSureOlmadanSorularaGecilmez()
        {
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Anket Hazırla").Dokun("Anket Oluştur")
                .Yaz("Anketin Görünme Süresi (dakika)", "30").Dokun("Soru Hazırla");
            Assert.Contains("Kurumu seçiniz.", cihaz.Cikti);
            // Picking index 0 satisfies the institution check, so clearing the duration brings up
            // the second message. The page must stay FrmAnketOlustur through both refusals.
            cihaz.Sec("Ankete Katılacak Kurumu Seçiniz", 0).Yaz("Anketin Görünme Süresi (dakika)", "").Dokun("Soru Hazırla");
            Assert.Contains("Süreyi giriniz.", cihaz.Cikti);
            Assert.Equal("FrmAnketOlustur", cihaz.Sayfa);
        }

        [Fact]
        public void AnketListesi_ListelenirVeSilinirYenilenenListeKurumAdliVeYenisiUstte()
        {
            var selneno = Anket(1);
            var gdz = Anket(4);
            var anket = Anket(2);
            var cihaz = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Anket Hazırla").Dokun("Anket Listesi");
            Assert.Equal("FrmAnketListesi", cihaz.Sayfa);
            cihaz.DokunOgede(anket.ID.ToString(), "sil").Cevapla(true);
            Assert.Contains("İşlem başarılı bir şekilde yapılmıştır.", cihaz.Cikti);
            Assert.DoesNotContain(Methods.AnketListesi().Result, a => a.ID == anket.ID);
            Assert.DoesNotContain("\"" + anket.ID + "\"", cihaz.Ekran);
            // Institution IDs are expected to be shown by name: 4 as GDZ and 1 as SELNENO.
            Assert.Contains("\"GDZ\"", cihaz.Oge(gdz.ID.ToString()));
            Assert.Contains("\"SELNENO\"", cihaz.Oge(selneno.ID.ToString()));
            // gdz was stored after selneno, so its smaller position means newer surveys are listed
            // first.
            Assert.True(cihaz.No(gdz.ID.ToString()) < cihaz.No(selneno.ID.ToString()));
        }

        [Fact]
        public void KullaniciAnketi_KurumunaVeHepsineAcikAnketleriSoruSoruCevaplar()
        {
            var kurumun = Anket(4);
            // Institution 7 is expected to reach every member, so this survey must appear for a
            // member of institution 4.
            var hepsinin = Anket(7);
            var baskasinin = Anket(2);
            // A zero-minute duration is expected to make the survey already expired, so it must
            // stay hidden, like the one for institution 2.
            var suresiGecmis = Anket(4, dakika: 0);
            var kisi = Ortam.Kullanici(4);

            var cihaz = Ortam.Baslat(kisi).Dokun("Anket");
            Assert.Equal("FrmKullaniciAnketListesi", cihaz.Sayfa);
            foreach (var a in new[] { kurumun, hepsinin }) Assert.Contains("\"" + a.ID + "\"", cihaz.Ekran);
            foreach (var a in new[] { baskasinin, suresiGecmis }) Assert.DoesNotContain("\"" + a.ID + "\"", cihaz.Ekran);

            cihaz.Dokun(kurumun.ID.ToString());
            // The position label reads current / total: here, the first of two questions.
            Assert.Equal("1 / 2", cihaz.Deger("Soru Sırası"));
            cihaz.Yaz("Cevapbınızı Giriniz", "Yeterli").Dokun("Sonraki Soru").Dokun("Hayır").Dokun("Anketi Tamamla");
            Assert.Contains("Sonuçlarınız gönderildi", cihaz.Cikti);

            var soruId = Methods.AnketSorulari(new AnketSoruTbl { AnketID = kurumun.ID }).Result.Single(s => s.SecenekliSoru == true).ID;
            // The member chose Hayır, the second option. In option order the percentages are
            // therefore 0 for Evet and 100 for Hayır.
            Assert.Equal(new[] { 0m, 100m }, Methods.SecenekliIsaretlenmeYuzdeleri(new AnketSoruSecenekTbl { AnketSoruID = soruId }).Result.Select(s => s.IsaretlenmeYuzdesi));
            // Once answered, the survey must drop out of that member's list.
            Assert.DoesNotContain(Methods.KullaniciyaGoreAnketListesi(kisi).Result, a => a.ID == kurumun.ID);
        }

        [Fact]
        public void AnketSonuclari_SerbestCevaplarYuzdelerVeSecenKullanicilarSuzulur()
        {
            var anket = Anket(7);
            // Three of the four members pick Evet and one picks Hayır, which the result page must
            // show as 75 and 25 percent. The free-text answers differ so that filtering by name
            // can be checked.
            Cevapla(anket, Ortam.Kullanici(1, adSoyad: "Ali Kaya"), "Çok iyi", "Evet");
            Cevapla(anket, Ortam.Kullanici(2, adSoyad: "Veli Demir"), "Kötü", "Evet");
            Cevapla(anket, Ortam.Kullanici(3, adSoyad: "Can Ak"), "Orta", "Hayır");
            Cevapla(anket, Ortam.Kullanici(4, adSoyad: "Ece Su"), "İyi", "Evet");
            var gdz = Anket(4);
            // This second survey checks that results list institution 4 as GDZ. Its answers belong
            // to other question IDs, so they do not change the percentages above.
            Cevapla(gdz, Ortam.Kullanici(4), "İyi", "Evet");

            var cihaz = Ortam.Baslat(Ortam.Kullanici(1, yetkili: true)).Dokun("Yapılan Anketler");
            Assert.Contains("\"TÜMÜ\"", cihaz.Oge(anket.ID.ToString()));
            Assert.Contains("\"GDZ\"", cihaz.Oge(gdz.ID.ToString()));
            cihaz.Dokun(anket.ID.ToString());
            Assert.Equal("FrmYapilanAnketSorulari", cihaz.Sayfa);
            // The query "kaya" in lower case must keep only Ali Kaya's answer, so the filter is
            // expected to ignore case.
            cihaz.Dokun("Nasıl buldunuz?").Yaz("Filtreleme alanı", "kaya");
            Assert.Contains("\"Çok iyi\"", cihaz.Ekran);
            Assert.DoesNotContain("\"Kötü\"", cihaz.Ekran);

            cihaz.Komut("back").Dokun("Memnun musunuz?");
            Assert.Equal("FrmAnketSecenekliSoruCevap", cihaz.Sayfa);
            // The pattern accepts 75, 75.0 or 75.00, so any trailing decimals in the shown
            // percentage pass.
            Assert.Matches("\"Cevap veren %75[.0]*\"", cihaz.Ekran);
            Assert.Matches("\"Cevap veren %25[.0]*\"", cihaz.Ekran);
            cihaz.Dokun("Cevap 1").Yaz("Filtreleme alanı...", "e");
            // Cevap 1 is expected to list the Evet voters: Ali Kaya, Veli Demir and Ece Su. The
            // filter "e" drops Ali Kaya, whose name has no e. Can Ak never appears because he
            // picked Hayır.
            Assert.Equal(new[] { "Veli Demir", "Ece Su" }, new[] { "Ali Kaya", "Veli Demir", "Ece Su", "Can Ak" }.Where(a => cihaz.Ekran.Contains("\"" + a + "\"")));
        }
    }
}
