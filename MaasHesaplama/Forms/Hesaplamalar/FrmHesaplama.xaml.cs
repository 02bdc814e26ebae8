/*
 * Computes a monthly payslip from the inputs bound to the shared Methods.hesap object and from the
 * rates and limits in Methods.ayar, then shows the result page. OnAppearing reloads Methods.ayar
 * and zeroes several result fields. The calculate button then writes earnings, gross total,
 * deductions and net pay back into Methods.hesap and pushes FrmSonuc, so it relies on the settings
 * having loaded. The reset button swaps in a fresh HesapTbl. A nested net-pay model lets GoalSeek
 * search for the gross amount that produces a given net.
 */
using System;
using MaasHesaplama.Models;
using TridentGoalSeek;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmHesaplama
    {
        /// <summary>
        /// Binds the page to the static Methods.hesap, so the entries edit that shared object
        /// directly and any other reader of Methods.hesap sees the same values; the notice is shown
        /// each time the page is constructed.
        /// </summary>
        public FrmHesaplama()
        {
            InitializeComponent();
            BindingContext = Methods.hesap;
            Methods.UyariMesaji("Buradaki hesaplamalar sizin girdiğiniz parametreler doğrultusunda hesaplanmaktadır. Yanlış hesaplama sonucunda iletişime geçiniz.");
        }

        /// <summary>
        /// Reloads Methods.ayar every time the page appears, since the calculation reads every
        /// rate, limit and exemption from it.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Methods.ayar = await Methods.Ayar();
            // Zeroes the fields that the calculation sets only in some branches or adds into, so
            // that values from an earlier run do not survive when no branch applies.
            Methods.hesap.AraziTzmt = 0;
            Methods.hesap.BrutToplam = 0;
            Methods.hesap.FazlaMesai = 0;
            Methods.hesap.Vardiya = 0;
            Methods.hesap.AgirVasita = 0;
            Methods.hesap.IsGuclugu = 0;
            Methods.hesap.SendikaAidt = 0;
        }

        //HESAPLA
        private async void BtnHesapla_OnClicked(object sender, EventArgs e)
        {
            // SelectedIndex is -1 until a month is picked. The 0–11 index drives both the month
            // length and the monthly tax exemption, so nothing is computed without it.
            if (cmbAylar.SelectedIndex < 0)
            {
                Methods.UyariMesaji("Hesaplama yapılması için ay seçiniz.");
            }
            else
            {
                // Only the year is taken from the clock; it decides whether February has 28 or 29
                // days.
                var dtTarih = System.DateTime.Now;
                // Paid days are worked, report and annual-leave days, each at the daily wage
                // Yevmiye; e.g. 100 × (20 + 2 + 3) = 2500.
                Methods.hesap.NormalCls = Methods.hesap.Yevmiye * (Methods.hesap.CalismaGun + Methods.hesap.RaporGun + Methods.hesap.YillikIzin);
                // Yemek is stored but not included in BrutToplam; the same product is added to net
                // pay at the end instead.
                Methods.hesap.Yemek = Methods.hesap.YemekSayisi * Methods.ayar.evralixYmk;
                // gun is the length of the chosen month, hence the +1, because DaysInMonth takes
                // months 1–12.
                var gun = System.DateTime.DaysInMonth(dtTarih.Year, cmbAylar.SelectedIndex + 1);
                // Shift pay is a percentage of Yevmiye over worked plus report days, plus a
                // per-calendar-day share of a multiple of Yevmiye for each worked day. The
                // AraziVardiya case uses higher factors than the other case. If Vardiya23 is
                // neither 2 nor 3, Vardiya keeps its earlier value.
                if (Methods.hesap.AraziVardiya == false)
                {
                    if (Methods.hesap.Vardiya23 == 2)
                    {
                        // Example: Yevmiye 100, 20 worked days, 2 report days, 30-day month: 22 ×
                        // 100 × 0.15 = 330, plus 100 × 3.5 / 30 × 20 ≈ 233.33, giving about
                        // 563.33.
                        Methods.hesap.Vardiya = (Methods.hesap.CalismaGun + Methods.hesap.RaporGun) * Methods.hesap.Yevmiye * 0.15M + (Methods.hesap.Yevmiye * 3.5M / gun) * Methods.hesap.CalismaGun;
                    }
                    else if (Methods.hesap.Vardiya23 == 3)
                    {
                        Methods.hesap.Vardiya = (Methods.hesap.CalismaGun + Methods.hesap.RaporGun) * Methods.hesap.Yevmiye * 0.2M + (Methods.hesap.Yevmiye * 3.5M / gun) * Methods.hesap.CalismaGun;
                    }
                }
                else
                {
                    if (Methods.hesap.Vardiya23 == 2)
                    {
                        Methods.hesap.Vardiya = (Methods.hesap.CalismaGun + Methods.hesap.RaporGun) * Methods.hesap.Yevmiye * 0.2M + (Methods.hesap.Yevmiye * 5 / gun) * Methods.hesap.CalismaGun;
                    }
                    else if (Methods.hesap.Vardiya23 == 3)
                    {
                        Methods.hesap.Vardiya = (Methods.hesap.CalismaGun + Methods.hesap.RaporGun) * Methods.hesap.Yevmiye * 0.25M + (Methods.hesap.Yevmiye * 5 / gun) * Methods.hesap.CalismaGun;
                    }
                }
                // AgirVasita12 selects one of two per-worked-day rates from settings; any other
                // value leaves AgirVasita unchanged.
                if (Methods.hesap.AgirVasita12 == 1)
                {
                    Methods.hesap.AgirVasita = Methods.hesap.CalismaGun * Methods.ayar.evralixAvs1;
                }
                else if (Methods.hesap.AgirVasita12 == 2)
                {
                    Methods.hesap.AgirVasita = Methods.hesap.CalismaGun * Methods.ayar.evralixAvs2;
                }
                // Paid per worked day only; report and leave days earn none of it.
                Methods.hesap.KasaVerm = Methods.hesap.CalismaGun * Methods.ayar.evralixKsv;
                //sosyal yrd. maaş hesaplamasında
                var sosyalYrd = Methods.ayar.evralixSsy; //ayardan okunuyor
                // The settings amount is prorated by paid days only for a partial month; e.g. 300
                // with 20 paid days in a 30-day month gives 300 / 30 × 20 = 200. Paid days at or
                // above the month length yield the full amount, so it never exceeds it.
                if (Methods.hesap.CalismaGun + Methods.hesap.RaporGun + Methods.hesap.YillikIzin < gun)
                {
                    Methods.hesap.SosyalYrd = sosyalYrd / gun * (Methods.hesap.CalismaGun + Methods.hesap.RaporGun + Methods.hesap.YillikIzin);
                }
                else
                {
                    Methods.hesap.SosyalYrd = sosyalYrd;
                }

                // Overtime items share a unit rate of Yevmiye / 7.5 times a factor and the entered
                // count; e.g. Yevmiye 150 gives 20, so 4 FazlaMesaiG units pay 20 × 2 × 4 = 160.
                // CtsPazar days pay two daily wages each. Only FazlaMesai is stored now; the other
                // parts are added to it later.
                var ctsPazar = Methods.hesap.Yevmiye * 2 * Methods.hesap.CtsPazar;
                Methods.hesap.FazlaMesai = Methods.hesap.Yevmiye / 7.5M * 2 * Methods.hesap.FazlaMesaiG;
                var fmSaatUstu = Methods.hesap.Yevmiye / 7.5M * 2.5M * Methods.hesap.Fm3SaatUstu;
                var fmBayram = Methods.hesap.Yevmiye * 3 / 7.5M * 2 * Methods.hesap.FmBayram;
                var fmVardiyali = (Methods.hesap.Yevmiye / 7.5M) * 1.75M * Methods.hesap.FmVardiyali;
                // IsGucOrani is a percentage. With no report or leave days it applies to
                // NormalCls. Otherwise worked days get the rate and extra days get a fixed 20, as
                // the branches below choose. Unlisted combinations, such as a rate above 25 with
                // leave days, leave IsGuclugu unchanged.
                if (Methods.hesap.RaporGun == 0 && Methods.hesap.YillikIzin == 0)
                {
                    Methods.hesap.IsGuclugu = (Methods.hesap.NormalCls * Methods.hesap.IsGucOrani) / 100;
                }
                else if (Methods.hesap.RaporGun > 0 && Methods.hesap.IsGucOrani == 25 && Methods.hesap.YillikIzin > 0)
                {
                    // Example: Yevmiye 100, 20 worked days, 2 leave days, rate 25: (20 × 100 × 25
                    // + 3 × 100 × 20) / 100 = 500 + 60 = 560.
                    Methods.hesap.IsGuclugu = ((Methods.hesap.CalismaGun * Methods.hesap.Yevmiye * Methods.hesap.IsGucOrani) + ((Methods.hesap.YillikIzin + 1) * Methods.hesap.Yevmiye * 20)) / 100;
                }
                else if (Methods.hesap.RaporGun > 0 && Methods.hesap.IsGucOrani == 25)
                {
                    Methods.hesap.IsGuclugu = ((Methods.hesap.CalismaGun * Methods.hesap.Yevmiye * Methods.hesap.IsGucOrani) + (Methods.hesap.Yevmiye * 20)) / 100;
                }
                else if (Methods.hesap.IsGucOrani == 25)
                {
                    Methods.hesap.IsGuclugu = ((Methods.hesap.CalismaGun * Methods.hesap.Yevmiye * Methods.hesap.IsGucOrani) + (Methods.hesap.YillikIzin * Methods.hesap.Yevmiye * 20)) / 100;
                }
                else if (Methods.hesap.RaporGun > 0 && Methods.hesap.IsGucOrani < 25)
                {
                    Methods.hesap.IsGuclugu = ((Methods.hesap.CalismaGun * Methods.hesap.Yevmiye * Methods.hesap.IsGucOrani) + (Methods.hesap.Yevmiye * 20)) / 100;
                }
                else if (Methods.hesap.RaporGun == 0 && Methods.hesap.YillikIzin > 0 && Methods.hesap.IsGucOrani < 25)
                {
                    // With no report days and a rate below 25, leave days are paid at the same
                    // rate as worked days.
                    Methods.hesap.IsGuclugu = (((Methods.hesap.CalismaGun + Methods.hesap.YillikIzin) * Methods.hesap.Yevmiye * Methods.hesap.IsGucOrani)) / 100;
                }
                Methods.hesap.HizmetYili = Methods.hesap.HizmetYiliG * Methods.ayar.evralixHzt;
                // Rebuilt from zero on each click, because the two blocks below add into it.
                Methods.hesap.AraziTzmt = 0;
                if (Methods.hesap.AraziTazmt != 0)
                {
                    Methods.hesap.AraziTzmt += Methods.hesap.AraziTazmt * Methods.ayar.evralixArzt;
                }

                if (Methods.hesap.AraziTzmYat != 0)
                {
                    Methods.hesap.AraziTzmt += Methods.hesap.AraziTzmYat * Methods.ayar.evralixArzty; //tzm. yatt.
                }

                Methods.hesap.HizmetTsvk = Methods.hesap.Yevmiye * Methods.hesap.HizmetTsvkG;
                // Ikramiye mirrors YolParasi, so the road money is part of BrutToplam; it is also
                // handled separately below for YolParasiNet.
                Methods.hesap.Ikramiye = Methods.hesap.YolParasi;

                // The overtime parts computed earlier are folded in here, before the gross total
                // reads FazlaMesai.
                Methods.hesap.FazlaMesai += ctsPazar + fmSaatUstu + fmBayram + fmVardiyali;

                // At this point BrutToplam excludes the employer contributions and the meal
                // amount; every deduction below is computed from this figure.
                Methods.hesap.BrutToplam = Methods.hesap.NormalCls + Methods.hesap.KasaVerm + Methods.hesap.SosyalYrd +
                              Methods.hesap.Vardiya + Methods.hesap.AgirVasita + Methods.hesap.FazlaMesai +
                              Methods.hesap.IsGuclugu + Methods.hesap.AraziTzmt + Methods.hesap.HizmetYili +
                              Methods.hesap.HizmetTsvk + Methods.hesap.Ikramiye;
                if (Methods.hesap.CalismaGun > 0)
                {
                    // Three quarters of one daily wage when any day was worked; otherwise it keeps
                    // its last value, which is zero after OnAppearing.
                    Methods.hesap.SendikaAidt = Methods.hesap.Yevmiye * 0.75M;
                }
                var vergiMuafiyet = default(decimal);
                if (ChkVergiMuafiyet.IsChecked == true)
                {
                    vergiMuafiyet = Methods.ayar.damgamuafiyet;
                }
                // This stamp tax value is replaced further down, before anything reads it.
                Methods.hesap.DamgaVergi = (Methods.hesap.BrutToplam * 0.00759M) - (vergiMuafiyet);

                //ssk-emekli-iş kesinti bul
                var islemTutar = Methods.hesap.BrutToplam; //tm maaş
                var normalkesinti = islemTutar * 0.14M;
                var sgkkesintiisci = islemTutar * 0.01M;
                var sgkkesintiisveren = islemTutar * 0.2050M;
                var issizlikkesinti = islemTutar * 0.02M;
                decimal gvMuafiyet = 0;
                if (ChkVergiMuafiyet.IsChecked == true)
                {
                    // Each month index reads its own exemption amount from settings; gvMuafiyet
                    // stays 0 when the box is unchecked.
                    switch (cmbAylar.SelectedIndex)
                    {
                        case 0:
                            {
                                gvMuafiyet = Methods.ayar.ocak;
                                break;
                            }
                        case 1:
                            {
                                gvMuafiyet = Methods.ayar.subat;
                                break;
                            }
                        case 2:
                            {
                                gvMuafiyet = Methods.ayar.mart;
                                break;
                            }
                        case 3:
                            {
                                gvMuafiyet = Methods.ayar.nisan;
                                break;
                            }
                        case 4:
                            {
                                gvMuafiyet = Methods.ayar.mayis;
                                break;
                            }
                        case 5:
                            {
                                gvMuafiyet = Methods.ayar.haziran;
                                break;
                            }
                        case 6:
                            {
                                gvMuafiyet = Methods.ayar.temmuz;
                                break;
                            }
                        case 7:
                            {
                                gvMuafiyet = Methods.ayar.agustos;
                                break;
                            }
                        case 8:
                            {
                                gvMuafiyet = Methods.ayar.eylul;
                                break;
                            }
                        case 9:
                            {
                                gvMuafiyet = Methods.ayar.ekim;
                                break;
                            }
                        case 10:
                            {
                                gvMuafiyet = Methods.ayar.kasim;
                                break;
                            }
                        case 11:
                            {
                                gvMuafiyet = Methods.ayar.aralik;
                                break;
                            }
                    }
                }

                // Road money gets its own stamp tax and a 15% portion that is excluded from its
                // income tax.
                var yolparasidamga = Methods.hesap.YolParasi * 0.00759M;
                var yolparasimuafiyet = Methods.hesap.YolParasi * 0.15M;
                decimal yolparasigelirvergisi = 0;
                // The month's tax base is gross minus the two employee contributions and union
                // dues. gertoplam adds the entered cumulative base VergiMatrahi to place this
                // month within the brackets.
                var vergimats = (islemTutar - (normalkesinti + sgkkesintiisci + Methods.hesap.SendikaAidt));
                var gertoplam = vergimats + Methods.hesap.VergiMatrahi;
                decimal gelvergisi = 0;
                // If both the prior base and the new total stay under a limit, the whole month is
                // taxed at that rate. If the month crosses a limit, the part up to it uses the
                // lower rate and the rest the next one; e.g. Vrgmft1 32000, VergiMatrahi 30000,
                // vergimats 5000 gives 2000 × 0.15 + 3000 × 0.2 = 900.
                if (gertoplam <= Methods.ayar.Vrgmft1 && Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft1)
                {
                    gelvergisi = (vergimats) * 0.15M;
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.15M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft1 & gertoplam > Methods.ayar.Vrgmft1)
                {
                    // Road money uses one rate: 0.15 when crossing the first limit, and in the
                    // higher crossings the upper rate of the split.
                    gelvergisi = (((Methods.ayar.Vrgmft1 - Methods.hesap.VergiMatrahi) * 0.15M) +
                                  ((vergimats - (Methods.ayar.Vrgmft1 - Methods.hesap.VergiMatrahi)) * 0.2M));
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.15M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft2 && gertoplam <= Methods.ayar.Vrgmft2)
                {
                    gelvergisi = vergimats * 0.20M;
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.20M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft2 & gertoplam > Methods.ayar.Vrgmft2)
                {
                    gelvergisi = (((Methods.ayar.Vrgmft2 - Methods.hesap.VergiMatrahi) * 0.20M) +
                                  ((vergimats - (Methods.ayar.Vrgmft2 - Methods.hesap.VergiMatrahi)) * 0.27M));
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.27M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft3 && gertoplam <= Methods.ayar.Vrgmft3)
                {
                    gelvergisi = vergimats * 0.27M;
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.27M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft3 & gertoplam > Methods.ayar.Vrgmft3)
                {
                    gelvergisi = (((Methods.ayar.Vrgmft3 - Methods.hesap.VergiMatrahi) * 0.27M) +
                                  ((vergimats - (Methods.ayar.Vrgmft3 - Methods.hesap.VergiMatrahi)) * 0.35M));
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.35M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft4 && gertoplam <= Methods.ayar.Vrgmft4)
                {
                    gelvergisi = vergimats * 0.35M;
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.35M;
                }
                else if (Methods.hesap.VergiMatrahi <= Methods.ayar.Vrgmft4 & gertoplam > Methods.ayar.Vrgmft4)
                {
                    gelvergisi = (((Methods.ayar.Vrgmft4 - Methods.hesap.VergiMatrahi) * 0.35M) +
                                  ((vergimats - (Methods.ayar.Vrgmft4 - Methods.hesap.VergiMatrahi)) * 0.40M));
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.40M;
                }
                else if (Methods.hesap.VergiMatrahi > Methods.ayar.Vrgmft4)
                {
                    gelvergisi = vergimats * 0.40M;
                    yolparasigelirvergisi = ((Methods.hesap.YolParasi) - yolparasimuafiyet) * 0.40M;
                }

                // The month's exemption is taken off the income tax, floored at zero; e.g. a tax
                // of 900 with an exemption of 1200 gives 0.
                if (ChkVergiMuafiyet.IsChecked == true)
                {
                    if (gelvergisi >= gvMuafiyet)
                    {
                        gelvergisi -= gvMuafiyet;
                    }
                    else
                    {
                        gelvergisi = 0;
                    }
                }

                // The Isveren/Isvrn fields get the employer shares and the Sahis fields get the
                // employee shares.
                Methods.hesap.SskIsveren = sgkkesintiisveren;
                Methods.hesap.IssizlikIsvrn = issizlikkesinti;
                Methods.hesap.SskSahis = normalkesinti;
                Methods.hesap.IssizlikSahis = sgkkesintiisci;
                Methods.hesap.GelirVergisi = gelvergisi;
                Methods.hesap.GelVrgMat = vergimats;

                // When any day was worked, the stamp exemption applies whatever the checkbox says;
                // otherwise vergiMuafiyet keeps the checkbox-based value set earlier.
                if (Methods.hesap.CalismaGun > 0)
                {
                    vergiMuafiyet = Methods.ayar.damgamuafiyet;
                }
                Methods.hesap.DamgaVergi = (Methods.hesap.BrutToplam * 0.00759M) - (vergiMuafiyet);

                // An exemption larger than the tax would make these negative, so both are clamped
                // to zero.
                if (Methods.hesap.DamgaVergi < 0)
                {
                    Methods.hesap.DamgaVergi = 0;
                }
                if (Methods.hesap.GelirVergisi < 0)
                {
                    Methods.hesap.GelirVergisi = 0;
                }
                // The employer shares are added to BrutToplam and also counted in KesintiTopl, so
                // they cancel in NetEleGecen. Net pay is the earlier gross minus employee shares,
                // income tax, stamp tax and union dues, plus the meal amount.
                Methods.hesap.BrutToplam += issizlikkesinti + sgkkesintiisveren;
                Methods.hesap.KesintiTopl = normalkesinti + sgkkesintiisci + sgkkesintiisveren + issizlikkesinti + gelvergisi + Methods.hesap.DamgaVergi + Methods.hesap.SendikaAidt;
                Methods.hesap.NetEleGecen = Methods.hesap.BrutToplam - (Methods.hesap.KesintiTopl) + (Methods.hesap.YemekSayisi * Methods.ayar.evralixYmk);
                // The road money net subtracts the 15% portion along with its stamp tax and income
                // tax.
                Methods.hesap.YolParasiNet = Methods.hesap.YolParasi - yolparasimuafiyet - yolparasidamga - yolparasigelirvergisi;

                // The result page is pushed only after every field has been written to the shared
                // object.
                await Navigation.PushAsync(new FrmSonuc());
            }

        }

        /// <summary>
        /// Replaces the static Methods.hesap with a new HesapTbl and rebinds the controls to it,
        /// clearing all inputs and results for this page and for every other user of Methods.hesap.
        /// </summary>
        private void BtnSifirla_Clicked(object sender, EventArgs e)
        {
            BindingContext = null;
            Methods.hesap = new HesapTbl();
            BindingContext = Methods.hesap;
        }

        /// <summary>
        /// Passes NetUcretHesabi to GoalSeek with netUcret as the target and returns the
        /// InputVariable of the result, a nullable decimal; matrah is passed through as the
        /// cumulative tax base.
        /// </summary>
        private decimal? BrutUcretDondur(decimal netUcret, decimal brutUcret, decimal matrah)
        {
            
            var goalSeek = new GoalSeek(new NetUcretHesabi(netUcret, brutUcret, matrah));            
            var result = goalSeek.SeekResult(netUcret, null);
            
            return result.InputVariable;
        }

        /// <summary>
        /// Net-pay model for the goal seek. Calculate takes a gross amount and returns it minus
        /// both employee contributions, income tax and stamp tax, using the same bracket rules as
        /// the main calculation.
        /// </summary>
        private class NetUcretHesabi : IGoalSeekAlgorithm
        {
            decimal brutucret;
            decimal netucret;
            private decimal matrah;

            public NetUcretHesabi(decimal netucret, decimal brutucret, decimal matrah)
            {
                this.brutucret = brutucret;               
                this.netucret = netucret;
                this.matrah = matrah;
            }

            public decimal Calculate(decimal brutucret)
            {
                // Contributions are taken on the gross less evralixYmkmtt. The tax base then also
                // subtracts evralixYmkvtt.
                var normalKesinti = (brutucret-Methods.ayar.evralixYmkmtt) * 0.14M;
                var sgkKesinti = (brutucret - Methods.ayar.evralixYmkmtt) * 0.01M;
                decimal ssKesinti = (brutucret - (normalKesinti + sgkKesinti+Methods.ayar.evralixYmkvtt)); // bu matrah.
                // Unlike in the click handler, vergimats here is the cumulative total used only to
                // pick the bracket; the tax itself applies to ssKesinti.
                decimal vergimats = ssKesinti + matrah;
                decimal gelvergisi = 0;
                
                // Income tax, and the stamp tax below, are computed only when netucret is
                // positive; otherwise both stay zero.
                if (netucret > 0)
                {
                    {
                        if (vergimats <= Methods.ayar.Vrgmft1 && matrah <= Methods.ayar.Vrgmft1) 
                        {
                            gelvergisi = ssKesinti * 0.15M;
                        }
                        else if (matrah <= Methods.ayar.Vrgmft1 & vergimats > Methods.ayar.Vrgmft1)
                        {
                            gelvergisi = (((Methods.ayar.Vrgmft1 - matrah) * 0.15M) +
                                          ((ssKesinti - (Methods.ayar.Vrgmft1 - matrah)) * 0.2M));
                        }
                        else if (matrah <= Methods.ayar.Vrgmft2 && vergimats <= Methods.ayar.Vrgmft2) 
                        {
                            gelvergisi = ssKesinti * 0.20M;
                        }
                        else if (matrah <= Methods.ayar.Vrgmft2 & vergimats > Methods.ayar.Vrgmft2)
                        {
                            gelvergisi = (((Methods.ayar.Vrgmft2 - matrah) * 0.20M) +
                                          ((ssKesinti - (Methods.ayar.Vrgmft2 - matrah)) * 0.27M));
                        }
                        else if (matrah <= Methods.ayar.Vrgmft3 && vergimats <= Methods.ayar.Vrgmft3)
                        {
                            gelvergisi = ssKesinti * 0.27M;
                        }
                        else if (matrah <= Methods.ayar.Vrgmft3 & vergimats > Methods.ayar.Vrgmft3)
                        {
                            gelvergisi = (((Methods.ayar.Vrgmft3 - matrah) * 0.27M) +
                                          ((ssKesinti - (Methods.ayar.Vrgmft3 - matrah)) * 0.35M));
                        }
                        else if (matrah <= Methods.ayar.Vrgmft4 && vergimats <= Methods.ayar.Vrgmft4)
                        {
                            gelvergisi = ssKesinti * 0.35M;
                        }
                        else if (matrah <= Methods.ayar.Vrgmft4 & vergimats > Methods.ayar.Vrgmft4)
                        {
                            gelvergisi = (((Methods.ayar.Vrgmft4 - matrah) * 0.35M) +
                                          ((ssKesinti - (Methods.ayar.Vrgmft4 - matrah)) * 0.40M));
                        }
                        else if (matrah > Methods.ayar.Vrgmft4)
                        {
                            gelvergisi = ssKesinti * 0.40M;
                        }
                    }
                }

                // This stamp tax has no exemption, unlike the main calculation.
                var damga = 0.0M;

                if (netucret > 0)
                {
                    damga = brutucret * 0.00759M;
                }
                return brutucret - normalKesinti - sgkKesinti - gelvergisi - damga;
            }
        }

        /// <summary>
        /// Returns to the previous page without computing.
        /// </summary>
        private async void Geri(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
