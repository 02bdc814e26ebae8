/*
 * Computes a monthly pay breakdown from the values the user types into the shared Methods.gdzHesap
 * object, using rates and limits from the settings in Methods.ayar. The page binds directly to
 * that shared object, so the entry fields, this calculation and the result page FrmGdzSonuc all
 * read and write the same instance. OnAppearing reloads the settings and zeroes several result
 * fields. The calculate handler then works out earnings, gross pay, insurance, income and stamp
 * tax, deductions and net pay, and opens the result page. The reset handler swaps in a fresh empty
 * object.
 */
using System;
using MaasHesaplama.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmGdzHesaplama : ContentPage
    {
        public FrmGdzHesaplama()
        {
            InitializeComponent();
            // The page binds to the shared static object rather than a copy, so whatever the user
            // enters is already stored where the calculation and the result page read it.
            BindingContext = Methods.gdzHesap;
            Methods.UyariMesaji("Buradaki hesaplamalar sizin girdiğiniz parametreler doğrultusunda hesaplanmaktadır. Yanlış hesaplama sonucunda iletişime geçiniz.");
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Settings are reloaded every time the page is shown, and every rate, limit and
            // exemption used by the calculate handler comes from this object.
            Methods.ayar = await Methods.Ayar();
            // BolgeTazminati and the two Issizlik fields are assigned only in some branches of the
            // calculation, so otherwise they keep whatever this reset or an earlier calculation
            // left in them.
            Methods.gdzHesap.Vardiya= decimal.Zero;
            Methods.gdzHesap.SskIsveren = decimal.Zero;
            Methods.gdzHesap.BrutToplam = decimal.Zero;
            Methods.gdzHesap.HizmetTesvk = decimal.Zero;
            Methods.gdzHesap.IssizlikSahis = decimal.Zero;
            Methods.gdzHesap.IssizlikIsvrn = decimal.Zero;
            Methods.gdzHesap.BolgeTazminati = decimal.Zero;
        }

        private async void BtnHesapla_OnClicked(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while no month is picked, and the month drives both the day
            // count and the tax exemption.
            if (cmbAylar.SelectedIndex < 0)
            {
                Methods.UyariMesaji("Hesaplama yapılması için ay seçiniz.");
                return;
            }

#region AylikCalismaGun

            // Index 0 to 11 becomes month 1 to 12 of the current year; index 1 gives February, so
            // 28 or 29 days.
            var aylikGun = DateTime.DaysInMonth(DateTime.Now.Year, cmbAylar.SelectedIndex + 1);

#endregion


            #region NormalCalisma

            // Worked days, paid report days and annual leave days each earn one Yevmiye. For
            // example, 20 + 2 + 3 days at 100 gives 2500. Unpaid report days are left out here but
            // are counted in the pro-rated items below.
            Methods.gdzHesap.NormalCls = Methods.gdzHesap.Yevmiye * Methods.gdzHesap.CalismaGun +
                                         Methods.gdzHesap.Yevmiye * Methods.gdzHesap.RaporGun +
                                         Methods.gdzHesap.Yevmiye * Methods.gdzHesap.YillikIzinGun;

            #endregion

            #region BolgeTazminati

            // Any value other than 1, 2 or 3 leaves BolgeTazminati untouched.
            switch (Methods.gdzHesap.BolgeTazminati123)
            {
                case 1:
                    Methods.gdzHesap.BolgeTazminati = Methods.ayar.gdzBolgeTazminati1;
                    break;
                case 2:
                    Methods.gdzHesap.BolgeTazminati = Methods.ayar.gdzBolgeTazminati2;
                    break;
                case 3:
                    Methods.gdzHesap.BolgeTazminati = Methods.ayar.gdzBolgeTazminati3;
                    break;
            }

            #endregion

            #region Vardiya

            // The first line assigns the value and the second adds to it, so the result never
            // carries over from an earlier click. Each count of shift days is multiplied by
            // Yevmiye and by its own factor from the settings.
            Methods.gdzHesap.Vardiya = Methods.gdzHesap.Vardiyali2 * Methods.gdzHesap.Yevmiye *
                                        Methods.ayar.gdzVardiya2;
            Methods.gdzHesap.Vardiya += Methods.gdzHesap.Vardiyali3 * Methods.gdzHesap.Yevmiye *
                                        Methods.ayar.gdzVardiya3;

            #endregion

            #region SosyalYardim

            var sosyalaPara = Methods.ayar.gdzSosyalyardim;

            // A monthly setting amount is pro-rated by calendar days. With 3000 in a 30-day month
            // and 20 counted days, it is 3000 / 30 × 20 = 2000.
            Methods.gdzHesap.SosyalYrd = sosyalaPara / aylikGun *
                                         (Methods.gdzHesap.CalismaGun + Methods.gdzHesap.RaporGun +
                                          Methods.gdzHesap.YillikIzinGun + Methods.gdzHesap.RaporGunOdenmeyen);

            #endregion

            #region FazlaMesai

            var fazlaMesaiCtsPazar = Methods.gdzHesap.Yevmiye * Methods.ayar.gdzMsiorn * Methods.gdzHesap.CtsPazar;
            // Dividing Yevmiye by 7.5 gives an hourly amount; 150 / 7.5 = 20. That is scaled by
            // the settings factor and the entered hours, while weekend days use the full Yevmiye.
            var fazlaMesaiSaatGun = Methods.gdzHesap.Yevmiye / 7.5m * Methods.ayar.gdzMsiorn *
                                    Methods.gdzHesap.GFazlaMesai;

            Methods.gdzHesap.FazlaMesai = fazlaMesaiCtsPazar + fazlaMesaiSaatGun;

            #endregion

            #region SorumlulukTazminati

            // Days entered for this item × Yevmiye × settings factor.
            Methods.gdzHesap.SorumlulukTazminati = Methods.gdzHesap.Yevmiye * Methods.gdzHesap.SorumlukTazGun *
                                                   Methods.ayar.gdzSorumlulukTazminati;

            #endregion

            #region SeyyarGorev

            // A flat settings amount per day, not tied to Yevmiye. It is later taken out of both
            // the insurance base and the income tax base.
            Methods.gdzHesap.SeyyarGorev = Methods.gdzHesap.SeyGorGun * Methods.ayar.gdzSeyyarGorev;

            #endregion

            #region HizmetTesvk

            // Days × Yevmiye. Ikramiye is also added to this field at the end, after the gross
            // total has already been summed.
            Methods.gdzHesap.HizmetTesvk = Methods.gdzHesap.HizmetTsvk * Methods.gdzHesap.Yevmiye;

            #endregion

            #region Ikramiye

            Methods.gdzHesap.Ikramiye = Methods.gdzHesap.IkramiyeGun * Methods.gdzHesap.Yevmiye;

            #endregion

            #region AracKullanimTazminati

            Methods.gdzHesap.AracKullanimTazminati = Methods.gdzHesap.Yevmiye * Methods.gdzHesap.AracKullanimGun *
                                                     Methods.ayar.gdzAracKullanim;

            #endregion

            #region IsGuclugu

            // Pro-rated over the month's days in the same way as SosyalYrd.
            Methods.gdzHesap.IsGuclugu = Methods.ayar.gdzIsGuclugu / aylikGun *
                                         (Methods.gdzHesap.CalismaGun + Methods.gdzHesap.RaporGun +
                                          Methods.gdzHesap.YillikIzinGun + Methods.gdzHesap.RaporGunOdenmeyen);

            #endregion

            #region KisaDonus

            // Each occurrence is paid as two Yevmiye.
            Methods.gdzHesap.KisaDonusSonuc = 2 * Methods.gdzHesap.Yevmiye * Methods.gdzHesap.KisaDonusAdet;

            #endregion

            #region BrütToplam

            // YolParasi comes straight from the entered value and is not computed on this page.
            Methods.gdzHesap.BrutToplam = Methods.gdzHesap.NormalCls + Methods.gdzHesap.BolgeTazminati +
                                          Methods.gdzHesap.Vardiya + Methods.gdzHesap.SosyalYrd +
                                          Methods.gdzHesap.FazlaMesai + Methods.gdzHesap.SorumlulukTazminati +
                                          Methods.gdzHesap.AracKullanimTazminati +
                                          Methods.gdzHesap.SeyyarGorev + Methods.gdzHesap.HizmetTesvk +
                                          Methods.gdzHesap.Ikramiye + Methods.gdzHesap.IsGuclugu +
                                          Methods.gdzHesap.YolParasi + Methods.gdzHesap.KisaDonusSonuc;

            #endregion

            #region SSK/Issizlik

            // Unpaid report days × a settings amount. It is added to the insurance base, and 15%
            // of it becomes the report deduction.
            var mftg = Methods.gdzHesap.RaporGunOdenmeyen * Methods.ayar.gdzMftg;
            // For example, a gross of 10000 minus 500 SeyyarGorev, minus 2000 SosyalYrd, plus 300
            // mftg gives a base of 7800.
            var sskvsMat = Methods.gdzHesap.BrutToplam - Methods.gdzHesap.SeyyarGorev -
                           Methods.gdzHesap.SosyalYrd + mftg;

            // When unchecked, four shares are computed: 14% and 1% of the base for the person,
            // 20.5% and 2% for the employer. When checked, only the two SSK shares are set, at
            // 7.5% and 15.5%, and the Issizlik fields are not assigned.
            if (ChkEyt.IsChecked == false)
            {
                Methods.gdzHesap.SskSahis = sskvsMat * 0.14m;
                Methods.gdzHesap.IssizlikSahis = sskvsMat * 0.01m;
                Methods.gdzHesap.SskIsveren = sskvsMat * 0.205m;
                Methods.gdzHesap.IssizlikIsvrn = sskvsMat * 0.02m;
            }
            else
            {
                Methods.gdzHesap.SskSahis = sskvsMat * 0.075m;
                Methods.gdzHesap.SskIsveren = sskvsMat * 0.155m;
            }

            #endregion

            #region RaporKesintisi

            var raporKesintisi = 0.0M;
            if (Methods.gdzHesap.RaporGunOdenmeyen > decimal.Zero)
            {
                // 15% of mftg. It is added to BrutToplam only after income tax has been computed.
                raporKesintisi = mftg * 0.15m;
            }


            #endregion

            #region GelirVergisiMuafiyeti

            var gvMuafiyet = 0.0M;
            // The month's exemption applies only when at least one worked day is entered.
            if (Methods.gdzHesap.CalismaGun > decimal.Zero)
            {
                switch (cmbAylar.SelectedIndex)
                {
                    case 0:
                        gvMuafiyet = Methods.ayar.ocak;
                        break;
                    case 1:
                        gvMuafiyet = Methods.ayar.subat;
                        break;
                    case 2:
                        gvMuafiyet = Methods.ayar.mart;
                        break;
                    case 3:
                        gvMuafiyet = Methods.ayar.nisan;
                        break;
                    case 4:
                        gvMuafiyet = Methods.ayar.mayis;
                        break;
                    case 5:
                        gvMuafiyet = Methods.ayar.haziran;
                        break;
                    case 6:
                        gvMuafiyet = Methods.ayar.temmuz;
                        break;
                    case 7:
                        gvMuafiyet = Methods.ayar.agustos;
                        break;
                    case 8:
                        gvMuafiyet = Methods.ayar.eylul;
                        break;
                    case 9:
                        gvMuafiyet = Methods.ayar.ekim;
                        break;
                    case 10:
                        gvMuafiyet = Methods.ayar.kasim;
                        break;
                    case 11:
                        gvMuafiyet = Methods.ayar.aralik;
                        break;
                }
            }

            #endregion

            #region SendikaAidat

            if (Methods.gdzHesap.CalismaGun>decimal.Zero)
            {
                // Three quarters of one Yevmiye, so 200 gives 150. It becomes zero when no worked
                // day is entered.
                Methods.gdzHesap.SendikaAidt = Methods.gdzHesap.Yevmiye * 0.75m;
            }
            else
            {
                Methods.gdzHesap.SendikaAidt = 0m;
            }

            #endregion

            #region GelirMatrah

            // The income tax base is gross pay minus the person's insurance shares, the union fee
            // and SeyyarGorev, floored at zero below.
            var gelirVrgMtrh = Methods.gdzHesap.BrutToplam - (Methods.gdzHesap.SskSahis + Methods.gdzHesap.IssizlikSahis +
                                                             Methods.gdzHesap.SendikaAidt +
                                                             Methods.gdzHesap.SeyyarGorev);

            if (gelirVrgMtrh < 0)
                gelirVrgMtrh = 0;

            #endregion

            #region GelirVergisi

            // VergiMatrahi holds the base already taxed earlier in the year, so this month's base
            // is placed on top of it to find which limits it falls between.
            var vergiSmlrTop = gelirVrgMtrh + Methods.gdzHesap.VergiMatrahi;
            var gelirVrgs = 0.0m;

            // Each split branch taxes the part up to the next limit at the lower rate and the rest
            // at the next rate. For example, with Vrgmft1 = 100, VergiMatrahi = 80 and a base of
            // 50: 20 × 15% + 30 × 20% = 9. If no branch matches, the tax stays 0.
            if (vergiSmlrTop <= Methods.ayar.Vrgmft1 &&
                Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft1)
            {
                gelirVrgs = gelirVrgMtrh * 0.15m;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft1 &&
                     vergiSmlrTop > Methods.ayar.Vrgmft1)
            {
                var ilk = Methods.ayar.Vrgmft1 - Methods.gdzHesap.VergiMatrahi;
                var ilkGelir = ilk * 0.15m;
                var ikinciAdim = gelirVrgMtrh - ilk;
                var ikinciGelir = ikinciAdim * 0.20m;

                gelirVrgs = ilkGelir + ikinciGelir;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft2 &&
                     vergiSmlrTop <= Methods.ayar.Vrgmft2)
            {
                gelirVrgs = gelirVrgMtrh * 0.20m;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft2 &&
                     vergiSmlrTop > Methods.ayar.Vrgmft2)
            {
                var ilk = Methods.ayar.Vrgmft2 - Methods.gdzHesap.VergiMatrahi;
                var ilkGelir = ilk * 0.20m;
                var ikincil = gelirVrgMtrh - ilk;
                var ikincilGelir = ikincil * 0.27m;

                gelirVrgs = ilkGelir + ikincilGelir;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft3 &&
                     vergiSmlrTop <= Methods.ayar.Vrgmft3)
            {
                gelirVrgs = gelirVrgMtrh * 0.27m;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft3 &&
                     vergiSmlrTop > Methods.ayar.Vrgmft3)
            {
                var ilk = Methods.ayar.Vrgmft3 - Methods.gdzHesap.VergiMatrahi;
                var ilkGelir = ilk * 0.27m;
                var ikincil = gelirVrgMtrh - ilk;
                var ikincilGelir = ikincil * 0.35m;

                gelirVrgs = ilkGelir + ikincilGelir;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft4 &&
                     vergiSmlrTop <= Methods.ayar.Vrgmft4)
            {
                gelirVrgs = gelirVrgMtrh * 0.35m;
            }
            else if (Methods.gdzHesap.VergiMatrahi <= Methods.ayar.Vrgmft4 &&
                     vergiSmlrTop > Methods.ayar.Vrgmft4)
            {
                var ilk = Methods.ayar.Vrgmft4 - Methods.gdzHesap.VergiMatrahi;
                var ilkGelir = ilk * 0.35m;
                var ikincil = gelirVrgMtrh - ilk;
                var ikincilGelir = ikincil * 0.4m;

                gelirVrgs = ilkGelir + ikincilGelir;
            }
            else if (Methods.gdzHesap.VergiMatrahi > Methods.ayar.Vrgmft4)
            {
                gelirVrgs = gelirVrgMtrh * 0.4m;
            }

            // The exemption is subtracted only when some paid days exist, so the result can go
            // negative until it is clamped below.
            if (Methods.gdzHesap.CalismaGun + Methods.gdzHesap.YillikIzinGun + Methods.gdzHesap.RaporGun >
                0.0m)
            {
                gelirVrgs -= gvMuafiyet;
            }

            Methods.gdzHesap.GelirVergisi = gelirVrgs;
            Methods.gdzHesap.GelVrgMat = gelirVrgMtrh;
            #endregion

            #region DamgaVergisiMuaf

            var damgVrgMuaf = 0.0m;

            if (Methods.gdzHesap.CalismaGun > decimal.Zero)
            {
                damgVrgMuaf = Methods.ayar.damgamuafiyet;
            }

            #endregion
            
            #region BruteRaporKesintisi
            // Added after income tax, so the report deduction raises the gross used for stamp tax
            // and net pay but not the income tax base.
            Methods.gdzHesap.BrutToplam += raporKesintisi;
            #endregion

            #region DamgaVergisi

            // 0.759% of gross minus the exemption. A gross of 10000 gives 75.9 before the
            // exemption.
            Methods.gdzHesap.DamgaVergi = Methods.gdzHesap.BrutToplam * 0.00759m - damgVrgMuaf;

            if (Methods.gdzHesap.DamgaVergi < decimal.Zero)
            {
                Methods.gdzHesap.DamgaVergi = 0.0m;
            }

            if (Methods.gdzHesap.GelirVergisi < decimal.Zero)
            {
                Methods.gdzHesap.GelirVergisi = decimal.Zero;
            }

            // This local value, not the stored GelirVergisi, is what goes into the deduction
            // total, so it is clamped separately.
            if (gelirVrgs<decimal.Zero)
            {
                gelirVrgs = 0.0M;
            }

            #endregion

            #region KesintiTopl

            Methods.gdzHesap.KesintiTopl = Methods.gdzHesap.SskSahis + Methods.gdzHesap.IssizlikSahis + gelirVrgs +
                                           Methods.gdzHesap.DamgaVergi +
                                           Methods.gdzHesap.SendikaAidt + Methods.gdzHesap.OzelKesinti;

            #endregion

            #region NettenEleGecen

            // The meal amount, YemekUcreti × YemekSayisi, is added only to net pay and is never
            // part of gross or any tax base.
            Methods.gdzHesap.NetEleGecen = Methods.gdzHesap.BrutToplam - Methods.gdzHesap.KesintiTopl +
                                           Methods.ayar.YemekUcreti * Methods.gdzHesap.YemekSayisi;

            #endregion

            #region HizmetTesvkTop

            // Done after BrutToplam and net pay are final, so Ikramiye is counted in them only
            // once; the shown HizmetTesvk includes both amounts.
            Methods.gdzHesap.HizmetTesvk += Methods.gdzHesap.Ikramiye;

            #endregion

            // The result page reads the shared Methods.gdzHesap that was just filled in.
            await Navigation.PushAsync(new FrmGdzSonuc());
        }

        private void BtnSifirla_Clicked(object sender, EventArgs e)
        {
            // Clearing the binding first detaches the page from the old object. Replacing
            // Methods.gdzHesap itself means later pages also see the empty instance.
            BindingContext = null;
            Methods.gdzHesap = new GdzHesapTbl();
            BindingContext = Methods.gdzHesap;
        }

        private async void Geri(object sender, EventArgs e)
        {
            // Returns to the previous page and keeps the entered values in the shared object.
            await Navigation.PopAsync();
        }
    }
}
