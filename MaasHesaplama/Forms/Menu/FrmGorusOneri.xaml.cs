/*
 * Feedback page: the form binds to a KisiTbl, the click handler passes it to
 * Methods.GorusOneriGonder, reports success or failure, and on success swaps in a blank KisiTbl so
 * the fields reset.
 */
using MaasHesaplama.Models;
using System;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmGorusOneri : ContentPage
    {
        public FrmGorusOneri()
        {
            InitializeComponent();
            BindingContext = new KisiTbl();
        }

        // Görüş öneri gönder
        async void GorusOneriGonder_Click(System.Object sender, System.EventArgs e)
        {
            if (await Methods.GorusOneriGonder((KisiTbl)BindingContext))
            {
                Methods.BasariliMesaji("Mesajınız gönderildi");
                // Detaching first makes the bindings let go of the sent values before the empty
                // instance is attached.
                BindingContext = null;
                BindingContext = new KisiTbl();
            }
            else
            { Methods.HataMesaji("Tekrar deneyiniz."); return; }
        }

        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
