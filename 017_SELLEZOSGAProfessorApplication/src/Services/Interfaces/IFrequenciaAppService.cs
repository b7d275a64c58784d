/*
 * Declares the asynchronous attendance contract: loading classes and lessons, reading and saving
 * per-student records, closing a roll call, reading the server date, and refreshing or locally
 * storing data. Every member returns a Task that callers must await.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface IFrequenciaAppService
    {
        Task<IEnumerable<TurmaFrequenciaViewModel>> BuscarTurmasFrequencia();
        Task<IEnumerable<AulaFrequenciaViewModel>> SincronizarAulasDaTurma(long seqTurma);
        /// <summary>
        /// Neither flag has a default, so every caller must choose IsDadosMestre and
        /// contextoOffline explicitly.
        /// </summary>
        Task<IEnumerable<AlunoAulaFrequenciaViewModel>> BuscarApuracaoFrequenciaAula(int sequencialAula, long seqTurma, ViewmodelPropertiesHelper aditionalProperties, bool IsDadosMestre, bool contextoOffline);

        /// <summary>
        /// This needs a token, unlike SalvarApuracaoLocalmente.
        /// </summary>
        Task<bool> SalvarFrequenciaAluno(string token, IEnumerable<FrequenciaAlunoParametroDTO> frequenciaAluno);

        Task<bool> EncerrarChamada(string token, int seqAula);
        Task<IEnumerable<AulaFrequenciaViewModel>> BuscarAulasTurmaPermiteLancamento(long seqTurma);
        Task<bool> ExistemItensLocais();

        #region Data do Servidor
        /// <summary>
        ///     Task que retorna a data do servidor. Método utilizado para comparar a data do celular e do servidor
        /// </summary>
        /// <returns>Data do Servidor</returns>
        Task<DateTime> BuscarDataDoServidor();
        #endregion

        /// <summary>
        /// DataInicio defaults to null, so callers may omit it.
        /// </summary>
        Task<bool> AtualizarDadosDaFrequencia(int codigoProfessor, DateTime? DataInicio = null);
        Task SalvarApuracaoLocalmente(IEnumerable<FrequenciaAlunoParametroDTO> frequenciaAluno);
    }
}
