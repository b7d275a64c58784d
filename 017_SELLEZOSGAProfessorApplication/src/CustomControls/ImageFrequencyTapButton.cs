/*
 * A tappable image-and-label control that shows one attendance state: present, or one of four
 * absent images. Each tap advances a private counter from 1 up to TotalClicks and wraps back to 1,
 * then hands that count and Identificador to Command. The tap itself never changes the visuals.
 * The image changes when TotalClicks is set. Setting CurrentClick restyles every live instance
 * that shares the same Identificador, using a static registry that each constructor adds to.
 * Recycle empties that registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class ImageFrequencyTapButton : StackLayout
    {
        private IGestureRecognizer _tapGesture;
        /// <summary>
        /// Counter advanced by each tap. It starts at 0, and the first tap sets it to 1 whatever
        /// TotalClicks is.
        /// </summary>
        private int _totalClicks = 0;
        private Image _internalImage;
        private Label _internalLabel;
        /// <summary>
        /// Static registry shared by every instance. Each constructor adds itself, CurrentClick
        /// changes search it by Identificador, and only Recycle removes entries.
        /// </summary>
        private static List<ImageFrequencyTapButton> _internalControls;

        public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(ImageFrequencyTapButton),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bo, o, n) => ((ImageFrequencyTapButton)bo).OnCommandChanged());

        public static readonly BindableProperty IdentificadorProperty =
        BindableProperty.Create(
            propertyName: "Identificador",
            returnType: typeof(string),
            declaringType: typeof(ImageFrequencyTapButton),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bo, oldValue, newValue) => { return; });

        /// <summary>
        /// Changing TotalClicks only swaps the image for the absent image that matches the new
        /// total. The label keeps its current style.
        /// </summary>
        public static readonly BindableProperty TotalClicksProperty =
        BindableProperty.Create(
            propertyName: "TotalClicks",
            returnType: typeof(int),
            declaringType: typeof(ImageFrequencyTapButton),
            defaultValue: 0,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bo, oldValue, newValue) => (bo as ImageFrequencyTapButton).SetInternalImageReference((int)newValue));

        /// <summary>
        /// Setting CurrentClick on one instance restyles every registered instance whose
        /// Identificador equals its own, including itself, so controls sharing an identifier end up
        /// in the same state.
        /// </summary>
        public static readonly BindableProperty CurrentClickProperty =
        BindableProperty.Create(
            propertyName: "CurrentClick",
            returnType: typeof(int),
            declaringType: typeof(ImageFrequencyTapButton),
            defaultValue: 0,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bo, oldValue, newValue) =>
            {
                var whatChange = bo as ImageFrequencyTapButton;
                if (newValue != null)
                {
                    foreach (var item in _internalControls.Where(p => p.Identificador == whatChange.Identificador))
                    {
                        item.ChangeStatusTodosAusentes((int)newValue);
                    }
                }
            });

        /// <summary>
        /// Image file names. The four absent ones are chosen by GetAbsentImage.
        /// </summary>
        private readonly string PRESENT = "ico_select_on.png";
        private readonly string ABSENT_ONE = "bt_ausente_1.png";
        private readonly string ABSENT_TWO = "bt_ausente_2.png";
        private readonly string ABSENT_THREE = "bt_ausente_3.png";
        private readonly string ABSENT_FOUR = "bt_ausente_4.png";

        private Color _absentColor = Color.FromHex("#ca5117");
        private Color _presentColor = Color.FromHex("#345b63");

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public string Identificador
        {
            get { return (string)GetValue(IdentificadorProperty); }
            set { SetValue(IdentificadorProperty, value); }
        }

        private int CurrentClickNumber => _totalClicks;

        public int TotalClicks
        {
            get { return (int)GetValue(TotalClicksProperty); }
            set { SetValue(TotalClicksProperty, value); }
        }

        public int CurrentClick
        {
            get { return (int)GetValue(CurrentClickProperty); }
            set { SetValue(CurrentClickProperty, value); }
        }

        /// <summary>
        /// Label styles filled by CreateStyle. Each style also sets the label text, so switching a
        /// label between them changes its wording as well as its colour.
        /// </summary>
        private Style _absentStyle = new Style(typeof(Label));
        private Style _presentStyle = new Style(typeof(Label));

        /// <summary>
        /// The order matters. TotalAbsentAppearance creates the image and label that
        /// ChangeStatusTodosAusentes writes to, so it must run first. With _totalClicks at 0, the
        /// control starts in the absent style.
        /// </summary>
        public ImageFrequencyTapButton()
        {
            CreateInternalControls();
            CreateStyle();
            TotalAbsentAppearance();
            ChangeStatusTodosAusentes(_totalClicks);
            SubscribeGesture();
        }

        private void CreateStyle()
        {
            _absentStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = _absentColor });
            _absentStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14 });
            _absentStyle.Setters.Add(new Setter { Property = Label.TextProperty, Value = "Ausente" });
            _presentStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = _presentColor });
            _presentStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14 });
            _presentStyle.Setters.Add(new Setter { Property = Label.TextProperty, Value = "Presente" });
        }

        private void CreateInternalControls()
        {
            // Creates the shared list on first use, then registers this instance in it.
            _internalControls = _internalControls ?? new List<ImageFrequencyTapButton>();
            _internalControls.Add(this);
        }

        private void TotalAbsentAppearance()
        {
            _internalImage = new Image();
            _internalLabel = new Label() { Style = _absentStyle };
            this.Orientation = StackOrientation.Vertical;
            this.Children.Add(_internalImage);
            this.Children.Add(_internalLabel);
        }

        private void SetInternalImageReference(int totalClicks)
        {
            _internalImage.Source = GetAbsentImage(totalClicks);
        }

        /// <summary>
        /// A count of exactly 1, or any negative count, gives the present style and image. A count
        /// of 0 or above 1 gives the absent style and image. For example, 1 shows present, while 3
        /// shows absent with GetAbsentImage(3).
        /// </summary>
        private void ChangeStatusTodosAusentes(int currentClicks)
        {
            if (currentClicks == 0 || currentClicks > 1)
            {
                _internalLabel.Style = _absentStyle;
                _internalImage.Source = GetAbsentImage(currentClicks);
            }
            else
            {
                _internalLabel.Style = _presentStyle;
                _internalImage.Source = PRESENT;
            }
        }

        private void ChangeStatusTodosPresentes(int currentClicks)
        {

        }

        private string GetAbsentImage(int totalClicks)
        {
            // The switch works on the count minus one. A count of 2 gives ABSENT_ONE, 3 gives
            // ABSENT_TWO and 4 gives ABSENT_THREE. Every other value, including 0, 1 and anything
            // above 4, gives ABSENT_FOUR.
            switch (totalClicks - 1)
            {
                case 1:
                    return ABSENT_ONE;
                case 2:
                    return ABSENT_TWO;
                case 3:
                    return ABSENT_THREE;
                default:
                    return ABSENT_FOUR;
            }
        }

        protected virtual void SubscribeGesture()
        {
            _tapGesture = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Wraps to 1 once the counter reaches TotalClicks, and otherwise increments.
                    // With TotalClicks at 3, successive taps give 1, 2, 3, 1. A counter that is
                    // already above TotalClicks keeps increasing.
                    _totalClicks = _totalClicks == TotalClicks ? 1 : ++_totalClicks;
                    // Sends the count and identifier as a tuple. The command is executed without a
                    // CanExecute check.
                    Command?.Execute(new Tuple<int, string>(_totalClicks, Identificador));
                })
            };
            GestureRecognizers.Add(_tapGesture);
        }

        /// <summary>
        /// Empties the shared registry, so later CurrentClick changes no longer reach any instance
        /// registered before this call.
        /// </summary>
        public static void Recycle()
        {
            _internalControls.Clear();
        }

        /// <summary>
        /// Subscribes to the new command's CanExecuteChanged and evaluates it once straight away.
        /// </summary>
        private void OnCommandChanged()
        {
            if (Command != null)
            {
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        private void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var cmd = Command;
            if (cmd != null)
            {
                cmd.CanExecute(new Tuple<int, string>(_totalClicks, Identificador));
            }
        }
    }
}
