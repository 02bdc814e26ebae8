using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Ayarlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAylar : ContentPage
    {
        public FrmAylar()
        {
            InitializeComponent();

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var gelenveri = await Methods.Ayar();
            BindingContext = gelenveri;
        }

        private async void Kaydet_Click(object sender, EventArgs e)
        {
           var sonuc =await Methods.AyarGuncelle(BindingContext as AyarTbl);
            if (sonuc)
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
