/*
 * Lists the distinct time slots that a class uses in a given year and semester by joining horario
 * to grade through grade_horario. The aliased columns CodigoHorario, Hora and Id are mapped into
 * the caller's TModel.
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
    public class HorarioRepository : SMCSQLiteRepositoryProvider<Horario>, IHorarioRepository
    {

        public HorarioRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// The class, year and semester filters sit in an INNER JOIN condition, which filters the
        /// same way a WHERE would, and there is no filter by professor. DISTINCT removes repeats: a
        /// slot linked to two grades of the class is joined twice but returned once.
        /// </summary>
        public async Task<IEnumerable<TModel>> RecuperaHorariosTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                string queryString = @"SELECT DISTINCT(horario.cod_horario) as CodigoHorario,
                             horario.hora as Hora,
                             horario.id as Id
                          FROM horario
                          INNER JOIN grade_horario
                                ON horario.cod_horario = grade_horario.cod_horario
                          INNER JOIN grade
                                ON grade.cod_grade = grade_horario.cod_grade
                                AND seq_turma = ? 
                                AND ano_turma = ?
                                AND sem_turma = ?";
                
                return await Db.QueryAsync<TModel>(queryString, seqTurma, anoTurma, semestreTurma).ConfigureAwait(false);
            }
            catch
            {
                throw;
            }
        }
    }
}
