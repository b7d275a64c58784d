// Stand-in for the institution's web APIs: one assessment of a class, with its grades. The seed
// gives its dates as day offsets from today.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Avaliação de uma turma (tipos do aplicativo: 3 nota parcial, 4 prova, 5 trabalho, 6 outros, 7 reavaliação).
    /// </summary>
    public class ProfessorAvaliacao
    {
        #region [ Constantes ]

        public const int TIPO_REAVALIACAO = 7;

        #endregion

        #region [ Propriedades ]

        public int SeqAvaliacao { get; set; }

        public int TipoAvaliacao { get; set; }

        public string Sigla { get; set; }

        public string Descricao { get; set; }

        public decimal Valor { get; set; }

        public string Observacao { get; set; }

        public int? PesoReavaliacao { get; set; }

        public int? PesoNotaParcial { get; set; }

        public bool? NaoSubstituiReavaliacaoSeMenor { get; set; }

        public bool? ReavaliacaoPorModulo { get; set; }

        /// <summary>
        /// Dia da avaliação e janela de entrega pela internet, em dias a partir de hoje (semente).
        /// </summary>
        public int? DiasAvaliacao { get; set; }

        public int? DiasInicioWeb { get; set; }

        public int? DiasFimWeb { get; set; }

        public List<ProfessorNota> Notas { get; set; } = new List<ProfessorNota>();

        [JsonIgnore]
        public DateTime? DataAvaliacao { get; set; }

        [JsonIgnore]
        public DateTime? DataInicioWeb { get; set; }

        [JsonIgnore]
        public DateTime? DataFimWeb { get; set; }

        /// <summary>
        /// Entrega pela internet: tem as duas datas da janela.
        /// </summary>
        [JsonIgnore]
        public bool EntregaWeb
        {
            get { return DataInicioWeb.HasValue && DataFimWeb.HasValue; }
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Calcula as datas a partir de hoje; as notas da semente ficam com alteração dois dias após a avaliação.
        /// </summary>
        public void Preparar(DateTime hoje)
        {
            DataInicioWeb = DiasInicioWeb.HasValue ? hoje.AddDays(DiasInicioWeb.Value).AddHours(8) : (DateTime?)null;
            DataFimWeb = DiasFimWeb.HasValue ? hoje.AddDays(DiasFimWeb.Value).AddHours(23).AddMinutes(59) : (DateTime?)null;
            DataAvaliacao = DiasAvaliacao.HasValue ? hoje.AddDays(DiasAvaliacao.Value) : DataFimWeb?.Date;

            DateTime alteracao = (DataAvaliacao ?? hoje).AddDays(2).AddHours(18);
            foreach (ProfessorNota nota in Notas)
            {
                nota.DataAlteracao = alteracao > DateTime.Now ? DateTime.Now : alteracao;
            }
        }

        /// <summary>
        /// A apuração do aluno nesta avaliação, ou null.
        /// </summary>
        public ProfessorNota Nota(long codigoAluno)
        {
            return Notas.FirstOrDefault(n => n.CodigoAluno == codigoAluno);
        }

        #endregion
    }
}
