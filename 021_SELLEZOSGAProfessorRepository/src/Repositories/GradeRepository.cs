/*
 * Reads the timetable grid of one class for a professor from the grade and grade_horario tables.
 * It returns one row per grid entry with its day, a day/month label made by STRFTIME and the
 * number of time slots linked to it. Rows map straight into the caller's TModel through the column
 * aliases, so TModel needs properties with those names.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class GradeRepository : SMCSQLiteRepositoryProvider<Grade>, IGradeRepository
    {
        public GradeRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// DISTINCT applies to the whole selected row, not just grade.id. Every joined
        /// grade_horario row of a grade yields the same values, so the join collapses to one row
        /// per grade. For example, a grade linked to 3 slots gives 3 joined rows, each with
        /// QuantidadeHorarios = 3 from the subquery, and one is kept. The INNER JOIN drops a grade
        /// that has no slot.
        /// </summary>
        public async Task<IEnumerable<TModel>> RecuperaHorariosGrade<TModel>(string codigoProfessor, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                string queryString = @"SELECT DISTINCT(grade.id) as Id,
                                   grade.cod_grade as CodigoGrade,
                                   seq_turma as SeqTurma,
                                   ano_turma as AnoTurma,
                                   sem_turma  as SemestreTurma,
                                   dia as Dia,
                                   STRFTIME('%d/%m', dia) as DataFormatada,
                                   (SELECT COUNT(gr.cod_grade) FROM grade_horario gr 
                                           WHERE gr.cod_grade = grade_horario.cod_grade) as QuantidadeHorarios
                            FROM grade
                            INNER JOIN grade_horario
                                  ON grade.cod_grade = grade_horario.cod_grade
                            WHERE cod_prof       = ?
                                  AND seq_turma  = ?
                                  AND ano_turma  = ?
                                  AND sem_turma  = ?";

                return  await Db.QueryAsync<TModel>(queryString, codigoProfessor, seqTurma, anoTurma, semestreTurma).ConfigureAwait(false);
            }
            catch
            {
                throw;
            }
        }
    }
}
