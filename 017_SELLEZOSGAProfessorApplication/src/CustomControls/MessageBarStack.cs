/*
 * A fixed-height grey bar holding one centred label whose text follows the TextMessage property.
 */
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class MessageBarStack : StackLayout
    {
        public static readonly BindableProperty TextMessageProperty =
        BindableProperty.Create(
            propertyName: "TextMessage",
            returnType: typeof(string),
            declaringType: typeof(MessageBarStack),
            defaultBindingMode: BindingMode.OneWay,
           propertyChanged: OnTextMessageChanged);

        private Label textMessageLabel = new Label();

        public string TextMessage
        {
            get { return (string)GetValue(TextMessageProperty); }
            set { SetValue(TextMessageProperty, value); }
        }

        public MessageBarStack()
        {
            InitializeBar();
        }

        /// <summary>
        /// Sets the bar to 30 units tall with 20 units of horizontal padding. It then adds a small,
        /// centred, dark-grey label as the bar's only child.
        /// </summary>
        private void InitializeBar()
        {
            BackgroundColor = Color.FromHex("#F5F5F5");
            Padding = new Thickness(20, 0, 20, 0);
            VerticalOptions = LayoutOptions.CenterAndExpand;
            HeightRequest = 30;

            textMessageLabel.FontSize = Device.GetNamedSize(NamedSize.Small, textMessageLabel);
            textMessageLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            textMessageLabel.HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center;
            textMessageLabel.TextColor = Color.FromHex("#4c4c4c");
            Children.Add(textMessageLabel);
        }

        /// <summary>
        /// A null TextMessage leaves the label's previous text in place instead of clearing it.
        /// </summary>
        private static void OnTextMessageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                ((MessageBarStack)bindable).textMessageLabel.Text = (string)newValue;
            }
        }
    }
}
