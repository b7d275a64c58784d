/*
 * Keeps the selected news item for a detail page: setting NoticiaSelecionada stores it and raises
 * its change notification. AulaParaAvaliacao is a plain auto-property with no notification, so
 * bindings are not told about later assignments to it.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class DetalhesNoticiaViewModel : SELLEZOBaseServiceViewModel, IDetalheNoticiaViewModel
    {
        #region [ Propriedades ]
        private NoticiaViewModel _noticiaSelecionada { get; set; }
        public AulaParaAvaliacaoViewModel AulaParaAvaliacao { get; set; }

        public NoticiaViewModel NoticiaSelecionada
        {
            get { return _noticiaSelecionada; }
            set
            {
                _noticiaSelecionada = value;
                RaisedPropertyChanged(() => NoticiaSelecionada);
            }
        }
        #endregion

        #region [ Construtores ]

        public DetalhesNoticiaViewModel(ISMCNavigationService nav) : base(nav)
        {

        }

        #endregion
    }
}
