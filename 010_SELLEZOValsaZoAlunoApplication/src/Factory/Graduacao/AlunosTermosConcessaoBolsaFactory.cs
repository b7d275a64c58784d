/*
 * Converts scholarship-grant term DTOs from the services layer into view models, either one at a
 * time through Create or as a whole sequence through ToViewModelCollection, which calls Create for
 * each element. The mapping runs one way only; nothing here turns a view model back into a DTO.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory.Graduacao
{
    public static class AlunosTermosConcessaoBolsaFactory
    {
        /// <summary>
        /// Extension method, so it can be called as termoDTO.Create(); a null receiver yields null
        /// instead of throwing.
        /// </summary>
        public static AlunosTermosConcessaoBolsaViewModel Create(this AlunosTermosConcessaoBolsaDTO termoDTO) {
            if (termoDTO == null)
            {
                return null;
            }

            // Each listed property is assigned as is; a view model property not named here keeps
            // its default value.
            return new AlunosTermosConcessaoBolsaViewModel()
            {
                AnoValidade = termoDTO.AnoValidade,
                CodigoAutenticacaoAdesao = termoDTO.CodigoAutenticacaoAdesao,
                DataAdesaoTermo = termoDTO.DataAdesaoTermo,
                DataFimValidade = termoDTO.DataFimValidade,
                DataInicioValidade = termoDTO.DataInicioValidade,
                DescricaoBolsa = termoDTO.DescricaoBolsa,
                DescricaoServico = termoDTO.DescricaoServico,
                DescricaoTipoLancamento = termoDTO.DescricaoTipoLancamento,
                PercentualBolsaExtenso = termoDTO.PercentualBolsaExtenso,
                PercentualContrato = termoDTO.PercentualContrato,
                SemestreValidade = termoDTO.SemestreValidade,
                SeqContratoBeneficio = termoDTO.SeqContratoBeneficio,
                SeqOrigemGra = termoDTO.SeqOrigemGra,
                SeqTermoConcessaoBolsa = termoDTO.SeqTermoConcessaoBolsa,
                TipoBolsaEstudo = termoDTO.TipoBolsaEstudo,
                TipoGrupoTermoConcessao = termoDTO.TipoGrupoTermoConcessao,
                Vencimento = termoDTO.Vencimento,
                Situacao = termoDTO.Situacao,
                UrlAdesao = termoDTO.UrlAdesao
            };
        }

        public static ObservableCollection<AlunosTermosConcessaoBolsaViewModel> ToViewModelCollection(this IEnumerable<AlunosTermosConcessaoBolsaDTO> termosListaDTO)
        {
            if (termosListaDTO == null)
            {
                return null;
            }
            // Order and count match the source, and a null element maps to a null entry rather
            // than being skipped, e.g. three DTOs with the second one null give [vm, null, vm].
            var termosListaViewModel = new ObservableCollection<AlunosTermosConcessaoBolsaViewModel>();

            foreach (var termoDTO in termosListaDTO)
            {
                termosListaViewModel.Add(Create(termoDTO));
            }

            return termosListaViewModel;
        }
    }
}
