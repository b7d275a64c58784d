/*
 * Empty interface extending ISMCPage, implemented by ConfiguracaoInstituicaoPage; it adds no
 * members.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    public interface IConfiguracaoInstituicaoPage : ISMCPage
    {
    }
}
