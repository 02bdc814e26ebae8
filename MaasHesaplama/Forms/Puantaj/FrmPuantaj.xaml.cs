/*
 * Edits one timesheet entry for the signed-in user, held as the page's BindingContext. When the
 * page appears, a selected id of zero builds a new record stamped with the current date and time.
 * Any other id loads the user's records and binds the matching one. Save and delete cast that
 * context back and pass it to Methods. Saving asks for confirmation when PuantajVarmi reports an
 * existing entry, while a successful delete closes the page.
 */
using System;
using System.Linq;
using MaasHesaplama.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Puantaj
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmPuantaj : ContentPage
    {
        /// <summary>
        /// Set only after an existing record loads, and cleared after a save; it picks which
        /// success message Kaydet_OnClick shows.
        /// </summary>
        private bool guncelle;
        public FrmPuantaj()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Methods.secilenId == 0)
            {
                PuantajTbl kayit = new PuantajTbl
                {
                    Tarih = DateTime.Now,
                    GidisSaati = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second),
                    DonusSaati = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute,
                        DateTime.Now.Second)
                };

                BindingContext = kayit;
                return;
            }
            else
            {
                var res = await Methods.PuantajGetir(new PuantajTbl()
                {
                    KullaniciID = Methods.girisYapanKisi.ID
                });
                // If no record has this id, kayit is null and the form is bound to nothing.
                PuantajTbl kayit = res.FirstOrDefault(x => x.ID == Methods.secilenId);

                // Clearing first forces every binding to re-read from the loaded record.
                BindingContext = null;
                BindingContext = kayit;
                guncelle = true;
                BtnSil.IsVisible = true;
            }
        }


        private async void Kaydet_OnClick(object sender, EventArgs e)
        {
            PuantajTbl kayit = (PuantajTbl)BindingContext;
            kayit.KullaniciID = Methods.girisYapanKisi.ID;
            bool dataVarmi = await Methods.PuantajVarmi(kayit);
            if (dataVarmi == true)
            {
                bool confirm = await DisplayAlert("Uyarı", "Bu puantaja ait kayıt vardır. Güncellemek istiyor musunuz ?",
                    "Evet", "Hayır");
                if (confirm == false)
                {
                    return;
                }
            }

            var res = await Methods.PuantajKayit(kayit);
            if (res == true)
            {
                // The confirmation above does not set guncelle, so an overwritten entry still
                // reports "Kayıt başarılı" unless it was opened for editing.
                if (guncelle == false)
                {
                    Methods.BasariliMesaji("Kayıt başarılı");
                }
                else
                {
                    Methods.BasariliMesaji("Güncelleme başarılı");
                }

                BindingContext = null;
                // The page stays open for another entry; only Tarih is preset here, unlike the new
                // record built in OnAppearing.
                BindingContext = new PuantajTbl()
                {
                    Tarih = DateTime.Now
                };
                guncelle = false;
                BtnSil.IsVisible = false;
            }
            else
            {
                Methods.HataMesaji("Tekrar deneyiniz.");
            }
        }

        private async void Sil_OnClick(object sender, EventArgs e)
        {
            var confirm = await DisplayAlert("Uyarı", "Silmek istediğinize emin misiniz?", "Evet", "Hayır");
            if (confirm == false)
            {
                return;
            }

            var res = await Methods.PuantajSil((PuantajTbl)BindingContext);
            if (res == true)
            {
                Methods.BasariliMesaji("Silme işlemi yapıldı");
                // On failure the page stays open with the record still bound, so the user can
                // retry.
                await Navigation.PopAsync();
            }
            else
            {
                Methods.UyariMesaji("Hata oluştu tekrar deneyiniz.");
            }
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
