/*
 * Shows the completed surveys as a list and opens a chosen survey's questions. Each time the page
 * appears, it awaits YapilanAnketler, fills in each item's KurumAdi from its AnketKurumID, and
 * then binds the items to listYapilanAnketler. Tapping a row's Grid pushes FrmYapilanAnketSorulari
 * with the id taken from that Grid's ClassId, and Geri pops back.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static MaasHesaplama.Models.Methods;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmYapilanAnketler : ContentPage
    {
        public FrmYapilanAnketler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs on every appearance, not only the first, so returning from the questions page
        /// reloads the list.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            var yapilanAnketler = await YapilanAnketler();
            foreach (var item in yapilanAnketler)
            {
                // IDs outside 1–7 hit the default case and keep whatever KurumAdi they already
                // had.
                switch (item.AnketKurumID)
                {
                    case 1:
                        {
                            item.KurumAdi = "SELNENO";
                            break;
                        }
                    case 2:
                        {
                            item.KurumAdi = "ADM ÖNCESİ";
                            break;
                        }
                    case 3:
                        {
                            item.KurumAdi = "ADM SONRASI";
                            break;
                        }
                    case 4:
                        {
                            item.KurumAdi = "GDZ";
                            break;
                        }
                    case 5:
                        {
                            item.KurumAdi = "SLM BİRLİĞİ";
                            break;
                        }
                    case 6:
                        {
                            item.KurumAdi = "DİĞER KURUMLAR";
                            break;
                        }
                    case 7:
                        {
                            item.KurumAdi = "TÜMÜ";
                            break;
                        }
                    default:
                        break;
                }
            }

            // Binding after the loop means the list is first shown with the names already set.
            listYapilanAnketler.ItemsSource = yapilanAnketler;
        }

        async void AnketSecim_Click(object sender, EventArgs e)
        {
            // ClassId must be an integer string, so "12" becomes anketId 12. The sender must be a
            // Grid for the cast to succeed.
            await Navigation.PushAsync(new FrmYapilanAnketSorulari(){anketId = int.Parse((sender as Grid).ClassId)});
        }

        async void Geri(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
