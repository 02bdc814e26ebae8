/*
 * Runs a survey one question at a time. On appearing, it loads the rows for the selected survey,
 * stamps each row with the logged-in user, and shows the first question. Rows that share a
 * SoruSirasi make up one question, and a choice question has one row per option. The next-button
 * handler advances soruSira, relabels the button at the last question, and after that question
 * sends the whole list and closes the page. Picking an option writes its SecenekID into every row
 * of the current question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MaasHesaplama.Models;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmKullaniciAnketSoru : ContentPage
    {
        private List<AnketSoruCevap> liste = new List<AnketSoruCevap>();

        private int soruSira = 1;

        private int anketToplamSoruSayisi;

        public FrmKullaniciAnketSoru()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            liste = await Methods.AnketSoruCevapListesi(new AnketSoruCevap()
            {
                ID = Methods.secilenId
            });

            foreach (var item in liste)
                item.CevaplayanKullaniciID = Methods.girisYapanKisi.ID;

            // Counts distinct orders, so a question with several option rows counts once; orders
            // 1,1,2,3 give 3.
            anketToplamSoruSayisi =
                liste.Select(x => x.SoruSirasi).Distinct().Count();

            soruSira = 1;
            SoruGoster();
            SoruSirasi();
        }

        private void SoruSirasi()
        {
            // The right-hand figure is the highest order in the list, e.g. "2 / 3".
            TxtSoruSirasi.Text = soruSira + " / " + liste.Max(x => x.SoruSirasi);
        }

        private void SoruGoster()
        {
            var soru = liste.FirstOrDefault(x => x.SoruSirasi == soruSira);

            if (soru != null)
            {
                // Clearing first forces the bindings to refresh even when the same object is
                // assigned again.
                BindingContext = null;
                BindingContext = soru;

                if (soru.SecenekliSoru)
                {
                    listSoruSecenekleri.ItemsSource =
                        liste.Where(x => x.SoruSirasi == soruSira).ToList();
                }
            }
        }

        private async void SonrakiSoru(object sender, EventArgs e)
        {
            // This is checked before the increment, so with 3 questions the label changes when
            // moving from 2 to 3.
            if (anketToplamSoruSayisi == soruSira + 1)
            {
                (sender as Button).Text = "Anketi Tamamla";
            }

            soruSira++;

            if (anketToplamSoruSayisi >= soruSira)
            {
                SoruGoster();
                SoruSirasi();
            }
            else
            {
                // Submission only happens once soruSira has passed the question count.
                if (await Methods.AnketSoruCevapKullanici(liste))
                {
                    Methods.BasariliMesaji("Sonuçlarınız gönderildi");
                    await Navigation.PopAsync();
                }
                else
                {
                    Methods.HataMesaji("Tekrar deneyiniz.");
                }
            }
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private void ListSoruSecenekleri_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            var cevap = (AnketSoruCevap) listSoruSecenekleri.SelectedItem;

            // The choice is copied to every row of this question.
            foreach (var item in liste.Where(x => x.SoruSirasi == soruSira))
            {
                item.SecilenSecenekID = cevap.SecenekID;
            }
        }
    }
}
