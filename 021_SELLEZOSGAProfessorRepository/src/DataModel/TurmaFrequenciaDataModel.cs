/*
 * Maps the turma_frequencia table: a class as listed for attendance, with its year, semester,
 * names and the teacher code.
 */
using SQLite;
using SELLEZO.Framework.Mobile.SQLite.Configuration;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("turma_frequencia")]
    public class TurmaFrequenciaDataModel : DataModelBase
    {
        [Column("cod_turma")]
        public long Codigo { get; set; }

        [Column("seq_turma_form")]
        public string SequencialTurma { get; set; }

        [Column("ano")]
        public short Ano { get; set; }

        [Column("semestre_turma")]
        public short SemestreTurma { get; set; }

        [Column("nom_disciplina")]
        public string NomeDisciplina { get; set; }

        [Column("turno")]
        public string Turno { get; set; }

        [Column("nom_curso")]
        public string NomeCurso { get; set; }

        [Column("nom_unidade")]
        public string NomeUnidade { get; set; }

        [Column("cod_professor")]
        public int CodigoProfessor { get; set; }

        /// <summary>
        /// These two flags have no Column attribute, so sqlite-net maps them under their property
        /// names. The factory copies them only when reading back into the domain, so rows written
        /// through CreateDataModel hold false.
        /// </summary>
        public bool AulasForaDoPrazo { get; set; }

        public bool AulaSalvaLocalmente { get; set; }
    }
}
