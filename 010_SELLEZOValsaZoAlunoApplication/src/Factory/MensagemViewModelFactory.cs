/*
 * Copies a full message DTO's subject, content, send date and sender name into a
 * MensagemViewModel. A null message gives an empty view model instead of null.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class MensagemViewModelFactory
    {
        public static MensagemViewModel Create(this Mensagem mensagem)
        {
            if (mensagem == null)
            {
                return new MensagemViewModel();
            }

            return new MensagemViewModel
            {
                Assunto = mensagem.Assunto,
                Conteudo = mensagem.Conteudo,
                DataEnvio = mensagem.DataEnvio,
                NomeRemetente = mensagem.NomeRemetente
            };
        }
    }
}
