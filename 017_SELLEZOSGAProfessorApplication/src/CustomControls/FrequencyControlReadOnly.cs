/*
 * Read-only version of the attendance display: the same image, overlaid count and status label,
 * driven only by the FrequencyStatus integer, with no gestures or commands. Zero shows the present
 * icon, an empty count and Presente; any other value shows the absent icon, the number and
 * Ausente.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
#region Declaration
public class FrequencyControlReadOnly : Grid
#endregion Declaration
{

    #region Fields

    private CircleImage _frequencyImage;
    private Label _labelAbsentInfo;
    private Label _labelAbsentStatus;

    #endregion Fields

    /// <summary>
    /// Writes all three views together, so CreateUI must already have built them; a quantity of 0
    /// blanks the count instead of showing "0".
    /// </summary>
    void DefineFrequencyStatus(int quantity, string imgSource, string absentStatus,Color color)
    {
        _labelAbsentStatus.Text = absentStatus;
        _labelAbsentStatus.TextColor = color;


        if (quantity == 0)
        {
            _labelAbsentInfo.Text = string.Empty;
        }
        else
        {
            _labelAbsentInfo.Text = quantity.ToString();
        }

        _frequencyImage.Source = imgSource;
    }

    #region Bindable properties

    /// <summary>
    /// The callback fires only when the value changes, so the initial look for 0 comes from
    /// CreateUI. Negative values also take the absent branch; for example, -2 shows "-2".
    /// </summary>
    public static readonly BindableProperty FrequencyStatusProperty = BindableProperty.Create(nameof(FrequencyStatus), typeof(int), typeof(FrequencyControlReadOnly), 0, BindingMode.TwoWay, propertyChanged: (bo, oldValue, newValue) =>
    {
        var c = (bo as FrequencyControlReadOnly);

        var qtdAbsence = (int)newValue;

        if (qtdAbsence == 0)
        {
            c.DefineFrequencyStatus(0, "ico_select_on.png", "Presente",Color.Black);
        }
        else
        {
            c.DefineFrequencyStatus(qtdAbsence, "bt_ausente.png", "Ausente", Color.Black);
        }
    });

    public int FrequencyStatus
    {
        get { return (int)GetValue(FrequencyStatusProperty); }
        set { SetValue(FrequencyStatusProperty, value); }
    }

    #endregion Bindable properties


    #region Constructor
    public FrequencyControlReadOnly()
    {
        CreateUI();
    }

    #endregion Constructor

    #region UI

    void CreateUI()
    {
        this.RowSpacing = 0;
        this.ColumnSpacing = 0;
        _frequencyImage = new CircleImage();

        _labelAbsentInfo = new Label() { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), TextColor = Color.FromHex("#F3A57F") };

        _labelAbsentStatus = new Label() { FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) };

        var frequencyContainer = new StackLayout()
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Children = {
                _labelAbsentInfo
            }
        };

       var absentStatusContainer = new StackLayout()
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Start,
            Children =
               {
                        _labelAbsentStatus
               }
        };

        // Image and count share cell (0,0), so the count overlays the image.
        Children.Add(_frequencyImage, 0, 0);
        Children.Add(frequencyContainer, 0, 0);
        Children.Add(absentStatusContainer, 0, 1);


        // Applies the present look for the default 0, because the property callback does not run
        // for a default value.
        DefineFrequencyStatus(0, "ico_select_on.png", "Presente",Color.Black);

    }

    #endregion UI
}
}
