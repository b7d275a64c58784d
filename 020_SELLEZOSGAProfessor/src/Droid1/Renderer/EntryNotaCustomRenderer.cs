/*
 * Renderer registered for every Entry that limits typing to signed decimal numbers. The digits key
 * listener allows digits, a sign and a decimal point, and the input type asks for a numeric
 * keyboard with a decimal key. Any error while doing this is ignored and the entry keeps its
 * default behavior.
 */
using Android.Content;
using Android.Text.Method;
using Android.Webkit;
using SELLEZO.SGAProfessor.Droid1.Renderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Entry), typeof(EntryNotaCustomRenderer))]
namespace SELLEZO.SGAProfessor.Droid1.Renderer
{
    public class EntryNotaCustomRenderer : EntryRenderer
    {
        public EntryNotaCustomRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            try
            {
                if (Control != null)
                {
                    Control.KeyListener = DigitsKeyListener.GetInstance(true, true);
                    Control.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
                }   
            }
            catch { }
            
        }
    }
}
