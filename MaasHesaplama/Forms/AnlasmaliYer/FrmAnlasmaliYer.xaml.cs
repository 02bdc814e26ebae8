/*
 * A Xamarin.Forms page for adding or deleting one AnlasmaliYerTbl record, which its fields edit
 * through BindingContext. If Methods.secilenId is nonzero when the page appears, it loads that
 * record, selects its row in the picker and swaps the save button for the delete button. Otherwise
 * it edits a fresh empty record, and saving checks the picker and four text fields before calling
 * Methods.AnlasmaliYerKayit.
 */
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.AnlasmaliYer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAnlasmaliYer : ContentPage
    {
        public FrmAnlasmaliYer()
        {
            InitializeComponent();
            BindingContext = new AnlasmaliYerTbl();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Zero means no record was chosen, so the page stays in add mode with the empty record
            // from the constructor.
            if(Methods.secilenId!=0)
            {
                var veri = await Methods.AnlasmaliYerGetir(new AnlasmaliYerTbl() { ID = Methods.secilenId });
                BindingContext = veri;
                // AnlasmaliYerNo is one-based and the picker index is zero-based, so a stored 3
                // selects index 2.
                cmbil.SelectedIndex = veri.AnlasmaliYerNo - 1;
                BtnKaydet.IsVisible = false;
                BtnSil.IsVisible = true;
            }
        }

        async void Kaydet_Click(object sender, EventArgs e)
        {
            if (cmbil.SelectedIndex < 0)
            {
                Methods.UyariMesaji("İl Seçiniz.");
                return;
            }

            AnlasmaliYerTbl veri = BindingContext as AnlasmaliYerTbl;
            if (string.IsNullOrWhiteSpace(veri.IsYeriAdi) || string.IsNullOrWhiteSpace(veri.IsYeriWeb) || string.IsNullOrWhiteSpace(veri.IsYeriIletisim) || string.IsNullOrWhiteSpace(veri.Aciklama))
            {
                Methods.UyariMesaji("Tüm alanları doldurunuz.");
                return;
            }

            // This is the reverse of the mapping on appearing: picker index 2 is saved as 3.
            veri.AnlasmaliYerNo = (cmbil.SelectedIndex + 1);
            if (await Methods.AnlasmaliYerKayit(veri))
            {
                Methods.BasariliMesaji("Kayıt eklendi");
                // A new empty object clears the bound fields so another record can be entered.
                BindingContext = new AnlasmaliYerTbl();
            }
            else
            {
                Methods.UyariMesaji("Tekrar deneyiniz.");
            }
        }

        async void Sil_Click(object sender, EventArgs e)
        {
            var cevap = await DisplayAlert("Uyarı", "Silmek istediğinize emin misiniz?", "Evet", "Hayır");
            if (!cevap)
                return;

            // The delete uses secilenId rather than the bound object, and the page closes only if
            // the delete succeeds.
            if (await Methods.AnlasmaliYerSil(new AnlasmaliYerTbl() { ID = Methods.secilenId }))
            {
                Methods.BasariliMesaji("Silme işlemi yapıldı");
                await Navigation.PopAsync();
            }
            else
            {
                Methods.UyariMesaji("Silme işleminde bir hata oluştu");
            }
        }

        async void Geri(System.Object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
