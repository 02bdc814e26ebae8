/*
 * Settings page that reloads its binding context from Methods.Ayar whenever it appears and, on
 * save, passes the edited object to Methods.AyarGuncelle, showing a success or warning message.
 */
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Ayarlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmGdzAyar : ContentPage
    {
        public FrmGdzAyar()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Reloading on every appearance replaces any unsaved edits with the loaded values.
            BindingContext = await Methods.Ayar();
        }
        private async void Kaydet_Click(object sender, EventArgs e)
        {
            // The as cast passes null if the context is not an AyarTbl, such as before loading
            // completes.
            if (await Methods.AyarGuncelle(BindingContext as AyarTbl))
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
