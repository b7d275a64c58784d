/*
 * Defines two sqlite-net table mappings for class attendance. The aula_frequencia table holds one
 * lesson of a class (seq_turma) given by a teacher. The aluno_aula_frequencia table holds a
 * student's absence figures for a lesson, keyed by seq_aula. Both inherit the id and change-date
 * columns from DataModelBase. AulaFrequenciaDataModelFactory converts the first one to and from
 * the domain AulaFrequencia.
 */
using System;
using SELLEZO.SGAProfessor.Domain.Enumerators;
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("aula_frequencia")]
    public class AulaFrequenciaDataModel : DataModelBase
    {


        [Column("cod_professor")]
        public int CodigoProfessor { get; set; }

        [Column("dt_aula")]
        public DateTime DataAula { get; set; }

        /// <summary>
        /// Not read from the domain entity: the factory derives it from dt_aula plus the end time
        /// in hora_aula, and keeps dt_aula itself when that text cannot be parsed.
        /// </summary>
        [Column("dt_aula_fim")]
        public DateTime DataAulaFim { get; set; }

        [Column("dt_lte_chamada")]
        public DateTime DataLimiteChamada { get; set; }

        [Column("dsc_aula")]
        public string DescricaoAula { get; set; }

        [Column("hora_aula")]
        public string HoraAula { get; set; }

        [Column("local_aula")]
        public string LocalAula { get; set; }

        [Column("local_folha_pto")]
        public string LocalFolhaPonto { get; set; }

        [Column("perm_enc_chamada")]
        public bool PermiteEncerrarChamada { get; set; }

        [Column("perm_lanc_freq")]
        public bool PermiteLancamentoFrequencia { get; set; }

        [Column("seq_aula")]
        public int SeqAula { get; set; }

        [Column("seq_turma")]
        public long SeqTurma { get; set; }

        /// <summary>
        /// An enum-typed column, which sqlite-net stores as the enum's integer value by default.
        /// </summary>
        [Column("sit_exec_aula")]
        public SituacaoExecucaoAula SituacaoExecucaoAula { get; set; }

        [Column("sv_som_local")]
        public bool SalvoSomenteLocal { get; set; }
    }

    [Table("aluno_aula_frequencia")]
    public class AlunoAulaFrequenciaDataModel : DataModelBase
    {
        [Column("seq_aula")]
        public int SeqAula { get; set; }

        [Column("cod_aluno")]
        public int CodigoAluno { get; set; }

        [Column("cod_professor")]
        public int CodigoProfessor { get; set; }

        [Column("nome_aluno")]
        public string NomeAluno { get; set; }

        [Column("total_aulas_semetre")]
        public int TotalAulasSemetre { get; set; }

        [Column("total_faltas_aluno")]
        public int TotalFaltasAluno { get; set; }

        [Column("percentual_faltas_aluno")]
        public string PercentualFaltasAluno { get; set; }

        [Column("quantidade_falta_permitida")]
        public int QuantidadeFaltaPermitida { get; set; }

        /// <summary>
        /// Nullable, unlike the other counters, so a missing absence count stays distinct from
        /// zero.
        /// </summary>
        [Column("quantidade_falta_aluno")]
        public short? QuantidadeFaltaAluno { get; set; }

        [Column("cod_pessoa")]
        public int CodigoPessoa { get; set; }

        [Column("impede_alteracao")]
        public bool ImpedeAlteracao { get; set; }
    }
}
