/*
 * Holds the lesson being rated on the rating detail page. The caller sets AulaParaAvaliacao, and
 * its setter raises a change notification so the bindings show the new lesson. The navigation
 * service only goes to the base view model; nothing is loaded or saved here.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes.RatingAula
{
    /// <summary>
    /// ViewModel da avaliação de uma aula escolhida na lista das últimas aulas.
    /// </summary>
    public class DetalheAvaliarAulaRatingViewModel : SELLEZOBaseServiceViewModel, IDetalheAvaliarAulaRatingViewModel
    {
        #region [ Campos ]

        private AulaParaAvaliacaoViewModel _aulaParaAvaliacao;

        #endregion [ Campos ]

        #region [ Propriedades ]

        /// <summary>
        /// Aula que está sendo avaliada.
        /// </summary>
        public AulaParaAvaliacaoViewModel AulaParaAvaliacao
        {
            get { return _aulaParaAvaliacao; }
            set
            {
                _aulaParaAvaliacao = value;
                RaisedPropertyChanged(() => AulaParaAvaliacao);
            }
        }

        #endregion [ Propriedades ]

        #region [ Construtores ]

        public DetalheAvaliarAulaRatingViewModel(ISMCNavigationService navigation) : base(navigation)
        {
        }

        #endregion [ Construtores ]
    }
}
