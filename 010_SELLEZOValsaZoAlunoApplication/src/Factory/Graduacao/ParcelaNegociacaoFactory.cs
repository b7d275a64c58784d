/*
 * Maps installment-negotiation data in both directions between the services-layer DTO and the view
 * model. Two Create overloads, chosen by argument type, copy the same set of properties each way,
 * so a DTO taken to a view model and back keeps those properties and leaves any others at their
 * defaults. ToViewModelCollection and ToDTOCollection apply the matching overload over a sequence;
 * each returns null for a null source and keeps the source order.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory.Graduacao
{
    public static class ParcelaNegociacaoFactory
    {
        /// <summary>
        /// A null DTO gives null, so callers must check the result before using it.
        /// </summary>
        public static ParcelaNegociacaoViewModel Create(this ParcelaNegociacaoDTO parcelaDTO)
        {
            if (parcelaDTO == null)
            {
                return null;
            }

            // Every property set here is also set in the reverse overload below, and one added
            // here but not there would be lost on a round trip.
            return new ParcelaNegociacaoViewModel()
            {
                AnoSemestre = parcelaDTO.AnoSemestre,
                DataVencimentoTitulo = parcelaDTO.DataVencimentoTitulo,
                MensagemPlanoPagamento = parcelaDTO.MensagemPlanoPagamento,
                NumeroParcela = parcelaDTO.NumeroParcela,
                Pagador = parcelaDTO.Pagador,
                PlanoPagamentoCartao = parcelaDTO.PlanoPagamentoCartao,
                QuantiadeMaximaParcelasCredito = parcelaDTO.QuantiadeMaximaParcelasCredito,
                Seq = parcelaDTO.Seq,
                SeqDetalhePlanoPagamentoCartao = parcelaDTO.SeqDetalhePlanoPagamentoCartao,
                SeqPlanoPagamentoCartao = parcelaDTO.SeqPlanoPagamentoCartao,
                SeqServico = parcelaDTO.SeqServico,
                SeqTituloGerado = parcelaDTO.SeqTituloGerado,
                SeqTituloOrigem = parcelaDTO.SeqTituloOrigem,
                Servico = parcelaDTO.Servico,
                TipoDocumentoCartaoWeb = parcelaDTO.TipoDocumentoCartaoWeb,
                ValorCredito = parcelaDTO.ValorCredito,
                ValorDebito = parcelaDTO.ValorDebito,
                ValorBoleto = parcelaDTO.ValorBoleto,
                ValorTituloGerado = parcelaDTO.ValorTituloGerado,
                QuantidadeMaximaParcelasBoleto = parcelaDTO.QuantidadeMaximaParcelasBoleto
            };
        }

        /// <summary>
        /// Accepts any IEnumerable and enumerates it once, so a lazy query is executed here; the
        /// returned ObservableCollection raises change notifications as items are later added or
        /// removed.
        /// </summary>
        public static ObservableCollection<ParcelaNegociacaoViewModel> ToViewModelCollection(this IEnumerable<ParcelaNegociacaoDTO> parcelasListaDTO)
        {
            if (parcelasListaDTO == null)
            {
                return null;
            }
            var parcelasListaViewModel = new ObservableCollection<ParcelaNegociacaoViewModel>();

            foreach (var parcelaDTO in parcelasListaDTO)
            {
                // Create resolves to the DTO-to-view-model overload by the element type, and a
                // null element becomes a null entry.
                parcelasListaViewModel.Add(Create(parcelaDTO));
            }

            return parcelasListaViewModel;
        }

        /// <summary>
        /// Reverse of the overload above, used by ToDTOCollection to build DTOs from view models;
        /// null in gives null out.
        /// </summary>
        public static ParcelaNegociacaoDTO Create(this ParcelaNegociacaoViewModel parcelaViewModel) {
            if (parcelaViewModel == null)
            {
                return null;
            }

            return new ParcelaNegociacaoDTO()
            {
                AnoSemestre = parcelaViewModel.AnoSemestre,
                DataVencimentoTitulo = parcelaViewModel.DataVencimentoTitulo,
                MensagemPlanoPagamento = parcelaViewModel.MensagemPlanoPagamento,
                NumeroParcela = parcelaViewModel.NumeroParcela,
                Pagador = parcelaViewModel.Pagador,
                PlanoPagamentoCartao = parcelaViewModel.PlanoPagamentoCartao,
                QuantiadeMaximaParcelasCredito = parcelaViewModel.QuantiadeMaximaParcelasCredito,
                Seq = parcelaViewModel.Seq,
                SeqDetalhePlanoPagamentoCartao = parcelaViewModel.SeqDetalhePlanoPagamentoCartao,
                SeqPlanoPagamentoCartao = parcelaViewModel.SeqPlanoPagamentoCartao,
                SeqServico = parcelaViewModel.SeqServico,
                SeqTituloGerado = parcelaViewModel.SeqTituloGerado,
                SeqTituloOrigem = parcelaViewModel.SeqTituloOrigem,
                Servico = parcelaViewModel.Servico,
                TipoDocumentoCartaoWeb = parcelaViewModel.TipoDocumentoCartaoWeb,
                ValorCredito = parcelaViewModel.ValorCredito,
                ValorDebito = parcelaViewModel.ValorDebito,
                ValorBoleto = parcelaViewModel.ValorBoleto,
                ValorTituloGerado = parcelaViewModel.ValorTituloGerado,
                QuantidadeMaximaParcelasBoleto = parcelaViewModel.QuantidadeMaximaParcelasBoleto
            };
        }

        /// <summary>
        /// Unlike ToViewModelCollection, this takes an IList and returns a plain List typed as
        /// IList; an empty input gives an empty list, not null.
        /// </summary>
        public static IList<ParcelaNegociacaoDTO> ToDTOCollection(this IList<ParcelaNegociacaoViewModel> parcelalistaViewModel)
        {
            if (parcelalistaViewModel == null)
            {
                return null;
            }
            var listaDTO = new List<ParcelaNegociacaoDTO>();
            foreach (var parcelaViewModel in parcelalistaViewModel)
            {
                // A null view model in the list becomes a null DTO entry, so the result can hold
                // nulls, e.g. [vm, null] gives [dto, null].
                listaDTO.Add(Create(parcelaViewModel));
            }
            return listaDTO;
        }
    }
}
