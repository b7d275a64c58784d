// Stand-in for the SegmentedControl.FormsPlugin package (not served here): a row of segments
// (Children) of which one is selected. Selecting a segment (SelectedSegment) raises ValueChanged,
// as the platform control does when the user taps one.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SegmentedControl.FormsPlugin.Abstractions
{
    /// <summary>
    /// No renderer draws this view in the stub, so the colours and Children are only stored; the
    /// plugin's platform renderers draw the segments and set SelectedSegment when one is tapped.
    /// </summary>
    [ContentProperty(nameof(Children))]
    public class SegmentedControl : View
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SegmentedControl), Color.Blue);

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(SegmentedControl), Color.White);

        public static readonly BindableProperty DisabledColorProperty =
            BindableProperty.Create(nameof(DisabledColor), typeof(Color), typeof(SegmentedControl), Color.Gray);

        public static readonly BindableProperty SelectedSegmentProperty =
            BindableProperty.Create(nameof(SelectedSegment), typeof(int), typeof(SegmentedControl), 0, BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((SegmentedControl)bindable).OnSelectedSegmentChanged((int)newValue));

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public IList<SegmentedControlOption> Children { get; } = new List<SegmentedControlOption>();

        public Color TintColor
        {
            get { return (Color)GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }

        public Color SelectedTextColor
        {
            get { return (Color)GetValue(SelectedTextColorProperty); }
            set { SetValue(SelectedTextColorProperty, value); }
        }

        public Color DisabledColor
        {
            get { return (Color)GetValue(DisabledColorProperty); }
            set { SetValue(DisabledColorProperty, value); }
        }

        public int SelectedSegment
        {
            get { return (int)GetValue(SelectedSegmentProperty); }
            set { SetValue(SelectedSegmentProperty, value); }
        }

        private void OnSelectedSegmentChanged(int segmento)
        {
            ValueChanged?.Invoke(this, new ValueChangedEventArgs { NewValue = segmento });
        }
    }
}
