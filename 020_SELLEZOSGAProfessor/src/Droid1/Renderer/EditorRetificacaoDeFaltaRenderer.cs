/*
 * Editor renderer that keeps a multi-line editor scrollable inside a scrolling parent page. It
 * gives the control a transparent background, a visible inset vertical scrollbar and a scrolling
 * movement method. DroidTouchListener stops the parent from taking over the touch gesture until
 * the finger is lifted.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text.Method;
using Android.Views;
using SELLEZO.SGAProfessor.Droid1.Renderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SELLEZO.SGAProfessor.Droid1.Renderer
{
    class EditorRetificacaoDeFaltaRenderer : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                Editor();

                GradientDrawable gd = new GradientDrawable();
                gd.SetColor((int)Android.Graphics.Color.Transparent);
                Control.SetBackgroundDrawable(gd);
                Control.VerticalScrollBarEnabled = true;
            }
        }


        private void Editor()
        {
            var control = (Android.Views.View)Control;
            control.OverScrollMode = OverScrollMode.Always;
            control.ScrollBarStyle = ScrollbarStyles.InsideInset;
            control.SetOnTouchListener(new DroidTouchListener());
            Control.VerticalScrollBarEnabled = true;
            // ScrollingMovementMethod lets the text scroll on drag instead of only moving the
            // cursor.
            Control.MovementMethod = ScrollingMovementMethod.Instance;
            Control.ScrollBarStyle = ScrollbarStyles.InsideInset;

            // InitializeScrollbars needs a TypedArray, so one is obtained from the theme, passed
            // in and then recycled.
            var attribs = Control.Context.Theme.ObtainStyledAttributes(new int[] { });
            InitializeScrollbars(attribs);
            attribs.Recycle();
        }
    }

    public class DroidTouchListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        public bool OnTouch(Android.Views.View v, MotionEvent e)
        {
            // Each touch tells the parent not to intercept, so a surrounding scroll view does not
            // steal vertical drags.
            v.Parent?.RequestDisallowInterceptTouchEvent(true);

            // The Up bit is 1, so Up (1) and Cancel (3) pass and give control back to the parent,
            // while Move (2) does not.
            if (((int)e.Action & (int)Android.Views.MotionEventActions.Up) != 0 && ((int)e.ActionMasked & (int)Android.Views.MotionEventActions.Up) != 0)
                v.Parent?.RequestDisallowInterceptTouchEvent(false);

            // False leaves the event to the EditText, so scrolling and selection still work.
            return false;
        }
    }
}
