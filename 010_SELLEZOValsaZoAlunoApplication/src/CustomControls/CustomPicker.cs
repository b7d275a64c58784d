/*
 * Picker with an added Image string property.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CustomPicker : Picker
    {
        /// <summary>
        /// A bindable string that defaults to empty. Nothing in this class reads it.
        /// </summary>
        public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(string), typeof(CustomPicker), string.Empty);

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public CustomPicker()
            : base()
        {
        }
    }
}
