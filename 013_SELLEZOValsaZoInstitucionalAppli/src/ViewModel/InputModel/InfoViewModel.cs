/*
 * Content type carrying only the members of InstitucionalConteudoBase.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class InfoViewModel : InstitucionalConteudoBase
    {
    }
}
