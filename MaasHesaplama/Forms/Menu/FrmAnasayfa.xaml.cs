/*
 * Home page that lists the menu entries flagged for display and routes taps to other pages by the
 * tapped element's ClassId. Tapping a label opens the phone dialer with the number stored in that
 * label, and shows a warning if dialing throws. Menu code "13" deletes the signed-in account. It
 * asks for confirmation, calls a remote delete, then removes the local record and replaces the
 * app's main page with a fresh login stack.
 */
using MaasHesaplama.Forms.AnlasmaliYer;
using MaasHesaplama.Forms.Anket;
using MaasHesaplama.Forms.Ayarlar;
using MaasHesaplama.Forms.Hesaplamalar;
using MaasHesaplama.Forms.Puantaj;
using MaasHesaplama.Forms.Uye;
using MaasHesaplama.Models;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnasayfa : ContentPage
    {
        public FrmAnasayfa()
        {
            InitializeComponent();
            // Only entries whose MenuGoster is true are bound. The Where query is lazy and runs
            // when the list enumerates it.
            listMenuler.ItemsSource = MenuTbl.Liste().Where(x => x.MenuGoster == true);
        }

        private void Ara_Click(object sender, EventArgs e)
        {
            // The number to dial comes from the tapped label's ClassId, not from its visible text.
            PlacePhoneCall((sender as Label).ClassId);

        }

        public void PlacePhoneCall(string number)
        {
            try
            {
                // Any exception the dialer throws is caught and its message is shown to the user
                // as a warning.
                PhoneDialer.Open(number);
            }
            catch (Exception ex)
            {
                Methods.UyariMesaji(ex.Message);
            }
        }

        private async void Menuler(object sender, EventArgs e)
        {
            // ClassId values "1" through "13" each open one page or action. Any other value falls
            // to default and does nothing.
            switch ((sender as Grid).ClassId)
            {
                case "1":
                    await Navigation.PushAsync(new FrmMaasHesaplama());
                    break;
                case "2":
                    await Navigation.PushAsync(new FrmPuantajMenu());
                    break;
                case "3":
                    await Navigation.PushAsync(new FrmYapilanAnketler());
                    break;
                case "4":
                    await Navigation.PushAsync(new FrmBildirimListesi());
                    break;
                case "5":
                    await Navigation.PushAsync(new FrmHakkimizda());
                    break;
                case "6":
                    await Navigation.PushAsync(new FrmAyarMenu());
                    break;
                case "7":
                    await Navigation.PushAsync(new FrmAnketMenu());
                    break;
                case "8":
                    await Navigation.PushAsync(new FrmAnlasmaliYerListesi());
                    break;
                case "9":
                    await Navigation.PushAsync(new FrmKullaniciAnketListesi());
                    break;
                case "10":
                    await Navigation.PushAsync(new FrmGorusOneri());
                    break;
                case "11":
                    await Navigation.PushAsync(new FrmAnlasmaliYerMenu());
                    break;
                case "12":
                    await Navigation.PushAsync(new FrmKullaniciListesi());
                    break;
                case "13":

                    bool answer = await DisplayAlert("Uyarı", "Hesabı silmek istediğinize emin misiniz?", "Evet", "Hayır");
                    // Answering "Hayır" returns before any deletion is attempted.
                    if (!answer) return;
                    bool value = await Methods.KisiSil(new KisiTbl() { ID = Methods.girisYapanKisi.ID });
                    // The local record is deleted only when the remote delete reports true.
                    // Otherwise the user stays signed in and is asked to try again.
                    if (value)
                    {
                        await Methods.Database.DeleteKisiTblAsync(Methods.girisYapanKisi);
                        Methods.BasariliMesaji("Hesabınız silinmiştir.");
                        // A new NavigationPage as MainPage drops the whole back stack, so no page
                        // of the deleted account can be reached with Back.
                        Application.Current.MainPage = new NavigationPage(new FrmGiris());
                    }
                    else
                    {
                        Methods.HataMesaji("Tekrar deneyiniz.");
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
