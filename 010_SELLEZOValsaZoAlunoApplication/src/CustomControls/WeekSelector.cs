/*
 * Horizontal control that shows the selected week as gray text beside a down-arrow image. A tap
 * anywhere on it runs the bound Command with a null parameter. Each non-blank SelectedWeek value
 * is copied into the label. The control starts hidden, so code outside it must set IsVisible to
 * show it.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class WeekSelector : StackLayout
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command", typeof(ICommand), typeof(WeekSelector), null, BindingMode.TwoWay);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// The binding is two-way, and every change goes through OnPropertyChanged, which only
        /// updates the label text.
        /// </summary>
        public static readonly BindableProperty SelectedWeekProperty =
            BindableProperty.Create("SelectedWeek", typeof(string), typeof(WeekSelector), null, BindingMode.TwoWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnPropertyChanged));

        public string SelectedWeek
        {
            get => (string)GetValue(SelectedWeekProperty);
            set => SetValue(SelectedWeekProperty, value);
        }

        private Label _selectedWeekLabel = new Label();
        private Image _downArrowImage = new Image();

        public WeekSelector()
        {
            InitializeControl();

            IsVisible = false;
        }

        private void InitializeControl()
        {
            InitializeWeekLabel();
            InitializeDownArrowImage();

            Orientation = StackOrientation.Horizontal;

            Children.Add(_selectedWeekLabel);
            Children.Add(_downArrowImage);

            GestureRecognizers.Add(CreateTapGestureForControl());
        }

        private void InitializeWeekLabel()
        {
            // This default text stays until SelectedWeek gets a non-blank value.
            _selectedWeekLabel.Text = "Atual";
            _selectedWeekLabel.TextColor = Color.FromHex("#808080");
            _selectedWeekLabel.FontSize = Device.GetNamedSize(NamedSize.Small, _selectedWeekLabel);
            _selectedWeekLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
        }

        private void InitializeDownArrowImage()
        {
            _downArrowImage.Source = "IconArrowDown.png";
            _downArrowImage.HeightRequest = 30;
            _downArrowImage.VerticalOptions = LayoutOptions.CenterAndExpand;
        }

        private TapGestureRecognizer CreateTapGestureForControl()
        {
            return new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Command must be bound before the first tap, because it is invoked with no
                    // null check and no CanExecute call.
                    Command.Execute(null);
                })
            };
        }

        private static void OnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Null, empty or whitespace values are ignored, so the label keeps its previous text,
            // which starts as "Atual".
            if (bindable != null && !String.IsNullOrWhiteSpace(((string)newValue)))
            {
                var picker = (WeekSelector)bindable;

                picker._selectedWeekLabel.Text = newValue.ToString();
            }
        }
    }
}
