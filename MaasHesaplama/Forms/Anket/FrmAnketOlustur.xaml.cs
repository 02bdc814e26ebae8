/*
 * Collects an institution choice and a survey duration in minutes, validates both, stores them on
 * the shared Methods.anket object, and then opens the question-preparation page.
 */
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnketOlustur : ContentPage
    {
        public FrmAnketOlustur()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Both inputs are cleared each time the page appears, so returning from the question
            // page shows an empty form.
            cmbKurum.SelectedIndex = -1;
            TxtSure.Text = "";
        }

        private async void SoruHazirla_Click(object sender, EventArgs e)
        {
            if(cmbKurum.SelectedIndex <0)
            {
                Methods.UyariMesaji("Kurumu seçiniz.");
                return;
            }
            if (string.IsNullOrWhiteSpace(TxtSure.Text) || !int.TryParse(TxtSure.Text, out int sure))
            {
                Methods.UyariMesaji("Süreyi giriniz.");
                return;
            }

            // The picker index is zero-based, so adding one gives the stored ID; for example,
            // index 0 becomes ID 1.
            Methods.anket.AnketKurumID = cmbKurum.SelectedIndex+1;
            Methods.anket.AnketSureDakika = sure;
            await Navigation.PushAsync(new FrmAnketSoruHazirla());
        }

        async private void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
