/*
 * Keeps app-wide shared state and wraps every call this client makes to a JSON web API, plus
 * toast, browser and dialer helpers. Each remote method either posts its argument serialized as
 * JSON or sends a GET to the base url plus an endpoint name and a slash, over one shared
 * HttpClient. It then parses the response body into a bool, a single record or a list. On a
 * non-success status or an exception, a method returns its starting value: false, null, an empty
 * list or a default object. Only four methods also show an error toast. The static fields and the
 * lazily opened local database live for the whole process and are read and replaced directly by
 * callers.
 */
using MaasHesaplama;
using Newtonsoft.Json;
using Plugin.Toasts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MaasHesaplama.Models
{
    /// <summary>
    /// Every member is static, so callers use the class without creating an instance, and all of
    /// them share the same fields and the same HTTP client.
    /// </summary>
    public class Methods
    {
        /// <summary>
        /// Base address ending in a slash; each remote method appends its endpoint name and another
        /// slash, so PuantajGetir posts to this base followed by "PuantajGetir/". Because the field
        /// is public and mutable, changing it redirects every later request.
        /// </summary>
        public static string url = "https://mobile-backend.example/api/Mobil/";
        /// <summary>
        /// Shared int starting at 0; as a static field, a value written by one caller is seen by
        /// every other caller until it is overwritten.
        /// </summary>
        public static int secilenId = 0;
        /// <summary>
        /// Mutable static string; whatever a caller stores here is visible process-wide.
        /// </summary>
        public static string OneSignalPlayerId = "";

        /// <summary>
        /// Lazily created on the first read, so no database file is opened until some caller needs
        /// it; later reads return the same instance.
        /// </summary>
        public static LocalDatabase Database
        {
            get
            {
                if (database == null)
                {
                    // The file lives in the platform's local application data folder under a fixed
                    // name, so every access in a run, and in later runs, points at the same file.
                    database = new LocalDatabase(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "maashesaplama.db3"));
                }
                return database;
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it: they continue immediately while the
        /// success toast stays up for two seconds. The notifier is resolved from DependencyService
        /// on each call, so a platform implementation must be registered before the first message.
        /// </summary>
        public static async void BasariliMesaji(string mesaj)
        {
            await DependencyService.Get<IToastNotificator>().Notify(ToastNotificationType.Success, "Başarılı", mesaj, TimeSpan.FromSeconds(2.0), null);
        }

        /// <summary>
        /// Same fire-and-forget pattern as the success toast but with the error style; the catch
        /// blocks of four remote methods below call it with a fixed "could not connect" text.
        /// </summary>
        public static async void HataMesaji(string mesaj)
        {
            await DependencyService.Get<IToastNotificator>().Notify(ToastNotificationType.Error, "Hata", mesaj, TimeSpan.FromSeconds(2.0), null);
        }

        /// <summary>
        /// Warning-style counterpart of the two toasts above, also shown for two seconds and not
        /// awaitable.
        /// </summary>
        public static async void UyariMesaji(string mesaj)
        {
            await DependencyService.Get<IToastNotificator>().Notify(ToastNotificationType.Warning, "Uyarı", mesaj, TimeSpan.FromSeconds(2.0), null);
        }

        /// <summary>
        /// Backing field for Database; null until the first get creates the instance.
        /// </summary>
        private static LocalDatabase database;

        /// <summary>
        /// One client reused by every request below; per-call data travels only in each request's
        /// content, so the shared instance carries no request state between calls.
        /// </summary>
        private static readonly HttpClient istemci = new HttpClient();

        /// <summary>
        /// Shared record created up front, so it is non-null until a caller replaces it; pages can
        /// read and write its properties without a null check.
        /// </summary>
        public static HesapTbl hesap = new HesapTbl();

        /// <summary>
        /// This field and the next hold two separate instances of the same type, so edits to one
        /// never show up in the other.
        /// </summary>
        public static AdmHesapTbl admHesapOncesi = new AdmHesapTbl();

        public static AdmHesapTbl admHesapSonrasi = new AdmHesapTbl();

        /// <summary>
        /// Starts as a default instance and is replaced or filled in by callers.
        /// </summary>
        public static GdzHesapTbl gdzHesap = new GdzHesapTbl();

        public static SlmTbl slmHesap = new SlmTbl();

        /// <summary>
        /// Ayar() below returns a fresh object and does not assign it here, so callers must store
        /// the result in this field themselves if they want it shared.
        /// </summary>
        public static AyarTbl ayar = new AyarTbl();

        public static AnketSoruTbl anketSoruTbl = new AnketSoruTbl();

        public static AnketTbl anket = new AnketTbl();

        /// <summary>
        /// Starts as an empty default record rather than null, so code that reads it before a login
        /// sees default property values instead of throwing.
        /// </summary>
        public static KisiTbl girisYapanKisi = new KisiTbl();

        /// <summary>
        /// Posts the person as JSON and returns the server's bool. A non-success status or any
        /// exception, including a body that is not a JSON boolean, yields false with no message, so
        /// the caller cannot tell a refusal from a network failure.
        /// </summary>
        public static async Task<bool> KullaniciKayit(KisiTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "KullaniciKayit/";
                // Serializes the whole object with default Newtonsoft settings and sends it as
                // UTF-8 with an application/json content type; every method that posts uses this
                // same encoding.
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    // Waits for the body through .Result and parses it as JSON, so a body of true
                    // or false becomes the returned value.
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Differs from most methods here: an exception sets the result to true and shows an error
        /// toast, so an unreachable server returns the same value as a positive answer. A
        /// non-success status still returns false.
        /// </summary>
        public static async Task<bool> KullaniciTelefonKontrol(KisiTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "KullaniciTelefonKontrol/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
                // Set before the toast so the method returns true on failure; callers that branch
                // on true take that branch when the request throws.
                sonuc = true;
                HataMesaji("Sunucuya bağlanılamadı.");
            }
            return sonuc;
        }

        /// <summary>
        /// Returns the server's person record, or null on a non-success status or an exception; a
        /// body of JSON null also gives null, so every caller must null-check.
        /// </summary>
        public static async Task<KisiTbl> KullaniciGetir(KisiTbl veri)
        {
            KisiTbl sonuc = null;
            try
            {
                string uri = url + "KullaniciGetir/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<KisiTbl>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Shows the connection toast on an exception but still returns false, the same value the
        /// server sends for a negative answer; only the toast tells the two cases apart.
        /// </summary>
        public static async Task<bool> KullaniciTelefonSifreKontrol(KisiTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "KullaniciTelefonSifreKontrol/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
                HataMesaji("Sunucuya bağlanılamadı.");
            }
            return sonuc;
        }

        /// <summary>
        /// Sends a GET with no body. It starts from a new AyarTbl, so on failure the caller gets a
        /// default-constructed object rather than null, unless the server itself returns JSON null.
        /// </summary>
        public static async Task<AyarTbl> Ayar()
        {
            AyarTbl ayarlar = new AyarTbl();
            try
            {
                string uri = url + "Ayarlar/";
                HttpResponseMessage response = await istemci.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    ayarlar = JsonConvert.DeserializeObject<AyarTbl>(result);
                }
            }
            catch
            {
                // The toast appears while the default settings object is still returned, so the
                // app keeps running on default values.
                HataMesaji("Sunucuya bağlanılamadı.");
            }
            return ayarlar;
        }

        /// <summary>
        /// Posts one record and returns the server's bool; every failure gives false silently.
        /// </summary>
        public static async Task<bool> PuantajKayit(PuantajTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "PuantajKayit/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Returns the server's list, or an empty list when the request fails or the status is not
        /// a success; a JSON null body would replace the empty list with null.
        /// </summary>
        public static async Task<List<PuantajTbl>> PuantajGetir(PuantajTbl veri)
        {
            List<PuantajTbl> sonuc = new List<PuantajTbl>();
            try
            {
                string uri = url + "PuantajGetir/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<PuantajTbl>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Sends the whole KisiTbl object as the request body and returns the server's bool, or
        /// false on any failure without a message.
        /// </summary>
        public static async Task<bool> GorusOneriGonder(KisiTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "GorusOneriGonder/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts one question record; false on non-success or exception, no toast.
        /// </summary>
        public static async Task<bool> AnketSoruKayit(AnketSoruTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AnketSoruKayit/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts one survey record; the bool comes straight from the response body, and every
        /// failure gives false.
        /// </summary>
        public static async Task<bool> AnketKayit(AnketTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AnketKayit/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Sends a GET with no body; an empty list comes back both when the server has no surveys
        /// and when the request fails.
        /// </summary>
        public static async Task<List<AnketTbl>> AnketListesi()
        {
            List<AnketTbl> liste = new List<AnketTbl>();
            try
            {
                string uri = url + "AnketListesi/";
                HttpResponseMessage response = await istemci.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    liste = JsonConvert.DeserializeObject<List<AnketTbl>>(result);
                }
            }
            catch
            {
            }
            return liste;
        }

        /// <summary>
        /// Posts the filter record and parses a JSON array into the result; an empty list stands
        /// for both an empty answer and a failure.
        /// </summary>
        public static async Task<List<AnketSoruCevap>> AnketSoruCevapListesi(AnketSoruCevap veri)
        {
            List<AnketSoruCevap> sonuc = new List<AnketSoruCevap>();
            try
            {
                string uri = url + "AnketSoruCevapListesi/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<AnketSoruCevap>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Serializes the whole list as one JSON array, so every item is sent in a single request
        /// and the one bool covers the batch.
        /// </summary>
        public static async Task<bool> AnketSoruCevapKullanici(List<AnketSoruCevap> veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AnketSoruCevapKullanici/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the person and returns the server's bool; a thrown request gives false with no
        /// toast, so the caller needs its own message if it wants one.
        /// </summary>
        public static async Task<bool> CebeKodGonder(KisiTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "CebeKodGonder/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the person and returns the matching surveys, or an empty list on failure.
        /// </summary>
        public static async Task<List<AnketTbl>> KullaniciyaGoreAnketListesi(KisiTbl veri)
        {
            List<AnketTbl> sonuc = new List<AnketTbl>();
            try
            {
                string uri = url + "KullaniciyaGoreAnketListesi/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<AnketTbl>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Like KullaniciTelefonKontrol, an exception makes this return true and show the
        /// connection toast, so a failed request looks like the server answered true; a non-success
        /// status returns false.
        /// </summary>
        public static async Task<bool> PuantajVarmi(PuantajTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "PuantajVarmi/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
                // Returning true here means a caller that treats true as "already present" takes
                // that branch when the server cannot be reached.
                sonuc = true;
                HataMesaji("Sunucuya bağlanılamadı.");
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the record to delete and returns the server's bool; false on any failure.
        /// </summary>
        public static async Task<bool> PuantajSil(PuantajTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "PuantajSil/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the settings and returns the server's bool; it does not update the shared ayar
        /// field, so callers must copy a successful change there themselves.
        /// </summary>
        public static async Task<bool> AyarGuncelle(AyarTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AyarGuncelle/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts one notification record; false on non-success or exception.
        /// </summary>
        public static async Task<bool> BildirimKayit(BildirimTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "BildirimKayit/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Sends a GET and returns the list, or an empty list when the call fails.
        /// </summary>
        public static async Task<List<BildirimTbl>> BildirimListesi()
        {
            List<BildirimTbl> liste = new List<BildirimTbl>();
            try
            {
                string uri = url + "BildirimListesi/";
                HttpResponseMessage response = await istemci.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    liste = JsonConvert.DeserializeObject<List<BildirimTbl>>(result);
                }
            }
            catch
            {
            }
            return liste;
        }

        /// <summary>
        /// Posts one record; the returned bool is the server's answer or false on any failure.
        /// </summary>
        public static async Task<bool> AnlasmaliYerKayit(AnlasmaliYerTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AnlasmaliYerKayit/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Sends a GET for the full list; an empty list is returned on failure as well as for an
        /// empty result.
        /// </summary>
        public static async Task<List<AnlasmaliYerTbl>> AnlasmaliYerListesi()
        {
            List<AnlasmaliYerTbl> liste = new List<AnlasmaliYerTbl>();
            try
            {
                string uri = url + "AnlasmaliYerListesi/";
                HttpResponseMessage response = await istemci.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    liste = JsonConvert.DeserializeObject<List<AnlasmaliYerTbl>>(result);
                }
            }
            catch
            {
            }
            return liste;
        }

        /// <summary>
        /// Returns the single matching record, or null on any failure or a JSON null body; callers
        /// must null-check before using it.
        /// </summary>
        public static async Task<AnlasmaliYerTbl> AnlasmaliYerGetir(AnlasmaliYerTbl veri)
        {
            AnlasmaliYerTbl sonuc = null;
            try
            {
                string uri = url + "AnlasmaliYerGetir/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<AnlasmaliYerTbl>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the record to remove; false on non-success or exception, with no toast.
        /// </summary>
        public static async Task<bool> AnlasmaliYerSil(AnlasmaliYerTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AnlasmaliYerSil/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Opens the address using the platform's preferred launch mode; any exception is
        /// swallowed, so the returned task completes normally even when nothing opens.
        /// </summary>
        public static async Task OpenBrowser(Uri uri)
        {
            try
            {
                await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the platform dialer with the number. Any exception, such as an unsupported device
        /// or an empty number, is swallowed, so the caller gets no signal that nothing happened.
        /// </summary>
        public static void PlacePhoneCall(string number)
        {
            try
            {
                PhoneDialer.Open(number);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends a GET and returns the survey list, or an empty list when the request fails.
        /// </summary>
        public static async Task<List<AnketTbl>> YapilanAnketler()
        {
            List<AnketTbl> liste = new List<AnketTbl>();
            try
            {
                string uri = url + "YapilanAnketler/";
                HttpResponseMessage response = await istemci.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    liste = JsonConvert.DeserializeObject<List<AnketTbl>>(result);
                }
            }
            catch
            {
            }
            return liste;
        }

        /// <summary>
        /// Posts the filter record and returns the questions, or an empty list on failure; a JSON
        /// null body yields null.
        /// </summary>
        public static async Task<List<AnketSoruTbl>> AnketSorulari(AnketSoruTbl veri)
        {
            List<AnketSoruTbl> liste = new List<AnketSoruTbl>();
            try
            {
                string uri = url + "AnketSorulari/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    liste = JsonConvert.DeserializeObject<List<AnketSoruTbl>>(result);
                }
            }
            catch
            {
            }
            return liste;
        }

        /// <summary>
        /// Posts the survey to delete and returns the server's bool, or false on any failure.
        /// </summary>
        public static async Task<bool> AnketSil(AnketTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "AnketSil/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the filter record and returns the answer rows, or an empty list when the request
        /// fails.
        /// </summary>
        public static async Task<List<AnketKullaniciCevapTbl>> SoruyaGoreKullaniciCevaplari(AnketKullaniciCevapTbl veri)
        {
            List<AnketKullaniciCevapTbl> sonuc = new List<AnketKullaniciCevapTbl>();
            try
            {
                string uri = url + "SoruyaGoreKullaniciCevaplari/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<AnketKullaniciCevapTbl>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the option record and returns the list the server computes, or an empty list on
        /// failure; the values come straight from the response body.
        /// </summary>
        public static async Task<List<AnketSoruSecenekTbl>> SecenekliIsaretlenmeYuzdeleri(AnketSoruSecenekTbl veri)
        {
            List<AnketSoruSecenekTbl> sonuc = new List<AnketSoruSecenekTbl>();
            try
            {
                string uri = url + "SecenekliIsaretlenmeYuzdeleri/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<AnketSoruSecenekTbl>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Sends an answer record as the filter but parses the response as a list of people, so the
        /// request and result types differ.
        /// </summary>
        public static async Task<List<KisiTbl>> SecenekliKullanicilar(AnketKullaniciCevapTbl veri)
        {
            List<KisiTbl> sonuc = new List<KisiTbl>();
            try
            {
                string uri = url + "SecenekliKullanicilar/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<KisiTbl>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the person record as a filter and returns the matching people, or an empty list on
        /// any failure.
        /// </summary>
        public static async Task<List<KisiTbl>> Kullanicilar(KisiTbl veri)
        {
            List<KisiTbl> sonuc = new List<KisiTbl>();
            try
            {
                string uri = url + "Kullanicilar/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<List<KisiTbl>>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the person to a different endpoint than KullaniciGetir but parses the same record
        /// type; it returns null on failure, so callers must null-check.
        /// </summary>
        public static async Task<KisiTbl> KullaniciGetirID(KisiTbl veri)
        {
            KisiTbl sonuc = null;
            try
            {
                string uri = url + "KullaniciGetirID/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<KisiTbl>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Posts the person to delete and returns the server's bool; false on non-success or
        /// exception.
        /// </summary>
        public static async Task<bool> KisiSil(KisiTbl veri)
        {
            bool sonuc = false;
            try
            {
                string uri = url + "KisiSil/";
                StringContent content = new StringContent(JsonConvert.SerializeObject(veri), Encoding.UTF8, "application/json");
                HttpClient httpClient = istemci;
                HttpResponseMessage response = await httpClient.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    sonuc = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return sonuc;
        }

        /// <summary>
        /// Sends a GET and returns the flag in the body; any failure gives false, so a failed
        /// request reads the same as the server answering false.
        /// </summary>
        public static async Task<bool> DogumTarihiGoster()
        {
            bool durum = false;
            try
            {
                string uri = url + "DogumTarihiGoster/";
                HttpResponseMessage response = await istemci.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string result = response.Content.ReadAsStringAsync().Result;
                    durum = JsonConvert.DeserializeObject<bool>(result);
                }
            }
            catch
            {
            }
            return durum;
        }
    }
}
