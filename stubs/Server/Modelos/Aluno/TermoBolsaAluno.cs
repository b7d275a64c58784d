// Stand-in for the institution's web APIs: one scholarship term granted to the student (BuscarTermoConcessaoBolsa).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Termo de concessão de bolsa do aluno.
    /// </summary>
    public class TermoBolsaAluno
    {
        #region [ Propriedades ]

        public int SeqTermoConcessaoBolsa { get; set; }

        public byte TipoGrupoTermoConcessao { get; set; }

        public byte TipoBolsaEstudo { get; set; }

        public string DescricaoBolsa { get; set; }

        public string DescricaoGrupoBolsaEstudo { get; set; }

        public int SeqServico { get; set; }

        public string NomeServico { get; set; }

        public int AnoValidade { get; set; }

        public int SemestreValidade { get; set; }

        public DateTime DataInicioValidade { get; set; }

        public DateTime DataFimValidade { get; set; }

        public decimal PercentualContrato { get; set; }

        public decimal ValorContrato { get; set; }

        public DateTime? DataAdesaoTermo { get; set; }

        public string NomeReduzidoUnidade { get; set; }

        public string EnderecoUnidade { get; set; }

        /// <summary>
        /// Vínculo stricto sensu do termo; null fora do stricto sensu.
        /// </summary>
        public long? SeqVinculo { get; set; }

        #endregion
    }
}
