/*
 * Declares one asynchronous update that sends a Notificacao with a token and yields a bool.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface INotificacoesService
    {
        Task<bool> AtualizarNotificacoes(string token, Notificacao notificacao);
    }
}
