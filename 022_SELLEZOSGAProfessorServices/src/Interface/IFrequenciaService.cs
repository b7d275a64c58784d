/*
 * Declares the attendance operations: listing a professor's classes and their lessons, reading and
 * saving each student's attendance for a lesson, closing a roll call, and fetching flags, summary
 * data and the server clock. Every method except BuscarDataServidor takes a token string first.
 * All results come back as tasks for callers to await.
 */
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Frequencia;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services.Interface
{
    public interface IFrequenciaService
    {
        Task<IEnumerable<AulaFrequenciaModel>> BuscarAulasTurma(string token, int codigoProfessor, long sequencialTurma);
        Task<IEnumerable<AlunoAulaFrequenciaModel>> BuscarApuracaoFrequenciaAula(string token, long sequencialAula);
        Task<IEnumerable<TurmaFrequenciaModel>> BuscarTurmasFrequencia(string token, int codigoProfessor);
        Task<bool> SalvarFrequenciaAluno(string token, IEnumerable<FrequenciaAlunoParametroDTO> frequenciaAluno);
        Task<bool> EncerrarChamada(string token, EncerrarChamadaParametroDTO parametro);
        Task<IEnumerable<AulaFrequenciaModel>> BuscarAulasTurmaPermiteLancamento(string token, int codigoProfessor, long sequencialTurma);
        Task<DateTime> BuscarDataServidor();
        /// <summary>
        /// DataInicio is nullable, so callers may pass null for the start date. What a null selects
        /// is up to the implementation.
        /// </summary>
        Task<DadosFrequenciaDTO> BuscarDadosFrequencia(string token, int codigoProfessor, DateTime? DataInicio);
        /// <summary>
        /// Unlike the other lesson queries, this returns a List rather than an IEnumerable, and
        /// names the class sequence seqturma.
        /// </summary>
        Task<List<AulaFrequenciaFlagsDTO>> BuscarFlags(string token, int codigoProfessor, long seqturma);
    }
}
