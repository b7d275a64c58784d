/*
 * Code-behind for a payment page whose button copies the text of btnLinhaDigitavel to the
 * clipboard through the IClipboard dependency service. The copy happens at most once per page
 * instance, and on iOS the copy button's label changes afterwards. ShowPage from IBackPage has an
 * empty body.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.SGAProfessor.Core.Interface;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.Financeiro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetalhesParcelaFinanceiroPage : SELLEZOBaseContentPage, IDetalhesParcelaFinanceiroPage, IBackPage
    {
        #region Constructor
        /// <summary>
        /// Set to true after the first copy, and nothing in this file resets it, so later taps do
        /// nothing.
        /// </summary>
        bool _hasText = false;

        public DetalhesParcelaFinanceiroPage()
        {
            InitializeComponent();

            Title = "Pagamento";
            btnCopiarLinhaDigitavel.Clicked += BtnCopiarLinhaDigitavel_Clicked;
        }
        #endregion

        #region Interface Implementation

        #region [ IBackPage ]
        public void ShowPage()
        {
        }
        #endregion [ IBackPage ]

        #endregion [ Interface Implementation ]

        #region Controles

        void BtnCopiarLinhaDigitavel_Clicked(object sender, EventArgs e)
        {
            // A null or empty label skips the copy and leaves the flag false, so a later tap can
            // still copy once text is present.
            if (!_hasText && !string.IsNullOrEmpty(btnLinhaDigitavel.Text))
            {
                _hasText = true;
                DependencyService.Get<IClipboard>().PlatformSetText(this.btnLinhaDigitavel.Text);
                if (Device.RuntimePlatform == "iOS")
                {
                    btnCopiarLinhaDigitavel.Text = "COPIADO";
                }
            }
        }
        #endregion
    }
}
