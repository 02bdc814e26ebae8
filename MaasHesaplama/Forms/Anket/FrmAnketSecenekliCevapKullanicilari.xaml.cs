/*
 * A Xamarin.Forms page that lists the people who chose one survey option, fetching them with
 * secilen_secenek_id each time the page appears and narrowing the list as the user types into
 * TxtFilter.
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
    public partial class FrmAnketSecenekliCevapKullanicilari : ContentPage
    {
        /// <summary>
        /// Set this before the page appears, since OnAppearing reads it to build the query.
        /// </summary>
        public int secilen_secenek_id;
        List<KisiTbl> kisiListe = new List<KisiTbl>();

        public FrmAnketSecenekliCevapKullanicilari()
        {
            InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the page replaces the earlier list with
            // fresh data.
            kisiListe = await Methods.SecenekliKullanicilar(new AnketKullaniciCevapTbl
            {
                SecilenSecenekID = this.secilen_secenek_id
            });
            Listele();
        }

        void Listele(string ara = "")
        {
            if (string.IsNullOrWhiteSpace(ara))
            {
                listKullanicilar.ItemsSource = kisiListe;
                return;
            }

            // Names match case-insensitively and phones by plain substring, so "ay" matches
            // "Ayşe".
            listKullanicilar.ItemsSource = kisiListe.Where(x => x.AdSoyad.ToLower().Contains(ara.ToLower()) || x.Telefon.Contains(ara));
        }

        void TxtFilter_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Trimming drops spaces around the search text, and blank text shows the full list.
            Listele(TxtFilter.Text.Trim());
        }

        async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
