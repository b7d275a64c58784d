/*
 * Maps the turma table: one class offering with its discipline, shift, course and unit names.
 * TurmaDataModelFactory builds it from the domain Turma, together with a turma_prof row that links
 * the same seq_turma, year and semester to a teacher.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("turma")]
    public class TurmaDataModel : DataModelBase
    {
        [Column("codigo_turma")] 
        public long Codigo { get; set; }


        [Column("seq_turma")]
        public long SeqTurma { get; set; }

        [Column("ano_turma")]
        public int AnoTurma { get; set; }

        [Column("sem_turma")]
        public int SemestreTurma { get; set; }

        [Column("nom_disciplina")]
        public string NomeDisciplina { get; set; }

        [Column("dsc_turno")]
        public string DescricaoTurno { get; set; }

        [Column("cod_curso_unid")]
        public string CodigoCursoUnidade { get; set; }

        [Column("nom_curso")]
        public string NomeCurso { get; set; }

        [Column("nom_unidade")]
        public string NomeUnidade { get; set; }

        [Column("cod_turma_formatado")]
        public string CodigoTurmaFormatado { get; set; }

        /// <summary>
        /// Both dsc_turno and turno are filled by the factory, each from its own field on the
        /// entity.
        /// </summary>
        [Column("turno")]
        public string Turno { get; set; }
    }
}
