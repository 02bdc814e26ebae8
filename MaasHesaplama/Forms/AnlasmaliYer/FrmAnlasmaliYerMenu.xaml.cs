/*
 * Menu page whose tappable frames push one of two pages according to their ClassId, hiding the
 * main stack behind a busy indicator until the push completes; a back handler pops this page.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.AnlasmaliYer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnlasmaliYerMenu : ContentPage
    {
        // Yapıcı (Constructor) Metod
        public FrmAnlasmaliYerMenu()
        {
            InitializeComponent();
        }

        // Aktivite Yükleniyor
        private void ActivityYukleniyor(bool durum)
        {
            // One flag drives both states: true shows the spinner and hides AnaStack, false
            // reverses it.
            uploadIndicator.EnableAnimation = durum; // Dönen efekt açılır/kapatılır
            uploadIndicator.IsBusy = durum; // Dönen efekt meşgul mü?
            uploadIndicator.IsEnabled = durum;
            uploadIndicator.IsVisible = durum;
            AnaStack.IsVisible = !durum;
        }

        #region ### Olaylar ###

        // Sayfa Getir
        async void SayfaGetir(object sender, EventArgs e)
        {
            ActivityYukleniyor(true);

            // Only ClassId "1" and "2" navigate; any other id just toggles the indicator on and
            // off.
            switch ((sender as Frame).ClassId)
            {
                case "1":
                    // The shared selection is cleared to 0 on this route only; the list route
                    // leaves it unchanged.
                    Models.Methods.secilenId = 0;
                    await Navigation.PushAsync(new FrmAnlasmaliYer());
                    break;
                case "2":
                    await Navigation.PushAsync(new FrmAnlasmaliYerListesi());
                    break;
            }

            // This runs after the awaited push finishes.
            ActivityYukleniyor(false);
        }

        // Geri
        async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        #endregion
    }
}
