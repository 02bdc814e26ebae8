/*
 * Starts the Android app. It first copies MAASHESAPLAMA_API_URL into Methods.url when that
 * variable is set, then initialises Xamarin.Forms and the toast plugin, and finally loads App.
 */
using Android.App;
using Android.OS;
using MaasHesaplama.Models;
using Plugin.Toasts;
using Xamarin.Forms;

namespace MaasHesaplama.Droid
{
    [Activity(Label = "MaasHesaplama", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var adres = System.Environment.GetEnvironmentVariable("MAASHESAPLAMA_API_URL");
            // An unset or empty variable leaves Methods.url unchanged. The value is set before App
            // is created, so App already sees it.
            if (!string.IsNullOrEmpty(adres)) Methods.url = adres;

            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            DependencyService.Register<ToastNotification>();
            ToastNotification.Init(this);
            LoadApplication(new App());
        }
    }
}
