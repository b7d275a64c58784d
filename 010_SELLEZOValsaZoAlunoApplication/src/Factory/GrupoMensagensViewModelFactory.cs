/*
 * Converts message-group records into view models with group code, student integration code, new
 * and total message counts, and name. The collection method loops over the input, calls Create for
 * each record and collects the results in a new list.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class GrupoMensagensViewModelFactory
    {
        public static GrupoMensagensViewModel Create(this GrupoMensagens grupoMensagens)
        {
            // A null group gives an empty view model, so the new and total counts keep their
            // defaults.
            if (grupoMensagens != null)
            {
                return new GrupoMensagensViewModel
                {
                    CodGrupo = grupoMensagens.CodGrupo,
                    CodIntegracaoAluno = grupoMensagens.CodIntegracaoAluno,
                    MensagensNovas = grupoMensagens.MensagensNovas,
                    MensagensTotais = grupoMensagens.MensagensTotais,
                    Nome = grupoMensagens.Nome
                };
            }
            else
            {
                return new GrupoMensagensViewModel();
            }
        }

        public static IList<GrupoMensagensViewModel> ToViewModelCollection(this IEnumerable<GrupoMensagens> gruposMensagens)
        {
            // A null sequence gives null; an empty sequence gives an empty list.
            if (gruposMensagens == null)
            {
                return null;
            }

            List<GrupoMensagensViewModel> viewModel = new List<GrupoMensagensViewModel>();

            foreach (GrupoMensagens grupoMensagens in gruposMensagens)
            {
                viewModel.Add(Create(grupoMensagens));
            }

            return viewModel;
        }
    }
}
