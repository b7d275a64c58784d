/*
 * Turns NotaViewModel and AvaliacaoViewModel input into service models through ApuracaoFactory and
 * CadastroAvaliacaoFactory. It sends them to the IProfessorAcademicoService held in _notaService;
 * these methods never use the base repository or domain service. Each call gets its credential in
 * one of two ways: it reads the stored ApplicationPropertiesProfessor.Token, or it asks
 * TokenHelper.Renew for a new one built from the stored user name and password. Results and
 * exceptions from the service go straight back to the caller, since nothing here catches them.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class ApuracaoAppService : AppServiceBase<NotaViewModel, Apuracao>, IApuracaoAppService
    {
        private IProfessorAcademicoService _notaService;

        public ApuracaoAppService(IApuracaoRepository repository, IApuracaoDomainService domainService, IProfessorAcademicoService service)
            : base(repository, domainService)
        {
            _notaService = service;
        }

        public async Task SalvaApuracaoEmLote(IEnumerable<NotaViewModel> apuracao)
        {
            // Only entries with a Comparecimento value are sent. The query is lazy, so
            // ApuracaoFactory.Create runs when the service enumerates it. Example: three view
            // models, one with a null Comparecimento, give two models.
            var apuracaoModel = apuracao.Where(p => p.Comparecimento != null).Select(c => ApuracaoFactory.Create(c));

            // Uses the stored token as it is, unlike SalvaApuracaoPorAluno below, which renews it.
            await _notaService.AtualizarNotas(ApplicationPropertiesProfessor.Token, apuracaoModel);
        }

        public async Task SalvaApuracaoPorAluno(IEnumerable<NotaViewModel> avaliacao)
        {
            // No filter here: every entry is converted, including ones without Comparecimento.
            var apuracaoModel = avaliacao.Select(c => ApuracaoFactory.Create(c));

            // Renews the token from the stored user name and password on every call instead of
            // reading the stored one.
            await _notaService.AtualizarNotas(TokenHelper.Renew(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password, "1"), apuracaoModel);
        }

        public async Task<string> SalvarAvaliacao(AvaliacaoViewModel avaliacao)
        {
            IAvaliacaoCadastroModel avaliacaoCadastroModel = CadastroAvaliacaoFactory.New(avaliacao);

            // The service's string result is returned unchanged.
            return await _notaService.SalvarAvaliacao(TokenHelper.Renew(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password, "1"), avaliacaoCadastroModel);
        }

        public async Task<TViewModel> BuscarAvaliacao<TViewModel>(int seqAvaliacao)
        {
            // Read-only lookup with the stored token; TViewModel is passed through to the service
            // call.
            return await _notaService.BuscarAvaliacao<TViewModel>(ApplicationPropertiesProfessor.Token, seqAvaliacao);
        }

        public async Task<string> ExcluirAvaliacao(int seqAvaliacao)
        {
            // CodigoPessoa goes through Convert.ToInt32 before the call, so a value that cannot be
            // converted throws before any request is made.
            return await _notaService.ExcluirAvaliacao(TokenHelper.Renew(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password, "1"), seqAvaliacao, Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa));
        }

        public async Task<string> AtualizarEAD(string token, int anoTurma, int semestreTurma, int seqTurma)
        {
            // Sends a freshly renewed token together with the year, semester and turma sequence.
            return await _notaService.AtualizarEAD(TokenHelper.Renew(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password, "1"), anoTurma, semestreTurma, seqTurma);
        }
    }
}
