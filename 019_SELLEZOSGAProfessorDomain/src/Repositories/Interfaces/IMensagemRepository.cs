/*
 * Repository for Mensagem that reads sent and received messages separately, saves or deletes one
 * message at a time, and returns an int from MaxId.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IMensagemRepository : ISMCRepositoryProvider<Mensagem>
    {
        Task<IEnumerable<Mensagem>> RecuperaMensagensEnviadas();

        Task<IEnumerable<Mensagem>> RecuperaMensagensRecebidas();

        Task SalvarMensagem(Mensagem model);

        Task ExcluirMensagem(Mensagem model);

        Task<int> MaxId();
    }
}
