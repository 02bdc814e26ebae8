/*
 * Lists records from Methods.AnlasmaliYerListesi filtered by the cmbil selection, reloading the
 * full list on each appearance and re-filtering in memory when the selection changes. Authorised
 * users can tap a row to open FrmAnlasmaliYer for it, and labels open a web address or place a
 * call.
 */
using MaasHesaplama.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.AnlasmaliYer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnlasmaliYerListesi : ContentPage
    {
        List<AnlasmaliYerTbl> anlasmaliYerList = new List<AnlasmaliYerTbl>();
        public FrmAnlasmaliYerListesi()
        {
            InitializeComponent();
            cmbil.SelectedIndex = 0;
        }

        private void Liste()
        {
            // The combo index is zero-based while AnlasmaliYerNo starts at 1, so index 0 shows
            // records numbered 1.
            listAnlasmaliYer.ItemsSource = anlasmaliYerList.Where(x => x.AnlasmaliYerNo == cmbil.SelectedIndex + 1).ToList();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Reloading here means changes made on the detail page appear after navigating back.
            anlasmaliYerList = await Methods.AnlasmaliYerListesi();
            Liste();
        }

        private void Cmbil_OnSelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            Liste();
        }
        private async void AnlasmaliYerSecim_OnClick(object sender, EventArgs e)
        {
            if (!Methods.girisYapanKisi.Yetkili)
            {
                return;
            }
            
            // The tapped Grid's ClassId carries the record id, stored in shared state before the
            // push.
            Methods.secilenId = int.Parse((sender as Grid).ClassId);
            await Navigation.PushAsync(new FrmAnlasmaliYer());
        }

        private async void WebSitesiniAc_Click(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            string url = lbl.Text.Trim();
            if (!lbl.Text.Contains("http"))
            {
                url = "https://" + url;
            }

            await Methods.OpenBrowser(new Uri(url));
        }

        private void Telefon_Click(object sender, EventArgs e)
        {
            Methods.PlacePhoneCall((sender as Label).Text.Trim());
        }
        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
