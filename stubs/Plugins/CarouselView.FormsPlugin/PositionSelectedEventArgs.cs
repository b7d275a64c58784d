// Stand-in for the CarouselView.FormsPlugin package (not served here): the arguments of
// CarouselViewControl.PositionSelected, the position now shown.
using System;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class PositionSelectedEventArgs : EventArgs
    {
        public int NewValue { get; set; }
    }
}
