/*
 * A carousel that turns a tap anywhere on it into an ItemTapped event carrying the item at the
 * current Position. The constructor adds a tap gesture whose command finds that item with GetItem.
 * It also sets ItemTappedCallback, which returns the same item on demand. The finalizer detaches
 * the handler and removes the gesture.
 */
using System;
using System.Collections;
using CarouselView.FormsPlugin.Abstractions;
using SELLEZO.Framework.Mobile.UI.Commands;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class CustomCarouselView : CarouselViewControl
    {
        public Func<object> ItemTappedCallback { get; private set; }

        private IGestureRecognizer _tapGestureCarouselView;

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public CustomCarouselView()
        {
            RegisterGesture();
            RegisterEvents();
            RegisterAction();
        }

        ~CustomCarouselView()
        {
            UnregisterEvents();
        }

        private void RegisterEvents()
        {
            ItemTapped += ItemTappedHandler;
        }

        private void RegisterAction()
        {
            // Reads Position when the callback is called, not when it is created.
            ItemTappedCallback = () =>
            {
                return GetItem(Position);
            };

        }

        private void RegisterGesture()
        {
            _tapGestureCarouselView = new TapGestureRecognizer
            {
                Command = new SELLEZORelayCommand(() =>
                {
                    var item = GetItem(Position);
                    OnItemTapped(item);
                })
            };

            GestureRecognizers.Add(_tapGestureCarouselView);
        }

        private void UnregisterEvents()
        {
            ItemTapped -= ItemTappedHandler;
            GestureRecognizers.Remove(_tapGestureCarouselView);
        }

        void OnItemTapped(object item)
        {
            if (ItemTapped != null)
                ItemTapped(this, new ItemTappedEventArgs(null, item));
        }

        private void ItemTappedHandler(object sender, ItemTappedEventArgs e)
        {

        }

        /// <summary>
        /// Walks ItemsSource from the start until the counter reaches position, so cost grows with
        /// position. Example: with three items, position 2 returns the third item and position 3
        /// returns null.
        /// </summary>
        private object GetItem(int position)
        {
            int count = 0;

            var enumerator = (ItemsSource as IEnumerable).GetEnumerator();

            while(enumerator.MoveNext())
            {
                if(count == position)
                {
                    return enumerator.Current;
                }

                count++;
            }

            return null;
        }
    }
}
