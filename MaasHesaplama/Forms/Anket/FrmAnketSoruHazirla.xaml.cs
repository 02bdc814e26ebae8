/*
 * Builds a survey one question at a time around the shared Methods.anketSoruTbl draft, appending
 * it to Methods.anket.AnketSorulari on save. Choice questions go to FrmSoruSecenekleri instead.
 * Finishing saves the whole survey through Methods.AnketKayit.
 */
using System;
using MaasHesaplama.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Anket
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FrmAnketSoruHazirla : ContentPage
	{
		public FrmAnketSoruHazirla ()
		{
			InitializeComponent ();
			Methods.anketSoruTbl.SecenekliSoru = false;
			BindingContext = Methods.anketSoruTbl;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Rebinding picks up the current shared draft if it was replaced while this page was
			// hidden.
			BindingContext = Methods.anketSoruTbl;
			CevapSayisi.IsVisible = checkBox.IsChecked == true;
			SoruSirasi();
		}

		void SoruSirasi()
		{
			// With two saved questions, this shows 3.
			TxtSoruSirasi.Text = (Methods.anket.AnketSorulari.Count + 1).ToString();
		}
		
		async void Kaydet_Click(object sender, EventArgs e)
		{
			if (checkBox.IsChecked == true)
			{
				await Navigation.PushAsync(new FrmSoruSecenekleri());
			}
			else
			{
				// Non-choice questions are stored with exactly one answer.
				Methods.anketSoruTbl.CevapSayisi = 1;
				Methods.anket.AnketSorulari.Add(Methods.anketSoruTbl);
				// A fresh draft keeps later edits from changing the question already in the list.
				Methods.anketSoruTbl = new AnketSoruTbl();
				BindingContext = null;
				Methods.anketSoruTbl.SecenekliSoru = false;
				BindingContext = Methods.anketSoruTbl;
				SoruSirasi();
			}
		}

		void CheckBox_OnStateChanged(Object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
		{
			CevapSayisi.IsVisible = checkBox.IsChecked == true;
			if (checkBox.IsChecked == true)
			{
				
				if (string.IsNullOrWhiteSpace(TxtCevapSayisi.Text))
				{
					Methods.UyariMesaji("Cevap sayısını giriniz.");
				}
				else if (TxtCevapSayisi.Text.Trim() == "1")
				{
					Methods.UyariMesaji("Cevap sayısı 1'den fazla olmalıdır.");
				}
				else
				{
					btnKaydet.Text = "Seçenekleri Gir";
				}
			}
			else
			{
				btnKaydet.Text = "Kaydet";
			}
		}
		
		async void AnketiTamamla_Click(object sender, EventArgs e)
		{
			if (await Methods.AnketKayit(Methods.anket) == true)
			{
				Methods.BasariliMesaji("Anket oluşturuldu");
				// The survey is reset only after a successful save, so a failure keeps its
				// questions for retry.
				Methods.anket = new AnketTbl();
				await Navigation.PopAsync();
			}
			else
			{
				Methods.HataMesaji("Tekrar deneyiniz");
			}
		}

		async void Geri(Object sender, EventArgs e)
		{
			await Navigation.PopAsync();
		}
	}
}
