/*
 * Shows the user's saved surveys in a list, newest first, and lets each one be deleted after a
 * confirmation. Each time the page appears it fetches the surveys, labels each item's institution
 * from its numeric ID and binds the sorted result. A successful delete reruns that same load to
 * refresh the list.
 */
using MaasHesaplama.Models;
using System;
using System.Linq;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnketListesi : ContentPage
    {
        public FrmAnketListesi()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var liste = await Methods.AnketListesi();
            // With no surveys, the user is warned and the page is popped.
            if (liste.Count == 0)
            {
                Methods.UyariMesaji("Eklenmiş bir anketiniz bulunmamaktadır.");
                await Navigation.PopAsync();
            }
            foreach (var item in liste)
            {
                // IDs 1 to 7 map to fixed labels, so ID 3 becomes "ADM SONRASI"; any other ID
                // leaves KurumAdi as it came.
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
                    default:
                        break;
                }
            }
            // Descending by the added date puts the latest survey at the top.
            listAnket.ItemsSource = liste.OrderByDescending(x => x.AnketEklenmeTarihi);
        }
        async void Sil(object sender, EventArgs e)
        {
            bool cevap = await DisplayAlert("Uyarı", "Silmek istediğinize emin misiniz?", "Evet", "Hayır");
            if (cevap)
            {
                // The tapped button's ClassId holds the survey ID as text, which is parsed to
                // build a delete request carrying only that ID.
                var buton = sender as ImageButton;
                bool sonuc = await Methods.AnketSil(new AnketTbl() { ID = int.Parse(buton.ClassId) });
                if (sonuc)
                {
                    Methods.BasariliMesaji("İşlem başarılı bir şekilde yapılmıştır.");
                    // Rerunning the load applies the empty-list check again, so deleting the last
                    // survey pops the page.
                    OnAppearing();
                }
                else
                {
                    Methods.HataMesaji("Tekrar deneyiniz");
                }
            }
        }
        async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
