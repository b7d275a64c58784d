/*
 * Carries one scholarship grant term for a student. It holds the unit, the responsible person's
 * contact data, the module and service, the validity year, semester and dates, adhesion data, and
 * contract values. The contract value, its written-out form, the written-out percentage and
 * Vencimento are plain strings. The validity dates are DateTime. Any arithmetic on the string
 * fields needs parsing first.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class AlunosTermosConcessaoBolsaDTO
    {
        public string NomeReduzidoUnidade { get; set; }
        /// <summary>
        /// Nullable, so a term can come without a unit code; check HasValue before using it.
        /// </summary>
        public int? CodigoUnidade { get; set; }
        public string EmailResponsavel { get; set; }
        public string TelefoneResponsavel { get; set; }
        public string EnderecoResponsavel { get; set; }
        public string CpfResponsavel { get; set; }
        public string NomeResponsavel { get; set; }
        public string NomeModulo { get; set; }
        public string NomeServico { get; set; }
        public string DescricaoBolsa { get; set; }
        public int AnoValidade { get; set; }
        public int SemestreValidade { get; set; }
        public byte TipoBolsaEstudo { get; set; }
        /// <summary>
        /// The adhesion code and the adhesion date are both nullable, so a term may arrive without
        /// either of them.
        /// </summary>
        public Guid? CodigoAutenticacaoAdesao { get; set; }
        public DateTime? DataAdesaoTermo { get; set; }
        public DateTime DataFimValidade { get; set; }
        public DateTime DataInicioValidade { get; set; }
        public int SeqTermoConcessaoBolsa { get; set; }
        public int CodAluno { get; set; }
        public int SeqAluno { get; set; }
        public string NomeAluno { get; set; }
        public int? SeqServico { get; set; }
        public string DescricaoServico { get; set; }
        public string EnderecoUnidade { get; set; }
        public int SeqOrigemGra { get; set; }
        public string DescricaoGrupoBolsaEstudo { get; set; }
        public string DescricaoTipoLancamento { get; set; }
        /// <summary>
        /// The contract percentage is a nullable decimal. PercentualBolsaExtenso below is a
        /// separate string and is not derived from it here.
        /// </summary>
        public decimal? PercentualContrato { get; set; }
        public string PercentualBolsaExtenso { get; set; }
        public string ValorContrato { get; set; }
        public string ValorContratoExtenso { get; set; }
        public byte TipoGrupoTermoConcessao { get; set; }
        public int SeqContratoBeneficio { get; set; }
        public string Situacao { get; set; }
        public string Vencimento { get; set; }
        public string UrlAdesao { get; set; }
    }
}
