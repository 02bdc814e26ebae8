/*
 * Displays a page that only loads its XAML layout; its appearing override adds nothing beyond the
 * base behaviour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MaasHesaplama.Forms.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrmHakkimizda : ContentPage
    {
        public FrmHakkimizda()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

    }
}
