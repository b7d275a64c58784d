/*
 * Holds the one notification shown on the detail screen. NotificacaoListViewModel fills
 * NotificacaoDetalhe in the PushAsync initializer when a list item is tapped.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.Graduacao;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.Inicio
{
    public class DetalheDaNotificacaoViewModel : SELLEZOBaseServiceViewModel, IDetalheDaNotificacaoViewModel
    {
        NotificacaoViewModel _notificacaoDetalhe;
        public NotificacaoViewModel NotificacaoDetalhe
        {
            get { return _notificacaoDetalhe; }
            set 
            { 
                _notificacaoDetalhe = value;
                // Raising the change lets bindings refresh even when the value is assigned after
                // the page has bound.
                RaisedPropertyChanged(() => NotificacaoDetalhe);
            }
        }

        public DetalheDaNotificacaoViewModel(ISMCNavigationService nav) : base(nav)
        {
        }
    }
}
