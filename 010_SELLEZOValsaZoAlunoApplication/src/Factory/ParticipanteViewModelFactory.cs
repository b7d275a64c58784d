/*
 * Maps group participants into view models: group, participant and person codes, mediator flag,
 * name, and the e-mail and message receipt flags. The collection method loops through the input
 * and collects one view model per participant.
 */
using System.Collections.Generic;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class ParticipanteViewModelFactory
    {
        public static ParticipanteViewModel Create(this Participante participante)
        {
            // A null participant gives an empty view model, so its flags keep their default
            // values.
            if (participante != null)
            {
                return new ParticipanteViewModel
                {
                    CodigoGrupo = participante.CodigoGrupo,
                    CodigoParticipante = participante.CodigoParticipante,
                    CodigoPessoa = participante.CodigoPessoa,
                    Mediador = participante.Mediador,
                    NomeParticipante = participante.NomeParticipante,
                    RecebeEmail = participante.RecebeEmail,
                    RecebeMensagem = participante.RecebeMensagem
                };
            }
            else
            {
                return new ParticipanteViewModel();
            }
        }

        public static IList<ParticipanteViewModel> ToViewModelCollection(this IEnumerable<Participante> participantes)
        {
            // A null sequence gives null; an empty sequence gives an empty list.
            if (participantes == null)
            {
                return null;
            }

            List<ParticipanteViewModel> viewModel = new List<ParticipanteViewModel>();

            foreach (Participante participante in participantes)
            {
                viewModel.Add(Create(participante));
            }

            return viewModel;
        }
    }
}
