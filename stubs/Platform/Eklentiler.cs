// Stand-ins for the app's smaller outside parts: Xamarin.Essentials (PhoneDialer, Browser), Toasts.Forms.Plugin,
// OneSignal's Xamarin SDK and Xamarin.CommunityToolkit's init. What a phone would show is written on the device's screen.
using System;
using System.Threading.Tasks;
using Android.Cihaz;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class PhoneDialer
    {
        /// <summary>
        /// Only writes the number on the device's screen. Xamarin.Essentials opens the phone's
        /// dialer with it.
        /// </summary>
        public static void Open(string number) => Telefon.Olay("ARANIYOR: " + number);
    }

    public static class Browser
    {
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            // Only writes the link on the screen and completes at once. Xamarin.Essentials opens
            // the link in a browser.
            Telefon.Olay("TARAYICI: " + uri);
            return Task.CompletedTask;
        }
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init() { }
    }
}

namespace Plugin.Toasts
{
    public enum ToastNotificationType { Info, Success, Error, Warning, Custom }

    public interface INotificationResult { }

    public interface IToastNotificator
    {
        Task<INotificationResult> Notify(ToastNotificationType type, string title, string description, TimeSpan duration, object context);
    }

    public class ToastNotification : IToastNotificator
    {
        sealed class Sonuc : INotificationResult { }

        public static void Init(object activity) { }

        public Task<INotificationResult> Notify(ToastNotificationType type, string title, string description, TimeSpan duration, object context)
        {
            Telefon.Olay("TOAST " + type + " " + title + ": " + description);
            return Task.FromResult<INotificationResult>(new Sonuc());
        }
    }
}

namespace OneSignalSDK.Xamarin.Core
{
    public class Notification
    {
        public string notificationId { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public string launchUrl { get; set; }
    }

    public class NotificationOpenedResult
    {
        public Notification notification { get; set; }
    }

    public delegate void NotificationOpenedDelegate(NotificationOpenedResult result);
}

namespace OneSignalSDK.Xamarin.Core.OneSignalSDKInternal
{
    public class DeviceState
    {
        public string userId { get; set; }
    }
}

namespace OneSignalSDK.Xamarin
{
    using OneSignalSDK.Xamarin.Core;
    using OneSignalSDK.Xamarin.Core.OneSignalSDKInternal;

    public class OneSignal
    {
        public static OneSignal Default { get; internal set; } = new OneSignal();

        public string AppId { get; private set; }
        public DeviceState DeviceState { get; } = new DeviceState { userId = Guid.NewGuid().ToString() };
        public event NotificationOpenedDelegate NotificationOpened;

        public void Initialize(string appId) { AppId = appId; }

        /// <summary>
        /// Always reports that permission was granted, without asking anyone. The OneSignal SDK
        /// shows the system prompt and waits for the user's answer.
        /// </summary>
        public Task<bool> PromptForPushNotificationsWithUserResponse() => Task.FromResult(true);

        /// <summary>The device's user opens a push notification.</summary>
        public void BildirimAc(string baslik, string icerik, string link) =>
            NotificationOpened?.Invoke(new NotificationOpenedResult
            {
                notification = new Notification { notificationId = Guid.NewGuid().ToString(), title = baslik, body = icerik, launchUrl = link }
            });
    }
}
