/*
 * Registers a new person or edits an existing one on one Xamarin.Forms page, chosen by
 * kullanici_id: zero means a new record, and any other value makes OnAppearing load that record.
 * The form fields bind to a KisiTbl held in BindingContext, and the save handler reads that same
 * object back, so bound edits reach Methods.KullaniciKayit directly. eski_telefon keeps the loaded
 * phone number so the duplicate-phone check runs only when the number has changed. Callers must
 * set kullanici_id before the page appears.
 */
using System;
using MaasHesaplama.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MaasHesaplama.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmKayitOl : ContentPage
    {
        /// <summary>
        /// Zero selects registration mode; any other value is the ID of the record to edit.
        /// </summary>
        public int kullanici_id;
        private string eski_telefon = "";

        public FrmKayitOl()
        {
            InitializeComponent();
            BindingContext = new KisiTbl { DogumTarihi = DateTime.Now };
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Whether the birth date field shows is decided by Methods.DogumTarihiGoster each time
            // the page appears.
            SfDogumTarihi.IsVisible = await Methods.DogumTarihiGoster();

            if (kullanici_id != 0)
            {
                var result = await Methods.KullaniciGetirID(new KisiTbl { ID = kullanici_id });
                eski_telefon = result.Telefon;
                BindingContext = result;
                ImgLogo.IsVisible = false;
                // KurumNo is 1-based while the picker index is 0-based, so KurumNo 3 selects index
                // 2; the save handler adds the 1 back.
                cmbKurum.SelectedIndex = result.KurumNo - 1;
                chkYonetici.IsChecked = result.Yetkili;
                chkYonetici.IsVisible = true;
                BtnKayitOl.Text = "Güncelle";
                SfKayitKodu.IsVisible = true;
            }
            else
            {
                chkYonetici.IsVisible = false;
                SfKayitKodu.IsVisible = false;
            }
        }

        async void KayitOl_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtTelefon.Text))
            {
                Methods.UyariMesaji("Telefon numaranızı giriniz.");
                return;
            }

            KisiTbl kullanici = (KisiTbl)BindingContext;
            if (cmbKurum.SelectedIndex < 0)
            {
                Methods.UyariMesaji("Kurum Seçiniz.");
                return;
            }

            // For a new record eski_telefon is empty, so any entered number is checked; in edit
            // mode, an unchanged number skips the check so the person's own record is not reported
            // as a duplicate.
            if (eski_telefon != TxtTelefon.Text.Trim())
            {
                if (await Methods.KullaniciTelefonKontrol(new KisiTbl { Telefon = TxtTelefon.Text.Trim() }))
                {
                    Methods.UyariMesaji("Bu telefon numarasına ait kayıt vardır.");
                    return;
                }
            }
            //Kurum No
            kullanici.KurumNo = cmbKurum.SelectedIndex + 1;
            var yazildi = await Methods.KullaniciKayit(kullanici);
            if (yazildi)
            {
                if (kullanici_id == 0)
                {
                    Methods.BasariliMesaji("Kaydınız başarılı");
                    var kodgonderildi = await Methods.CebeKodGonder(new KisiTbl { Telefon = kullanici.Telefon });
                    // If the code is not sent, the page stays open even though the record was
                    // saved.
                    if (kodgonderildi)
                    {
                        Methods.BasariliMesaji("Cep telefonunuza kayıt kodunuz gönderilmiştir.");
                        Methods.girisYapanKisi.Telefon = kullanici.Telefon;
                        await Navigation.PopAsync();
                    }
                    else
                    {
                        Methods.HataMesaji("Kayıt kodu gönderilemedi. Giriş ekranından kodu tekrar isteyiniz.");
                    }
                }
                else
                {
                    Methods.BasariliMesaji("Güncelleme işlemi yapılmıştır.");
                    await Navigation.PopAsync();
                }
            }
            else
            {
                Methods.HataMesaji("Tekrar deneyiniz.");
            }
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
