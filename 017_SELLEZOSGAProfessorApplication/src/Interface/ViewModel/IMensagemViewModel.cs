/*
 * Validatable message contract (ISMCModelValidation) with text fields, counts, direction and group
 * flags, and the EhDispararEmail and EhDispararMensagem dispatch flags.
 */
using SELLEZO.Framework.Mobile.UI.Validation.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IMensagemViewModel : ISMCModelValidation
    {
        int Id { get; set; }
        bool EhDispararEmail { get; set; }
        bool EhDispararMensagem { get; set; }
        string Grupo { get; set; }
        string Assunto { get; set; }
        string Conteudo { get; set; }
        int TotalMensagens { get; set; }
        bool EhEnviada { get; set; }
        bool EhRecebida { get; set; }
        bool EhGrupo { get; set; }
        /// <summary>
        /// DescricaoMensagem and Icon are get-only, so implementations build them from their own
        /// state instead of taking them from callers.
        /// </summary>
        string DescricaoMensagem { get; }
        int TotalMembros { get; set; }
        ImageSource Icon { get; }
        string CodigoAluno { get; set; }

    }
}
