/*
 * A login page. Each time it appears it binds to Methods.girisYapanKisi. GirisYap_Click requires
 * both TxtTelefon and TxtKayitKodu, checks them with Methods.KullaniciTelefonSifreKontrol, fetches
 * the matching KisiTbl, saves it through Methods.Database, stores it as girisYapanKisi and then
 * replaces the app's main page. KodGonder validates the phone alone and asks Methods.CebeKodGonder
 * for a new code. KayitOl_Click pushes FrmKayitOl.
 */
using MaasHesaplama.Forms.Menu;
using MaasHesaplama.Models;
using Syncfusion.XForms.TextInputLayout;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmGiris : ContentPage
    {
        public FrmGiris()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Rebinding here rather than in the constructor lets the page reflect girisYapanKisi
            // again whenever a pushed page is popped back to it.
            BindingContext = Methods.girisYapanKisi;
        }

        private async void KayitOl_Click(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new FrmKayitOl());
        }

        private async void GirisYap_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtTelefon.Text) || string.IsNullOrWhiteSpace(TxtKayitKodu.Text))
            {
                Methods.UyariMesaji("Telefon numaranızı ve kayıt kodunuzu giriniz.");
                return;
            }

            // The check sends the code exactly as typed, while the fetch below trims it.
            if (!await Methods.KullaniciTelefonSifreKontrol(new KisiTbl { Telefon = TxtTelefon.Text, KayitKodu = TxtKayitKodu.Text }))
            {
                Methods.UyariMesaji("Girdiğiniz bilgileri kontrol ediniz.");
                return;
            }

            KisiTbl kisiGetir = await Methods.KullaniciGetir(new KisiTbl { Telefon = TxtTelefon.Text, KayitKodu = TxtKayitKodu.Text.Trim() });
            // The fetched record's code is trimmed again, so the saved and shared copy carries no
            // surrounding whitespace.
            kisiGetir.KayitKodu = kisiGetir.KayitKodu.Trim();

            int kayit = await Methods.Database.SaveKisiTblAsync(kisiGetir);
            // girisYapanKisi is set even when the save reports zero rows. In that case the user
            // simply stays on this page.
            Methods.girisYapanKisi = kisiGetir;

            if (kayit > 0)
            {
                // Replacing MainPage discards the current navigation stack, so back navigation
                // cannot return to the login page.
                Application.Current.MainPage = new NavigationPage(new FrmAnasayfa());
            }
        }

        private async void KodGonder(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TxtTelefon.Text))
            {
                Methods.UyariMesaji("Telefon numaranızı giriniz.");
                return;
            }
            if (!await Methods.KullaniciTelefonKontrol(new KisiTbl { Telefon = TxtTelefon.Text.Trim() }))
            {
                Methods.HataMesaji("Telefon numaranızı kontrol ediniz.");
                return;
            }
            if(await Methods.CebeKodGonder(new KisiTbl { Telefon = TxtTelefon.Text }))
            {
                Methods.BasariliMesaji("Yeni kod telefonunuza gönderildi.");
            }
            else
            {
                Methods.HataMesaji("Tekrar deneyiniz.");
            }
        }
    }
}
