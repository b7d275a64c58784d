/*
 * Application service for messages. It turns stored Mensagem entities into MensagemViewModel
 * objects for the sent and received lists, and turns view models back into entities before a save
 * or delete. It also passes through the repository's MaxId value. The conversion is done by hand
 * in two private methods that copy the same twelve properties in opposite directions. All
 * persistence goes through the constructor's IMensagemRepository, reached by casting the base
 * Repository.
 */
using SELLEZO.Framework.Mobile.Repository;
using SELLEZO.ValsaZo.Core.ApplicationService.Base;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services
{
    public class MensagemAppService : AppServiceBase<MensagemViewModel, Mensagem>, IMensagemAppService
    {
        public MensagemAppService(IMensagemRepository repository, IMensagemDomainService domainService) : base(repository, domainService) { }

        public async Task<IEnumerable<MensagemViewModel>> RecuperaMensagensEnviadas()
        {
            var retorno = await ((IMensagemRepository)Repository).RecuperaMensagensEnviadas();
            // Select is lazy, so FactoryFrom runs only when the caller enumerates the result. Each
            // enumeration builds new view model instances.
            return retorno.Select(c => FactoryFrom(c));
        }

        public async Task<IEnumerable<MensagemViewModel>> RecuperaMensagensRecebidas()
        {
            var retorno = await ((IMensagemRepository)Repository).RecuperaMensagensRecebidas();
            return retorno.Select(c => FactoryFrom(c));
        }

        public async Task ExcluirMensagem(MensagemViewModel model)
        {
            // A new entity is built from the view model, so the repository receives only the
            // twelve copied properties.
            await ((IMensagemRepository)base.Repository).ExcluirMensagem(FactoryTo(model));
        }

        public async Task SalvarMensagem(MensagemViewModel model)
        {
            await ((IMensagemRepository)base.Repository).SalvarMensagem(FactoryTo(model));
        }

        public async Task<int> MaxId()
        {
            // The await only unwraps the repository's Task<int>, and the value is returned
            // unchanged.
            return await ((IMensagemRepository)base.Repository).MaxId();
        }

        /// <summary>
        /// Copies field by field. Any property added to Mensagem or MensagemViewModel has to be
        /// added here and in FactoryFrom, or it will be lost in one direction.
        /// </summary>
        private Mensagem FactoryTo(MensagemViewModel viewmodel)
        {
            Mensagem _mensagem = new Mensagem();
            _mensagem.Id = viewmodel.Id;
            _mensagem.Assunto = viewmodel.Assunto;
            _mensagem.Conteudo = viewmodel.Conteudo;
            _mensagem.Grupo = viewmodel.Grupo;
            _mensagem.EhDispararEmail = viewmodel.EhDispararEmail;
            _mensagem.EhDispararMensagem = viewmodel.EhDispararMensagem;
            _mensagem.EhEnviada = viewmodel.EhEnviada;
            _mensagem.EhRecebida = viewmodel.EhRecebida;
            _mensagem.TotalMensagens = viewmodel.TotalMensagens;
            _mensagem.TotalMembros = viewmodel.TotalMembros;
            _mensagem.EhGrupo = viewmodel.EhGrupo;
            _mensagem.CodigoAluno = viewmodel.CodigoAluno;
            return _mensagem;
        }

        /// <summary>
        /// Mirror of FactoryTo with the same twelve properties. Keep the two lists identical so
        /// that a round trip keeps every value.
        /// </summary>
        private MensagemViewModel FactoryFrom(Mensagem model)
        {
            return new MensagemViewModel
            {
                Id = model.Id,
                Assunto = model.Assunto,
                Conteudo = model.Conteudo,
                Grupo = model.Grupo,
                EhDispararEmail = model.EhDispararEmail,
                EhDispararMensagem = model.EhDispararMensagem,
                EhEnviada = model.EhEnviada,
                EhRecebida = model.EhRecebida,
                TotalMensagens = model.TotalMensagens,
                TotalMembros = model.TotalMembros,
                EhGrupo = model.EhGrupo,
                CodigoAluno = model.CodigoAluno
            };
        }
    }
}
