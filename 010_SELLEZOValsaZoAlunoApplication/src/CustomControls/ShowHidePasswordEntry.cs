/*
 * A password entry with an eye icon that toggles masking. The entry's TextChanged event writes
 * into the two-way bindable Text. Setting Text from outside writes into the entry, and an equality
 * check stops the two from echoing back and forth. The constructor builds the command first
 * because InitializeImage attaches it to the icon's tap recognizer. _isHide starts true, which
 * matches the entry's initial IsPassword.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class ShowHidePasswordEntry : Grid
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text",
            typeof(string), typeof(ShowHidePasswordEntry), string.Empty,
            BindingMode.TwoWay, propertyChanged: OnPropertyChanged);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private Entry _passwordEntry;
        private Image _eyeImage;

        private bool _isHide = true;
        private ICommand _imageClickCommand;

        public ShowHidePasswordEntry()
        {
            _imageClickCommand = InitializeCommand();
            _passwordEntry = InitializeEntry();
            _eyeImage = InitializeImage();

            this.ColumnSpacing = 0;

            this.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The columns are an empty star column, the entry at a fixed 220, and a star column
            // for the eye. With no spacing, a width of 400 leaves 180, split into 90 and 90.
            this.ColumnDefinitions.Add(new ColumnDefinition { Width = 220 });
            this.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            this.Children.Add(_passwordEntry, 1, 0);
            this.Children.Add(_eyeImage, 2, 0);
        }

        ~ShowHidePasswordEntry()
        {
            if (_passwordEntry != null)
            {
                _passwordEntry.TextChanged -= Entry_TextChanged;
            }
        }

        private Entry InitializeEntry()
        {
            Entry entry = new Entry { IsPassword = true, HeightRequest = 40, TextColor = Color.Black, Placeholder = "Senha" };

            entry.TextChanged += Entry_TextChanged;

            return entry;
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing pushes the new text into the bindable Text, and with the two-way mode this
            // reaches a bound source.
            Text = e.NewTextValue;
        }

        private Image InitializeImage()
        {
            var color = new Image { Source = "eye_view", HeightRequest = 30, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start };

            if (Device.RuntimePlatform == Device.iOS)
                color.Margin = new Thickness(5, 0);

            // Works only because the constructor created _imageClickCommand before this method
            // runs; otherwise the recognizer would hold null.
            color.GestureRecognizers.Add(new TapGestureRecognizer { Command = _imageClickCommand });

            return color;

        }

        private Command InitializeCommand()
        {
            var cmdLogin = new Command(() =>
            {
                // The flag is flipped first, and the chosen method then copies it into IsPassword.
                // Masked text shows the "eye_view" icon and revealed text shows "eye_hide".
                _isHide = !_isHide;

                if (_isHide)
                {
                    HideCharacters();
                }
                else
                {
                    ShowCharacters();
                }
            });

            return cmdLogin;
        }

        private void HideCharacters()
        {
            _eyeImage.Source = "eye_view";
            _passwordEntry.IsPassword = _isHide;
        }
        private void ShowCharacters()
        {
            _eyeImage.Source = "eye_hide";
            _passwordEntry.IsPassword = _isHide;
        }
        private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // For example, typing "ab" sets Text to "ab"; the callback then sees that the entry
            // already holds "ab" and returns, so no loop occurs. The default empty string fires no
            // callback.
            var current = ((ShowHidePasswordEntry)bindable)?._passwordEntry?.Text;

            if ((string)newValue == current)
                return;

            ((ShowHidePasswordEntry)bindable)._passwordEntry.Text = (string)newValue;

        }
    }
}
