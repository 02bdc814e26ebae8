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
            AyarTbl Ayarlar = await Methods.Ayar();
            this.BindingContext = Ayarlar;
        }

        private async void Kaydet_Click(object sender, EventArgs e)
        {
            bool Guncelle = await Methods.AyarGuncelle((AyarTbl)BindingContext);

            if (Guncelle == true)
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
