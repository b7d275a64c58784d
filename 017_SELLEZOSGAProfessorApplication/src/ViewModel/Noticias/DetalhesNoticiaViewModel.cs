/*
 * Holds the one NoticiaViewModel that a details page binds to. It fetches nothing, so it shows
 * only what the opening code assigns, and a later assignment is notified as well.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Noticias
{
    /// <summary>
    /// Detalhe da notícia escolhida na lista de notícias do professor.
    /// </summary>
    public class DetalhesNoticiaViewModel : SELLEZOBaseServiceViewModel, IDetalhesNoticiaViewModel
    {
        #region [ Propriedades ]

        private NoticiaViewModel _noticiaSelecionada;

        public NoticiaViewModel NoticiaSelecionada
        {
            get { return _noticiaSelecionada; }
            set
            {
                // Replacing the item swaps the reference and raises a single notification for
                // NoticiaSelecionada.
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
