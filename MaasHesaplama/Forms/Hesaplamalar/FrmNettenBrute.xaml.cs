/*
 * Converts between gross and net wage on a Xamarin.Forms page, using the income-tax thresholds
 * Vrgmft1 to Vrgmft4 held in Methods.ayar. BruttenNete applies the deductions to the entered gross
 * value directly. NettenBrute hands the same arithmetic, wrapped in NetUcretHesabi, to a
 * TridentGoalSeek solver that searches for the gross giving the entered net. Both handlers read
 * Methods.ayar, which OnAppearing loads asynchronously each time the page is shown. Both write
 * their result into the HesaplananNet control.
 */
using MaasHesaplama.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TridentGoalSeek;

namespace MaasHesaplama.Forms.Hesaplamalar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmNettenBrute : ContentPage
    {
        public FrmNettenBrute()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Reloads the settings on every appearance, so threshold changes made elsewhere apply when
        /// the user returns to this page.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            Methods.ayar = await Methods.Ayar();
        }

        private void Hesapla(object sender, Syncfusion.SfNumericTextBox.XForms.ValueEventArgs e)
        {

        }
        /// <summary>
        /// Supplies the goal-seek solver with a function from a candidate gross wage to the
        /// resulting net wage, using the cumulative base and the entered net captured at
        /// construction.
        /// </summary>
        private class NetUcretHesabi : IGoalSeekAlgorithm
        {
            private readonly decimal netucret;
            private readonly decimal brutucret;
            private readonly decimal matrah;

            public NetUcretHesabi(decimal netucret, decimal brutucret, decimal matrah)
            {
                this.brutucret = brutucret;
                this.netucret = netucret;
                this.matrah = matrah;

            }

            /// <summary>
            /// The parameter hides the field of the same name, so each candidate gross from the
            /// solver drives the whole calculation. Both taxes are gated on the captured target net
            /// being positive, not on the candidate gross.
            /// </summary>
            public decimal Calculate(decimal brutucret)
            {
                decimal sigortaisci = brutucret * .14M;
                decimal issiziksigortasiisci = brutucret * .01M;
                decimal islenpara = brutucret - (sigortaisci + issiziksigortasiisci);
                // The tax base adds this month's taxable amount to the cumulative base matrah, so
                // earlier earnings decide which bracket applies.
                decimal vergimatrahi = islenpara + matrah;
                decimal gelirvergisikesilent;
                gelirvergisikesilent = 0;
                if (netucret > 0)
                {
                    // Brackets are tried from lowest to highest. When the cumulative base crosses
                    // one threshold, the part up to (threshold - matrah) is taxed at the lower
                    // rate and the rest at the next rate. Example: threshold 10000, matrah 8000,
                    // islenpara 5000 gives 2000*.15 + 3000*.20 = 900.
                    if (vergimatrahi <= Methods.ayar.Vrgmft1 && matrah <= Methods.ayar.Vrgmft1) { gelirvergisikesilent = islenpara * .15M; }
                    else if (matrah <= Methods.ayar.Vrgmft1 & vergimatrahi > Methods.ayar.Vrgmft1) { gelirvergisikesilent = (Methods.ayar.Vrgmft1 - matrah) * .15M + (islenpara - (Methods.ayar.Vrgmft1 - matrah)) * .20M; }
                    else if (matrah <= Methods.ayar.Vrgmft2 & vergimatrahi <= Methods.ayar.Vrgmft2) { gelirvergisikesilent = islenpara * .20M; }
                    else if (matrah <= Methods.ayar.Vrgmft2 & vergimatrahi > Methods.ayar.Vrgmft2) { gelirvergisikesilent = (Methods.ayar.Vrgmft2 - matrah) * .20M + (islenpara - (Methods.ayar.Vrgmft2 - matrah)) * .27M; }
                    else if (matrah <= Methods.ayar.Vrgmft3 & vergimatrahi <= Methods.ayar.Vrgmft3) { gelirvergisikesilent = islenpara * .27M; }
                    else if (matrah <= Methods.ayar.Vrgmft3 & vergimatrahi > Methods.ayar.Vrgmft3) { gelirvergisikesilent = (Methods.ayar.Vrgmft3 - matrah) * .27M + (islenpara - (Methods.ayar.Vrgmft3 - matrah)) * .35M; }
                    else if (matrah <= Methods.ayar.Vrgmft4 & vergimatrahi <= Methods.ayar.Vrgmft4) { gelirvergisikesilent = islenpara * .35M; }
                    else if (matrah <= Methods.ayar.Vrgmft4 & vergimatrahi > Methods.ayar.Vrgmft4) { gelirvergisikesilent = (Methods.ayar.Vrgmft4 - matrah) * .35M + (islenpara - (Methods.ayar.Vrgmft4 - matrah)) * .40M; }
                    else if (matrah > Methods.ayar.Vrgmft4) { gelirvergisikesilent = islenpara * .40M; }
                }
                decimal damgavergisikesilent;
                damgavergisikesilent = 0;
                if (netucret > 0)
                {
                    // Stamp tax is taken on the full gross, not on the amount left after
                    // insurance.
                    damgavergisikesilent = brutucret * .00759M;
                }

                // Example with gross 10000, matrah 0 and Vrgmft1 at least 8500: 10000 - 1400 - 100
                // - 1275 - 75.9 = 7149.1.
                return brutucret - sigortaisci - issiziksigortasiisci - gelirvergisikesilent - damgavergisikesilent;
            }
        }

        /// <summary>
        /// Returns the solver's input value, which may be null. The caller substitutes zero in that
        /// case.
        /// </summary>
        private decimal? BrutUcretDondur(decimal netUcret, decimal brutUcret, decimal matrah)
        {
            var goalSeek = new GoalSeek(new NetUcretHesabi(netUcret, brutUcret, matrah));
            // Asks the solver for the gross input at which Calculate returns the entered net wage.
            var result = goalSeek.SeekResult(netUcret);

            return result.InputVariable;
        }

        /// <summary>
        /// Repeats the arithmetic of NetUcretHesabi.Calculate inline, but gates the taxes on the
        /// entered gross being positive rather than on the net field.
        /// </summary>
        private void BruttenNete(object sender, EventArgs e)
        {
            decimal netucret = Convert.ToDecimal(NetUcret.Value);
            decimal brutucret = Convert.ToDecimal(BrutUcret.Value);
            decimal matrah = Convert.ToDecimal(Matrah.Value);
            #region HesaplamalaraBakalim
            // The worker's 14% insurance and 1% unemployment shares are both taken from the gross
            // before income tax is worked out.
            decimal sigortaisci = brutucret * .14M;
            decimal issiziksigortasiisci = brutucret * .01M;
            decimal islenpara = brutucret - (sigortaisci + issiziksigortasiisci);
            decimal vergimatrahi = islenpara + matrah;
            decimal gelirvergisikesilent;
            gelirvergisikesilent = 0;
            if (brutucret > 0)
            {
                #region GelirVergisiTespiti

                if (vergimatrahi <= Methods.ayar.Vrgmft1 && matrah <= Methods.ayar.Vrgmft1) { gelirvergisikesilent = islenpara * .15M; }
                else if (matrah <= Methods.ayar.Vrgmft1 & vergimatrahi > Methods.ayar.Vrgmft1) { gelirvergisikesilent = (Methods.ayar.Vrgmft1 - matrah) * .15M + (islenpara - (Methods.ayar.Vrgmft1 - matrah)) * .20M; }
                else if (matrah <= Methods.ayar.Vrgmft2 & vergimatrahi <= Methods.ayar.Vrgmft2) { gelirvergisikesilent = islenpara * .20M; }
                else if (matrah <= Methods.ayar.Vrgmft2 & vergimatrahi > Methods.ayar.Vrgmft2) { gelirvergisikesilent = (Methods.ayar.Vrgmft2 - matrah) * .20M + (islenpara - (Methods.ayar.Vrgmft2 - matrah)) * .27M; }
                else if (matrah <= Methods.ayar.Vrgmft3 & vergimatrahi <= Methods.ayar.Vrgmft3) { gelirvergisikesilent = islenpara * .27M; }
                else if (matrah <= Methods.ayar.Vrgmft3 & vergimatrahi > Methods.ayar.Vrgmft3) { gelirvergisikesilent = (Methods.ayar.Vrgmft3 - matrah) * .27M + (islenpara - (Methods.ayar.Vrgmft3 - matrah)) * .35M; }
                else if (matrah <= Methods.ayar.Vrgmft4 & vergimatrahi <= Methods.ayar.Vrgmft4) { gelirvergisikesilent = islenpara * .35M; }
                else if (matrah <= Methods.ayar.Vrgmft4 & vergimatrahi > Methods.ayar.Vrgmft4) { gelirvergisikesilent = (Methods.ayar.Vrgmft4 - matrah) * .35M + (islenpara - (Methods.ayar.Vrgmft4 - matrah)) * .40M; }
                else if (matrah > Methods.ayar.Vrgmft4) { gelirvergisikesilent = islenpara * .40M; }
                #endregion
            }
            decimal damgavergisikesilent;
            damgavergisikesilent = 0;
            if (brutucret > 0)
            {
                damgavergisikesilent = brutucret * .00759M;
            }
            // With zero gross, every deduction is zero and the displayed net is zero.
            decimal hesaplanannet = brutucret - sigortaisci - issiziksigortasiisci - gelirvergisikesilent - damgavergisikesilent;
            #endregion
            HesaplananNet.Value = hesaplanannet;
        }

        /// <summary>
        /// Shows the sought gross in the same HesaplananNet control that BruttenNete uses for net.
        /// </summary>
        private void NettenBrute(object sender, EventArgs e)
        {
            decimal netucret = Convert.ToDecimal(NetUcret.Value);
            decimal brutucret = Convert.ToDecimal(BrutUcret.Value);
            decimal matrah = Convert.ToDecimal(Matrah.Value);

            // Rounds the result to two decimals. A null result from the solver shows as 0.
            HesaplananNet.Value = Math.Round(BrutUcretDondur(netucret, brutucret, matrah) ?? default, 2);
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
