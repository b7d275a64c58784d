/*
 * Reads and writes per-student attendance rows of the aluno_aula_frequencia SQLite table through
 * the base class's Db connection, converting between domain entities and data models with the
 * factory. The delete and lookup filter by professor and lesson, while the bulk update matches on
 * lesson and student only. DeletaFrequenciaDoAluno also empties aula_frequencia, and it must
 * delete the student rows first because its subquery reads the lesson dates from that table.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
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
    public class AlunoAulaFrequenciaRepository : SMCSQLiteRepositoryProvider<AlunoAulaFrequencia>, IAlunoAulaFrequenciaRepository
    {
        public AlunoAulaFrequenciaRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        public async Task<bool> ExcluirAlunosAulaFrequencia(int codigoProfessor, long seqAula)
        {
            try
            {
                var sql = "DELETE FROM aluno_aula_frequencia WHERE cod_professor = ? AND seq_aula = ?";

                // ExecuteAsync returns the number of affected rows, so the result is true when at
                // least one row was deleted and false when none matched.
                return await Db.ExecuteAsync(sql
                    , codigoProfessor
                    , seqAula) == 0 ? false : true;
            }
            catch
            {
                throw;
            }
        }

        public async Task<IEnumerable<AlunoAulaFrequencia>> BuscarAlunosAulaFrequenciaPorProfessor(int codigoProfessor, long seqAula)
        {
            try
            {
                string sql = @"SELECT * FROM aluno_aula_frequencia WHERE cod_professor = ? AND seq_aula = ?";
                var result = await Db.QueryAsync<AlunoAulaFrequenciaDataModel>(sql
                    , codigoProfessor
                    , seqAula);
                return AlunoAulaFrequenciaDataModelFactory.ToList(result);
            }
            catch
            {
                throw;
            }
        }

        public override async Task InsertAllAsync(IEnumerable<AlunoAulaFrequencia> collection)
        {
            try
            {
                var alunos = AlunoAulaFrequenciaDataModelFactory.ToList(collection);
                // Entities are turned into data models first, and the true flag runs the whole
                // batch in one transaction.
                await Db.InsertAllAsync(alunos, true);
            }
            catch
            {
                throw;
            }
        }

        public async Task<int> AtualizarListaTurmaFrequencia(IEnumerable<object> frequenciaAluno)
        {
            try
            {
               int registrosSalvos = 0;
               

               string sql = @"UPDATE aluno_aula_frequencia
                            SET quantidade_falta_aluno = ?  
                            WHERE seq_aula = ? AND cod_aluno = ?";

                // The foreach casts every element to FrequenciaAlunoParametroDTO, so an element of
                // another type throws InvalidCastException, and null elements are skipped.
                foreach (FrequenciaAlunoParametroDTO item in frequenciaAluno)
                {
                    if (item != null)
                    {
                        await Db.ExecuteAsync(sql,
                                item.NumFaltas,
                            item.SeqAula,
                            item.CodAluno);

                        // This counts statements run, not rows changed: three items with one null
                        // give 2, even if an UPDATE matched no row.
                        registrosSalvos++;
                    }
                }

                return registrosSalvos;
                
            }
             catch (Exception)
             {
                throw;
            }
        }

        public async Task<bool> DeletaFrequenciaDoAluno(DateTime? DataInicio)
        {
            try
            {
                // Rows are removed only for lessons dated on or after DataInicio. A null
                // DataInicio makes the comparison never true, so no student rows are deleted.
                var sql = @"DELETE FROM aluno_aula_frequencia
                            where seq_aula in(select seq_aula from aula_frequencia where aula_frequencia.dt_aula >= ?)";
                await Db.ExecuteAsync(sql, DataInicio);
                // This runs only after the first delete, which needs aula_frequencia to find the
                // lesson dates, and it empties the table whatever the dates.
                sql = "DELETE FROM aula_frequencia";
                await Db.ExecuteAsync(sql);
                return true;
            }
            catch
            {
                // Any failure is reported as false rather than thrown, including one that happens
                // after the first delete has already run.
                return false;
            }

        }
    }
}
