/*
 * View model for the professor sheet page; it starts in the busy state and raises a change
 * notification for IsBusy on every set, so the bound view follows it.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.IoC;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Resource;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    public class FolhaDoProfessorViewModel : SELLEZOBaseServiceViewModel, IFolhaDoProfessorViewModel
    {
        public override bool IsBusy
        {
            get
            {
                return base.IsBusy;
            }
            set
            {
                base.IsBusy = value;
                RaisedPropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// Begins busy; nothing in this class sets it back to false.
        /// </summary>
        public FolhaDoProfessorViewModel(ISMCNavigationService navigation, ISMCConnectivity connection) : 
            base(navigation)
        {
            IsBusy = true;
        }
    }
}
