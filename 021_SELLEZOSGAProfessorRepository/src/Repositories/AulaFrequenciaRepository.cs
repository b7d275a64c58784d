/*
 * Stores and reads per-lesson attendance rows of the aula_frequencia SQLite table for a professor
 * and class, converting between AulaFrequenciaDataModel rows and AulaFrequencia domain objects
 * through AulaFrequenciaDataModelFactory. The sv_som_local column marks rows kept only on the
 * device. GravarAulaComoSalvaLocamente sets it, and the SalvosLocais and NaoSalvosLocais queries
 * split rows by it. ExcluirAulasFrequenciaPorProfessor deletes only rows where it is 0, so a
 * delete followed by GravarListaTurmaFrequencia replaces only unflagged rows. Every method passes
 * database exceptions on to its caller unchanged.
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
using SELLEZO.Framework.Mobile.Model;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class AulaFrequenciaRepository : SMCSQLiteRepositoryProvider<AulaFrequencia>, IAulaFrequenciaRepository
    {
        public AulaFrequenciaRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Removes this professor's rows for the class but keeps those with sv_som_local = 1, and
        /// also those with NULL, which the = 0 test never matches. Returns true when at least one
        /// row was deleted and false when none matched.
        /// </summary>
        public async Task<bool> ExcluirAulasFrequenciaPorProfessor(int codigoProfessor, long seqTurma)
        {
		    try
            {
                string queryString = "DELETE FROM aula_frequencia WHERE cod_professor = ? AND seq_turma = ? and sv_som_local = 0 ";

                return await Db.ExecuteAsync(queryString, codigoProfessor, seqTurma) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every row for the professor and class, whatever its sv_som_local value.
        /// </summary>
        public async Task<IEnumerable<AulaFrequencia>> SelecionarAulasFrequenciaPorProfessor(int codigoProfessor, long seqTurma)
        {
            try
            {
                string queryString = "SELECT * FROM aula_frequencia WHERE cod_professor = ? AND seq_turma = ?";

                var resultado = await Db.QueryAsync<AulaFrequenciaDataModel>(queryString, codigoProfessor, seqTurma);

                return AulaFrequenciaDataModelFactory.ToDomainCollection(resultado);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts every item as a new row without removing existing ones, and returns true when
        /// the inserted count reported by InsertAllAsync is positive.
        /// </summary>
        public async Task<bool> GravarListaTurmaFrequencia(IEnumerable<AulaFrequencia> listaAulaFrequencia)
        {            
                try
                {
                var listAulaFrequemciaDataModel = AulaFrequenciaDataModelFactory.ToDataModelCollection(listaAulaFrequencia);

                return await Db.InsertAllAsync(listAulaFrequemciaDataModel) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes each item back over its stored row and returns true when at least one row was
        /// reported as changed.
        /// </summary>
        public async Task<bool> AtualizarListaTurmaFrequencia(IEnumerable<AulaFrequencia> listaAulaFrequencia)
        {
            try
            {
                var listAulaFrequemciaDataModel = AulaFrequenciaDataModelFactory.ToDataModelCollection(listaAulaFrequencia);

                return await Db.UpdateAllAsync(listAulaFrequemciaDataModel) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the local-save flag on one lesson for a professor in every class, since seq_turma
        /// is not in the filter. The other queries test this value against 1 and 0. Returns the
        /// number of rows changed, which is 0 when no row has that lesson and professor.
        /// </summary>
        public async Task<int> GravarAulaComoSalvaLocamente(int seqAula, int codigoProfessor, bool salvoLocalmente) {
            try
            {
                var query = @"UPDATE aula_frequencia
                            SET sv_som_local = ?  
                            WHERE seq_aula = ? AND cod_professor = ?";

                return await Db.ExecuteAsync(query, salvoLocalmente, seqAula, codigoProfessor);
            }            
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the flagged rows of every professor and class; sv_som_local = 1 is the only
        /// filter.
        /// </summary>
        public async Task<IEnumerable<AulaFrequencia>> SelecionarTodosSalvosLocais()
        {
            try
            {
                string queryString = "SELECT * FROM aula_frequencia WHERE  sv_som_local = 1";               

                var resultado = await Db.QueryAsync<AulaFrequenciaDataModel>(queryString);

                return AulaFrequenciaDataModelFactory.ToDomainCollection(resultado);
            }
            catch
            {
                throw;
            }
        }

        public async Task<IEnumerable<AulaFrequencia>> SelecionarTodosSalvosLocaisByProfessorSeqTurma(int codigoProfessor, long seqTurma)
        {
            try
            {
                string queryString = "SELECT * FROM aula_frequencia WHERE cod_professor = ? AND seq_turma = ? AND sv_som_local = 1";

                var resultado = await Db.QueryAsync<AulaFrequenciaDataModel>(queryString, codigoProfessor, seqTurma);

                return AulaFrequenciaDataModelFactory.ToDomainCollection(resultado);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The &lt;&gt; 1 test returns rows holding 0 or any other value. A comparison with NULL is
        /// never true in SQL, so a row with a NULL sv_som_local appears in neither this query nor
        /// the = 1 query.
        /// </summary>
        public async Task<IEnumerable<AulaFrequencia>> SelecionarTodosNaoSalvosLocaisByProfessorSeqTurma(int codigoProfessor, long seqTurma)
        {
            try
            {
                string queryString = "SELECT * FROM aula_frequencia WHERE cod_professor = ? AND seq_turma = ? AND sv_som_local <> 1";

                var resultado = await Db.QueryAsync<AulaFrequenciaDataModel>(queryString, codigoProfessor, seqTurma);

                return AulaFrequenciaDataModelFactory.ToDomainCollection(resultado);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Verifica se o professor pode sincronizar um determinado dia em específico, pode ter sido alterado o Toggle Sincronizar
        /// </summary>
        public async Task<bool> VerificarAulaNaoSincronizada(int codigoProfessor, long sequencialTurma,int seqAula) {

            try
            {
                // The result is true when this exact lesson of this professor and class has at
                // least one row with sv_som_local = 1. A lesson with no row, or only unflagged
                // rows, gives false.
                string queryString = "SELECT * FROM aula_frequencia WHERE cod_professor = ? AND seq_turma = ? AND seq_aula=? AND sv_som_local = 1";

                var resultado = await Db.QueryAsync<AulaFrequenciaDataModel>(queryString, codigoProfessor, sequencialTurma, seqAula);
                return resultado.Count > 0 ;
            }
            catch
            {
                throw;
            }
        }
    }
}
