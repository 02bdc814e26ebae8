/*
 * Shows the per-option results for one survey question, loaded from
 * Models.Methods.SecenekliIsaretlenmeYuzdeleri, and lets the user open a second page for a tapped
 * option. The caller must set gelen_soru_id before the page appears.
 */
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
        /// <summary>
        /// Read only in OnAppearing; if left unset, the query runs with AnketSoruID 0.
        /// </summary>
        public int gelen_soru_id;
        public FrmAnketSecenekliSoruCevap()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so the list reloads when returning from the pushed page.
            listCevaplar.ItemsSource = await Models.Methods.SecenekliIsaretlenmeYuzdeleri(new Models.AnketSoruSecenekTbl()
            {
                AnketSoruID = this.gelen_soru_id
            });
        }

        private async void KullanicilariniGoster(object sender, EventArgs e)
        {
            // The tapped Grid's ClassId must hold the option ID as integer text, or int.Parse
            // throws.
            await Navigation.PushAsync(new FrmAnketSecenekliCevapKullanicilari()
            {
                secilen_secenek_id = int.Parse((sender as Grid).ClassId)
            });
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
