/*
 * Holds the state of the web view page that the banner pushes: the address to show, the evaluation
 * code and whether the evaluation is mandatory. Each setter raises a property change, so the
 * page's bindings update. The values arrive after construction, through the navigation initializer
 * in BannerViewModel.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// ViewModel da página que exibe um endereço em um WebView (questionários). Quando o
    /// questionário é obrigatório a página não fecha pelo voltar, só pelo endereço "CloseWebView".
    /// </summary>
    public class GenericWebViewModel : SELLEZOBaseServiceViewModel, IGenericWebViewModel
    {
        #region [ Campos ]

        private int _codigoAvaliacao;
        private bool _obrigatorio;
        private string _url;

        #endregion [ Campos ]

        #region [ Propriedades ]

        public int CodigoAvaliacao
        {
            get { return _codigoAvaliacao; }
            set
            {
                _codigoAvaliacao = value;
                RaisedPropertyChanged(() => CodigoAvaliacao);
            }
        }

        public bool Obrigatorio
        {
            get { return _obrigatorio; }
            set
            {
                _obrigatorio = value;
                RaisedPropertyChanged(() => Obrigatorio);
            }
        }

        /// <summary>
        /// Set last by BannerViewModel's initializer, after CodigoAvaliacao and Obrigatorio.
        /// </summary>
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisedPropertyChanged(() => Url);
            }
        }

        #endregion [ Propriedades ]

        #region [ Construtores ]

        public GenericWebViewModel(ISMCNavigationService navigation) : base(navigation)
        {
        }

        #endregion [ Construtores ]
    }
}
