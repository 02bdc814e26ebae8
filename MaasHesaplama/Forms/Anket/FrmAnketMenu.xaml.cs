/*
 * A menu page that pushes one of two pages, picked by the tapped frame's ClassId, while a busy
 * indicator replaces the content; a back handler pops the page.
 */
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnketMenu : ContentPage
    {
        public FrmAnketMenu()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the indicator and the main stack to opposite states, so only one of them shows at a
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
        private async void SayfaGetir(object sender, System.EventArgs e)
        {
            ActivityYukleniyor(true);
            Frame btn = sender as Frame;
            switch (btn.ClassId)
            {
                case "1":
                    await Navigation.PushAsync(new FrmAnketOlustur());
                    break;
                case "2":
                    await Navigation.PushAsync(new FrmAnketListesi());
                    break;
                // Any other ClassId pushes nothing, and the indicator is still switched off below.
                default:
                    break;
            }
            // Runs once the push has finished, so the content is visible again when the user comes
            // back.
            ActivityYukleniyor(false);
        }
        private async void Geri(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
