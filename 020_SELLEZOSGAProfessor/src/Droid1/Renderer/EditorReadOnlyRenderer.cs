/*
 * Renderer registered for every Editor that turns it into read-only, selectable text. It removes
 * the background and padding, keeps the soft keyboard from opening on focus, and reduces the
 * selection menu to a single Copy item.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using SELLEZO.SGAProfessor.Droid1.Renderer;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Editor), typeof(EditorReadOnlyRenderer))]
namespace SELLEZO.SGAProfessor.Droid1.Renderer
{
    public class EditorReadOnlyRenderer : EditorRenderer
    {
        public EditorReadOnlyRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
                return;

            Control.Background = null;
            Control.SetPadding(0, 0, 0, 0);
            // Without the keyboard the user cannot type, but text can still be selected.
            Control.ShowSoftInputOnFocus = false;
            Control.SetTextIsSelectable(true);
            Control.CustomSelectionActionModeCallback = new CustomSelectionActionModeCallback();
        }

        private class CustomInsertionActionModeCallback : Java.Lang.Object, ActionMode.ICallback
        {
            public bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                return false;
            }

            public bool OnActionItemClicked(ActionMode m, IMenuItem i)
            {
                return false;
            }

            public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {
                return true;
            }

            public void OnDestroyActionMode(ActionMode mode)
            {
            }
        }

        /// <summary>
        /// Callback for the text-selection toolbar that rebuilds the menu so only the system Copy
        /// action remains.
        /// </summary>
        private class CustomSelectionActionModeCallback : Java.Lang.Object, ActionMode.ICallback
        {
            private const int CopyId = Android.Resource.Id.Copy;
            public bool OnActionItemClicked(ActionMode m, IMenuItem i)
            {
                // Returning false leaves the click to the system, so Copy still does the real
                // copying.
                return false;
            }

            public bool OnCreateActionMode(ActionMode mode, IMenu menu)
            {
                // True lets the selection action mode start.
                return true;
            }

            public void OnDestroyActionMode(ActionMode mode) { }

            public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
            {

                try
                {
                    // The Copy title is captured before the menu is cleared so the re-added item
                    // keeps the system's localized label.
                    var copyLabel = menu.FindItem(CopyId).TitleFormatted;

                    menu.Clear();
                    menu.Add(0, CopyId, 0, copyLabel);
                }
                catch { }

                return true;
            }
        }
    }
}
