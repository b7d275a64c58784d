using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    /// <summary>
    /// ViewModel da aba Mais do aluno stricto sensu: as mesmas ações do menu Mais, com as opções do
    /// stricto sensu.
    /// </summary>
    public class MaisOpcoesStrictoSensuViewModel : MaisOpcoesViewModel, IMaisOpcoesStrictoSensuViewModel
    {
        #region [ Construtor ]

        public MaisOpcoesStrictoSensuViewModel(ISMCNavigationService navigation, ISMCConnectivity connectivity)
            : base(navigation, connectivity)
        {
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Carrega as opções do stricto sensu, qualquer que seja a origem.
        /// </summary>
        public override void CarregaOpcoes()
        {
            Items = MaisOpcoesHelper.CarregarOpcoesStrictoSensu();
        }

        #endregion
    }
}
