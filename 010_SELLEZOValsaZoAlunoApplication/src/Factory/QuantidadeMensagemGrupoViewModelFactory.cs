/*
 * Converts per-group message-count records into view models, copying the group, participant,
 * external participant, person and group-type codes, the group name, the sent, received and
 * unread-received totals, and the group details. The collection method builds a new list through
 * Create.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class QuantidadeMensagemGrupoViewModelFactory
    {
        public static QuantidadeMensagemGrupoViewModel Create(this QuantidadeMensagemGrupo grupoMensagem)
        {
            // A null record gives an empty view model, so all three message totals hold their
            // default values.
            if (grupoMensagem != null)
            {
                return new QuantidadeMensagemGrupoViewModel
                {
                    CodigoGrupo = grupoMensagem.CodigoGrupo,
                    CodigoParticipante = grupoMensagem.CodigoParticipante,
                    CodigoParticipanteExterno = grupoMensagem.CodigoParticipanteExterno,
                    CodigoPessoa = grupoMensagem.CodigoPessoa,
                    CodigoTipoGrupo = grupoMensagem.CodigoTipoGrupo,
                    NomeGrupo = grupoMensagem.NomeGrupo,
                    TotalMensagensEnviadas = grupoMensagem.TotalMensagensEnviadas,
                    TotalMensagensRecebidas = grupoMensagem.TotalMensagensRecebidas,
                    TotalMensagensRecebidasNaoLidas = grupoMensagem.TotalMensagensRecebidasNaoLidas,
                    DetalhesGrupoMensagem = grupoMensagem.DetalhesGrupoMensagem
                };
            }
            else
            {
                return new QuantidadeMensagemGrupoViewModel();
            }
        }

        public static IList<QuantidadeMensagemGrupoViewModel> ToViewModelCollection(this IEnumerable<QuantidadeMensagemGrupo> gruposMensagens)
        {
            // A null sequence gives null; each element, null or not, adds exactly one item to the
            // list.
            if (gruposMensagens == null)
            {
                return null;
            }

            List<QuantidadeMensagemGrupoViewModel> viewModel = new List<QuantidadeMensagemGrupoViewModel>();

            foreach (QuantidadeMensagemGrupo grupoMensagem in gruposMensagens)
            {
                viewModel.Add(Create(grupoMensagem));
            }

            return viewModel;
        }
    }
}
