/*
 * Parameter object carrying CodigoPessoa as a string, null until assigned.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class PessoaParametroDTO
    {
        public string CodigoPessoa { get; set; }
        public PessoaParametroDTO() { }
    }
}
