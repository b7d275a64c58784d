/*
 * Missao content section; inherits every member from InstitucionalConteudoBase.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class MissaoModel : InstitucionalConteudoBase
    {

    }
}
