/*
 * Builds view models for sent messages: subject, code, recipient code and name, send date,
 * recipient count and recipient image. The collection method calls Create on each record in order
 * and returns a new list, so the source sequence is read once.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class MensagemEnviadaViewModelFactory
    {
        public static MensagemEnviadaViewModel Create(this MensagemEnviada mensagemEnviada)
        {
            // A null record gives an empty view model, so its recipient count is the default.
            if (mensagemEnviada != null)
            {
                return new MensagemEnviadaViewModel
                {
                    Assunto = mensagemEnviada.Assunto,
                    CodigoMensagem = mensagemEnviada.CodigoMensagem,
                    CodigoPessoaDestinatario = mensagemEnviada.CodigoPessoaDestinatario,
                    DataEnvio = mensagemEnviada.DataEnvio,
                    NomeDestinatario = mensagemEnviada.NomeDestinatario,
                    QuantidadeDestinatarios = mensagemEnviada.QuantidadeDestinatarios,
                    ImagemDestinatario = mensagemEnviada.ImagemDestinatario
                };
            }
            else
            {
                return new MensagemEnviadaViewModel();
            }
        }

        public static IList<MensagemEnviadaViewModel> ToViewModelCollection(this IEnumerable<MensagemEnviada> mensagensEnviadas)
        {
            // A null sequence gives null; an empty one gives an empty list. A null element becomes
            // an empty view model rather than being skipped.
            if (mensagensEnviadas == null)
            {
                return null;
            }

            List<MensagemEnviadaViewModel> viewModelCollection = new List<MensagemEnviadaViewModel>();

            foreach (MensagemEnviada mensagemEnviada in mensagensEnviadas)
            {
                viewModelCollection.Add(Create(mensagemEnviada));
            }

            return viewModelCollection;
        }

    }
}
