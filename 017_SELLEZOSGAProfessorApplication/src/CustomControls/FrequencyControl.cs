/*
 * Attendance toggle drawn as a circular image with an absence count over it and a Presente/Ausente
 * label beneath. CurrentTapNumber drives everything: while IsAllowToRaisedEvent is true, each tap
 * moves it down a cycle from NumberOfTaps to zero, and its change callback picks the image, count
 * text, Status and label style. After the value and appearance have changed, the tap packs
 * NumberOfTaps, ViewModel and the updated Status into FrequencyEventArgs, stores them in
 * CommandParameter and executes Command. CreateUI must run before any appearance update, because
 * those methods write to the image and labels it builds.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using SELLEZO.SGAProfessor.Application.CustomControls.Arguments;
using SELLEZO.SGAProfessor.Application.CustomControls.Enumerators;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
#region Declaration
public class FrequencyControl : Grid
#endregion Declaration
{

    #region Bindable properties

    public Label LabelAbsentInfo { get; set; }
    public Label LabelAbsentStatus { get; set; }

    /// <summary>
    /// Length of the absence cycle: a tap at zero jumps CurrentTapNumber to this value. It has no
    /// change callback, so changing it does not redraw the control.
    /// </summary>
    public static readonly BindableProperty NumberOfTapsProperty = BindableProperty.Create(nameof(NumberOfTaps), typeof(int), typeof(FrequencyControl), default(int), BindingMode.TwoWay);

    public int NumberOfTaps
    {
        get { return (int)GetValue(NumberOfTapsProperty); }
        set { SetValue(NumberOfTapsProperty, value); }
    }

    /// <summary>
    /// Absence count shown on the control; null and 0 both mean present. The callback runs after
    /// the new value is stored, and the appearance methods read the property again instead of using
    /// the argument.
    /// </summary>
    public static readonly BindableProperty CurrentTapNumberProperty =
BindableProperty.Create(nameof(CurrentTapNumber), typeof(short?), typeof(FrequencyControl), default(short?), BindingMode.TwoWay, propertyChanged:
    (bo, oldValue, newValue) =>
    {
        var c = (bo as FrequencyControl);
        c.DefineFrequencyAppearenceByAttendance(((short?)newValue ?? 0) == 0);
    });

    public short? CurrentTapNumber
    {
        get { return (short?)GetValue(CurrentTapNumberProperty); }
        set { SetValue(CurrentTapNumberProperty, value); }
    }

    public static readonly BindableProperty NameIdProperty = BindableProperty.Create(nameof(NameId), typeof(string), typeof(FrequencyControl), default(string), BindingMode.TwoWay);

    public string NameId
    {
        get { return (string)GetValue(NameIdProperty); }
        set { SetValue(NameIdProperty, value); }
    }

    /// <summary>
    /// Gate for taps: while it is false, a tap changes nothing and Command is not run.
    /// </summary>
    public static readonly BindableProperty IsAllowToRaisedEventProperty = BindableProperty.Create(nameof(IsAllowToRaisedEvent), typeof(bool), typeof(FrequencyControl), default(bool), BindingMode.TwoWay);

    public bool IsAllowToRaisedEvent
    {
        get { return (bool)GetValue(IsAllowToRaisedEventProperty); }
        set { SetValue(IsAllowToRaisedEventProperty, value); }
    }
    public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(nameof(ViewModel), typeof(object), typeof(FrequencyControl), default(object), BindingMode.TwoWay);

    public object ViewModel
    {
        get { return (object)GetValue(ViewModelProperty); }
        set { SetValue(ViewModelProperty, value); }
    }

    /// <summary>
    /// Set to true on every accepted tap and not reset anywhere in this class.
    /// </summary>
    public static readonly BindableProperty ItemAlteradoProperty = BindableProperty.Create(nameof(ItemAlterado), typeof(object), typeof(FrequencyControl), default(object), BindingMode.TwoWay);

    public bool ItemAlterado
    {
        get { return (bool)GetValue(ItemAlteradoProperty); }
        set { SetValue(ItemAlteradoProperty, value); }
    }

    /// <summary>
    /// Optional image override for the present state; when null, the built-in icon name is used. It
    /// has no change callback, so a new value appears only on the next appearance update.
    /// </summary>
    public static readonly BindableProperty AttendImageSourceProperty = BindableProperty.Create(nameof(AttendImageSource), typeof(string), typeof(FrequencyControl), default(string), BindingMode.TwoWay);

    public string AttendImageSource
    {
        get { return (string)GetValue(AttendImageSourceProperty); }
        set { SetValue(AttendImageSourceProperty, value); }
    }

    /// <summary>
    /// Same rule as AttendImageSource, used for the absent state.
    /// </summary>
    public static readonly BindableProperty AbsentImageSourceProperty = BindableProperty.Create(nameof(AbsentImageSource), typeof(string), typeof(FrequencyControl), default(string), BindingMode.TwoWay);

    public string AbsentImageSource
    {
        get { return (string)GetValue(AbsentImageSourceProperty); }
        set { SetValue(AbsentImageSourceProperty, value); }
    }

    /// <summary>
    /// Plain CLR property, not bindable: written by the appearance methods and read when the tap
    /// builds its event args.
    /// </summary>
    public FrequencyStatusType Status { get; set; }


    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FrequencyControl), default(ICommand), propertyChanged: (bo, o, n) =>
    {
        (bo as FrequencyControl).OnCommandChanged();
    });

    public ICommand Command
    {
        get { return (ICommand)GetValue(CommandProperty); }
        set { SetValue(CommandProperty, value); }
    }

    /// <summary>
    /// Each new CommandParameter makes the control query Command.CanExecute again.
    /// </summary>
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(FrequencyControl), default(object), BindingMode.OneWay,
            propertyChanged: (bindable, oldvalue, newvalue) =>
            {
                ((FrequencyControl)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty);
            });

    public object CommandParameter
    {
        get { return GetValue(CommandParameterProperty); }
        set { SetValue(CommandParameterProperty, value); }
    }

    #endregion Bindable properties


    #region Fields

    private CircleImage _frequencyImage;
    private IGestureRecognizer _tapGesture;
    private int _tapCounter;

    #endregion Fields

    #region Constructor

    public FrequencyControl()
    {
        // SubscribeGesture is virtual and runs here, before CreateUI, so an override cannot rely
        // on the image or labels existing yet.
        SubscribeGesture();
        CreateUI();
    }

    #endregion Constructor


    #region UI and gestures

    void CreateUI()
    {
        this.RowSpacing = 0;
        this.ColumnSpacing = 0;
        _frequencyImage = new CircleImage();

        LabelAbsentInfo = new Label() { FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)), TextColor = Color.FromHex("#F3A57F") };

        LabelAbsentStatus = new Label() { FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)) };

        var frequencyContainer = new StackLayout()
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Children = {
                LabelAbsentInfo
            }
        };

        var absentStatusContainer = new StackLayout()
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Start,
            Children =
               {
                        LabelAbsentStatus
               }
        };

        // The image and the count container share cell (0,0), so the count is drawn over the
        // image; the status label goes in row 1.
        Children.Add(_frequencyImage, 0, 0);
        Children.Add(frequencyContainer, 0, 0);
        Children.Add(absentStatusContainer, 0, 1);

        // Starts in the present state, because the CurrentTapNumber callback does not fire for the
        // default null.
        DefineDefaultAttendance();
    }

    protected virtual void SubscribeGesture()
    {
        _tapGesture = new TapGestureRecognizer()
        {
            Command = new Xamarin.Forms.Command<FrequencyEventArgs>((c =>
            {
                if (IsAllowToRaisedEvent)
                {
                    this.ItemAlterado = true;

                    // Worked cycle with NumberOfTaps 3: 0 becomes 3 (absent, shows "3"), then 2,
                    // then 1, then 0 (present again). With NumberOfTaps 0 the value stays 0 and no
                    // change callback fires.
                    if (this.CurrentTapNumber == null || this.CurrentTapNumber == 0)
                    {
                        CurrentTapNumber = (short)NumberOfTaps;
                    }
                    else
                    {
                        // The decrement reads and then sets the property, so the change callback
                        // updates the appearance and Status before the event args below are built.
                        this.CurrentTapNumber--;
                    }

                    var frequencyEventArg = new FrequencyEventArgs()
                    {
                        TotalNumberOfTaps = NumberOfTaps,
                        ViewModel = this.ViewModel,
                        Status = this.Status
                    };

                    // Setting CommandParameter triggers its callback, which calls CanExecute;
                    // Command is executed on the next line whatever that returns.
                    CommandParameter = frequencyEventArg;

                    Command?.Execute(CommandParameter);


                    if (_tapCounter == NumberOfTaps)
                    {
                        _tapCounter = -1;
                    }
                }
            }))
        };

        this.GestureRecognizers.Add(_tapGesture);
    }

    #endregion UI and gestures


    #region Appearance

    /// <summary>
    /// Receives true when the new value is null or 0. Null gets the present look, 0 resets to the
    /// default present look, and any other value goes to the absent handling.
    /// </summary>
    void DefineFrequencyAppearenceByAttendance(bool isAttendance)
    {
        if (CurrentTapNumber == null)
        {
            if (isAttendance)
            {
                _frequencyImage.Source = AttendImageSource ?? "ico_select_on.png";
                this.Status = FrequencyStatusType.Present;
                SetAbsentInfo(string.Empty);
                DefineAttendanceStyle();
            }
            else
            {
                CurrentTapNumber = (short)NumberOfTaps;
            }

        }
        else
        {
            var currentTappedCounter = 0;
            if (CurrentTapNumber != null)
                currentTappedCounter = CurrentTapNumber.Value;

            if (CurrentTapNumber == null)
            {
                DefineDefaultAttendance();
            }
            else if (currentTappedCounter == 0)
            {
                DefineDefaultAttendance();
            }
            else
            {
                DefineFrequencyAppearenceWithAttendanceNoCounter();
            }
        }
    }

    void DefineDefaultAttendance()
    {
        _frequencyImage.Source = AttendImageSource ?? "ico_select_on.png";
        this.Status = FrequencyStatusType.Present;
        SetAbsentInfo(string.Empty);
        DefineAttendanceStyle();

    }

    void DefineDefaultNoCounter(bool isAttendance)
    {
        if (isAttendance)
        {
            _frequencyImage.Source = AttendImageSource ?? "ico_select_on.png";
            this.Status = FrequencyStatusType.Present;
            SetAbsentInfo(string.Empty);
            DefineAttendanceStyle();
        }
        else
        {
            CurrentTapNumber = (short)NumberOfTaps;
        }
    }

    void DefineFrequencyAppearenceWithAttendanceNoCounter()
    {
        // Tapping never produces -1, because a tap at 0 jumps to NumberOfTaps. A bound -1 is
        // turned into 0, which re-enters the change callback and redraws the control as present,
        // and the lines below apply that present look again.
        if (CurrentTapNumber == -1)
        {
            CurrentTapNumber = 0;

            _frequencyImage.Source = AttendImageSource ?? "ico_select_on.png";
            this.Status = FrequencyStatusType.Present;
            SetAbsentInfo(string.Empty);
            DefineAttendanceStyle();
        }
        else
        {

            // Any other non-zero value, whether positive or below -1, counts as absent and its
            // number is shown over the image; for example, 2 shows "2".
            _frequencyImage.Source = AbsentImageSource ?? "bt_ausente.png";
            this.Status = FrequencyStatusType.Absent;
            SetAbsentInfo(CurrentTapNumber.ToString());
            DefineAbsentStyle();
        }
    }

    void DefineAttendanceStyle()
    {
        // Status text and colours are fixed here and cannot be bound.
        LabelAbsentStatus.Text = "Presente";
        LabelAbsentStatus.TextColor = Color.FromHex("#345B63");
    }

    void DefineAbsentStyle()
    {
        LabelAbsentStatus.Text = "Ausente";
        LabelAbsentStatus.TextColor = Color.FromHex("#F3A57F");
    }

    void SetAbsentInfo(string currentTap)
    {
        LabelAbsentInfo.Text = currentTap;
    }

    #endregion Appearance


    #region Command

    private void OnCommandChanged()
    {
        // Each new command gets a CanExecuteChanged handler, and CanExecute is queried once
        // straight away.
        if (this.Command != null)
        {
            this.Command.CanExecuteChanged += CommandCanExecuteChanged;
            CommandCanExecuteChanged(this, EventArgs.Empty);
        }
    }

    private void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
    {
        var command = Command;
        // Only queries CanExecute; the result is not stored or used.
        command?.CanExecute(CommandParameter);
    }

    #endregion Command
}
}
