using MaasHesaplama.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnketSecenekliSoruCevap : ContentPage
    {
        public int gelen_soru_id;
        public FrmAnketSecenekliSoruCevap()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            var secenak_istatistik = new Models.AnketSoruSecenekTbl()
            {
                AnketSoruID = this.gelen_soru_id
            };

            List<Models.AnketSoruSecenekTbl> secenek_istatistikleri = await Models.Methods.SecenekliIsaretlenmeYuzdeleri(secenak_istatistik);

            listCevaplar.ItemsSource = secenek_istatistikleri;
        }

        private async void KullanicilariniGoster(object sender, EventArgs e)
        {
            var g = sender as Grid;
            await Navigation.PushAsync(new FrmAnketSecenekliCevapKullanicilari()
            {
                secilen_secenek_id = int.Parse(g.ClassId)
            });
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
