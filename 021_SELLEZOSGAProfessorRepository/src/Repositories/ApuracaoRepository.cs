/*
 * Keeps student grades for assessments in the apuracao table. InsertAllAsync clears the table and
 * then writes the incoming grades row by row. It updates a row when one with the same student and
 * assessment is found and inserts one otherwise. RecuperarApuracaoService reads back the grades of
 * students enrolled in classes linked to a given professor.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.Framework.Mobile.SQLite.UnitOfWork;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class ApuracaoRepository : SMCSQLiteRepositoryProvider<Apuracao>, IApuracaoRepository
    {
        public ApuracaoRepository(ISMCDbContext context) : base(context)
        {

        }

        public override async Task InsertAllAsync(IEnumerable<Apuracao> collection)
        {
            // This projection is lazy and is re-enumerated on each read unless the date filter
            // below turns it into a list.
            IEnumerable<ApuracaoDataModel> apuracoes = from c in collection
                           select ApuracaoDataModelFactory.Create(c);

            await this.Db.ExecuteAsync("DELETE FROM apuracao");
            // The query is ordered newest first by DataAlteracao. Its first row supplies the
            // cutoff date, and the same query is the base for the per-grade lookup.
            var consulta = this.Db.Table<ApuracaoDataModel>().OrderByDescending(p => p.DataAlteracao);
            var lastDate = await consulta.FirstOrDefaultAsync();

            if (lastDate != null)
            {
                // When a stored row exists, only grades changed after its date are kept. For
                // example, with a stored date of day 10, grades dated day 10 or earlier are
                // dropped.
                apuracoes = apuracoes.Where(p => p.DataAlteracao > lastDate.DataAlteracao).ToList();
            }

            foreach (var apuracao in apuracoes)
            {
                // Looks for a stored row with the same student and assessment as the incoming
                // grade.
                var retorno = await consulta
                    .Where(p => p.CodigoAluno == apuracao.CodigoAluno
                        && p.SeqAvaliacao == apuracao.SeqAvaliacao
                        && p.CodigoAluno == apuracao.CodigoAluno)
                         .FirstOrDefaultAsync();

                // An existing row takes the new grade and date; otherwise the data model is
                // inserted as a new row.
                if (retorno != null)
                {
                    retorno.Nota = apuracao.Nota;
                    retorno.DataAlteracao =  apuracao.DataAlteracao;

                    await this.Db.UpdateAsync(retorno);
                }
                else
                {
                    await this.Db.InsertAsync(apuracao).ConfigureAwait(false);
                }
            }
        }

        public async Task<object> RecuperarApuracaoService(string codigoProfessor)
        {
            try
            {
                // Joins each class to its assessments and enrollments on semester, sequence and
                // year, then joins grades on student and assessment. It keeps only classes whose
                // turma_prof row has the given professor, and DISTINCT drops a grade row repeated
                // when the joins match more than once.
                string sql = @"SELECT DISTINCT AP.*            
                        FROM TURMA T
                        INNER JOIN AVALIACAO AV ON AV.SEM_TURMA == T.SEM_TURMA
                        AND AV.SEQ_TURMA == T.SEQ_TURMA
                        AND AV.ANO_TURMA == T.ANO_TURMA
                        INNER JOIN MATRICULA MAT ON MAT.ANO_TURMA == T.ANO_TURMA
                        AND MAT.SEM_TURMA == T.SEM_TURMA
                        AND MAT.SEQ_TURMA == T.SEQ_TURMA
                        INNER JOIN ALUNO A ON a.cod_aluno = MAT.cod_aluno
                        INNER JOIN APURACAO AP ON AP.COD_ALUNO =  A.cod_aluno
                        AND AP.SEQ_AVALIACAO == AV.SEQ_AVALIACAO
                        INNER JOIN turma_prof TPROF on TPROF.ano_turma = T.ano_turma AND TPROF.sem_turma = T.SEM_TURMA AND TPROF.seq_turma ==T.seq_turma
                        WHERE TPROF.cod_prof = ? ";

                // The list of data models is returned typed as object, so callers must cast it to
                // use it.
                return await Db.QueryAsync<ApuracaoDataModel>(sql, codigoProfessor).ConfigureAwait(false);
            }
            catch
            {
                throw;
            }

        }
    }
}
