/*
 * Describes one selectable option with a name, two icon strings and an OptionsType value, plus a
 * visibility flag.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class OpcaoViewModel : SELLEZOSimpleViewModel
    {
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisedPropertyChanged(() => Name);
            }
        }

        private string _icon;
        public string Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                RaisedPropertyChanged(() => Icon);
            }
        }

        /// <summary>
        /// Starts true; as a plain auto-property, it raises no change notification when set, unlike
        /// the other members.
        /// </summary>
        public bool IsVisible { get; set; } = true;


        /// <summary>
        /// Icon name kept separately from Icon, with its own change notification.
        /// </summary>
        private string _redirectIcon;
        public string RedirectIcon
        {
            get
            {
                return _redirectIcon;
            }
            set
            {
                _redirectIcon = value;
                RaisedPropertyChanged(() => RedirectIcon);
            }
        }

        private OptionsType _optionType;
        /// <summary>
        /// The OptionsType enum comes from the SGAProfessor application namespace, not from this
        /// application's own enumerators.
        /// </summary>
        public OptionsType OptionType
        {
            get
            {
                return _optionType;
            }
            set
            {
                _optionType = value;
                RaisedPropertyChanged(() => OptionType);
            }
        }

    }
}
