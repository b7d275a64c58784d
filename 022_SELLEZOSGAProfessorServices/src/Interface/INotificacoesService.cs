/*
 * Declares one operation that sends a Notificacao with a token and returns a bool.
 */
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Services.Model;

namespace SELLEZO.SGAProfessor.Services.Interface
{
    public interface INotificacoesService
    {    
        Task<bool > AtualizarNotificacoes(string token, Notificacao notificacao);
    }
}
