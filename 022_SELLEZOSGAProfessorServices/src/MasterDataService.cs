/*
 * Connects the remote professor services to local storage and domain entities, with every call
 * logging any exception through the injected analytics before propagating it. Services and
 * repositories are resolved from the IoC container on each property read, so the class holds no
 * state beyond the analytics instance. ProcessaInformacoesDoProfessor fetches the professor's data
 * and saves it locally, and the turma and matricula methods map service models to domain entities
 * through factories. The other methods pass results through unchanged, and
 * RecuperaConfiguracaoTratado alone returns null on failure instead of throwing.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Factory;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services
{
    public class MasterDataService : IMasterDataService
    {
        /// <summary>
        /// Assigned only by the constructor; it receives the message of each caught exception.
        /// </summary>
        ISMCGoogleAnalytics _analytics;
        /// <summary>
        /// Each read asks the container again, so two reads in one method may resolve separate
        /// instances, depending on how the container registers the interface.
        /// </summary>
        public IProfessorAcademicoService NotaService
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<IProfessorAcademicoService>();
            }
        }
        public IProfessorService ProfessorService { get { return SELLEZOIocContainer.Current.Create<IProfessorService>(); } }
        public IProfessorRepository ProfessorRepository { get { return SELLEZOIocContainer.Current.Create<IProfessorRepository>(); } }
        public IAvaliacaoRepository AvaliacaoRepository { get { return SELLEZOIocContainer.Current.Create<IAvaliacaoRepository>(); } }
        public IApuracaoRepository ApuracaoRepository { get { return SELLEZOIocContainer.Current.Create<IApuracaoRepository>(); } }
        public IAlunoRepository AlunoRepository { get { return SELLEZOIocContainer.Current.Create<IAlunoRepository>(); } }
        public IMatriculaRepository MatriculaRepository { get { return SELLEZOIocContainer.Current.Create<IMatriculaRepository>(); } }

        public MasterDataService(ISMCGoogleAnalytics analytics)
        {
            _analytics = analytics;
        }

        /// <summary>
        /// Fetches the professor's data, converts it to a Professor entity, saves it, and returns
        /// the model that was fetched, not the saved entity.
        /// </summary>
        public async Task<ProfessorModel> ProcessaInformacoesDoProfessor(string token, string codProfessor)
        {
            try
            {
                ProfessorModel professorModel = await ProfessorService.RecuperInformacoesDoProfessor(token, codProfessor);
                Professor professorDm = ProfessorFactory.New(professorModel);
                // The code must parse as an Int32: "123" gives 123, and a non-numeric or
                // out-of-range code throws, which is logged and rethrown below.
                professorDm.CodigoPessoa = Convert.ToInt32(codProfessor);
                await ProfessorRepository.SalvaDadosDoProfessor(professorDm);

                return professorModel;
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }

        public async Task<IEnumerable<TModel>> ProcessaAvaliacoesDaTurma<TModel>(string token, TurmaParametroDTO parametro)
        {
            try
            {
                // Nothing is mapped or stored here; the service's result comes back as it is.
                IEnumerable<TModel> avaliacoesDaTurma = await NotaService.RecuperaAvaliacaoDaTurma<TModel>(token, parametro);
                return avaliacoesDaTurma;
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }

        public async Task<IEnumerable<TModel>> ProcessaApuracaoPorAvaliacao<TModel>(string token, ApuracaoParametroDTO parametro)
        {
            try
            {
                return await ProfessorService.RecuperarApuracaoPorAvalicao<TModel>(token, parametro);
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }

        public async Task<IEnumerable<Model.Interface.IAvaliacaoDoProfessorModel>> ProcessaApuracaoPorAlunoTurma(string token, ApuracaoParametroDTO parametro)
        {
            try
            {
                return await ProfessorService.BuscarApuracaoPorAlunoTurma(token, parametro);
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }

        public async Task<List<Turma>> ProcessaTurmasDoProfessor(string token, TodasTurmaDTO parametro)
        {
            try
            {
                // ToList runs TurmaFactory.New for every class inside the try, so mapping errors
                // are logged too.
                return (await NotaService.RecuperarTurmasDoProfessor(token, parametro)).Select(t => TurmaFactory.New(t)).ToList();
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }
       
        public async Task<IEnumerable<Aluno>> ProcessaMatricula(string token, TurmaParametroDTO parametro)
        {
            try
            {
                // Select is not materialised, so AlunoFactory.New runs only when the caller
                // enumerates, outside this try block.
                return (await NotaService.RecuperarAlunosDaTurma(token, parametro)).Select(t => AlunoFactory.New(t));
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }

        public async Task<Model.ConfiguracaoModel> RecuperaConfiguracao(string token)
        {
            try
            {
                return await ProfessorService.RecuperaConfiguracao(token);
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Makes the same call as RecuperaConfiguracao but logs and returns null on any exception,
        /// so callers must check for null.
        /// </summary>
        public async Task<Model.ConfiguracaoModel> RecuperaConfiguracaoTratado(string token)
        {
            try
            {
                return await ProfessorService.RecuperaConfiguracao(token);
            }
            catch (Exception ex)
            {
                _analytics.TrackApplicationException(ex.Message);
                return null;
            }
        }
    }
}
