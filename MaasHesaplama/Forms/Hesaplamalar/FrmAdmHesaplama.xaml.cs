/*
 * Computes a payroll breakdown for the month picked in cmbAylar and stores it in the shared
 * Methods.admHesapOncesi object, which is also the page's BindingContext, so the entered values
 * and the results live on one instance. OnAppearing reloads Methods.ayar and zeroes the computed
 * fields. BtnHesapla_OnClicked builds the earnings items from Yevmiye and the day and hour counts,
 * then the deductions, bracketed income tax and stamp tax from rates and limits in Methods.ayar,
 * and then pushes FrmAdmSonuc. BtnSifirla_Clicked swaps in a new AdmHesapTbl, and Geri pops the
 * page.
 */
using System;
using MaasHesaplama.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAdmHesaplama : ContentPage
    {
        /// <summary>
        /// Binds the form to the static Methods.admHesapOncesi rather than to a new object, so
        /// values entered earlier are still there when the page is built again. The warning is
        /// shown on every construction.
        /// </summary>
        public FrmAdmHesaplama()
        {
            InitializeComponent();

            // Two-way bindings write the user's entries straight into the shared object that the
            // calculate handler reads; without this the inputs would never reach the calculation.
            BindingContext = Methods.admHesapOncesi;

            Methods.UyariMesaji("Buradaki hesaplamalar sizin girdiğiniz parametreler doğrultusunda hesaplanmaktadır." +
                " Yanlış hesaplama sonucunda iletişime geçiniz.");
        }

        /// <summary>
        /// Loads settings before zeroing the outputs, because the calculation reads Methods.ayar
        /// for social amounts, exemptions and bracket limits.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            Methods.ayar = await Methods.Ayar();

            // Only computed output fields are reset. Inputs such as Yevmiye, the day counts,
            // VergiMatrahi and OzelKesinti keep their values, so returning from the result page
            // shows the old entries with empty results.
            Methods.admHesapOncesi.NormalCls       = 0;
            Methods.admHesapOncesi.BakimTazmt      = 0;
            Methods.admHesapOncesi.Vardiya         = 0;
            Methods.admHesapOncesi.SosyalYrd       = 0;
            Methods.admHesapOncesi.FazlaMesai      = 0;
            Methods.admHesapOncesi.KasaTazmt       = 0;
            Methods.admHesapOncesi.SeyyarGorev     = 0;
            Methods.admHesapOncesi.HizmetTesvk     = 0;
            Methods.admHesapOncesi.Ikramiye        = 0;
            Methods.admHesapOncesi.IsGuclugu       = 0;
            Methods.admHesapOncesi.SskSahis        = 0;
            Methods.admHesapOncesi.IssizlikSahis   = 0;
            Methods.admHesapOncesi.SskIsveren      = 0;
            Methods.admHesapOncesi.IssizlikIsvrn   = 0;
            Methods.admHesapOncesi.GelirVergisi    = 0;
            Methods.admHesapOncesi.GelVrgMat       = 0;
            Methods.admHesapOncesi.SendikaAidt     = 0;
            Methods.admHesapOncesi.DamgaVergi      = 0;
            Methods.admHesapOncesi.BrutToplam      = 0;
            Methods.admHesapOncesi.KesintiTopl     = 0;
            Methods.admHesapOncesi.NetEleGecen     = 0;
        }

        private async void BtnHesapla_OnClicked(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no month is chosen; the month is needed for the day count
            // and for the tax exemption lookup.
            if (cmbAylar.SelectedIndex < 0)
            {
                Methods.UyariMesaji("Hesaplama yapılması için ay seçiniz.");
                return;
            }

            // Index 0–11 maps to months 1–12 of the current year, so index 1 gives 29 days in a
            // leap year and 28 otherwise.
            int ayinGunSayisi = DateTime.DaysInMonth(DateTime.Now.Year, cmbAylar.SelectedIndex + 1);

            // RaporGunOdenmeyen is not paid here. Example: Yevmiye 100 with 20 work, 2 report and
            // 3 leave days gives 2500.
            Methods.admHesapOncesi.NormalCls = Methods.admHesapOncesi.Yevmiye * Methods.admHesapOncesi.CalismaGun +
                                    Methods.admHesapOncesi.Yevmiye * Methods.admHesapOncesi.RaporGun +
                                    Methods.admHesapOncesi.Yevmiye * Methods.admHesapOncesi.YillikIzinGun;

            // Example: 10 BakTazGun days at Yevmiye 100 gives 140.
            Methods.admHesapOncesi.BakimTazmt = Methods.admHesapOncesi.BakTazGun * Methods.admHesapOncesi.Yevmiye * 0.14m;

            // The first line assigns and the second adds, so their order matters: Vardiyali2 days
            // are paid at 25% and Vardiyali3 days at 32% of Yevmiye.
            Methods.admHesapOncesi.Vardiya = Methods.admHesapOncesi.Vardiyali2 * Methods.admHesapOncesi.Yevmiye * 0.25m;
            Methods.admHesapOncesi.Vardiya += Methods.admHesapOncesi.Vardiyali3 * Methods.admHesapOncesi.Yevmiye * 0.32m;

            decimal sosyalYrdAdm2011 = Methods.ayar.admoSosyalyardim;

            // Unpaid report days count toward the day total here. If the total is below the month
            // length, the amount is prorated, for example 300 / 30 * 25 = 250. Otherwise the full
            // amount is paid, so extra days never raise it.
            if (Methods.admHesapOncesi.CalismaGun +
                Methods.admHesapOncesi.RaporGun +
                Methods.admHesapOncesi.YillikIzinGun +
                Methods.admHesapOncesi.RaporGunOdenmeyen <
                ayinGunSayisi)
            {
                Methods.admHesapOncesi.SosyalYrd =
                    (sosyalYrdAdm2011 / ayinGunSayisi) *
                    (Methods.admHesapOncesi.CalismaGun + Methods.admHesapOncesi.RaporGun +
                     Methods.admHesapOncesi.YillikIzinGun + Methods.admHesapOncesi.RaporGunOdenmeyen);
            }
            else
            {
                Methods.admHesapOncesi.SosyalYrd = sosyalYrdAdm2011;
            }


            // Sunday days pay double Yevmiye. The hourly rate is Yevmiye / 7.5, with multipliers
            // 2, 2.5 and 3 for FMesaiF1, F2 and F3. Example: Yevmiye 75 gives 10 per hour, so 4 F1
            // hours give 80.
            decimal pazar     = Methods.admHesapOncesi.Yevmiye * 2 * Methods.admHesapOncesi.Pazar;
            decimal fazlaMesai = (Methods.admHesapOncesi.Yevmiye / 7.5m) * 2 * Methods.admHesapOncesi.FMesaiF1;
            decimal fmesai2   = (Methods.admHesapOncesi.Yevmiye / 7.5m) * 2.5m * Methods.admHesapOncesi.FMesaiF2;
            decimal fmesai3   = (Methods.admHesapOncesi.Yevmiye / 7.5m) * 3 * Methods.admHesapOncesi.FMesaiF3;


            Methods.admHesapOncesi.FazlaMesai = pazar + fazlaMesai + fmesai2 + fmesai3;

            Methods.admHesapOncesi.KasaTazmt =
                Methods.admHesapOncesi.Yevmiye * Methods.admHesapOncesi.KasaTazGun * 0.1m;

            // Paid as a fixed per-day settings amount, unlike most items, which scale with
            // Yevmiye.
            Methods.admHesapOncesi.SeyyarGorev = Methods.admHesapOncesi.SeyGorGun * Methods.ayar.admoSeyyarGorev;

            Methods.admHesapOncesi.HizmetTesvk = Methods.admHesapOncesi.HizmetTsvk * Methods.admHesapOncesi.Yevmiye;

            Methods.admHesapOncesi.Ikramiye = Methods.admHesapOncesi.IkramiyeGun * Methods.admHesapOncesi.Yevmiye;

            // 1 gives 20%, 2 gives 15% and 3 gives 10%. Any other value leaves IsGuclugu
            // unchanged, which after OnAppearing is 0.
            if (Methods.admHesapOncesi.IsGuc123 == 1)
            {
                Methods.admHesapOncesi.IsGuclugu = Methods.admHesapOncesi.IsGucGun * Methods.admHesapOncesi.Yevmiye *
                                        0.20m;
            }
            else if (Methods.admHesapOncesi.IsGuc123 == 2)
            {
                Methods.admHesapOncesi.IsGuclugu = Methods.admHesapOncesi.IsGucGun * Methods.admHesapOncesi.Yevmiye *
                                        0.15m;
            }
            else if (Methods.admHesapOncesi.IsGuc123 == 3)
            {
                Methods.admHesapOncesi.IsGuclugu = Methods.admHesapOncesi.IsGucGun * Methods.admHesapOncesi.Yevmiye *
                                        0.10m;
            }


            // At this point BrutToplam is the earnings sum only. raporKesintisi and the employer
            // shares are added later, so every base derived from it below must be computed before
            // those additions.
            Methods.admHesapOncesi.BrutToplam = Methods.admHesapOncesi.NormalCls + Methods.admHesapOncesi.BakimTazmt +
                                     Methods.admHesapOncesi.Vardiya + Methods.admHesapOncesi.SosyalYrd +
                                     Methods.admHesapOncesi.FazlaMesai + Methods.admHesapOncesi.KasaTazmt +
                                     Methods.admHesapOncesi.SeyyarGorev + Methods.admHesapOncesi.HizmetTesvk +
                                     Methods.admHesapOncesi.Ikramiye + Methods.admHesapOncesi.IsGuclugu;

            //AGİ İÇİN RAPOR ÖDENMEYEN GÜN DE EKLENDİ!
            decimal rapor        = Methods.admHesapOncesi.RaporGunOdenmeyen * Methods.ayar.admoMftg;
            // Leaves out SeyyarGorev and KasaTazmt. Example: gross 3000, SeyyarGorev 100,
            // KasaTazmt 50, plus 2 unpaid days at admoMftg 40 gives 2930.
            decimal agiMatrahi2011 = Methods.admHesapOncesi.BrutToplam - Methods.admHesapOncesi.SeyyarGorev -
                                   Methods.admHesapOncesi.KasaTazmt + rapor;


            // All four shares use the same base: 14% and 1% for the person, 20.5% and 2% for the
            // employer. For 2930 they are 410.2, 29.3, 600.65 and 58.6.
            Methods.admHesapOncesi.SskSahis = agiMatrahi2011 * 0.14m;

            // Stays 0 without unpaid report days; otherwise it is 15% of rapor. It is added to
            // BrutToplam only after the income tax base is fixed.
            decimal raporKesintisi = 0;
            if (Methods.admHesapOncesi.RaporGunOdenmeyen > 0)
            {
                raporKesintisi = rapor * 0.15m;
            }

            Methods.admHesapOncesi.IssizlikSahis   = agiMatrahi2011 * 0.01m;
            Methods.admHesapOncesi.SskIsveren      = agiMatrahi2011 * 0.205m;
            Methods.admHesapOncesi.IssizlikIsvrn   = agiMatrahi2011 * 0.02m;

            decimal gvMuafiyet = 0;

            // With no work, leave or report days, the exemption stays 0. Otherwise the same
            // SelectedIndex picks the month's amount from ayar, for example index 0 gives ocak.
            if ((Methods.admHesapOncesi.CalismaGun + Methods.admHesapOncesi.YillikIzinGun + Methods.admHesapOncesi.RaporGun > 0))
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

            decimal damgaMuafiyet = 0;


            // Follows the same day rule as the income tax exemption.
            if ((Methods.admHesapOncesi.CalismaGun + Methods.admHesapOncesi.YillikIzinGun + Methods.admHesapOncesi.RaporGun > 0))
            {
                damgaMuafiyet = Methods.ayar.damgamuafiyet;
            }

            // A flat Yevmiye × 0.75 whenever there is at least one CalismaGun, whatever the number
            // of days.
            if (Methods.admHesapOncesi.CalismaGun > 0)
            {
                Methods.admHesapOncesi.SendikaAidt = Methods.admHesapOncesi.Yevmiye * 0.75m;
            }
            else
            {
                Methods.admHesapOncesi.SendikaAidt = 0;
            }


            // KasaTazmt stays in this base even though it was left out of agiMatrahi2011.
            decimal gelirVergiMatrahi = Methods.admHesapOncesi.BrutToplam - (Methods.admHesapOncesi.SskSahis +
                                                           Methods.admHesapOncesi.IssizlikSahis +
                                                           Methods.admHesapOncesi.SendikaAidt +
                                                           Methods.admHesapOncesi.SeyyarGorev);

            // VergiMatrahi is the user-entered base carried in from before this month. Both it and
            // the running total are compared with the ascending limits Vrgmft1..4, at rates 15,
            // 20, 27, 35 and 40%.
            decimal toplam         = gelirVergiMatrahi + Methods.admHesapOncesi.VergiMatrahi;
            decimal gelirVergisi = 0;

            if (toplam <= Methods.ayar.Vrgmft1 && Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft1)
            {
                gelirVergisi = gelirVergiMatrahi * 0.15m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft1 && toplam > Methods.ayar.Vrgmft1)
            {
                // When this month crosses a limit, the part up to the limit is taxed at the lower
                // rate and the rest at the next one. Example: limit 10000, prior 9000, this month
                // 3000 gives 1000×0.15 + 2000×0.20 = 550.
                gelirVergisi = (Methods.ayar.Vrgmft1 - Methods.admHesapOncesi.VergiMatrahi) * 0.15m +
                               (gelirVergiMatrahi - (Methods.ayar.Vrgmft1 - Methods.admHesapOncesi.VergiMatrahi)) * 0.20m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft2 && toplam <= Methods.ayar.Vrgmft2)
            {
                gelirVergisi = gelirVergiMatrahi * 0.20m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft2 && toplam > Methods.ayar.Vrgmft2)
            {
                gelirVergisi = (Methods.ayar.Vrgmft2 - Methods.admHesapOncesi.VergiMatrahi) * 0.20m +
                               (gelirVergiMatrahi - (Methods.ayar.Vrgmft2 - Methods.admHesapOncesi.VergiMatrahi)) * 0.27m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft3 && toplam <= Methods.ayar.Vrgmft3)
            {
                gelirVergisi = gelirVergiMatrahi * 0.27m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft3 && toplam > Methods.ayar.Vrgmft3)
            {
                gelirVergisi = (Methods.ayar.Vrgmft3 - Methods.admHesapOncesi.VergiMatrahi) * 0.27m +
                               (gelirVergiMatrahi - (Methods.ayar.Vrgmft3 - Methods.admHesapOncesi.VergiMatrahi)) * 0.35m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft4 && toplam <= Methods.ayar.Vrgmft4)
            {
                gelirVergisi = gelirVergiMatrahi * 0.35m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi <= Methods.ayar.Vrgmft4 && toplam > Methods.ayar.Vrgmft4)
            {
                gelirVergisi = (Methods.ayar.Vrgmft4 - Methods.admHesapOncesi.VergiMatrahi) * 0.35m +
                               (gelirVergiMatrahi - (Methods.ayar.Vrgmft4 - Methods.admHesapOncesi.VergiMatrahi)) * 0.40m;
            }
            else if (Methods.admHesapOncesi.VergiMatrahi > Methods.ayar.Vrgmft4)
            {
                gelirVergisi = gelirVergiMatrahi * 0.40m;
            }

            // The exemption can push the tax below zero; that is clamped further down.
            if (Methods.admHesapOncesi.CalismaGun + Methods.admHesapOncesi.YillikIzinGun + Methods.admHesapOncesi.RaporGun > 0)
            {
                gelirVergisi -= gvMuafiyet;
            }

            Methods.admHesapOncesi.GelirVergisi = gelirVergisi;
            // Stores the base before any exemption.
            Methods.admHesapOncesi.GelVrgMat    = gelirVergiMatrahi;

            if (Methods.admHesapOncesi.CalismaGun > 0)
            {
                damgaMuafiyet = Methods.ayar.damgamuafiyet;
            }

            // Increases the base for stamp tax and net pay, but not the income tax computed above.
            Methods.admHesapOncesi.BrutToplam += raporKesintisi;

            // 0.759% of the adjusted gross minus the exemption, floored at 0. Example: 4000 gives
            // 30.36 before the exemption.
            Methods.admHesapOncesi.DamgaVergi = (Methods.admHesapOncesi.BrutToplam * 0.00759m) - damgaMuafiyet;

            if (Methods.admHesapOncesi.DamgaVergi < 0)
            {
                Methods.admHesapOncesi.DamgaVergi = 0;
            }

            // Both the stored field and the local are clamped, because KesintiTopl below adds the
            // local.
            if (Methods.admHesapOncesi.GelirVergisi < 0)
            {
                Methods.admHesapOncesi.GelirVergisi = 0;
            }

            if (gelirVergisi < 0)
            {
                gelirVergisi = 0;
            }

            // The employer shares are added to BrutToplam and also included in KesintiTopl, so
            // they cancel out in NetEleGecen. OzelKesinti lowers the net, and meals add
            // YemekUcreti × YemekSayisi.
            Methods.admHesapOncesi.BrutToplam += Methods.admHesapOncesi.IssizlikIsvrn + Methods.admHesapOncesi.SskIsveren;
            Methods.admHesapOncesi.KesintiTopl = Methods.admHesapOncesi.SskSahis + Methods.admHesapOncesi.IssizlikSahis +
                                      Methods.admHesapOncesi.SskIsveren + Methods.admHesapOncesi.IssizlikIsvrn + gelirVergisi +
                                      Methods.admHesapOncesi.DamgaVergi + Methods.admHesapOncesi.SendikaAidt +
                                      Methods.admHesapOncesi.OzelKesinti;
            Methods.admHesapOncesi.NetEleGecen = (Methods.admHesapOncesi.BrutToplam - Methods.admHesapOncesi.KesintiTopl) +
                                      (Methods.ayar.YemekUcreti * Methods.admHesapOncesi.YemekSayisi);

            // The results stay in Methods.admHesapOncesi when the result page opens.
            await Navigation.PushAsync(new FrmAdmSonuc(true));
        }

        /// <summary>
        /// The context is cleared first so the bindings detach from the old instance before the
        /// static field is replaced, then the page rebinds to the new AdmHesapTbl.
        /// </summary>
        private void BtnSifirla_Clicked(object sender, EventArgs e)
        {
            BindingContext = null;
            Methods.admHesapOncesi = new AdmHesapTbl();
            BindingContext = Methods.admHesapOncesi;
        }

        /// <summary>
        /// Returns to the previous page; the values entered stay in the shared object.
        /// </summary>
        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
