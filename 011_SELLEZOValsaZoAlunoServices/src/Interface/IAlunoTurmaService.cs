using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    /// <summary>
    /// Operations on a student's data within a class.
    /// </summary>
    public interface IAlunoTurmaService
    {
        /// <summary>
        /// Recupera os dados do aluno na turma
        /// </summary>
        /// <param name="codTurma">código da turma</param>
        /// <returns>retorna um modelo de dados AlunoTurma</returns>
        Task<AlunoTurma> RecuperaAlunoTurma(string token, long codTurma);

        Task<string> RecuperarUrlAvaliacaCPA(string token, string codigoPessoa);

		/// <summary>
		/// The lesson and the justification are passed as strings; the result is the server's reply
		/// text.
		/// </summary>
		Task<string> RegistrarSolictacaoDeRetificacaoDaFalta(string token, string seqAula, string desJustRetificaFalta);
		Task<IEnumerable<FaltaDTO>> RecuperarFaltas(string token, string codigoAluno, string codDisciplina);
	}
}
