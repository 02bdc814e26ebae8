/*
 * Sets up the Xamarin.Forms application at startup. It registers the Syncfusion license, loads the
 * XAML, makes the Android window resize for the soft keyboard, starts OneSignal push, stores the
 * device's player id in Methods and shows FrmAcilis inside a navigation page. When a push
 * notification is opened, its title, id, body and launch URL are passed to Methods.BildirimKayit
 * as a BildirimTbl.
 */
using MaasHesaplama.Forms;
using MaasHesaplama.Models;
using Newtonsoft.Json;
using OneSignalSDK.Xamarin;
using OneSignalSDK.Xamarin.Core;
using OneSignalSDK.Xamarin.Core.OneSignalSDKInternal;
using Syncfusion.Licensing;
using System;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;

namespace MaasHesaplama
{
    public partial class App : Application
    {
        public App()
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");


            InitializeComponent();
            // Resize shrinks the page when the soft keyboard opens, so focused inputs are not
            // hidden behind it.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Current.On<Xamarin.Forms.PlatformConfiguration.Android>(), Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);


            OneSignal.Default.Initialize("YOUR-ONESIGNAL-APP-ID");
            OneSignal.Default.PromptForPushNotificationsWithUserResponse();

            OneSignal.Default.NotificationOpened += Default_NotificationOpened;

            Methods.OneSignalPlayerId = OneSignal.Default.DeviceState.userId;


            // The NavigationPage wraps FrmAcilis so that later pages can be pushed onto its stack.
            MainPage = new NavigationPage(new FrmAcilis());
        }

        private async void Default_NotificationOpened(NotificationOpenedResult result)
        {
            await Methods.BildirimKayit(new BildirimTbl()
            {
                Baslik = result.notification.title,
                BildirimID = result.notification.notificationId,
                Icerik = result.notification.body,
                Url = result.notification.launchUrl
            });
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
