// Stand-in for the SegmentedControl.FormsPlugin package (not served here): the arguments of
// SegmentedControl.ValueChanged, the segment now selected.
using System;

namespace SegmentedControl.FormsPlugin.Abstractions
{
    public class ValueChangedEventArgs : EventArgs
    {
        public int NewValue { get; set; }
    }
}
