/*
 * View model holding one ReitorModel for its page; it fetches nothing and shows whatever reitor is
 * assigned to it.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.ADorraNor
{
    /// <summary>
    /// Reitoria: o reitor que o menu sobre a instituição entrega.
    /// </summary>
    public class ReitoriaViewModel : SELLEZOBaseServiceViewModel, IReitoriaViewModel
    {
        #region [ Propriedades ]

        private ReitorModel _reitor;
        public ReitorModel Reitor
        {
            get { return _reitor; }
            // The menu assigns the first entry of the reitores list here, or null when that list
            // is missing or empty.
            set { _reitor = value; RaisedPropertyChanged(() => Reitor); }
        }

        #endregion

        #region [ Construtor ]

        public ReitoriaViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        #endregion
    }
}
