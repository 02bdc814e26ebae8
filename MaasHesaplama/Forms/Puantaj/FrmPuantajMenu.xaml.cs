/*
 * Shows a menu page that pushes one of two pages when a Frame is tapped, hiding the main stack
 * behind a busy indicator until the push finishes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Puantaj
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmPuantajMenu : ContentPage
    {
        public FrmPuantajMenu()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the indicator and AnaStack to opposite visibility, so only one of them shows at a
        /// time.
        /// </summary>
        private void ActivityYukleniyor(bool durum)
        {
            uploadIndicator.EnableAnimation = durum;
            uploadIndicator.IsBusy = durum;
            uploadIndicator.IsEnabled = durum;
            uploadIndicator.IsVisible = durum;

            AnaStack.IsVisible = !durum;
        }
        private async void SayfaGetir(object sender, EventArgs e)
        {
            ActivityYukleniyor(true);
            // The tapped Frame's ClassId selects the page, and any other ClassId pushes nothing.
            switch ((sender as Frame).ClassId)
            {
                case "1":
                    // Resets the shared secilenId to 0 before FrmPuantaj opens.
                    Models.Methods.secilenId = 0;
                   await Navigation.PushAsync(new FrmPuantaj());
                    break;
                case "2":
                   await Navigation.PushAsync(new FrmPuantajGetir());
                    break;
            }
            // Runs only after the awaited push completes, restoring the menu.
            ActivityYukleniyor(false);
        }
        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
