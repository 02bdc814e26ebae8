/*
 * Loads the notification list from Methods.BildirimListesi each time the page appears and shows it
 * newest first; a back handler pops this page off the navigation stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MaasHesaplama.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmBildirimListesi : ContentPage
    {
        public FrmBildirimListesi()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            List<BildirimTbl> bildirimler = await Methods.BildirimListesi();
            // Sorting descending by EklenmeTarihi puts the latest notification at the top.
            listBildirimler.ItemsSource =
                bildirimler.OrderByDescending(x => x.EklenmeTarihi).ToList();
        }

        async void Geri(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
