using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Local storage for lesson attendance, filtered by teacher and class. It also tracks which
    /// lessons are saved only on the device.
    /// </summary>
    public interface IAulaFrequenciaRepository : ISMCRepositoryProvider<AulaFrequencia>
    {
        /// <summary>
        /// Método que aciona a exclusão de todas as AulaFrequencia pelo código de usuário(professor)
        /// </summary>
        /// <param name="codigoProfessor">Código do professor</param>
        /// <returns></returns>
        Task<bool> ExcluirAulasFrequenciaPorProfessor(int codigoProfessor, long seqTurma);

        /// <summary>
        /// Busca aulaFrequencia por Professor
        /// </summary>
        /// <param name="codigoProfessor"></param>
        /// <returns></returns>
        Task<IEnumerable<AulaFrequencia>> SelecionarAulasFrequenciaPorProfessor(int codigoProfessor, long seqTurma);

        /// <summary>
        /// Busca aulasalvaslocaisBy professor Aula 
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<AulaFrequencia>> SelecionarTodosSalvosLocaisByProfessorSeqTurma(int codigoProfessor, long seqTurma);

        /// <summary>
        /// Has no filter, so it covers every teacher and class held on the device.
        /// </summary>
        Task<IEnumerable<AulaFrequencia>> SelecionarTodosSalvosLocais();

        /// <summary>
        /// Grava as alterações efetuadas a partir da sincronização, em aula_frequencia
        /// sempre controla a informação de quantas aulas esperada e passada
        /// </summary>
        /// <param name="listaAulaFrequencia">Lista de aulaFrequencia</param>
        /// <returns></returns>
        Task<bool> GravarListaTurmaFrequencia(IEnumerable<AulaFrequencia> listaAulaFrequencia);

        /// <summary>
        /// Grava a informação que a aula escolhida foi salva somente no aparelho
        /// Controla a quantidade de aulas salvas localmente
        /// </summary>
        /// <param name="seqAula">Aula escolhida</param>
        /// <param name="codigoProfessor">Código do professor atual</param>
        /// <returns></returns>
        Task<int> GravarAulaComoSalvaLocamente(int seqAula, int codigoProfessor, bool salvoLocalmente);

        /// <summary>
        /// Verifica na aula escolhida se a mesma ainda não esta sincronizada 
        /// Se for a mesma aula que estou tentando sincronizar, deixa a mesma sincronizar.
        /// Se não for, informa ao professor de que a mesma aulas está com problemas.s
        /// </summary>
        /// <param name="codigoProfessor"></param>
        /// <param name="sequencialTurma"></param>
        /// <param name="seqAula"></param>
        /// <returns></returns>
        Task<bool> VerificarAulaNaoSincronizada(int codigoProfessor, long sequencialTurma, int seqAula);
        /// <summary>
        /// Complement of SelecionarTodosSalvosLocaisByProfessorSeqTurma for the same teacher and
        /// class.
        /// </summary>
        Task<IEnumerable<AulaFrequencia>> SelecionarTodosNaoSalvosLocaisByProfessorSeqTurma(int codigoProfessor, long seqTurma);
        /// <summary>
        /// Has the same parameter as GravarListaTurmaFrequencia, kept as a separate operation.
        /// </summary>
        Task<bool> AtualizarListaTurmaFrequencia(IEnumerable<AulaFrequencia> listaAulaFrequencia);
    }
}
