/*
 * Builds one row per institution-and-link pair by nesting each institution's VinculoList under it,
 * copying both Seq values and descriptions. An institution with an empty VinculoList contributes
 * no rows. A null input returns an empty list, not null.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu
{
    public static class InstituicaoDeEnsinoComVinculoFactory
    {
        public static IEnumerable<InstituicaoComVinculoViewModel> ToList(this IEnumerable<InstituicoesEnsinoPessoa> instituicoesEnsino)
        {
            if (instituicoesEnsino == null)
            {
                return new List<InstituicaoComVinculoViewModel>();
            }

            var listaDeRetorno = new List<InstituicaoComVinculoViewModel>();
            foreach (var instituicao in instituicoesEnsino)
            {                
                // Example: an institution with links A and B yields two rows that share
                // SeqInstituicao and InstituicaoDescricao.
                foreach (var vinculo in instituicao.VinculoList)
                {
                    var vinculoInstituicao = new InstituicaoComVinculoViewModel
                    {
                        SeqInstituicao = instituicao.Seq,
                        InstituicaoDescricao = instituicao.Descricao,
                        VinculoDescricao = vinculo.Descricao,
                        SeqVinculo=vinculo.Seq
                    };

                    listaDeRetorno.Add(vinculoInstituicao);
                }
            }

            return listaDeRetorno;
        }
    }
}
