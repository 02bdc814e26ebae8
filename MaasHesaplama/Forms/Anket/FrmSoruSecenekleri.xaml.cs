/*
 * Turns the survey question held in the shared Methods.anketSoruTbl into numbered answer slots for
 * the list, then on save appends it to Methods.anket.AnketSorulari and starts a new question.
 */
using MaasHesaplama.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmSoruSecenekleri : ContentPage
    {
        public FrmSoruSecenekleri()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Rebuilt on every appearance, so entered options are replaced; CevapSayisi 3 gives
            // slots 1, 2, 3, and zero gives none.
            List<AnketSoruSecenekTbl> anketSecenekleriList = new List<AnketSoruSecenekTbl>();
            for (int i = 0; i < Methods.anketSoruTbl.CevapSayisi; i++)
            {
                anketSecenekleriList.Add(new AnketSoruSecenekTbl() { SecenekSira = i + 1 });
            }
            Methods.anketSoruTbl.Secenekler = anketSecenekleriList;
            listView.ItemsSource = Methods.anketSoruTbl.Secenekler;
        }
        async void Kaydet_Click(object sender, EventArgs e)
        {
            Methods.anket.AnketSorulari.Add(Methods.anketSoruTbl);
            
            // A new object keeps later edits through the shared field off the saved question.
            Methods.anketSoruTbl = new AnketSoruTbl();
            Methods.anketSoruTbl.SecenekliSoru = false;

            await Navigation.PopAsync();
        }

        async void Geri(object sender, EventArgs e)
        {
            // Leaves without saving; the shared question stays unchanged.
            await Navigation.PopAsync();
        }
    }
}
