/*
 * Maps the avaliacao table: one assessment of a class, identified by seq_avaliacao and tied to the
 * class by seq_turma, year and semester. AvaliacaoModelFactory fills it from the domain Avaliacao,
 * and apuracao rows refer back to it through seq_avaliacao.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;
using System;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("avaliacao")]
    public class AvaliacaoDataModel:DataModelBase
    {
        [Column("seq_avaliacao")]
        public long SeqAvaliacao { get; set; }

        [Column("seq_turma")]
        public long SeqTurma { get; set; }

        [Column("ano_turma")]
        public int AnoTurma { get; set; }

        [Column("sem_turma")]
        public int SemestreTurma { get; set; }

        [Column("dt_avaliacao")]
        public DateTime DataAvaliacao { get; set; }

        [Column("sigla")]
        public string Sigla { get; set; }

        [Column("valor")]
        public double Valor { get; set; }

        [Column("descricao")]
        public string Descricao { get; set; }
    }
}
