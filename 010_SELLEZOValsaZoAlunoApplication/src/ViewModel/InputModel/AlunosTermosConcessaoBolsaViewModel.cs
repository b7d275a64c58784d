/*
 * Carries one scholarship concession term as flat properties: validity period, scholarship type,
 * contract percentage and its written form, status, due text and adhesion link. It holds no logic
 * and raises no change notification, so values must be filled before the object is bound.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class AlunosTermosConcessaoBolsaViewModel : SELLEZOSimpleViewModel
    {
        public string DescricaoBolsa { get; set; }
        public int AnoValidade { get; set; }
        public int SemestreValidade { get; set; }
        public Byte TipoBolsaEstudo { get; set; }
        /// <summary>
        /// Nullable, so a missing adhesion code or adhesion date can be told apart from a set one.
        /// </summary>
        public Guid? CodigoAutenticacaoAdesao { get; set; }
        public DateTime? DataAdesaoTermo { get; set; }
        public DateTime DataFimValidade { get; set; }
        public DateTime DataInicioValidade { get; set; }
        public int SeqTermoConcessaoBolsa { get; set; }
        public string DescricaoServico { get; set; }
        public int SeqOrigemGra { get; set; }
        public string DescricaoTipoLancamento { get; set; }
        public decimal? PercentualContrato { get; set; }
        public string PercentualBolsaExtenso { get; set; }
        public byte TipoGrupoTermoConcessao { get; set; }
        public int SeqContratoBeneficio { get; set; }
        public string Situacao { get; set; }
        public string Vencimento { get; set; }
        public string UrlAdesao { get; set; }
    }
}
