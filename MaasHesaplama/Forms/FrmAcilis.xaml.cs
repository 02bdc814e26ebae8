/*
 * Shows a startup page that waits two seconds, then reads the stored person records from the local
 * database and opens either the main page or the login page. When a record exists, the first one's
 * Telefon and KayitKodu are passed to KullaniciGetir. Any Yetkili and KurumNo it returns replace
 * the stored values before the record becomes Models.Methods.girisYapanKisi.
 */
using MaasHesaplama.Forms.Menu;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAcilis : ContentPage
    {
        public FrmAcilis()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Task.Delay(2000);
            var kullaniciVarmi = await Models.Methods.Database.GetKisiTblsAsync();
            if (kullaniciVarmi.Count != 0)
            {
                var kullaniciItem = await Models.Methods.KullaniciGetir(new Models.KisiTbl() { Telefon = kullaniciVarmi.FirstOrDefault().Telefon, KayitKodu = kullaniciVarmi.FirstOrDefault().KayitKodu });
                var kisi = kullaniciVarmi.FirstOrDefault();
                // If the lookup returns null, the locally stored Yetkili and KurumNo are kept, and
                // the user is still taken to the main page.
                if (kullaniciItem != null)
                {
                    kisi.Yetkili = kullaniciItem.Yetkili;
                    kisi.KurumNo = kullaniciItem.KurumNo;
                }
                Models.Methods.girisYapanKisi = kisi;
                Application.Current.MainPage = new NavigationPage(new FrmAnasayfa());
            }
            else
                Application.Current.MainPage = new NavigationPage(new FrmGiris());
        }
    }
}
