/*
 * A vertical, horizontally centered bar 30 units tall that holds one grey label of medium size.
 * The TextMessage property feeds that label through its change callback.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class MessageBarStack : StackLayout
    {
        /// <summary>
        /// The default is null, so the callback first fires when a non-null value is set.
        /// </summary>
        private static readonly BindableProperty TextMessageProperty =
            BindableProperty.Create(propertyName: "TextMessage", returnType: typeof(string), declaringType: typeof(MessageBarStack), defaultValue: null, propertyChanged: OnTextMessageChanged);

        public string TextMessage
        {
            get { return (string)GetValue(TextMessageProperty); }
            set { SetValue(TextMessageProperty, value); }
        }

        private Label textMessageLabel = new Label();

        public MessageBarStack()
        {
            InitializeBar();
        }

        private void InitializeBar()
        {
            base.VerticalOptions = LayoutOptions.FillAndExpand;

            base.HorizontalOptions = LayoutOptions.Center;

            base.Orientation = StackOrientation.Vertical;

            base.HeightRequest = 30;

            // Thickness is left, top, right, bottom, so the text is inset 20 from the left, 15
            // from the top and 10 from the bottom.
            base.Padding = new Thickness(20, 15, 0, 10);

            textMessageLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, textMessageLabel);

            textMessageLabel.VerticalOptions = LayoutOptions.CenterAndExpand;

            textMessageLabel.TextColor = Color.FromHex("#4c4c4c");

            base.Children.Add(textMessageLabel);
        }

        private static void OnTextMessageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Null is ignored, so clearing TextMessage to null leaves the last message on screen;
            // an empty string does clear it.
            if (newValue != null)
                ((MessageBarStack)bindable).textMessageLabel.Text = (string)newValue;
        }
    }
}
