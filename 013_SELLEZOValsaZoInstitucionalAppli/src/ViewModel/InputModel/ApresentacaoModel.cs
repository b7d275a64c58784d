/*
 * Apresentacao section; uses only the members inherited from InstitucionalConteudoBase.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class ApresentacaoModel : InstitucionalConteudoBase
    {
    }
}
