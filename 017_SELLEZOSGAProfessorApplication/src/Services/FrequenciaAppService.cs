/*
 * Keeps a local store of TurmaFrequencia, AulaFrequencia and AlunoAulaFrequencia rows in step with
 * IFrequenciaService and serves screens from that store. The server-facing methods act only when
 * _connection reports a connection and ApplicationPropertiesProfessor.ValidarToken succeeds. After
 * that they rewrite local rows, and the Sincronizar and Buscar methods end by reading back from
 * the local repositories, so callers get stored data whether or not the server answered.
 * Attendance entered offline, with an invalid token, or after a refused or failed send marks its
 * AulaFrequencia row as saved locally. BuscarAulasTurmaPermiteLancamento then drops server rows
 * whose SeqAula matches a row from SelecionarTodosSalvosLocais. The professor is identified by
 * NumeroMatricula converted to int.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.IoC;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.Exceptions;
using ServicesFactory = SELLEZO.SGAProfessor.Services.Factory;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Frequencia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Application.Factory;
using Xamarin.Forms;


namespace SELLEZO.SGAProfessor.Application.Services
{
    public class FrequenciaAppService : AppServiceBase<TurmaFrequenciaViewModel, TurmaFrequencia>, IFrequenciaAppService
    {
        /// <summary>
        /// Typed view of the base Repository. The `as` cast yields null rather than throwing if the
        /// base holds another type.
        /// </summary>
        public ITurmaFrequenciaRepository TurmaFrequenciaRepository => Repository as ITurmaFrequenciaRepository;

        private IFrequenciaService _service;

        private IAulaFrequenciaRepository _aulaFrequenciaRepository;
        /// <summary>
        /// Resolved from ApplicationModule.Container the first time this property is read, then
        /// cached in _aulaFrequenciaRepository. Code must go through the property, not the field,
        /// for resolution to happen.
        /// </summary>
        public IAulaFrequenciaRepository AulaFrequenciaRepository
        {
            get
            {
                return _aulaFrequenciaRepository ?? (_aulaFrequenciaRepository
                                        = ApplicationModule
                                            .Container.Resolve<IAulaFrequenciaRepository>());
            }
        }
        private IProfessorRepository _professorRepository;
        private IAlunoAulaFrequenciaRepository _alunoAulaFrequencia;
        /// <summary>
        /// Same lazy pattern as AulaFrequenciaRepository: resolved from the container once, then
        /// reused from _alunoAulaFrequencia.
        /// </summary>
        public IAlunoAulaFrequenciaRepository AlunoAulaFrequenciaRepository
        {
            get
            {
                return _alunoAulaFrequencia ?? (_alunoAulaFrequencia
                                        = ApplicationModule.Container.Resolve<IAlunoAulaFrequenciaRepository>());
            }
        }

        /// <summary>
        /// IsConnected is checked before server calls. When it reports no connection, the methods
        /// fall back to local reads or local saves.
        /// </summary>
        private ISMCConnectivity _connection;

        public FrequenciaAppService(ITurmaFrequenciaRepository repository, ITurmaFrequenciaDomainService domainService, IProfessorRepository professorRepository, IFrequenciaService service, ISMCConnectivity connection)
            : base(repository, domainService)
        {
            _service = service;
            _connection = connection;
            _professorRepository = professorRepository;
        }

        public async Task<IEnumerable<TurmaFrequenciaViewModel>> BuscarTurmasFrequencia()
        {
                // Converted before the try, so a failure here is not handled by the catch below.
                int codigoProfessorInt = Convert.ToInt32(ApplicationPropertiesProfessor.NumeroMatricula);

                try
                {
                    return TurmaFrequenciaFactory.ToViewModelCollection(await TurmaFrequenciaRepository.SelecionarTurmaFrequenciaPorProfessor(codigoProfessorInt));
                }
                catch (Exception)
                {
                    // If the first local query throws, the same query runs once more. An exception
                    // from this second attempt reaches the caller.
                    return TurmaFrequenciaFactory.ToViewModelCollection(await TurmaFrequenciaRepository.SelecionarTurmaFrequenciaPorProfessor(codigoProfessorInt));
                }
        }

        /// <summary>
        /// Replaces the local attendance tables with a fresh download for codigoProfessor. It
        /// returns true when offline, when the server sends no turmas, or after a full rewrite, and
        /// false for unexpected errors. ServiceException and UserInvalidException reach the caller,
        /// including the one raised here for an invalid token.
        /// </summary>
        public async Task<bool> AtualizarDadosDaFrequencia(int codigoProfessor, DateTime? dataServidor)
        {
            try
            {
                if (_connection.IsConnected)
                {
                    if (await ApplicationPropertiesProfessor.ValidarToken())
                    {
                        DadosFrequenciaDTO dadosFrequenciaDTO = await _service.BuscarDadosFrequencia(ApplicationPropertiesProfessor.Token, codigoProfessor, dataServidor);

                        // Local data is cleared only when the download has at least one turma, so
                        // a null or empty answer leaves the stored rows as they were.
                        if (dadosFrequenciaDTO != null && dadosFrequenciaDTO.Turmas.Any())
                        {
                            // All the deletes run first and the writes after them. If any step
                            // throws, the generic catch returns false, and nothing here undoes the
                            // steps that already ran.
                            await _professorRepository.LimpaInformacoesDaTurma();
                            await AlunoAulaFrequenciaRepository.DeletaFrequenciaDoAluno(dataServidor);
                            // The turma and AlunoAulaFrequencia factories receive codigoProfessor;
                            // the aulas list is converted without it.
                            await TurmaFrequenciaRepository.GravarListaTurmaFrequencia(ServicesFactory.TurmaFrequenciaFactory.ToDomainCollection(dadosFrequenciaDTO.Turmas, codigoProfessor));
                            await AulaFrequenciaRepository.GravarListaTurmaFrequencia(ServicesFactory.AulaFrequenciaFactory.ToDomainCollection(dadosFrequenciaDTO.Aulas));
                            await AlunoAulaFrequenciaRepository.InsertAllAsync(ServicesFactory.AlunoAulaFrequenciaFactory.ToList(dadosFrequenciaDTO.AlunosAula, codigoProfessor));
                        }

                        return await Task.FromResult<bool>(true);
                    }
                    else
                    {
                        throw new UserInvalidException();
                    }
                }
                else
                {
                    // No connection is reported as true and leaves local data unchanged.
                    return await Task.FromResult<bool>(true);
                }
            }
            catch (ServiceException)
            {
                throw;
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (Exception)
            {
                return await Task.FromResult<bool>(false);
            }
        }

        /// <summary>
        /// Refreshes the control flags of the turma's AulaFrequencia rows from the server, then
        /// returns the local rows for this professor and turma. A null or empty flag list changes
        /// nothing, and offline skips straight to the local read. Any exception other than
        /// ServiceException or UserInvalidException also ends in the local read.
        /// </summary>
        public async Task<IEnumerable<AulaFrequenciaViewModel>> SincronizarAulasDaTurma(long seqTurma)
        {
            int codigoProfessorInt = Convert.ToInt32(ApplicationPropertiesProfessor.NumeroMatricula);

            try
            {
                if (_connection.IsConnected)
                {
                    if (await ApplicationPropertiesProfessor.ValidarToken())
                    {
                        // codigoProfessorInt is already an int, so this Convert.ToInt32 leaves the
                        // value unchanged.
                        var aulasFrequenciaModelLista = await _service.BuscarFlags(ApplicationPropertiesProfessor.Token, Convert.ToInt32(codigoProfessorInt), seqTurma);

                        if (aulasFrequenciaModelLista != null && aulasFrequenciaModelLista.Any())
                        {
                            await AtualizarAulasDaTurma(seqTurma, codigoProfessorInt, aulasFrequenciaModelLista);
                        }
                    }
                    else
                    {
                        throw new UserInvalidException();
                    }
                }

                return AulaFrequenciaFactory.ToViewModelCollection(await AulaFrequenciaRepository
                                                         .SelecionarAulasFrequenciaPorProfessor(codigoProfessorInt, seqTurma));
            }
            catch (ServiceException)
            {
                throw;
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (Exception)
            {
                return AulaFrequenciaFactory.ToViewModelCollection(await AulaFrequenciaRepository
                                                     .SelecionarAulasFrequenciaPorProfessor(codigoProfessorInt, seqTurma));
            }
        }

        /// <summary>
        /// Copies server flags onto the local rows from
        /// SelecionarTodosNaoSalvosLocaisByProfessorSeqTurma, matched by SeqAula. Example: local
        /// rows 10 and 11 and server flags for 11 and 12. Row 11 gets PermiteEncerrarChamada,
        /// PermiteLancamentoFrequencia, SituacaoExecucaoAula and DataLimiteChamada from the server;
        /// row 10 keeps its values, and flag 12 is ignored.
        /// </summary>
        private async Task AtualizarAulasDaTurma(long seqTurma, int codigoProfessorInt,
            List<AulaFrequenciaFlagsDTO> aulasFrequenciaModelLista)
        {
            IEnumerable<AulaFrequencia> aulasDaTurma = await AulaFrequenciaRepository.SelecionarTodosNaoSalvosLocaisByProfessorSeqTurma(codigoProfessorInt, seqTurma);

            foreach (var item in aulasDaTurma)
            {
                // With duplicate SeqAula entries in the server list, the first one wins.
                AulaFrequenciaFlagsDTO aula = aulasFrequenciaModelLista.FirstOrDefault(p => p.SeqAula == item.SeqAula);
                if (aula != null)
                {
                    item.PermiteEncerrarChamada = aula.PermiteEncerrarChamada;
                    item.PermiteLancamentoFrequencia = aula.PermiteLancamentoFrequencia;
                    item.SituacaoExecucaoAula = aula.SituacaoExecucaoAula;
                    item.DataLimiteChamada = aula.DataLimiteChamada;
                }
            }

            // Writes back every selected row, matched or not.
            await AulaFrequenciaRepository.AtualizarListaTurmaFrequencia(aulasDaTurma);
        }

        /// <summary>
        /// Reports whether any AulaFrequencia row is marked as saved locally. A repository error
        /// comes back as false instead of an exception.
        /// </summary>
        public async Task<bool> ExistemItensLocais()
        {
            try
            {
                var aulasSalvasLocal = await AulaFrequenciaRepository.SelecionarTodosSalvosLocais();
                return aulasSalvasLocal.Any();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the turma's AulaFrequencia rows from the server's list of lessons open for
        /// entry, then returns the local rows for this professor and turma. Here an invalid token
        /// does not throw, because the &amp;&amp; only skips the refresh. A ServiceException is
        /// caught by the generic handler, which falls back to the local read.
        /// </summary>
        public async Task<IEnumerable<AulaFrequenciaViewModel>> BuscarAulasTurmaPermiteLancamento(long seqTurma)
        {
            int codigoProfessorInt = Convert.ToInt32(ApplicationPropertiesProfessor.NumeroMatricula);

            try
            {
                if (_connection.IsConnected && await ApplicationPropertiesProfessor.ValidarToken())
                {
                    //busca todas as aulas que o professor tem para lançar a frequencia
                    IEnumerable<AulaFrequenciaModel> aulasFrequenciaModelLista = await _service.BuscarAulasTurmaPermiteLancamento(ApplicationPropertiesProfessor.Token, Convert.ToInt32(codigoProfessorInt), seqTurma);
                    List<AulaFrequencia> aulasFrequenciaNulas = new List<AulaFrequencia>();

                    //verifica se tem item 
                    if (aulasFrequenciaModelLista.Any())
                    {
                        // Reached only for a non-empty server list. The existing rows for this
                        // professor and turma are deleted before the new ones are written.
                        await AulaFrequenciaRepository.ExcluirAulasFrequenciaPorProfessor(codigoProfessorInt, seqTurma);

                        // Loaded after the delete. Server rows whose SeqAula appears in this list
                        // are left out of what is written below.
                        IEnumerable<AulaFrequencia> aulasSalvasLocal = await AulaFrequenciaRepository.SelecionarTodosSalvosLocais();

                        //preparo a lista recebida do servidor
                        List<AulaFrequencia> aulasTurmaServidor = ServicesFactory.AulaFrequenciaFactory.ToDomainCollection(
                                                                    aulasFrequenciaModelLista.Where(p =>
                                                                        p.CodigoProfessor == codigoProfessorInt
                                                                     && p.SeqTurma == seqTurma
                                                                    )
                                                                  );
                        // A separate list, so the removals below leave aulasTurmaServidor intact
                        // for the lookup. Example: server lessons 1, 2 and 3 with lesson 2 saved
                        // locally leave 1 and 3 to be written.
                        aulasFrequenciaNulas = aulasTurmaServidor.ToList();

                        //Itens que os professores estão lançando localmente
                        if (aulasSalvasLocal.Any())
                        {
                            foreach (var aula in aulasSalvasLocal)
                            {
                                AulaFrequencia aulasComTodosDados = aulasTurmaServidor.FirstOrDefault(p => p.SeqAula == aula.SeqAula);
                                if (aulasComTodosDados != null)
                                {
                                    aulasFrequenciaNulas.Remove(aulasComTodosDados);
                                }
                            }
                        }

                        foreach (AulaFrequencia item in aulasFrequenciaNulas)
                        {
                            // Each row is stamped with codigoProfessorInt before storage, and the
                            // final SelecionarAulasFrequenciaPorProfessor read is keyed on this
                            // code.
                            item.CodigoProfessor = codigoProfessorInt;
                        }

                        //Salvar as aulas como itens nulos. Esses itens serão atualizados ao entrar na tela de Lançar Frequência
                        await AulaFrequenciaRepository.GravarListaTurmaFrequencia(aulasFrequenciaNulas);
                    }
                }

                // The result always comes from the local store, after whatever refresh ran above.
                return AulaFrequenciaFactory.ToViewModelCollection(
                                                await AulaFrequenciaRepository.SelecionarAulasFrequenciaPorProfessor(codigoProfessorInt, seqTurma)
                                            );
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (Exception)
            {
                return AulaFrequenciaFactory.ToViewModelCollection(await AulaFrequenciaRepository.SelecionarAulasFrequenciaPorProfessor(codigoProfessorInt, seqTurma));
            }
        }

        /// <summary>
        /// Reads the rows for one aula from local storage only, using the professor code from
        /// NumeroMatricula. There is no connection check, and any exception reaches the caller.
        /// </summary>
        public async Task<IEnumerable<AlunoAulaFrequenciaViewModel>> BuscarApuracaoFrequenciaAula(int sequencialAula, long seqTurma, ViewmodelPropertiesHelper aditionalProperties, bool IsDadosMestre, bool contextoOffline)
        {
            int codigoProfessorInt = Convert.ToInt32(ApplicationPropertiesProfessor.NumeroMatricula);

            try
            {
                return await BuscarAlunosAulaFrequenciaPorProfessor(codigoProfessorInt, sequencialAula, aditionalProperties, IsDadosMestre, contextoOffline);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Converts the local AlunoAulaFrequencia rows through the services factory and passes
        /// aditionalProperties, isDadosMestre and contextoOffline on to the view models.
        /// </summary>
        private async Task<IEnumerable<AlunoAulaFrequenciaViewModel>> BuscarAlunosAulaFrequenciaPorProfessor(
            int codigoProfessor, long sequencialAula, ViewmodelPropertiesHelper aditionalProperties, bool isDadosMestre, bool contextoOffline)
        {
            return ServicesFactory.AlunoAulaFrequenciaFactory.ToList(
                        await AlunoAulaFrequenciaRepository.BuscarAlunosAulaFrequenciaPorProfessor
                            (codigoProfessor, sequencialAula)
                            , aditionalProperties, isDadosMestre, contextoOffline
                    );
        }

        /// <summary>
        /// Sends attendance to the server when it can and always records it locally as well. Online
        /// with a valid token, it returns the server's result. Offline or with an invalid token, it
        /// saves locally and returns false. On any other error it saves locally, logs to analytics
        /// and rethrows. The server receives the token argument, while ValidarToken checks the
        /// stored token.
        /// </summary>
        public async Task<bool> SalvarFrequenciaAluno(string token, IEnumerable<FrequenciaAlunoParametroDTO> frequenciaAluno)
        {
            try
            {
                if (_connection.IsConnected)
                {
                    if (await ApplicationPropertiesProfessor.ValidarToken())
                    {
                        //tentando salvar no servidor
                        bool persisted = await _service.SalvarFrequenciaAluno(token, frequenciaAluno);

                        //atualizando o botão 'Deletar'
                        await AlunoAulaFrequenciaRepository.AtualizarListaTurmaFrequencia(frequenciaAluno);

                        // The aula comes from the first entry, so the list must be non-empty and
                        // its entries are expected to share one SeqAula. The saved-locally mark is
                        // the inverse of persisted, so a refused send (false) leaves the aula
                        // marked as saved locally.
                        await AulaFrequenciaRepository.GravarAulaComoSalvaLocamente(frequenciaAluno.FirstOrDefault().SeqAula,Convert.ToInt32(ApplicationPropertiesProfessor.NumeroMatricula),!persisted);

                        return persisted;
                    }
                    else
                    {
                        // Invalid token saves locally and returns false, like the offline path.
                        await SalvarApuracaoLocalmente(frequenciaAluno);
                        return false;
                    }
                }
                else
                {
                    await SalvarApuracaoLocalmente(frequenciaAluno);
                    return false;
                }
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Saves locally before logging and rethrowing, so the entered data is stored even
                // though the caller sees the exception.
                await SalvarApuracaoLocalmente(frequenciaAluno);

                // The analytics message joins CodigoPessoa, the current local time and the
                // exception message.
                string temp = ApplicationPropertiesProfessor.CodigoPessoa + " + " + DateTime.Now.ToString() + " / " + e.Message;
                DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationEventErrorProfessor(temp);

                throw;
            }
        }

        /// <summary>
        /// Updates the AlunoAulaFrequencia rows first, then marks the aula taken from the first
        /// entry as saved locally with true. These are the same two steps the online path runs,
        /// there with !persisted.
        /// </summary>
        public async Task SalvarApuracaoLocalmente(IEnumerable<FrequenciaAlunoParametroDTO> frequenciaAluno)
        {
            //atualizando o botão 'Deletar'
            await AlunoAulaFrequenciaRepository.AtualizarListaTurmaFrequencia(frequenciaAluno);
            //indica que a aula possui lançamento de frequencia
            await AulaFrequenciaRepository.GravarAulaComoSalvaLocamente(frequenciaAluno.FirstOrDefault().SeqAula, Convert.ToInt32(ApplicationPropertiesProfessor.NumeroMatricula), true);
        }

        /// <summary>
        /// Asks the server to close the chamada for seqAula on behalf of CodigoPessoa. No
        /// connection check is made here. An invalid token returns false without any call, and any
        /// exception is logged to analytics and rethrown.
        /// </summary>
        public async Task<bool> EncerrarChamada(string token, int seqAula)
        {
            try
            {
                bool retornoServicoEncerrar = false;
                if (await ApplicationPropertiesProfessor.ValidarToken())
                {
                    retornoServicoEncerrar = await _service.EncerrarChamada(token, new EncerrarChamadaParametroDTO()
                    {
                        CodPessoaProfessor = Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa),
                        SeqAula = seqAula
                    });

                    return retornoServicoEncerrar;
                }

                return retornoServicoEncerrar;
            }
            catch (Exception exc)
            {
                string temp = ApplicationPropertiesProfessor.CodigoPessoa + " + " + DateTime.Now.ToString() + " / " + exc.Message;
                DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationEventErrorProfessor(temp);

                throw exc;
            }
        }

        /// <summary>
        /// Returns the server clock when connected and the device clock otherwise. Errors from the
        /// server call are not caught.
        /// </summary>
        public async Task<DateTime> BuscarDataDoServidor()
        {
            if (_connection.IsConnected)
            {
                return await _service.BuscarDataServidor();
            }
            else
            {
                return await Task.FromResult<DateTime>(DateTime.Now);
            }
        }
    }
}
