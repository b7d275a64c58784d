/*
 * Builds view models for received messages, copying subject, message code and recipient-message
 * code, sender code, name and image, send and read dates, and recipient count. The collection
 * method passes each record through Create in input order.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class MensagemRecebidaViewModelFactory
    {
        public static MensagemRecebidaViewModel Create(this MensagemRecebida mensagemRecebida)
        {
            // A null record gives an empty view model rather than null.
            if (mensagemRecebida != null)
            {
                return new MensagemRecebidaViewModel
                {
                    Assunto = mensagemRecebida.Assunto,
                    CodigoMensagem = mensagemRecebida.CodigoMensagem,
                    CodigoMensagemDestinatario = mensagemRecebida.CodigoMensagemDestinatario,
                    CodigoPessoaRemetente = mensagemRecebida.CodigoPessoaRemetente,
                    DataEnvio = mensagemRecebida.DataEnvio,
                    DataLeitura = mensagemRecebida.DataLeitura,
                    NomeRemetente = mensagemRecebida.NomeRemetente,
                    QuantidadeDestinatarios = mensagemRecebida.QuantidadeDestinatarios,
                    ImagemRemetente = mensagemRecebida.ImagemRemetente
                };
            }
            else
            {
                return new MensagemRecebidaViewModel();
            }
        }

        public static IList<MensagemRecebidaViewModel> ToViewModelCollection(this IEnumerable<MensagemRecebida> mensagensRecebidas)
        {
            // A null sequence gives null, not an empty list. Otherwise each element, including a
            // null one, yields one view model, so input and output counts match.
            if (mensagensRecebidas == null)
            {
                return null;
            }

            List<MensagemRecebidaViewModel> viewModel = new List<MensagemRecebidaViewModel>();

            foreach (MensagemRecebida mensagemRecebida in mensagensRecebidas)
            {
                viewModel.Add(Create(mensagemRecebida));
            }

            return viewModel;
        }
    }
}
