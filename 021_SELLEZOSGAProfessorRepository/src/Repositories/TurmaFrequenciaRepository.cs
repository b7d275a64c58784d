/*
 * Stores a professor's per-class rows in turma_frequencia. When reading them, it adds two flags
 * computed from that class's aula_frequencia rows. Rows pass through
 * TurmaFrequenciaDataModelFactory in both directions.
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
    public class TurmaFrequenciaRepository : SMCSQLiteRepositoryProvider<TurmaFrequencia>, ITurmaFrequenciaRepository
    {
        public TurmaFrequenciaRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        #region Métodos Públicos

        /// <summary>
        /// Deletes all of the professor's rows whatever their state and returns true when any row
        /// was removed.
        /// </summary>
        public async Task<bool> ExcluirTurmasFrequenciaPorProfessor(int codigoProfessor)
        {
            try
            {
                string queryString = "DELETE FROM turma_frequencia WHERE cod_professor = ?";

                return await Db.ExecuteAsync(queryString, codigoProfessor) > 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<IEnumerable<TurmaFrequencia>> SelecionarTurmaFrequenciaPorProfessor(int codigoProfessor)
        {
            try
            {
                // In SQLite, count(...) > 0 yields 1 or 0. AulasForaDoPrazo is 1 when a lesson of
                // the class with sit_exec_aula = 0 has the current local time between dt_aula_fim
                // and dt_lte_chamada. Each stored value is divided by 10,000,000 and reduced by
                // 62135596800 to give the seconds that datetime(..., 'unixepoch') reads; a stored
                // 621355968000000000 becomes 0 seconds. AulaSalvaLocalmente is 1 when any lesson
                // of the class has sv_som_local = 1.
                string queryString = $@"SELECT *,
                           (SELECT (count(cod_professor) > 0)
                                FROM aula_frequencia af
                                WHERE (af.seq_turma = tf.cod_turma) 
                                      AND   datetime('now','localtime')  >= datetime(dt_aula_fim/10000000 - 62135596800, 'unixepoch') AND  
                                            datetime('now','localtime')  <= datetime(af.dt_lte_chamada/10000000 - 62135596800,'unixepoch') AND
                                            af.sit_exec_aula =0) as AulasForaDoPrazo,
                                (SELECT (count(cod_professor)  > 0)
                                FROM aula_frequencia af
                                WHERE (af.seq_turma = tf.cod_turma) 
                                   AND (af.sv_som_local ==1))   as AulaSalvaLocalmente
                                 FROM turma_frequencia tf
                                 WHERE tf.cod_professor = ?";

                var resultado = await Db.QueryAsync<TurmaFrequenciaDataModel>(queryString, codigoProfessor);

                return TurmaFrequenciaDataModelFactory.ToDomainCollection(resultado);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Inserts every item without deleting existing rows and returns true when the reported
        /// inserted count is positive.
        /// </summary>
        public async Task<bool> GravarListaTurmaFrequencia(IEnumerable<TurmaFrequencia> listaTurmaFrequencia)
        {
            try
            {
                var listTurmaFrequemciaDataModel = TurmaFrequenciaDataModelFactory.ToDataModelCollection(listaTurmaFrequencia);

                return await Db.InsertAllAsync(listTurmaFrequemciaDataModel) > 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
