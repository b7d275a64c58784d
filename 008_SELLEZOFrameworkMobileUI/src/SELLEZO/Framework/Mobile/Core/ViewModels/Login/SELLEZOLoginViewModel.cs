/*
 * Drives a login screen by holding one SELLEZOLoginInfoViewModel as ViewModelItem through the
 * single-item base, exposing bindable toggle and visibility flags, and routing the login command
 * into the overridable BeginLoginProccess hook. IsBusy is the shared gate between the command and
 * the page lifecycle: the command sets it before starting a login and OnAppearing clears it, so a
 * new attempt is accepted once the page shows again.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using Xamarin.Forms;
using System.Linq.Expressions;
using System.Globalization;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.Framework.Mobile.Core.ViewModels.Login
{
    public class SELLEZOLoginViewModel : SELLEZOBaseSingleViewModel<SELLEZOLoginInfoViewModel>, ISMCLoginViewModel
    {
        /// <summary>
        /// Construtor Padrão
        /// </summary>
        /// <param name="navigation">Serviço de Navegação</param>
        public SELLEZOLoginViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
            //Define a cultura em pt-BR
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("pt-BR");
        }
        #region Atributos Locais

        private Boolean _isToggled;
        private Boolean _isVisible;

        #endregion

        #region Propriedades        

        /// <summary>
        /// The header properties are plain auto-properties, so values changed after binding raise
        /// no notification.
        /// </summary>
        public virtual String Title { get; set; }

        public virtual String Icon { get; set; }

        public virtual String ImageHeader { get; set; }

        public virtual String ImageFooter { get; set; }

        public Boolean IsToggled
        {
            get
            {
                return _isToggled;
            }
            set
            {
                _isToggled = value;
                RaisedPropertyChanged(() => IsToggled);
            }
        }


        public Boolean IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                RaisedPropertyChanged(() => IsVisible);
            }
        }
        #endregion
        #region Comandos

        public virtual ICommand LoginCommand
        {
            get
            {
                // Each read of LoginCommand builds a new Command; repeated taps are blocked by
                // IsBusy, which is set to true before the await so a second tap during a login
                // returns at once.
                return new Command(async () =>
                {
                    if (this.IsBusy)
                    {
                        return;
                    }

                    this.IsBusy = true;

                    await BeginLoginProccess();
                });
            }

        }

        /// <summary>
        /// The default hook finishes at once and does nothing; subclasses override it to supply the
        /// login work.
        /// </summary>
        public virtual async Task BeginLoginProccess()
        {
            await Task.FromResult(0);
        }

        public virtual async Task EndLoginProccess()
        {
            await Task.FromResult(0);
        }

        #endregion
        #region Operações

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Cleared after the base call so a login left busy can be started again when the page
            // reappears.
            IsBusy = false;
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        #endregion


    }
}
