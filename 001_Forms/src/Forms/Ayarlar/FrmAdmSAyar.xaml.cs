using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Ayarlar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAdmSAyar : ContentPage
    {
        public FrmAdmSAyar()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

          AyarTbl ayarTbl= await Methods.Ayar();      
         this.BindingContext = ayarTbl;
        }

        private async void Kaydet_Click(object sender, EventArgs e)
        {
            bool islem = await Methods.AyarGuncelle((AyarTbl)BindingContext);
          
           
            if(islem == true)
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
