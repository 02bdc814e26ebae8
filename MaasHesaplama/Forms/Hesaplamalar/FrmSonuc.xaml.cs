/*
 * Shows a result page whose XAML bindings read the object in Models.Methods.hesap, and pops itself
 * off the navigation stack when the back handler fires.
 */
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmSonuc : ContentPage
    {
        public FrmSonuc()
        {
            InitializeComponent();
            // The reference is read once here, so assigning a new object to hesap later does not
            // update this page.
            BindingContext = Models.Methods.hesap;
        }
        async void Geri(System.Object sender, System.EventArgs e)
        {
            // Returns to the page beneath this one.
            await Navigation.PopAsync();
        }
    }
}
