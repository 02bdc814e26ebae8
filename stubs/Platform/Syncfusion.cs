// Stand-in for Syncfusion's Xamarin controls (list view, combo box, numeric box, text input layout, check box,
// radio buttons, busy indicator, tab view, data grid) and for Syncfusion.Licensing. Plain: no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.Licensing
{
    /// <summary>
    /// Every call writes the key to the log as not valid; no key is checked or stored.
    /// </summary>
    public static class SyncfusionLicenseProvider
    {
        /// <summary>No key is valid here: the key is reported as not valid, and the controls go on as Syncfusion's do.</summary>
        public static void RegisterLicense(string licenseKey) =>
            Android.Cihaz.Telefon.Olay("SYNCFUSION: lisans anahtarı geçerli değil (" + licenseKey + ")");
    }
}

namespace Syncfusion.Data.Extensions
{
    public static class EnumerableExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) => new ObservableCollection<T>(source);
    }
}

namespace Syncfusion.ListView.XForms
{
    /// <summary>
    /// Carries no data in this stub, unlike Syncfusion's, which lists the added and removed items.
    /// </summary>
    public class ItemSelectionChangedEventArgs : EventArgs { }

    public class SfListView : View
    {
        IEnumerable kaynak;
        DataTemplate sablon;
        object secili;
        internal readonly List<View> Ogeler = new List<View>();

        public DataTemplate ItemTemplate { get => sablon; set { sablon = value; Olustur(); } }
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get => kaynak;
            set
            {
                if (kaynak is INotifyCollectionChanged eski) eski.CollectionChanged -= Degisti;
                kaynak = value;
                if (kaynak is INotifyCollectionChanged yeni) yeni.CollectionChanged += Degisti;
                Olustur();
            }
        }

        public object SelectedItem
        {
            get => secili;
            set
            {
                if (Equals(secili, value)) return;
                secili = value;
                SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs());
            }
        }

        void Degisti(object sender, NotifyCollectionChangedEventArgs e) => Olustur();

        void Olustur()
        {
            Ogeler.Clear();
            if (kaynak == null || sablon == null) return;
            foreach (var oge in kaynak)
            {
                var gorunum = (View)sablon.CreateContent();
                Bagla(gorunum);
                gorunum.BindingContext = oge;
                Ogeler.Add(gorunum);
            }
        }

        internal override IEnumerable<BindableObject> Cocuklar() => Ogeler;
    }
}

namespace Syncfusion.XForms.ComboBox
{
    public class SelectionChangedEventArgs : EventArgs { }

    public class SfComboBox : View
    {
        int secilen = -1;
        public IEnumerable ComboBoxSource { get; set; }
        public string Watermark { get; set; }
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public int SelectedIndex
        {
            get => secilen;
            set
            {
                if (secilen == value) return;
                secilen = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        /// <summary>
        /// Read-only here and found by position in ComboBoxSource; Syncfusion's SelectedItem can
        /// also be set.
        /// </summary>
        public object SelectedItem => secilen < 0 ? null : ComboBoxSource?.Cast<object>().ElementAtOrDefault(secilen);
    }
}

namespace Syncfusion.SfNumericTextBox.XForms
{
    /// <summary>
    /// Empty in this stub, whereas Syncfusion's carries the new value.
    /// </summary>
    public class ValueEventArgs : EventArgs { }

    public class SfNumericTextBox : View
    {
        object deger;
        public string FormatString { get; set; }
        public bool IsReadOnly { get; set; }
        public event EventHandler<ValueEventArgs> ValueChanged;

        public object Value
        {
            get => deger;
            set
            {
                if (Equals(deger, value)) return;
                deger = value;
                GeriYaz(nameof(Value), value);
                ValueChanged?.Invoke(this, new ValueEventArgs());
            }
        }
    }
}

namespace Syncfusion.XForms.TextInputLayout
{
    [ContentProperty("InputView")]
    public class SfTextInputLayout : View
    {
        public string Hint { get; set; }
        public View InputView { get => TekCocuk; set => TekCocuk = value; }
    }
}

namespace Syncfusion.XForms.Buttons
{
    /// <summary>
    /// Empty here, whereas Syncfusion's reports the new IsChecked state.
    /// </summary>
    public class StateChangedEventArgs : EventArgs { }

    public class SfCheckBox : View
    {
        bool? secili = false;
        public string Text { get; set; }
        public event EventHandler<StateChangedEventArgs> StateChanged;

        public bool? IsChecked
        {
            get => secili;
            set
            {
                if (secili == value) return;
                secili = value;
                GeriYaz(nameof(IsChecked), value);
                StateChanged?.Invoke(this, new StateChangedEventArgs());
                if (value == true && Parent is SfRadioGroup grup)
                    foreach (var diger in grup.Children.OfType<SfRadioButton>().Where(r => r != this)) diger.IsChecked = false;
            }
        }
    }

    public class SfRadioButton : SfCheckBox { }

    public class SfRadioGroup : Layout<View> { }
}

namespace Syncfusion.SfBusyIndicator.XForms
{
    public class SfBusyIndicator : View
    {
        public string Title { get; set; }
        public bool IsBusy { get; set; }
        public bool EnableAnimation { get; set; }
    }
}

namespace Syncfusion.XForms.TabView
{
    [ContentProperty("Items")]
    public class SfTabView : View
    {
        public SfTabView() { Items = new ElemanListesi<SfTabItem>(this); }
        public IList<SfTabItem> Items { get; }
        internal override IEnumerable<BindableObject> Cocuklar() => Items;
    }

    [ContentProperty("Content")]
    public class SfTabItem : View
    {
        public string Title { get; set; }
        public View Content { get => TekCocuk; set => TekCocuk = value; }
    }
}

namespace Syncfusion.SfDataGrid.XForms
{
    public class GridColumn
    {
        public string HeaderText { get; set; }
        public string MappingName { get; set; }
    }

    public class GridTextColumn : GridColumn { }
    public class GridNumericColumn : GridColumn { }
    public class GridDateTimeColumn : GridColumn { }
    public class GridSwitchColumn : GridColumn { }

    public class GridTappedEventArgs : EventArgs
    {
        public object RowData { get; internal set; }
    }

    /// <summary>
    /// GridTapped fires only through the internal SatirDokun call, and Columns and
    /// AutoGenerateColumns are never read here, so no columns are built; Syncfusion's grid raises
    /// it when a row is tapped.
    /// </summary>
    public class SfDataGrid : View
    {
        public bool AutoGenerateColumns { get; set; } = true;
        public IList<GridColumn> Columns { get; } = new List<GridColumn>();
        public IEnumerable ItemsSource { get; set; }
        public event EventHandler<GridTappedEventArgs> GridTapped;
        internal void SatirDokun(object satir) => GridTapped?.Invoke(this, new GridTappedEventArgs { RowData = satir });
    }
}
