/*
 * Lists one survey's questions, split into those with options and those without, and opens an
 * answer page for whichever question row is tapped.
 */
using MaasHesaplama.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmYapilanAnketSorulari : ContentPage
    {
        /// <summary>
        /// Set this before pushing the page; an unset value stays 0 and queries survey 0.
        /// </summary>
        public int anketId;
        List<AnketSoruTbl> liste = new List<AnketSoruTbl>();
        public FrmYapilanAnketSorulari()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning from an answer page reloads the questions.
            liste = await Methods.AnketSorulari(new AnketSoruTbl { AnketID = anketId });
            listSecenekli.ItemsSource = liste.Where(x => x.SecenekliSoru == true);
            listSeceneksiz.ItemsSource = liste.Where(x => x.SecenekliSoru == false);
        }

        private async void SeceneksizCevaplar(object sender, EventArgs e)
        {
            // The tapped Grid's ClassId must hold the question id as digits, or int.Parse throws.
            await Navigation.PushAsync(new FrmAnketSeceneksizSoruCevap() { soru_id = int.Parse((sender as Grid).ClassId) });
        }

        private async void SecenekliCevaplar(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new FrmAnketSecenekliSoruCevap() { gelen_soru_id = int.Parse((sender as Grid).ClassId) });
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
