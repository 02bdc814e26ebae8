/*
 * Displays a result page whose bindings read one of two shared result objects, picked by the
 * constructor flag, and leaves via navigation back.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MaasHesaplama.Models;


namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAdmSonuc : ContentPage
    {
        public FrmAdmSonuc(bool oncesi=true)
        {
            InitializeComponent();

            // With the default of true the page binds admHesapOncesi; passing false binds
            // admHesapSonrasi instead.
            if (oncesi) BindingContext = Methods.admHesapOncesi;
            else BindingContext = Methods.admHesapSonrasi;
        }





        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
