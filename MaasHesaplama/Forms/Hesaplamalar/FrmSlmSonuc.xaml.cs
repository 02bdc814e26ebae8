/*
 * Result page that binds to the shared Methods.slmHesap object and returns to the previous page on
 * its back handler.
 */
using MaasHesaplama.Models;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MaasHesaplama.Forms.Hesaplamalar
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class FrmSlmSonuc : ContentPage
    {
      
        public FrmSlmSonuc()
        {
            InitializeComponent();
            // Bound once here, so reassigning Methods.slmHesap later does not update this page.
            BindingContext = Methods.slmHesap;
        }

        private async void Geri(object sender, EventArgs e)
        {
            // Pops this page off the navigation stack.
            await Navigation.PopAsync();
        }
    }
}
