/*
 * Settings page: whenever it appears it binds to the settings record loaded by Methods.Ayar, and
 * saving writes that same bound object back through Methods.AyarGuncelle.
 */
using MaasHesaplama;
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Ayarlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmSlmAyar : ContentPage
    {
        public FrmSlmAyar()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so returning to the page replaces any unsaved edits
            // with freshly loaded values.
            this.BindingContext = await Methods.Ayar();
        }

        private async void Kaydet_Click(object sender, EventArgs e)
        {
            // The cast expects the loaded AyarTbl; the edits made through the bindings are already
            // on this object.
            if (await Methods.AyarGuncelle((AyarTbl)BindingContext))
            {
                Methods.BasariliMesaji("Ayarlar güncellendi");
            }
            else
            {
                Methods.UyariMesaji("Hata oluştu tekrar deneyiniz.");
            }
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
