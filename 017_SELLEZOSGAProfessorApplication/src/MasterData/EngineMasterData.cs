/*
 * Runs the professor's master-data sync and reports whether it completed. It fetches the
 * configuration with the token, stores semester and year, then fetches the professor record and
 * updates the stored identity. While the shared flag
 * ApplicationPropertiesProfessor.DadosMestreFinalizado is false, it clears local professor and
 * class-access data and refreshes attendance. Only that refresh sets the flag to true, so later
 * calls skip the clearing. Any exception is sent to analytics, resets the flag to false and is
 * rethrown, so the next call starts the full sync again.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Model;
using System;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.MasterData
{
    public class EngineMasterData : IEngineMasterData
    {
        private ISMCGoogleAnalytics _analytics;
        private IFrequenciaAppService _frequencia;

        public EngineMasterData(IMasterDataService masterData,ISMCGoogleAnalytics analytics, IFrequenciaAppService frequencia)
        {
            this.MasterDataService = masterData;
            _analytics = analytics;
            _frequencia = frequencia;

        }
        /// <summary>
        /// Resolved from the IoC container on every access instead of being kept in a field.
        /// </summary>
        public IProfessorRepository ProfessorRepository
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<IProfessorRepository>();
            }
        }

        public IMasterDataService MasterDataService { get; private set; }

        /// <summary>
        /// Returns true at once when a previous sync already finished, otherwise returns the result
        /// of the attendance refresh that follows the cleanup.
        /// </summary>
        public async Task<bool> ProcessaDadosMestre(string token, string codPessoa)
        {
            try
            {
                ConfiguracaoModel configuracao = await MasterDataService.RecuperaConfiguracao(token);
                // A null configuration skips the local cleanup and the semester and year update,
                // but the professor record is still fetched.
                if (configuracao != null)
                {
                    if (!ApplicationPropertiesProfessor.DadosMestreFinalizado)
                    {
                        await ProfessorRepository.LimpaInformacoesDoProfessor();
                    }

                    ApplicationPropertiesProfessor.SemestreApp = configuracao.Semestre;
                    ApplicationPropertiesProfessor.AnoApp = configuracao.Ano;
                }
                ProfessorModel professor = new ProfessorModel();

                professor = await MasterDataService.ProcessaInformacoesDoProfessor(token, codPessoa);

                // The stored identity is replaced when no person code is saved yet or when the
                // registration number differs, for example when another professor signs in;
                // otherwise the saved values stay.
                if (string.IsNullOrEmpty(ApplicationPropertiesProfessor.CodigoPessoa) ||
                     ApplicationPropertiesProfessor.NumeroMatricula != professor.NumeroMatricula)
                {
                    ApplicationPropertiesProfessor.CodigoPessoa = codPessoa;
                    ApplicationPropertiesProfessor.CodigoProfessor = professor.CodigoProfessor;
                    ApplicationPropertiesProfessor.NumeroMatricula = professor.NumeroMatricula;
                }

                if (!ApplicationPropertiesProfessor.DadosMestreFinalizado)
                {
                    await ProfessorRepository.LimpaInformacoesDaTurmaAcessoProfessor();

                    // Busca frequencia  
                    bool Frequencia = await BuscarDadosFrequencia(int.Parse(ApplicationPropertiesProfessor.NumeroMatricula));

                    if (Frequencia)
                    {
                        // Holds only today's date as a string, with no time part.
                        ApplicationPropertiesProfessor.DataUltimoSincronismo = DateTime.Now.Date.ToString();
                        ApplicationPropertiesProfessor.DadosMestreFinalizado = true;
                        return true;

                    }
                    else { return false; }
                }
                return true;
            }
            catch(Exception exc)
            {
                _analytics.TrackApplicationException(exc.Message);
                // Cleared so that the next call repeats the cleanup and attendance refresh.
                ApplicationPropertiesProfessor.DadosMestreFinalizado = false;
                throw exc;
            }
        }

        /// <summary>
        /// Returns true once the attendance service finishes, and passes a null start date through
        /// unchanged; failures are logged to analytics and rethrown.
        /// </summary>
        public async Task<bool> BuscarDadosFrequencia(int codigoProfessor, DateTime? dataIncio = null)
        {
            try
            {
                await _frequencia.AtualizarDadosDaFrequencia(codigoProfessor, dataIncio);
                return true;
            }
            catch(Exception exc)
            {
                _analytics.TrackApplicationException(exc.Message);
                throw exc;
            }
        }
    }
}
