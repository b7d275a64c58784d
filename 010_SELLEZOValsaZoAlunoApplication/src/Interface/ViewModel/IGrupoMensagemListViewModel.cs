/*
 * Extends ISMCViewModel with a string CodigoPessoa, a TipoAplicacao, and User and Password
 * strings, all settable.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IGrupoMensagemListViewModel : ISMCViewModel
    {
        string CodigoPessoa { get; set; }
        TipoAplicacao TipoAplicacao { get; set; }
        string Password { get; set; }
        string User { get; set; }
    }
}
