/*
 * Image button that toggles between checked and unchecked icons. Each tap flips IsChecked, whose
 * change callback swaps the Source image, and then runs the inherited Command with
 * CommandParameter if a Command is set.
 */
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
#region Declaration
public class CheckedImageTapButton : ImageTapButton
#endregion Declaration
{

    #region Bindable properties

    public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckedImageButton), default(bool), BindingMode.OneWay, propertyChanged: (bo, oldValue, newValue) => { (bo as CheckedImageTapButton).Source = (bool)newValue ? "ico_check_on.png" : "ico_check_off.png"; });

    public bool IsChecked
    {
        get { return (bool)GetValue(IsCheckedProperty); }
        set { SetValue(IsCheckedProperty, value); }
    }

    #endregion Bindable properties

    #region Fields

    IGestureRecognizer _tapGesture;

    #endregion Fields

    #region Constructor

    public CheckedImageTapButton()
    {
        RegisterInitialConfiguration();
    }

    #endregion Constructor

    #region Gestures

    void RegisterInitialConfiguration()
    {
        // Matches the false default of IsChecked, because the change callback does not run for a
        // property's default value.
        this.Source = "ico_check_off.png";
    }

    protected override void SubscribeGesture()
    {
        _tapGesture = new TapGestureRecognizer()
        {
            Command = new Xamarin.Forms.Command(() =>
            {
                // Flipping first means Source already shows the new icon when Command runs.
                IsChecked = !IsChecked;

                Command?.Execute(CommandParameter);
            })
        };

        this.GestureRecognizers.Add(_tapGesture);
    }

    #endregion Gestures


}
}
