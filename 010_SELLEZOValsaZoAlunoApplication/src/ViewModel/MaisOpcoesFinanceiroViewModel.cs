/*
 * Fills the inherited option list with financial menu entries, picking one of two helper-provided
 * sets by the student's application origin.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;
using System.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class MaisOpcoesFinanceiroViewModel : MaisOpcoesViewModel, IMaisOpcoesFinanceiroViewModel
    {
        public MaisOpcoesFinanceiroViewModel(ISMCNavigationService navigation, ISMCConnectivity connectivity)
            : base(navigation, connectivity)
        {

        }

        public override void OnAppearing()
        {
            // Loading only while Items is empty stops repeat appearances from rebuilding the list.
            if (!Items.Any())
            {
                CarregaOpcoes();
            }
        }

        public override void CarregaOpcoes()
        {
            // Origem is compared as text, so the enum's integer value is converted to a string
            // first; any other origin gets the default set.
            if (ApplicationAlunoProperties.Origem == Convert.ToInt32(OrigemEnum.UNILINKSTRICTO).ToString())
            {
                Items = MaisOpcoesHelper.CarregarOpcoesFinanceiroStricto();
            }
            else
            {
                Items = MaisOpcoesHelper.CarregarOpcoesFinanceiro();
            }
        }
    }
}
