/*
 * Read-only identification of a user for questionnaire queries: a person code plus an optional
 * enrolment, teaching level and application type.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios
{
    public class UsuarioQuestionarioDTO
    {
        /// <summary>
        /// Only the person code is required; the others default to null, and because the properties
        /// have no setters, they can only be given here.
        /// </summary>
        public UsuarioQuestionarioDTO(int codigoPessoa, int? matricula = null, OrigemEnum? nivelEnsino = null, TipoAplicacao? tipoAplicacao = null)
        {
            this.CodigoPessoa = codigoPessoa;
            this.Matricula = matricula;
            this.NivelEnsino = nivelEnsino;
            this.TipoAplicacao = tipoAplicacao;
        }

        public int CodigoPessoa { get; }
        public int? Matricula { get; }
        public OrigemEnum? NivelEnsino { get; }
        public TipoAplicacao? TipoAplicacao { get; }
    }
}
