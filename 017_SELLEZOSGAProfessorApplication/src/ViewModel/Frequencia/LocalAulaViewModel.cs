/*
 * Holds one AulaFrequenciaApuracaoViewModel for binding, exposed as AulaFrequencia, and raises a
 * change notification when it is replaced. The constructor only passes the navigation service to
 * the base class.
 */
using SELLEZO.Framework.Mobile.Service;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class LocalAulaViewModel : SELLEZOBaseServiceViewModel, ILocalAulaViewModel
    {
        private AulaFrequenciaApuracaoViewModel _localAula;
        public AulaFrequenciaApuracaoViewModel AulaFrequencia
        {
            get { return _localAula; }
            set
            {
                _localAula = value;
                RaisedPropertyChanged(() => AulaFrequencia);
            }
        }


        public LocalAulaViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }
    }
}
