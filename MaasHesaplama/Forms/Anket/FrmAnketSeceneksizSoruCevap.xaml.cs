/*
 * Lists users' answers to one question, loading them from Methods each time the page appears and
 * filtering them in memory as the filter text changes; soru_id must be set before the page
 * appears.
 */
using MaasHesaplama.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.Data.Extensions;


namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnketSeceneksizSoruCevap : ContentPage
    {
        public FrmAnketSeceneksizSoruCevap()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the caller before navigation; OnAppearing queries answers by this question ID.
        /// </summary>
        public int soru_id;

        ObservableCollection<AnketKullaniciCevapTbl> liste = new ObservableCollection<AnketKullaniciCevapTbl>();
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            var res = await Methods.SoruyaGoreKullaniciCevaplari(new AnketKullaniciCevapTbl() { SoruID = soru_id });
            // Replaces the whole list, so every return to the page reloads it.
            liste = res.ToObservableCollection();
            Listele();
        }

        void Listele(string ara = "")
        {
            // Blank text shows everything; otherwise a row matches when AdSoyad or KullaniciCevap
            // contains the text, ignoring case.
            if (string.IsNullOrWhiteSpace(ara))
                listCevaplar.ItemsSource = liste;
            else
                listCevaplar.ItemsSource = liste.Where(x => x.AdSoyad.ToLower().Contains(ara.ToLower()) || x.KullaniciCevap.ToLower().Contains(ara.ToLower()));
        }

        private void TxtFilter_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Trimming makes whitespace-only input restore the full list.
            Listele(TxtFilter.Text.Trim());
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
