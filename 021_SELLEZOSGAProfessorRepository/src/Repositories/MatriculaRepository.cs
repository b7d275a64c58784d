/*
 * Reads and replaces the device's copy of the MATRICULA enrolment table. InsertAllAsync overrides
 * the base insert so that saving a collection replaces every stored enrolment instead of adding to
 * them.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class MatriculaRepository : SMCSQLiteRepositoryProvider<Matricula>, IMatriculaRepository
    {
        public MatriculaRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }
        /// <summary>
        /// Selects only seq_turma, so each returned Matricula has just SeqTurma filled, one per
        /// matching row. string.Format has no arguments here and leaves the text unchanged, and
        /// cod_turma is bound to the ? placeholder.
        /// </summary>
        public async Task<IEnumerable<Matricula>> SelecionaMatriculasDaTurma(string cod_turma)
        {            
                var query = string.Format(
                @"SELECT 
                                 seq_turma as SeqTurma
                                 FROM MATRICULA
                                 WHERE seq_turma = ?");

                return await Db.QueryAsync<Matricula>(query,cod_turma).ConfigureAwait(false);
        }


        public override async Task InsertAllAsync(IEnumerable<Matricula> collection)
        {

            // Select is deferred, so MatriculaFactory.Create runs for each item only when
            // InsertAll enumerates the sequence inside the transaction.
            IEnumerable<MatriculaDataModel> collectionToInsert = collection.Select(c => MatriculaFactory.Create(c));
            // The delete must run before the insert, or re-downloaded enrolments would be stored
            // twice; both run in one transaction, so an insert failure keeps the stored ones.
            await Db.RunInTransactionAsync(db =>
            {
                db.Execute("DELETE FROM MATRICULA");
                db.InsertAll(collectionToInsert, false);
            });
               
        }
    }
}
