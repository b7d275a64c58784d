using SELLEZO.ValsaZo.Institucional.Services.Model;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Services.Interface
{
    /// <summary>
    /// Disponibiliza os services referente a notificação do app.
    /// </summary>
    public interface INotificacoesService
    {
        /// <summary>
        /// Enviar token do dispositivo.
        /// </summary>
        /// <param name="token">Token institucional.</param>
        /// <param name="notificacao">Dados de notificação do dispositivo.</param>
        /// <returns>Retorna se foi realizado a operação.</returns>
        Task<bool> AtualizarNotificacoes(string token, Notificacao notificacao);
    }
}
