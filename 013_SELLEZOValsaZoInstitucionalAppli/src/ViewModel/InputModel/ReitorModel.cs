/*
 * One Reitor entry; relies entirely on InstitucionalConteudoBase members.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class ReitorModel : InstitucionalConteudoBase
    {
    }
}
