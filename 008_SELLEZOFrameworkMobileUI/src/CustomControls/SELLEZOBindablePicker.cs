/*
 * Wraps the platform picker so a collection and a selected object can be bound to it. Items hold
 * the ToString text of each source element. SelectedItem and SelectedIndex are kept in step
 * through that text, with each one's change handler updating the other.
 */
using System.Collections;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    public class SELLEZOBindablePicker : Picker
    {
        public SELLEZOBindablePicker()
        {
            SelectedIndexChanged += OnSelectedIndexChanged;
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var picker = bindable as SELLEZOBindablePicker;
            // The old selection is read before Items is cleared so it can be matched by text after
            // the rebuild. For example, "B" selected with new items "A","B" gives index 1, and no
            // match gives index 0.
            var selected = picker.SelectedItem;
            picker.Items.Clear();

            if (newValue != null)
            {
                var collection = newValue as IEnumerable;

                foreach (var item in collection)
                    picker.Items.Add(item.ToString());
            }
            var index = selected != null ? picker.Items.IndexOf(selected.ToString()) : -1;
            picker.SelectedIndex = index >= 0 ? index : 0;
        }

        private void OnSelectedIndexChanged(object sender, System.EventArgs eventArgs)
        {
            // An index of -1, or 0 when Items is empty, clears SelectedItem instead of reading out
            // of range.
            if (SelectedIndex < 0 || SelectedIndex > Items.Count - 1)
            {
                this.SelectedItem = null;
                return;
            }

            // SelectedItem receives the item text, not the original source object.
            this.SelectedItem = Items[SelectedIndex];
        }

        public static readonly BindableProperty SelectedItemProperty =

  BindableProperty.Create("SelectedItem", typeof(object),

  typeof(SELLEZOBindablePicker), default(object), BindingMode.TwoWay,
  propertyChanged: OnSelectedItemChanged);

        private static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var picker = bindable as SELLEZOBindablePicker;

            // A null selection leaves SelectedIndex as it is, and text not in Items sets it to -1.
            if (newvalue != null)
                picker.SelectedIndex = picker.Items.IndexOf(newvalue.ToString());

        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(SELLEZOBindablePicker), null, propertyChanged: OnItemsSourceChanged, defaultBindingMode: BindingMode.TwoWay);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
    }
}
