/*
 * Application service for classes. It builds parameter DTOs from a teacher's class identifiers,
 * calls IMasterDataService with the session token held in ApplicationPropertiesProfessor, and
 * turns the results into view models through factories. The helper services are not stored. Each
 * property resolves one on every access, from SELLEZOIocContainer or from
 * ServicesModule.Container. Most query methods send failures to analytics before they rethrow or
 * replace them. Closing the diary and the EAD update are passed on to IProfessorAcademicoService.
 */
using System;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Repository;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.IoC;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class TurmaAppService : AppServiceBase<TurmaViewModel, Turma>, ITurmaAppService
    {
        public IProfessorAcademicoService NotaService
        {
            get
            {
                // This resolves the service again on every read, so two uses of NotaService in one
                // method may get different instances.
                return SELLEZOIocContainer.Current.Create<IProfessorAcademicoService>();
            }
        }
        public IMatriculaRepository MatriculaRepository
        {
            get
            {
                // Resolved from the services module container, not from SELLEZOIocContainer like
                // the other properties.
                return ServicesModule.Container.Resolve<IMatriculaRepository>();
            }
        }

        public ISMCGoogleAnalytics Analytics
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();
            }
        }

        public IMasterDataService Service
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<IMasterDataService>();
            }
        }

        public TurmaAppService(ITurmaRepository repository, ITurmaDomainService domainService) : base(repository, domainService) { }

        /// <summary>
        /// The atualizarTurma argument is accepted but is not read in the body shown.
        /// </summary>
        public async Task<System.Collections.Generic.IEnumerable<TModel>> RecuperaTodasTurmasPorProfessor<TModel>(string codigoProfessor, string semestre, string ano, bool atualizarTurma = false)
            where TModel : class, new()
        {
            try
            {
                var ts = new TodasTurmaDTO(codigoProfessor, semestre, ano);
                // The token is read when the call is made, so a login must have stored
                // ApplicationPropertiesProfessor.Token before this runs.
                var x = await Service.ProcessaTurmasDoProfessor(ApplicationPropertiesProfessor.Token, ts);

                // ToList forces the service result, but Select and Cast stay lazy. Conversion and
                // casting errors surface only when the caller enumerates, outside this try/catch,
                // and Cast throws InvalidCastException if TModel is not the view model type that
                // TurmaFactory returns.
                return x.ToList().Select(p => TurmaFactory.TurmaViewModelConvert(p)).Cast<TModel>();
            }
            catch (System.Exception ex)
            {
                // The exception text is sent to analytics before the same exception object is
                // thrown again to the caller.
                Analytics.TrackApplicationException("RecuperaTodasTurmasPorProfessor :" + ex);
                throw ex;
            }
        }

        #region Métodos Antigos
        public async Task<System.Collections.Generic.IEnumerable<TModel>> RecuperaAvaliacaoPorTurma<TModel>(long seqTurma, long codigoTurma, int anoTurma, int semestreTurma, bool atualizarTurma = false) where TModel : class, new()
        {
            try
            {
                // The teacher code comes from the stored application properties, not from a
                // parameter. All numeric identifiers are sent as strings, and the last field is an
                // empty string.
                var ts = new TurmaParametroDTO(ApplicationPropertiesProfessor.CodigoProfessor, codigoTurma.ToString(), seqTurma.ToString(),
                                    semestreTurma.ToString(), anoTurma.ToString(), "");

                var avaliacaoTurma = await Service.ProcessaAvaliacoesDaTurma<TModel>(ApplicationPropertiesProfessor.Token, ts);

                return avaliacaoTurma.ToList().Cast<TModel>();
            }
            catch (ServiceException ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaAvaliacaoPorTurma :" + ex);
                // The caller gets only this generic message. The original exception detail reaches
                // analytics alone.
                throw new System.Exception("Ocorreu um erro ao recuperar informações da turma.");
            }
        }

        public async Task<System.Collections.Generic.IEnumerable<TModel>> RecuperaTodosAlunosPorTurmaAvaliacao<TModel>(int seqAvaliacao, long seqTurma, int anoTurma, int semestreTurma)
            where TModel : class, new()
        {
            try
            {
                // Only seqAvaliacao goes into the DTO. The class sequence number, year and
                // semester parameters are not used here.
                var ts = new ApuracaoParametroDTO(seqAvaliacao);

                return await Service.ProcessaApuracaoPorAvaliacao<TModel>(ApplicationPropertiesProfessor.Token, ts);
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaTodosAlunosPorTurmaAvaliacao :" + ex);
                throw new System.Exception("Ocorreu um erro ao recuperar informações da turma.");
            }
        }

        public async Task<System.Collections.Generic.IEnumerable<TModel>> RecuperaAlunosPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                // Built with the parameterless constructor and filled one property at a time, so
                // CodigoTurma and any other DTO fields keep their defaults.
                var ts = new TurmaParametroDTO();
                ts.CodigoProfessor = ApplicationPropertiesProfessor.CodigoProfessor;
                ts.Ano = anoTurma.ToString();
                ts.SeqTurma = seqTurma.ToString();
                ts.Semestre = semestreTurma.ToString();

                var lstmatricula = await Service.ProcessaMatricula(ApplicationPropertiesProfessor.Token, ts);
                // Lazy like the other queries: AlunoViewModelFactory and the cast run when the
                // caller enumerates. Errors in the service call are rethrown without being
                // reported to analytics.
                return lstmatricula.Select(p => AlunoViewModel.AlunoViewModelFactory(p)).Cast<TModel>();

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public async Task<System.Collections.Generic.IEnumerable<TModel>> RecuperaAvaliacoesDoAlunoPorTurma<TModel>(int codigoAluno, long seqTurma, int anoTurma, int semestreTurma)
            where TModel : class, new()
        {
            try
            {

                // Convert.ToInt16 throws OverflowException when the year or semester is outside
                // -32768 to 32767. For example, a year of 40000 fails here, and the catch below
                // turns that into the generic evaluation error.
                var ts = new ApuracaoParametroDTO(codigoAluno, seqTurma, Convert.ToInt16(anoTurma), Convert.ToInt16(semestreTurma));
                var apuracao = await Service.ProcessaApuracaoPorAlunoTurma(ApplicationPropertiesProfessor.Token, ts);
                // NotaFactory turns each apuração record into a view model. This runs lazily, when
                // the result is enumerated.
                return apuracao.Select(p => NotaFactory.ApuracaoViewModelFactory(p)).Cast<TModel>();
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaAvaliacoesDoAlunoPorTurma :" + ex);
                throw new System.Exception("Ocorreu um erro ao recuperar informações da avalição.");
            }
        }

        /// <summary>
        /// Unlike the query methods, this takes the token as a parameter rather than reading it
        /// from the application properties. Any exception reaches the caller untouched and
        /// unreported.
        /// </summary>
        public async Task<string> FecharDiario(string token, int anoTurma, int semestreTurma, int seqTurma, int codPessoaProfessor)
        {
            return await NotaService.FecharDiario(token, anoTurma, semestreTurma, seqTurma, codPessoaProfessor);
        }

        /// <summary>
        /// Also passed straight through with the caller's token. The service's string result comes
        /// back unchanged.
        /// </summary>
        public async Task<string> AtualizarEAD(string token, int anoTurma, int semestreTurma, int seqTurma)
        {
            return await NotaService.AtualizarEAD(token, anoTurma, semestreTurma, seqTurma);
        }

        #endregion

    }
}
