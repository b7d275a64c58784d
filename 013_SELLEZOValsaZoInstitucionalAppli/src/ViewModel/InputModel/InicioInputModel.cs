/*
 * Content type with no members beyond InstitucionalConteudoBase.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class InicioInputModel : InstitucionalConteudoBase
    {
    }
}
