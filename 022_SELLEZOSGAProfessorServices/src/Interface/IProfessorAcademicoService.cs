/*
 * Declares grade-book operations for a professor: listing classes and enrolled students, reading,
 * saving and deleting assessments, posting grades, loading a person's image, syncing EAD and
 * closing the class diary. RecuperaAvaliacaoDaTurma and BuscarAvaliacao are generic, so the caller
 * picks the model type the result is read into.
 */
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using SELLEZO.Framework;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services.Interface
{
    public interface IProfessorAcademicoService
    {
        Task<IEnumerable<ITurmaProfessorModel>> RecuperarTurmasDoProfessor(string token, TodasTurmaDTO parametro);
        Task<IEnumerable<IMatriculaDoAlunoModel>> RecuperarAlunosDaTurma(string token, TurmaParametroDTO parametro);
        Task<IEnumerable<TModel>> RecuperaAvaliacaoDaTurma<TModel>(string token, TurmaParametroDTO parametro);
        Task<byte[]> RecuperaImagem(string token, PessoaParametroDTO pessoa);
        /// <summary>
        /// AtualizarNotas and SalvarAvaliacao take a plain object, so the compiler cannot check the
        /// shape of the payload passed in.
        /// </summary>
        Task<bool> AtualizarNotas(string token, object listaDeApuracao);
        Task<string> SalvarAvaliacao(string token, object avaliacao);
        /// <summary>
        /// The delete, EAD and diary calls take class and professor ids as int, while
        /// IFrequenciaService takes class sequences as long.
        /// </summary>
        Task<string> ExcluirAvaliacao(string token, int SeqAvaliacao,int codPessoaProfessor);
        Task<TModel> BuscarAvaliacao<TModel>(string token, int SeqAvaliacao);
        Task<string> AtualizarEAD(string token, int anoTurma, int semestreTurma, int seqTurma);
        Task<string> FecharDiario(string token, int anoTurma, int semestreTurma, int seqTurma, int codPessoaProfessor);
        
    }
}
