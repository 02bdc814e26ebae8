/*
 * Shows the logged-in user's timesheet records for a chosen month and year in a grid, with totals.
 * OnAppearing builds the columns and loads all of the user's records into liste, then Listele
 * filters that cached list by month and the year typed in TxtYil. The list button filters again
 * without reloading. Tapping a row stores its ID in Methods.secilenId and opens FrmPuantaj.
 */
using MaasHesaplama.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Puantaj
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmPuantajGetir : ContentPage
    {
        List<PuantajTbl> liste = new List<PuantajTbl>();
        public FrmPuantajGetir()
        {
            InitializeComponent();
            // Combobox indexes run 0–11 and months 1–12, so March becomes index 2; Listele calls
            // add the one back.
            cmbAy.SelectedIndex = DateTime.Now.Month - 1;
            TxtYil.Text = DateTime.Now.Year.ToString();
            // The row ID is wrapped in a temporary Grid's ClassId so PuantajGoster can read it
            // from sender.
            listView.GridTapped += (s, e) => PuantajGoster(new Grid { ClassId = ((PuantajTbl)e.RowData).ID.ToString() }, e);
            
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            listView.AutoGenerateColumns = false;
            // OnAppearing runs again on returning from a pushed page, so clearing first keeps
            // columns from being added twice.
            listView.Columns.Clear();
            listView.Columns.Add(new Syncfusion.SfDataGrid.XForms.GridDateTimeColumn {HeaderText="Tarih",MappingName="Tarih" });
            listView.Columns.Add(new Syncfusion.SfDataGrid.XForms.GridNumericColumn { HeaderText = "Mesai", MappingName = "Mesai" });
            listView.Columns.Add(new Syncfusion.SfDataGrid.XForms.GridTextColumn { HeaderText = "Çalıştığı Yer", MappingName = "CalistigiYer" });
            listView.Columns.Add(new Syncfusion.SfDataGrid.XForms.GridSwitchColumn { HeaderText = "Hafta Sonu", MappingName = "HaftaSonu" });
            listView.Columns.Add(new Syncfusion.SfDataGrid.XForms.GridTextColumn { HeaderText = "Gidiş Saati", MappingName = "GidisSaati" });
            listView.Columns.Add(new Syncfusion.SfDataGrid.XForms.GridTextColumn { HeaderText = "Dönüş Saati", MappingName = "DonusSaati" });
            liste = await Methods.PuantajGetir(new PuantajTbl() { KullaniciID = Methods.girisYapanKisi.ID });
            Listele(cmbAy.SelectedIndex + 1);
        }
        void Listele(int ay)
        {
            try
            {
                // A non-numeric year makes Convert.ToInt32 throw, which the catch below shows as a
                // message.
                var yenilist = liste.Where(x => x.Tarih.Month == ay && x.Tarih.Year == Convert.ToInt32(TxtYil.Text)).ToList();
                listView.ItemsSource= yenilist;
                TxtCalistigiYer.Text = yenilist.Count().ToString();
                // For example, rows with Mesai 8, 8 and 4, one on a weekend, give "20 saat 1
                // haftasonu".
                TxtMesai.Text = yenilist.Sum(x => x.Mesai).ToString() + " saat " + yenilist.Count(x => x.HaftaSonu).ToString()+" haftasonu";
            }
            catch (Exception ex)
            {
                Methods.HataMesaji(ex.Message);

            }
        }
        async void PuantajGoster(object sender, EventArgs e)
        {
            Methods.secilenId = int.Parse((sender as Grid).ClassId);
            await Navigation.PushAsync(new FrmPuantaj());
        }

        private void Listele_Click(object sender, EventArgs e)
        {
            
            Listele(cmbAy.SelectedIndex+1);
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
