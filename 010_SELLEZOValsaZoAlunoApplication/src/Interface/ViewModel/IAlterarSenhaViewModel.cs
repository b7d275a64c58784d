/*
 * Extends ISMCViewModel with one settable property, Credencial, typed CredencialDeAcessoDTO from
 * the Services.DTO.Graduacao namespace.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IAlterarSenhaViewModel : ISMCViewModel
    {
        /// <summary>
        /// Credencial selecionada na tela anterior
        /// </summary>
        CredencialDeAcessoDTO Credencial { get; set; }
    }
}
