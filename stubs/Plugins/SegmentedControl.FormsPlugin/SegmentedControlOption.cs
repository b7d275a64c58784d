// Stand-in for the SegmentedControl.FormsPlugin package (not served here): one segment of a
// SegmentedControl, with its Text.
using Xamarin.Forms;

namespace SegmentedControl.FormsPlugin.Abstractions
{
    public class SegmentedControlOption : View
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SegmentedControlOption), string.Empty);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
