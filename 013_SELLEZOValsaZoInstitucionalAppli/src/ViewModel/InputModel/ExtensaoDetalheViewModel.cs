/*
 * Extensao content; adds nothing to the InstitucionalConteudoBase members.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class ExtensaoDetalheViewModel : InstitucionalConteudoBase
    {
    }
}
