/*
 * View model for the CPA screen. It adds no members of its own and only hands the navigation
 * service to its base class.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.CPA
{
    public class CPAViewModel : SELLEZOBaseServiceViewModel, ICPAViewModel
    {
        public CPAViewModel(ISMCNavigationService navigation) : base(navigation)
        {
        }
    }
}
