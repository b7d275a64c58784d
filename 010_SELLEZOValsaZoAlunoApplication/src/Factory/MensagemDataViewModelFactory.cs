/*
 * Copies a single message's detail — subject, code, send date, body, sender name and code, and
 * recipient names — from the service record into its view model.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class MensagemDataViewModelFactory
    {
        public static MensagemDataViewModel Create(this MensagemData mensagemData)
        {
            // A null record gives an empty view model instead of null.
            if (mensagemData != null)
            {
                return new MensagemDataViewModel
                {
                    Assunto = mensagemData.Assunto,
                    CodigoMensagem = mensagemData.CodigoMensagem,
                    DataEnvio = mensagemData.DataEnvio,
                    Mensagem = mensagemData.Mensagem,
                    NomeRemetente = mensagemData.NomeRemetente,
                    NomesDestinatarios = mensagemData.NomesDestinatarios,
                    CodigoPessoaRemetente = mensagemData.CodigoPessoaRemetente
                };
            }
            else
            {
                return new MensagemDataViewModel();
            }
        }
    }
}
