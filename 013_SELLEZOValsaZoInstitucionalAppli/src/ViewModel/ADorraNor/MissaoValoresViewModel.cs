/*
 * View model that holds a MissaoModel for binding and loads nothing itself, so its content comes
 * only from the assignment made when the page is opened.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.ADorraNor
{
    /// <summary>
    /// Missão e valores da instituição; MissaoValores vem do menu sobre a instituição.
    /// </summary>
    public class MissaoValoresViewModel : SELLEZOBaseServiceViewModel, IMissaoValoresViewModel
    {
        #region [ Propriedades ]

        private MissaoModel _missaoValores;
        public MissaoModel MissaoValores
        {
            get { return _missaoValores; }
            // Null is stored and notified like any other value; no default model is put in its
            // place.
            set { _missaoValores = value; RaisedPropertyChanged(() => MissaoValores); }
        }

        #endregion

        #region [ Construtor ]

        public MissaoValoresViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        #endregion
    }
}
