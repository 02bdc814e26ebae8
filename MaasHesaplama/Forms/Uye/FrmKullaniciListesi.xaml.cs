/*
 * Shows a searchable list of users and lets the operator open or delete one. On each appearance
 * the page reloads all users through Methods.Kullanicilar into the shared liste field, and Listele
 * binds either that collection or a filtered view of it to listKullanici. The detail and delete
 * handlers read the user's ID from the ClassId of the tapped Grid or ImageButton.
 */
using MaasHesaplama.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Syncfusion.Data.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Uye
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmKullaniciListesi : ContentPage
    {
        public FrmKullaniciListesi()
        {
            InitializeComponent();
        }

        ObservableCollection<KisiTbl> liste = new ObservableCollection<KisiTbl>();

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Reloads on every appearance, so edits made on the pushed detail page show up after
            // navigating back.
            liste = (await Methods.Kullanicilar(new KisiTbl())).ToObservableCollection();

            foreach (var item in liste)
            {
                // Null phone and name become empty so the Contains calls in Listele can run on
                // them.
                item.Telefon = item.Telefon ?? "";
                item.AdSoyad = item.AdSoyad ?? "";
            }
            Listele();
        }
        void Listele(string ara = "")
        {
            if (String.IsNullOrWhiteSpace(ara))
            {
                listKullanici.ItemsSource = liste;
            }
            else
            {
                // The query arrives trimmed and lowercased from the filter box; Telefon is matched
                // without lowercasing.
                listKullanici.ItemsSource = liste.Where(x => x.Admin.ToLower().Contains(ara) ||
                x.Telefon.Contains(ara) ||
                x.AdSoyad.ToLower().Contains(ara) ||
                x.KurumAdi.ToLower().Contains(ara));
            }
        }

        async void KullaniciDetay(object sender, EventArgs e)
        {
            Grid gelen = sender as Grid;
            // The tapped row's ClassId must parse as an int, which becomes the kullanici_id of the
            // detail page.
            await Navigation.PushAsync(new FrmKayitOl
            {
                kullanici_id = Int32.Parse(gelen.ClassId)
            });
        }
        private void TxtFiltre_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            Listele(TxtFiltre.Text.Trim().ToLower());
        }

        async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void KullaniciSil(object sender, EventArgs e)
        {
            if (await DisplayAlert("Uyarı", "Silmek istediğinize emin misiniz?", "Evet", "Hayır"))
            {
                ImageButton gelenImageButton = sender as ImageButton;
                // Deletion of the logged-in user is silently refused.
                if (Methods.girisYapanKisi.ID==Int32.Parse(gelenImageButton.ClassId))
                {
                    return;
                }
                if (await Methods.KisiSil(new KisiTbl
                {
                    ID = Int32.Parse(gelenImageButton.ClassId)
                }))
                {
                    Methods.BasariliMesaji("Silme işlemi yapıldı");
                    // Removes the user locally rather than reloading, then rebinds the full list
                    // and clears the filter text.
                    var kaldir = liste.First(x => x.ID == Int32.Parse(gelenImageButton.ClassId));
                    liste.Remove(kaldir);
                    Listele();
                    TxtFiltre.Text = "";
                }
                else
                {
                    Methods.UyariMesaji("Silme sırasında hata oluştu. Tekrar deneyiniz.");
                }
            }
        }
    }
}
