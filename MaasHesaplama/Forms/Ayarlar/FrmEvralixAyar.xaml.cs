/*
 * Settings page that loads the settings record into the binding context each time it appears,
 * saves it back on button press with a success or warning message, and turns commas typed into
 * entries into dots.
 */
using MaasHesaplama.Models;

using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Ayarlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmEvralixAyar : ContentPage
    {
        public FrmEvralixAyar()
        {
            InitializeComponent();
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Fetched again on every appearance, so edits left unsaved are replaced when the user
            // returns to the page.
            this.BindingContext = await Methods.Ayar();
        }

        private async void Kaydet_Click(object sender, EventArgs e)
        {
            if (await Methods.AyarGuncelle(this.BindingContext as AyarTbl))
                Methods.BasariliMesaji("Ayarlar güncellendi");
            else
                Methods.UyariMesaji("Hata oluştu tekrar deneyiniz.");
        }

        /// <summary>
        /// Assigning Text raises this event again, but the second pass finds no comma and so
        /// changes nothing further.
        /// </summary>
        private void InputView_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            (sender as Entry).Text = (sender as Entry).Text.Replace(",", ".");
        }

        private async void Geri(object sender, EventArgs e)
        {
            await this.Navigation.PopAsync();
        }
    }
}
