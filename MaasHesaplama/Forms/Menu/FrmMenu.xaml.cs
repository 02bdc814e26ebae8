/*
 * Builds the main shell menu and, on construction, shows or hides its flyout items and tabs from
 * the shared girisYapanKisi's Yetkili flag and KurumNo. Authorized users get settings, survey
 * preparation and every institution tab; others get survey participation and their own
 * institution's tab. It also overrides back-button handling.
 */
using MaasHesaplama.Forms.Anket;
using MaasHesaplama.Forms.AnlasmaliYer;
using MaasHesaplama.Forms.Ayarlar;
using MaasHesaplama.Forms.Hesaplamalar;
using MaasHesaplama.Forms.Puantaj;
using static MaasHesaplama.Models.Methods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmMenu : Shell
    {
        /// <summary>
        /// Menu formu yapıcı metodu
        /// </summary>
        public FrmMenu()
        {
            // Must run first, because it creates the named flyout and tab elements used below.
            InitializeComponent();

            flyAyarlar.IsVisible = girisYapanKisi.Yetkili;
            flyAnketeKatil.IsVisible = !girisYapanKisi.Yetkili;

            #region Yetkili menu arayüz ayarlanmaları
            flyAnketHazirla.IsVisible = girisYapanKisi.Yetkili;
            flyAnketeKatil.IsVisible = !girisYapanKisi.Yetkili;
            flyAnlasmaliYer1.IsVisible = girisYapanKisi.Yetkili;
            flyAnlasmaliYer2.IsVisible = !girisYapanKisi.Yetkili;
            #endregion

            #region Kurum menusunda sadece giris yapanın kurum bilgisine göre görsellik ayarı

            // Only the matching tab is switched on; for example, KurumNo 3 shows tabAdmS, and a
            // value outside 1 to 5 shows none.
            switch (girisYapanKisi.KurumNo)
            {
                case 1: tabEvralix.IsVisible = true; break;

                case 2: tabAdmO.IsVisible = true; break;

                case 3: tabAdmS.IsVisible = true; break;

                case 4: tabGdz.IsVisible = true; break;

                case 5: tabSlm.IsVisible = true; break;
            }

            #endregion

            #region Yetkilinin kurum hesaplaması arayüz ayarlanmaları
            // Runs after the switch, so authorized users see all five tabs whatever their KurumNo.
            if (girisYapanKisi.Yetkili)
            {
                tabEvralix.IsVisible = true;
                tabAdmO.IsVisible = true;
                tabAdmS.IsVisible = true;
                tabGdz.IsVisible = true;
                tabSlm.IsVisible = true;
            }
            #endregion
            tabNettenBrute.IsVisible = true;
        }

        /// <summary>
        /// Back butonuna basılınca yapılacak işlemlerin onaylanması
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            // Reports the press as handled and ignores the base result.
            return true;
        }
    }
}
