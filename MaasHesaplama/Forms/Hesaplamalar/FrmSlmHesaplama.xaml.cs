/*
 * A Xamarin.Forms page that collects pay inputs into the shared Methods.slmHesap object and, on
 * request, computes gross pay, deductions, income tax and net pay before opening FrmSlmSonuc. The
 * constructor binds the page to that shared object, so entered values and computed results sit in
 * one place. OnAppearing reloads Methods.ayar, which holds the thresholds, allowances and
 * exemptions that Hesapla_Onclicked reads. Tax is worked out against a running base: the stored
 * VergiMatrahi is treated as the earlier total, and this month's base is split across brackets
 * from there.
 */
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmSlmHesaplama : ContentPage
    {
        public FrmSlmHesaplama()
        {
            InitializeComponent();

            // Controls read and write the static shared instance, so values survive leaving the
            // page and are the same object Hesapla fills with results.
            this.BindingContext = Methods.slmHesap;

            Methods.UyariMesaji("Buradaki hesaplamalar sizin girdiğiniz parametreler doğrultusunda hesaplanmaktadır. Yanlış hesaplama sonucunda iletişime geçiniz.");
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Settings are reloaded each time the page appears, so a calculation always uses the
            // latest Methods.ayar values.
            Methods.ayar = await Methods.Ayar();
            Methods.slmHesap.FazlaMesaiSonuc = 0;
        }

        /// <summary>
        /// Requires a selected month; that month sets the day count used for prorating and picks
        /// the monthly allowance further down.
        /// </summary>
        async void Hesapla_Onclicked(object sender, EventArgs e)
        {
            if (cmbAylar.SelectedIndex<0)
            {
                Methods.UyariMesaji("Hesaplama yapılması için ay seçiniz.");
                return;
            }
            // SelectedIndex is zero-based, so +1 gives the calendar month; e.g. index 1 in a leap
            // year gives 29.
            var gun = DateTime.DaysInMonth(DateTime.Now.Year, cmbAylar.SelectedIndex+1);


            Methods.slmHesap.NormalCalisma = Methods.slmHesap.Yevmiye * Methods.slmHesap.CalismaGun;

            // Scales a monthly amount by days worked over days in the month; e.g. 3000 / 30 * 20 =
            // 2000. The next two lines prorate the same way.
            var isGuclugu = Methods.slmHesap.IsGucluluguGun / gun * Methods.slmHesap.CalismaGun;

            var sosyalYrdm = Methods.slmHesap.SosyalYrd / gun * Methods.slmHesap.CalismaGun;

            var yipranmaPrimi = Methods.slmHesap.YipranmaPr / gun * Methods.slmHesap.CalismaGun;

            var kidemYili = Methods.slmHesap.KidemYili * Methods.ayar.SlmKidem;
            Methods.slmHesap.SosyalYardimlar = isGuclugu + sosyalYrdm + yipranmaPrimi + kidemYili;

            // Each overtime unit pays the daily wage / 7.5 * 1.5; with Yevmiye 100 that is 20, so
            // 10 units give 200. The weekend days then add 100 * 1.5 each.
            Methods.slmHesap.FazlaMesaiSonuc = (Methods.slmHesap.Yevmiye / 7.5m * 1.5m) * Methods.slmHesap.FazlaMesai;
            Methods.slmHesap.HaftasonuSonuc = Methods.slmHesap.Yevmiye * 1.5m * Methods.slmHesap.HaftaSonuGun;
            Methods.slmHesap.FazlaMesaiSonuc += Methods.slmHesap.HaftasonuSonuc;

            Methods.slmHesap.BrutToplam = Methods.slmHesap.NormalCalisma + Methods.slmHesap.SosyalYardimlar + Methods.slmHesap.FazlaMesaiSonuc;

            Methods.slmHesap.SskSahis = Methods.slmHesap.BrutToplam * 0.14m;
            Methods.slmHesap.IssizlikSahis = Methods.slmHesap.BrutToplam * 0.01m;
            // The stamp exemption applies only when days worked is above zero; a negative stamp
            // result is clamped to zero further down.
            decimal damgaMuafiyet=0;
            if (Methods.slmHesap.CalismaGun> 0)
            {
                damgaMuafiyet = Methods.ayar.damgamuafiyet;
            }
            Methods.slmHesap.DamgaVergisi = Methods.slmHesap.BrutToplam * 0.00759m - damgaMuafiyet;

            decimal sendikaAidat = 0;
            if (Methods.slmHesap.CalismaGun > 0)
            {
                // The dues deduction is three quarters of one daily wage, and only when there are
                // days worked.
                sendikaAidat = Methods.slmHesap.Yevmiye * 0.75m;
            }


            decimal asgariUcretMuaf = 0;

            // Selects the month's allowance from settings; it is later subtracted from income tax.
            if (Methods.slmHesap.CalismaGun > 0)
            {
                switch (cmbAylar.SelectedIndex)
                {
                    case 0:
                        {
                            asgariUcretMuaf = Methods.ayar.ocak;
                        }
                        break;
                    case 1:
                        {
                            asgariUcretMuaf = Methods.ayar.subat;
                        }
                        break;
                    case 2:
                        {
                            asgariUcretMuaf = Methods.ayar.mart;
                        }
                        break;
                    case 3:
                        {
                            asgariUcretMuaf = Methods.ayar.nisan;
                        }
                        break;
                    case 4:
                        {
                            asgariUcretMuaf = Methods.ayar.mayis;
                        }
                        break;
                    case 5:
                        {
                            asgariUcretMuaf = Methods.ayar.haziran;
                        }
                        break;
                    case 6:
                        {
                            asgariUcretMuaf = Methods.ayar.temmuz;
                        }
                        break;
                    case 7:
                        {
                            asgariUcretMuaf = Methods.ayar.agustos;
                        }
                        break;
                    case 8:
                        {
                            asgariUcretMuaf = Methods.ayar.eylul;
                        }
                        break;
                    case 9:
                        {
                            asgariUcretMuaf = Methods.ayar.ekim;
                        }
                        break;
                    case 10:
                        {
                            asgariUcretMuaf = Methods.ayar.kasim;
                        }
                        break;
                    case 11:
                        {
                            asgariUcretMuaf = Methods.ayar.aralik;
                        }
                        break;
                    default:
                        break;
                }
            }

			// This month's tax base is gross minus the 14% and 1% deductions and the dues; the
			// stamp amount is not subtracted here.
			decimal VergiMatrahi = Methods.slmHesap.BrutToplam - (Methods.slmHesap.SskSahis + Methods.slmHesap.IssizlikSahis + sendikaAidat);
			// Adds the earlier running base so the bracket checks below see the cumulative total.
			decimal araSonuc = VergiMatrahi + Methods.slmHesap.VergiMatrahi;


			decimal GelirVergisi = 0;

            // Brackets are tested in ascending order. When the total crosses a threshold, the part
            // up to it uses the lower rate and the rest the higher one. E.g. Vrgmft1 = 1000,
            // earlier base 800, this month 500: 200 * 0.15 + 300 * 0.20 = 90.
            if (araSonuc <= Methods.ayar.Vrgmft1 && Methods.slmHesap.VergiMatrahi<=Methods.ayar.Vrgmft1)
            {
				//15%
				GelirVergisi = VergiMatrahi * 0.15m;
            }
            else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft1 && araSonuc > Methods.ayar.Vrgmft1)
            {
                GelirVergisi = (Methods.ayar.Vrgmft1 - Methods.slmHesap.VergiMatrahi) * 0.15m + (VergiMatrahi - (Methods.ayar.Vrgmft1 - Methods.slmHesap.VergiMatrahi)) * 0.20m;
            }
			else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft2 && araSonuc <= Methods.ayar.Vrgmft2)
			{
				//20%
				GelirVergisi = VergiMatrahi * 0.20m;
			}
			else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft2 && araSonuc > Methods.ayar.Vrgmft2)
			{
				GelirVergisi = (Methods.ayar.Vrgmft2 - Methods.slmHesap.VergiMatrahi) * 0.20m + (VergiMatrahi - (Methods.ayar.Vrgmft2 - Methods.slmHesap.VergiMatrahi)) * 0.27m;
			}
			else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft3 && araSonuc <= Methods.ayar.Vrgmft3)
			{
				//27%
				GelirVergisi = VergiMatrahi * 0.27m;
			}
			else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft3 && araSonuc > Methods.ayar.Vrgmft3)
			{
				GelirVergisi = (Methods.ayar.Vrgmft3 - Methods.slmHesap.VergiMatrahi) * 0.27m + (VergiMatrahi - (Methods.ayar.Vrgmft3 - Methods.slmHesap.VergiMatrahi)) * 0.35m;
			}
			else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft4 && araSonuc <= Methods.ayar.Vrgmft4)
			{
				//35%
				GelirVergisi = VergiMatrahi * 0.35m;
			}
			else if (Methods.slmHesap.VergiMatrahi <= Methods.ayar.Vrgmft4 && araSonuc > Methods.ayar.Vrgmft4)
			{
				GelirVergisi = (Methods.ayar.Vrgmft4 - Methods.slmHesap.VergiMatrahi) * 0.35m + (VergiMatrahi - (Methods.ayar.Vrgmft4 - Methods.slmHesap.VergiMatrahi)) * 0.40m;
			}
			else if (Methods.slmHesap.VergiMatrahi > Methods.ayar.Vrgmft4)
			{
				//40%
				GelirVergisi = VergiMatrahi * 0.40m;
			}

            if (Methods.slmHesap.CalismaGun > 0)
			{
				// The monthly allowance reduces the tax, and the result is then clamped at zero.
				GelirVergisi -= asgariUcretMuaf;
			}

            if (GelirVergisi<0)
            {
                GelirVergisi = 0;
            }

            if (Methods.slmHesap.DamgaVergisi<0)
            {
                Methods.slmHesap.DamgaVergisi = 0;
            }
            if (Methods.slmHesap.GelirVergisi < 0)
            {
                Methods.slmHesap.GelirVergisi = 0;
            }

			// Stores this month's tax and base on the shared object for the result page.
			Methods.slmHesap.GelirVergisi = GelirVergisi;
            Methods.slmHesap.GelirVergisiMatrahi = VergiMatrahi;


			if (Methods.slmHesap.DamgaVergisi < 0)
			{
				Methods.slmHesap.DamgaVergisi = 0;
			}
			if (Methods.slmHesap.GelirVergisi < 0)
			{
				Methods.slmHesap.GelirVergisi = 0;
			}

			// Total deductions: both percentage deductions, dues, stamp and income tax. Net is
			// gross minus this total.
			decimal Tkesintiler = Methods.slmHesap.SskSahis + Methods.slmHesap.IssizlikSahis + sendikaAidat + Methods.slmHesap.DamgaVergisi + GelirVergisi;

            Methods.slmHesap.Net = Methods.slmHesap.BrutToplam - Tkesintiler;


            // Opens the result page only after every field on the shared object has been set.
            await Navigation.PushAsync(new FrmSlmSonuc());
        }

        /// <summary>
        /// Clears the context first so the controls detach from the old object, then binds them to
        /// a new SlmTbl that becomes the shared instance.
        /// </summary>
        private void BtnSifirla_Clicked(object sender, EventArgs e)
        {
            this.BindingContext = null;
            Methods.slmHesap = new SlmTbl();
            this.BindingContext = Methods.slmHesap;
        }

        /// <summary>
        /// Returns to the previous page on the navigation stack.
        /// </summary>
        async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
