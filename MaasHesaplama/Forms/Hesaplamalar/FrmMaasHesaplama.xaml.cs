/*
 * Shows the signed-in user's salary-calculation tiles and opens the calculation page a tapped tile
 * points to. When the page appears, a user flagged Yetkili sees all five institution tiles; anyone
 * else sees only the tile that matches their KurumNo. A tapped tile's ClassId selects which page
 * to push. A busy indicator replaces the main stack while that push is awaited.
 */
using MaasHesaplama;
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmMaasHesaplama : ContentPage
    {
        public FrmMaasHesaplama()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Authorized users get every tile and skip the per-institution switch; this method
            // only ever sets tiles visible, never hides them.
            if (Methods.girisYapanKisi.Yetkili)
            {
                FrmEvralix.IsVisible = true;
                FrmAdmO.IsVisible = true;
                FrmAdmS.IsVisible = true;
                FrmGdz.IsVisible = true;
                FrmSlm.IsVisible = true;
                return;
            }

            // KurumNo values 1 to 5 each reveal exactly one tile; any other value reveals none
            // here.
            switch (Methods.girisYapanKisi.KurumNo)
            {
                case 1:
                    {
                        FrmEvralix.IsVisible = true;
                        break;
                    }
                case 2:
                    {
                        FrmAdmO.IsVisible = true;
                        break;
                    }
                case 3:
                    {
                        FrmAdmS.IsVisible = true;
                        break;
                    }
                case 4:
                    {
                        FrmGdz.IsVisible = true;
                        break;
                    }
                case 5:
                    {
                        FrmSlm.IsVisible = true;
                        break;
                    }
                default:
                    return;
            }
        }
        /// <summary>
        /// Shows the indicator and hides the main stack together, so while durum is true only the
        /// spinner is on screen.
        /// </summary>
        private void ActivityYukleniyor(bool durum)
        {
            uploadIndicator.EnableAnimation = durum;
            uploadIndicator.IsBusy = durum;
            uploadIndicator.IsEnabled = durum;
            uploadIndicator.IsVisible = durum;
            AnaStack.IsVisible = !durum;
        }
        private async void Hesaplamalar(object sender, EventArgs e)
        {
            ActivityYukleniyor(true);
            // The handler expects sender to be a Frame whose ClassId names the target page; an
            // unmatched ClassId pushes nothing.
            var frame = sender as Frame;

            switch (frame.ClassId)
            {
                case "1":
                    await Navigation.PushAsync(new FrmHesaplama());
                    break;
                case "2":
                    await Navigation.PushAsync(new FrmAdmHesaplama());
                    break;
                case "3":
                    await Navigation.PushAsync(new FrmAdmHesaplamaSonrasi());
                    break;
                case "4":
                    await Navigation.PushAsync(new FrmGdzHesaplama());
                    break;
                case "5":
                    await Navigation.PushAsync(new FrmSlmHesaplama());
                    break;
                case "6":
                    await Navigation.PushAsync(new FrmNettenBrute());
                    break;
                default:
                    break;
            }
            // Runs after the awaited push finishes, so the main stack is visible again when the
            // user comes back.
            ActivityYukleniyor(false);

        }
        /// <summary>
        /// Pops this page off the navigation stack, returning to the previous page.
        /// </summary>
        async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

    }
}
