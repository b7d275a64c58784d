/*
 * Grid control that shows and toggles a student's pass/fail evaluation, held as a numeric string
 * in the two-way bindable StatusNota. ValidarStatusNota maps that string to an image, status text
 * and colour and sets countTap. It runs at construction and whenever StatusNota changes. Each tap
 * calls DefinirStatusDoAluno, which steps through a cycle: not evaluated, then approved, then
 * failed, then not evaluated again. It writes "100", "0" or null back to StatusNota, so the bound
 * value follows the taps. countTap is the state shared by the two methods.
 */
using SELLEZO.SGAProfessor.Application.CustomControls.Arguments;
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class FrequencyControlStatus : Grid
    {

        /// <summary>
        /// TwoWay by default, so values written by taps flow back to the binding source; the change
        /// callback fires only when the stored value actually differs.
        /// </summary>
        public static readonly BindableProperty StatusNotaProperty = BindableProperty.Create("StatusNota", typeof(string), typeof(FrequencyControlStatus), null, BindingMode.TwoWay, propertyChanged: (bo, o, n) => ((FrequencyControlStatus)bo).ValidarStatusNota());
        public Label LabelAbsentInfo { get; set; }
        public Label LabelAbsentStatus { get; set; }

        public string StatusNota
        {

            // A null stored value is reported as an empty string, which ValidarStatusNota treats
            // as not evaluated.
            get
            {
                if (this.GetValue(StatusNotaProperty) != null)
                {
                    return (string)this.GetValue(StatusNotaProperty);
                }
                return string.Empty;
            }
            set
            {
                this.SetValue(StatusNotaProperty, value);
            }
        }

        private ImageCircle.Forms.Plugin.Abstractions.CircleImage _frequencyImage;
        private IGestureRecognizer _tapGesture;
        
        /// <summary>
        /// Encodes the current state: 0 failed, 1 approved, 2 not evaluated; DefinirStatusDoAluno
        /// chooses its next step from it.
        /// </summary>
        private int countTap { get; set; }

        public FrequencyControlStatus()
        {
            // CreateUI must run before ValidarStatusNota, which writes to the labels and image it
            // creates; the default null StatusNota yields the not-evaluated state.
            this.SubscribeGesture();
            this.CreateUI();
            this.ValidarStatusNota();
        }

        private void ValidarStatusNota()
        {
            // Resets everything to not evaluated first, so only a non-empty value overrides it.
            this.LabelAbsentStatus.Text = "Não Avaliado";
            this.LabelAbsentStatus.FontSize = Device.GetNamedSize(NamedSize.Small, this.LabelAbsentStatus);
            this._frequencyImage.Source = "bt_neutro.png";
            this.LabelAbsentStatus.TextColor = Color.Black;
            this.countTap = 2;

            if (!string.IsNullOrEmpty(this.StatusNota))
            {
                //Reprovado
                if (Convert.ToDouble(this.StatusNota) == 0)
                {
                    this._frequencyImage.Source = "bt_ausente.png";
                    this.LabelAbsentStatus.Text = "Reprovado";
                    this.LabelAbsentStatus.TextColor = Color.FromHex("#F3A57F");
                    this.countTap = 0;
                }
                //Aprovado
                else
                {
                    this._frequencyImage.Source = "ico_select_on.png";
                    this.LabelAbsentStatus.Text = "Aprovado";
                    this.LabelAbsentStatus.TextColor = Color.FromHex("#345B63");
                    this.countTap = 1;
                }
            }
        }

        private void CreateUI()
        {
            this.RowSpacing = 0;
            this.ColumnSpacing = 0;
            // Created here because ValidarStatusNota and the tap handler both set its Source.
            this._frequencyImage = new ImageCircle.Forms.Plugin.Abstractions.CircleImage();

            this.LabelAbsentInfo = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Color.FromHex("#F3A57F")
            };

            this.LabelAbsentStatus = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
            };

            var firstStack = new StackLayout {HorizontalOptions=LayoutOptions.Center,VerticalOptions=LayoutOptions.Center  };
            firstStack.Children.Add(this.LabelAbsentInfo);

            var secondStack = new StackLayout { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Start };
            secondStack.Children.Add(this.LabelAbsentStatus);

            // The image and the info label share cell (0,0), so the label is drawn over the image;
            // the status label sits beneath in row 1.
            this.Children.Add(this._frequencyImage, 0, 0);          
            this.Children.Add(firstStack, 0, 0);
            this.Children.Add(secondStack, 0,1);
        }

        /// <summary>
        /// Called from the constructor before CreateUI, so an override runs before the labels and
        /// image exist.
        /// </summary>
        protected virtual void SubscribeGesture()
        {
            this._tapGesture = new TapGestureRecognizer()
            {
                Command = new Xamarin.Forms.Command<FrequencyEventArgs>(c => { this.DefinirStatusDoAluno(); }),
            };

            this.GestureRecognizers.Add(this._tapGesture);
        }

        private void DefinirStatusDoAluno()
        {
            // Taps on a hidden control change nothing.
            if (this.IsVisible)
            {
                //Mudou de reprovado para não avaliado
                if (this.countTap == 0)
                {
                    this.LabelAbsentStatus.TextColor = Color.Black;
                    this.LabelAbsentStatus.Text = "Não Avaliado";
                    this.LabelAbsentStatus.FontSize = Device.GetNamedSize(NamedSize.Small, this.LabelAbsentStatus);
                    this.countTap = 2;

                    // This branch does not reset the image itself. Setting StatusNota from a zero
                    // value to null fires the change callback, and ValidarStatusNota then restores
                    // bt_neutro.png, "Não Avaliado" and countTap 2.
                    this.StatusNota = null;
                }
                //Mudou de aprovado para reprovado
                else if (this.countTap == 1)
                {
                    this._frequencyImage.Source = "bt_ausente.png";
                    this.LabelAbsentStatus.Text = "Reprovado";
                    this.LabelAbsentStatus.TextColor = Color.FromHex("#F3A57F");
                    this.LabelAbsentStatus.FontSize = Device.GetNamedSize(NamedSize.Small, this.LabelAbsentStatus);
                    // Writing "0" also triggers ValidarStatusNota, which reapplies the same failed
                    // visuals and countTap 0.
                    this.StatusNota = "0";
                    this.countTap = 0;
                }
                //Mudou de não avaliado para aprovado
                else if (this.countTap == 2)
                {
                    this._frequencyImage.Source = "ico_select_on.png";
                    this.LabelAbsentStatus.Text = "Aprovado";
                    this.LabelAbsentStatus.TextColor = Color.FromHex("#345B63");
                    this.LabelAbsentStatus.FontSize = Device.GetNamedSize(NamedSize.Small, this.LabelAbsentStatus);
                    // Example: from countTap 2 a tap shows approved, stores "100" and sets
                    // countTap 1. The next tap stores "0" (failed), and a third tap stores null.
                    this.StatusNota = "100";
                    this.countTap = 1;
                }
            }
        }
    }
}
