/*
 * Replaces all stored assessments with a new set. InsertAllAsync converts each Avaliacao to a data
 * model, then deletes the rows of the AVALIACAO table and inserts the new ones within one
 * transaction.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.Factory;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class AvaliacaoRepository : SMCSQLiteRepositoryProvider<Avaliacao>, IAvaliacaoRepository
    {
        public AvaliacaoRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        public override async Task InsertAllAsync(IEnumerable<Avaliacao> collection)
        {
            try
            {
                // The projection stays lazy until InsertAll enumerates it inside the transaction,
                // so a factory error there also rolls back the delete.
                IEnumerable<AvaliacaoDataModel> avaliacoes = from c in collection
                                                select AvaliacaoModelFactory.Create(c); ;
                
                // The delete and the insert run in one transaction, so an insert failure rolls
                // the delete back and the stored assessments stay.
                await this.Db.RunInTransactionAsync(db =>
                {
                    db.Execute("DELETE FROM AVALIACAO");
                    // The false flag stops InsertAll from opening its own transaction inside the
                    // one already running.
                    db.InsertAll(avaliacoes, false);
                });
            }
            catch (SELLEZOBaseException ex)
            {
                // Only SELLEZOBaseException is caught here, and other exceptions pass through
                // unchanged.
                throw ex;
            }
        }
    }
}
