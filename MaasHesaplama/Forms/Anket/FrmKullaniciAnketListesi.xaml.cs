/*
 * Loads a list of AnketTbl records from Models.Methods for girisYapanKisi, fills each record's
 * KurumAdi and shifts its date, then binds the list newest-first to listAnket. Tapping a row's
 * Grid stores its ClassId in Models.Methods.secilenId before pushing FrmKullaniciAnketSoru.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmKullaniciAnketListesi : ContentPage
    {
        public FrmKullaniciAnketListesi()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            List<Models.AnketTbl> liste = await Models.Methods.KullaniciyaGoreAnketListesi(Models.Methods.girisYapanKisi);

            // On an empty list a message is shown and the page pops, but the method goes on and
            // binds the empty list.
            if (liste.Count == 0)
            {
                Models.Methods.UyariMesaji("Eklenmiş bir anketiniz bulunmamaktadır.");
                await Navigation.PopAsync();
            }

            foreach (var item in liste)
            {
                // An AnketKurumID outside 1 to 7 leaves KurumAdi as loaded.
                switch (item.AnketKurumID)
                {
                    case 1:
                        item.KurumAdi = "SELNENO";
                        break;
                    case 2:
                        item.KurumAdi = "ADM ÖNCESİ";
                        break;
                    case 3:
                        item.KurumAdi = "ADM SONRASI";
                        break;
                    case 4:
                        item.KurumAdi = "GDZ";
                        break;
                    case 5:
                        item.KurumAdi = "SLM BİRLİĞİ";
                        break;
                    case 6:
                        item.KurumAdi = "DİĞER KURUMLAR";
                        break;
                    case 7:
                        item.KurumAdi = "TÜMÜ";
                        break;
                }
            }

            foreach (var item in liste)
            {
                // This changes the records in place; for example, 10:00 plus 30 minutes shows and
                // sorts as 10:30.
                item.AnketEklenmeTarihi = item.AnketEklenmeTarihi.AddMinutes((double)item.AnketSureDakika);
            }

            listAnket.ItemsSource = liste.OrderByDescending(x => x.AnketEklenmeTarihi);
        }

        private async void AnketeBasla(object sender, EventArgs e)
        {
            // ClassId must hold an integer, or int.Parse throws.
            Models.Methods.secilenId = int.Parse((sender as Grid).ClassId);
            await Navigation.PushAsync(new FrmKullaniciAnketSoru(), true);
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync(true);
        }
    }
}
