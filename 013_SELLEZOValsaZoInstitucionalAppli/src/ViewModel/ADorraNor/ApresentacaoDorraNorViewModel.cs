/*
 * View model that only holds an ApresentacaoModel for its page to bind to. It loads nothing, so
 * the value is whatever the code that opens the page assigns, possibly null.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.ADorraNor
{
    /// <summary>
    /// Apresentação da instituição; Apresentacao vem do menu sobre a instituição.
    /// </summary>
    public class ApresentacaoDorraNorViewModel : SELLEZOBaseServiceViewModel, IApresentacaoDorraNorViewModel
    {
        #region [ Propriedades ]

        private ApresentacaoModel _apresentacao;
        public ApresentacaoModel Apresentacao
        {
            get { return _apresentacao; }
            // The change notification is raised on every assignment, even when the same reference
            // is set again.
            set { _apresentacao = value; RaisedPropertyChanged(() => Apresentacao); }
        }

        #endregion

        #region [ Construtor ]

        public ApresentacaoDorraNorViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        #endregion
    }
}
