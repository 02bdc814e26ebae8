/*
 * Shows a result page bound to the shared Models.Methods.gdzHesap object, with a back handler that
 * pops the page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.TextInputLayout;
using MaasHesaplama.Models;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmGdzSonuc : ContentPage
	{
		
		public FrmGdzSonuc ()
		{
			
			
			this.InitializeComponent ();
			
			// The XAML bindings read this shared object, so it must hold the results before this
			// page is created.
			BindingContext = Models.Methods.gdzHesap;
		
		}


		
		private async void Geri(object sender, EventArgs e)
		{
		 
		  await Navigation.PopAsync();
		}

		
	}
}
