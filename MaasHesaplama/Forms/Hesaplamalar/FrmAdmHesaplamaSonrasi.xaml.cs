/*
 * Computes a monthly payroll from the values bound to the shared Methods.admHesapSonrasi object
 * and the settings in Methods.ayar, then opens a result page. OnAppearing reloads the settings and
 * clears some output fields. BtnHesapla_OnClicked derives the earnings, the social-security
 * shares, the bracketed income tax, the stamp tax, the deductions and the net pay, writing each
 * back into the shared object. BtnSifirla_Clicked swaps in a fresh object so every bound field
 * goes back to its default. The calculation depends on the settings load in OnAppearing having
 * finished first.
 */
using System;
using MaasHesaplama.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmAdmHesaplamaSonrasi : ContentPage
    {
        public FrmAdmHesaplamaSonrasi()
        {
            InitializeComponent();
            // The page's controls bind to this shared instance, so what the user types becomes the
            // input that BtnHesapla reads, and the results it writes land on the same object.
            BindingContext = Methods.admHesapSonrasi;
            Methods.UyariMesaji("Buradaki hesaplamalar sizin girdiğiniz parametreler doğrultusunda hesaplanmaktadır. Yanlış hesaplama sonucunda iletişime geçiniz.");
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Reloads the settings every time the page appears, so rates changed elsewhere are
            // used on the next calculation.
            Methods.ayar = await Methods.Ayar();

            // Some outputs are set only on certain branches. IsGuclugu is set only for IsGuc123
            // values 1 to 3, and the two Issizlik values are set only when ChkEyt is unchecked.
            // Zeroing them here keeps an earlier result from leaking into the totals.
            Methods.admHesapSonrasi.Vardiya = 0;
            Methods.admHesapSonrasi.SskIsveren = 0;
            Methods.admHesapSonrasi.BrutToplam = 0;
            Methods.admHesapSonrasi.IssizlikSahis = 0;
            Methods.admHesapSonrasi.IssizlikIsvrn = 0;
            Methods.admHesapSonrasi.IsGuclugu = 0;
        }
        


        private async void BtnHesapla_OnClicked(object sender, EventArgs e)
        {
            if (cmbAylar.SelectedIndex<0)
            {
                Methods.UyariMesaji("Hesaplama yapılması için ay seçiniz.");
                return;
            }
            // Uses the current year with the chosen month. For example, index 1 is February and
            // gives 28 or 29 days.
            var dayCount = DateTime.DaysInMonth(DateTime.Now.Year, cmbAylar.SelectedIndex+1);


            // Paid working, report and annual-leave days all earn one Yevmiye each. Unpaid report
            // days (RaporGunOdenmeyen) are left out here.
            Methods.admHesapSonrasi.NormalCls = Methods.admHesapSonrasi.Yevmiye * Methods.admHesapSonrasi.CalismaGun + Methods.admHesapSonrasi.Yevmiye *Methods.admHesapSonrasi.RaporGun +Methods.admHesapSonrasi.Yevmiye * Methods.admHesapSonrasi.YillikIzinGun;
            Methods.admHesapSonrasi.BakimTazmt = (Methods.admHesapSonrasi.BakTazGun *Methods.admHesapSonrasi.Yevmiye *Methods.ayar.admsBktz);
            // Vardiya is assigned first and then added to, so each calculation starts it from the
            // two- and three-shift amounts only.
            Methods.admHesapSonrasi.Vardiya = (Methods.admHesapSonrasi.Vardiyali2 * Methods.admHesapSonrasi.Yevmiye * Methods.ayar.admsVrd2);
            Methods.admHesapSonrasi.Vardiya += (Methods.admHesapSonrasi.Vardiyali3 * Methods.admHesapSonrasi.Yevmiye * Methods.ayar.admsVrd3);

            decimal sosyalYrd = Methods.ayar.admsSosyalyardim;
            // Prorates the allowance when the counted days fall short of the month. Example: 600
            // allowance, 30-day month, 20 days counted gives 600 / 30 × 20 = 400. With 30 or more
            // days the full 600 is paid.
            if (Methods.admHesapSonrasi.CalismaGun + Methods.admHesapSonrasi.RaporGun + Methods.admHesapSonrasi.YillikIzinGun + Methods.admHesapSonrasi.RaporGunOdenmeyen < dayCount)
            {
                Methods.admHesapSonrasi.SosyalYrd = (sosyalYrd / dayCount) * (Methods.admHesapSonrasi.CalismaGun +Methods.admHesapSonrasi.RaporGun + Methods.admHesapSonrasi.YillikIzinGun + Methods.admHesapSonrasi.RaporGunOdenmeyen);
            }
            else
            {
                Methods.admHesapSonrasi.SosyalYrd = sosyalYrd;
            }

            decimal fazlaMesai = Methods.admHesapSonrasi.Yevmiye * Methods.ayar.admsMsiorn * Methods.admHesapSonrasi.CtsPazar;
            // The general overtime count is priced at Yevmiye divided by 7.5 per unit. Example:
            // Yevmiye 750 gives 100 per unit, then times admsMsiorn.
            decimal genFazlamesai = (Methods.admHesapSonrasi.Yevmiye / 7.5m) * Methods.ayar.admsMsiorn * Methods.admHesapSonrasi.GFazlaMesai;
            Methods.admHesapSonrasi.FazlaMesai = fazlaMesai + genFazlamesai;
            // Each KasaTazGun day adds a tenth of a Yevmiye.
            Methods.admHesapSonrasi.KasaTazmt = Methods.admHesapSonrasi.Yevmiye * Methods.admHesapSonrasi.KasaTazGun * 0.1m;
            Methods.admHesapSonrasi.SeyyarGorev = Methods.admHesapSonrasi.SeyGorGun * Methods.ayar.admsSeyyarGorev;
            Methods.admHesapSonrasi.HizmetTesvk = Methods.admHesapSonrasi.HizmetTsvk * Methods.admHesapSonrasi.Yevmiye;
            Methods.admHesapSonrasi.Ikramiye = Methods.admHesapSonrasi.IkramiyeGun * Methods.admHesapSonrasi.Yevmiye;

            // IsGuc123 picks one of three rates from the settings. Any other value leaves
            // IsGuclugu unchanged, which is zero after OnAppearing.
            if (Methods.admHesapSonrasi.IsGuc123 == 1)
            {
                Methods.admHesapSonrasi.IsGuclugu = Methods.admHesapSonrasi.IsGucGun * Methods.admHesapSonrasi.Yevmiye *Methods.ayar.admsIsg1;
            }
            else if (Methods.admHesapSonrasi.IsGuc123 == 2)
            {
                Methods.admHesapSonrasi.IsGuclugu = Methods.admHesapSonrasi.IsGucGun * Methods.admHesapSonrasi.Yevmiye * Methods.ayar.admsIsg2;
            }
            else if (Methods.admHesapSonrasi.IsGuc123 == 3)
            {
                Methods.admHesapSonrasi.IsGuclugu = Methods.admHesapSonrasi.IsGucGun * Methods.admHesapSonrasi.Yevmiye * Methods.ayar.admsIsg3;
            }


            // Gross is the sum of every earning computed above plus YolParasi, which is taken as
            // entered.
            Methods.admHesapSonrasi.BrutToplam = Methods.admHesapSonrasi.NormalCls + Methods.admHesapSonrasi.BakimTazmt +Methods.admHesapSonrasi.Vardiya+   Methods.admHesapSonrasi.SosyalYrd + Methods.admHesapSonrasi.FazlaMesai + Methods.admHesapSonrasi.KasaTazmt + Methods.admHesapSonrasi.SeyyarGorev + Methods.admHesapSonrasi.HizmetTesvk + Methods.admHesapSonrasi.Ikramiye + Methods.admHesapSonrasi.IsGuclugu + Methods.admHesapSonrasi.YolParasi;
            
            



            // Unpaid report days are valued at admsMftg per day. This amount is added to the base
            // for the contribution rates below.
            var rapor = Methods.admHesapSonrasi.RaporGunOdenmeyen * Methods.ayar.admsMftg;
            // The contribution base removes SeyyarGorev, SosyalYrd and KasaTazmt from the gross
            // and adds the unpaid-report value.
            var gvMatrahDustu = Methods.admHesapSonrasi.BrutToplam - Methods.admHesapSonrasi.SeyyarGorev - Methods.admHesapSonrasi.SosyalYrd + rapor - Methods.admHesapSonrasi.KasaTazmt;
            // When ChkEyt is checked, only the two SSK shares are set, at different rates. The
            // Issizlik values keep their earlier value, which is zero after OnAppearing.
            if (ChkEyt.IsChecked == false)
            {
                Methods.admHesapSonrasi.SskSahis = gvMatrahDustu * 0.14m;
                Methods.admHesapSonrasi.IssizlikSahis = gvMatrahDustu * 0.01m;
                Methods.admHesapSonrasi.SskIsveren = gvMatrahDustu * 0.205m;
                Methods.admHesapSonrasi.IssizlikIsvrn = gvMatrahDustu * 0.02m;
            }
            else
            {
                Methods.admHesapSonrasi.SskSahis=gvMatrahDustu*0.075m;
                Methods.admHesapSonrasi.SskIsveren=gvMatrahDustu*0.155m;
            }

            
            //Raporda işveren payı hesaplama
            decimal raporKesintisi=0;
            if (Methods.admHesapSonrasi.RaporGunOdenmeyen>0)
            {
                // 15 percent of the unpaid-report value. It is added to BrutToplam later, after
                // the income tax is computed and before the stamp tax.
                raporKesintisi = rapor * 0.15m;
            }

            decimal gvMuafiyet = 0;

            if (Methods.admHesapSonrasi.CalismaGun>0)
            {
                // SelectedIndex 0 to 11 maps to the month fields of the settings. The exemption
                // stays zero when CalismaGun is zero.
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

            if (Methods.admHesapSonrasi.CalismaGun >0)
            {
                // The union fee is three quarters of one Yevmiye, charged only when there are
                // working days.
                Methods.admHesapSonrasi.SendikaAidt = Methods.admHesapSonrasi.Yevmiye * 0.75m;
            }
            else
            {
                Methods.admHesapSonrasi.SendikaAidt = 0;
            }



            // The taxable amount is gross minus the personal shares, the union fee and
            // SeyyarGorev. It is clamped at zero so that negative tax cannot arise.
            decimal VergiBul = Methods.admHesapSonrasi.BrutToplam - (Methods.admHesapSonrasi.SskSahis + Methods.admHesapSonrasi.IssizlikSahis + Methods.admHesapSonrasi.SendikaAidt+ Methods.admHesapSonrasi.SeyyarGorev);
            if (VergiBul < 0m)
            {
                VergiBul = 0;
            }

            // VergiMatrahi is the base carried in from earlier months, so vergiYeni is the running
            // total after this month.
            var vergiYeni = VergiBul + Methods.admHesapSonrasi.VergiMatrahi;
          
            decimal GelirVergisi = 0;

            //Burada Matrah Aralıkları Belirtiliyor
            if (vergiYeni <= Methods.ayar.Vrgmft1 && Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft1)
            {
                GelirVergisi = VergiBul * 0.15m;
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft1 && vergiYeni > Methods.ayar.Vrgmft1)
            {
                GelirVergisi = ((Methods.ayar.Vrgmft1 - Methods.admHesapSonrasi.VergiMatrahi) * 0.15m) + ((VergiBul - (Methods.ayar.Vrgmft1 - Methods.admHesapSonrasi.VergiMatrahi)) * 0.2m);
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft2 && vergiYeni <= Methods.ayar.Vrgmft2)
            {
                GelirVergisi = VergiBul * 0.2m;
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft2 && vergiYeni > Methods.ayar.Vrgmft2)
            {
                GelirVergisi = ((Methods.ayar.Vrgmft2 - Methods.admHesapSonrasi.VergiMatrahi) * 0.2m) + ((VergiBul - (Methods.ayar.Vrgmft2 - Methods.admHesapSonrasi.VergiMatrahi)) * 0.27m);
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft3 && vergiYeni <= Methods.ayar.Vrgmft3)
            {
                GelirVergisi = VergiBul * 0.27m;
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft3 && vergiYeni > Methods.ayar.Vrgmft3)
            {
                GelirVergisi = ((Methods.ayar.Vrgmft3 - Methods.admHesapSonrasi.VergiMatrahi) * 0.27m) + ((VergiBul - (Methods.ayar.Vrgmft3 - Methods.admHesapSonrasi.VergiMatrahi)) * 0.35m);
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft4 && vergiYeni <= Methods.ayar.Vrgmft4)
            {
                GelirVergisi = VergiBul * 0.35m;
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi <= Methods.ayar.Vrgmft4 && vergiYeni > Methods.ayar.Vrgmft4)
            {
                GelirVergisi = ((Methods.ayar.Vrgmft4 - Methods.admHesapSonrasi.VergiMatrahi) * 0.35m) + ((VergiBul - (Methods.ayar.Vrgmft4 - Methods.admHesapSonrasi.VergiMatrahi)) * 0.4m);
            }
            else if (Methods.admHesapSonrasi.VergiMatrahi > Methods.ayar.Vrgmft4)
            {
                GelirVergisi = VergiBul * 0.4m;
            }


            if (Methods.admHesapSonrasi.CalismaGun + Methods.admHesapSonrasi.YillikIzinGun + Methods.admHesapSonrasi.RaporGun > 0)
            {
                // The monthly exemption is taken off only when some paid days exist. It may push
                // the tax below zero, which is clamped further down.
                GelirVergisi = GelirVergisi - gvMuafiyet;
            }


            // These are stored before the clamp, so the stored tax is set to zero separately
            // below.
            Methods.admHesapSonrasi.GelirVergisi = GelirVergisi;
            Methods.admHesapSonrasi.GelVrgMat = VergiBul;

            decimal damgaMuafiyet=0;
            if (Methods.admHesapSonrasi.CalismaGun>0)
            {
                damgaMuafiyet = Methods.ayar.damgamuafiyet;
            }

            Methods.admHesapSonrasi.BrutToplam = Methods.admHesapSonrasi.BrutToplam + raporKesintisi;
            // The stamp tax is taken on the gross that already includes raporKesintisi, minus its
            // exemption, which applies only with working days.
            Methods.admHesapSonrasi.DamgaVergi = (Methods.admHesapSonrasi.BrutToplam * 0.00759m) - damgaMuafiyet;
            
            if (Methods.admHesapSonrasi.DamgaVergi < 0m)
            {
                Methods.admHesapSonrasi.DamgaVergi = 0;
            }
            if (Methods.admHesapSonrasi.GelirVergisi < 0m)
            {
                Methods.admHesapSonrasi.GelirVergisi = 0;
            }

            // The local copy is clamped as well, because this local, not the stored field, feeds
            // KesintiTopl.
            if (GelirVergisi < 0m)
            {
                GelirVergisi = 0;
            }

            // The employer shares are added to the gross and also to KesintiTopl, so they cancel
            // out in NetEleGecen.
            Methods.admHesapSonrasi.BrutToplam = Methods.admHesapSonrasi.BrutToplam + Methods.admHesapSonrasi.IssizlikIsvrn + Methods.admHesapSonrasi.SskIsveren;
            Methods.admHesapSonrasi.KesintiTopl = Methods.admHesapSonrasi.SskSahis + Methods.admHesapSonrasi.IssizlikSahis + Methods.admHesapSonrasi.SskIsveren +Methods.admHesapSonrasi.IssizlikIsvrn + GelirVergisi + Methods.admHesapSonrasi.DamgaVergi + Methods.admHesapSonrasi.SendikaAidt + Methods.admHesapSonrasi.OzelKesinti;
            // The meal amount, YemekUcreti times YemekSayisi, is added after the deductions, so no
            // tax or contribution applies to it.
            Methods.admHesapSonrasi.NetEleGecen = Methods.admHesapSonrasi.BrutToplam - Methods.admHesapSonrasi.KesintiTopl + Methods.ayar.YemekUcreti*Methods.admHesapSonrasi.YemekSayisi;

            // The results are already on the shared object when the result page is pushed.
            await Navigation.PushAsync(new FrmAdmSonuc(false));
        }

        private void BtnSifirla_Clicked(object sender, EventArgs e)
        {
            // Clearing the context first detaches the bindings from the old instance before they
            // attach to the new one, whose fields hold their defaults.
            BindingContext = null;
            Methods.admHesapSonrasi = new AdmHesapTbl();
            BindingContext = Methods.admHesapSonrasi;
        }

        private async void Geri(object sender, EventArgs e)
        {
            // Returns to the previous page and leaves the shared object's values as they are.
            await Navigation.PopAsync();
        }
    }
}
