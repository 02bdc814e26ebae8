/*
 * Settings menu page: tapping a frame pushes the settings page matched by its ClassId, and a
 * loading indicator replaces the main layout until the push finishes. A separate handler pops
 * back.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Ayarlar
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FrmAyarMenu : ContentPage
	{
		public FrmAyarMenu ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Shows the indicator and hides AnaStack when true, and the reverse when false, so only
		/// one is visible at a time.
		/// </summary>
		void ActivityYukleniyor(bool durum)
		{
			uploadIndicator.EnableAnimation = durum;
			uploadIndicator.IsBusy = durum;
			uploadIndicator.IsEnabled = durum;
			uploadIndicator.IsVisible = durum;
			AnaStack.IsVisible = !durum;
		}
		async void SayfaGetir(object sender,EventArgs e)
		{
			ActivityYukleniyor(true);
			Frame fr = sender as Frame;
			// A ClassId outside "1" to "6" pushes nothing, so the indicator only flashes briefly.
			switch (fr.ClassId)
			{
				case "1":			
					await Navigation.PushAsync(new FrmEvralixAyar());
					break;
				case "2":					
					await Navigation.PushAsync(new FrmAdmOAyar());
					break;
				case "3":					
					await Navigation.PushAsync(new FrmAdmSAyar());
					break;
				case "4":					
					await Navigation.PushAsync(new FrmGdzAyar());
					break;
				case "5":					
					await Navigation.PushAsync(new FrmSlmAyar());
					break;
				case "6":					
					await Navigation.PushAsync(new FrmAylar());
					break;
			}
			// Runs once the awaited push has completed, which restores the menu for when the user
			// returns.
			ActivityYukleniyor(false);
		}
		async void Geri(object sender,EventArgs e)
		{
			await Navigation.PopAsync();
		}
	}
}
