/*
 * Pesquisa content, shown through PesquisaViewModel; no members beyond the base class.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class PesquisaDetalheViewModel : InstitucionalConteudoBase
    {

    }
}
