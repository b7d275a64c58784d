/*
 * Maps message-summary DTOs to MensagemResumoViewModel, singly or for a whole sequence, copying
 * sender, subject, send date, read flag and code. Create never returns null: a null DTO gives an
 * empty view model. The collection method returns null only when the sequence itself is null.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class MensagemResumoListViewModelFactory
    {
        public static MensagemResumoViewModel Create(this MensagemResumo mensagemResumo)
        {
            if (mensagemResumo != null)
            {
                return new MensagemResumoViewModel
                {
                    Assunto = mensagemResumo.Assunto,
                    CodMensagem = mensagemResumo.CodMensagem,
                    DataEnvio = mensagemResumo.DataEnvio,
                    Lida = mensagemResumo.Lida,
                    NomeRemetente = mensagemResumo.NomeRemetente
                };
            }

            // A null summary still yields a list entry, so the list count always matches the input
            // count.
            return new MensagemResumoViewModel();
        }

        public static IList<MensagemResumoViewModel> ToViewModelCollection(this IEnumerable<MensagemResumo> mensagensResumo)
        {
            if (mensagensResumo == null)
            {
                return null;
            }

            var collection = new List<MensagemResumoViewModel>();
            foreach (var mensagem in mensagensResumo)
            {
                // Null elements become empty view models rather than null entries.
                collection.Add(mensagem.Create());
            }

            return collection;
        }
    }
}
