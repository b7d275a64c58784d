/*
 * Stores and reads school classes (Turma) in a local SQLite database. Writes turn each Turma into
 * data-model rows through TurmaDataModelFactory: one row for the class table and, on bulk load,
 * one for the class-professor link. Reads run hand-written SQL whose column aliases must match the
 * property names of the caller's TModel. Every method goes through the inherited Db connection,
 * and every query identifies a class by the triple of sequence, year and semester. Reads see only
 * what was last stored, and InsertAllAsync empties both class tables before refilling them.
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
    public class TurmaRepository : SMCSQLiteRepositoryProvider<Turma>, ITurmaRepository
    {
        public TurmaRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        public override async Task<int> Count()
        {
            try
            {
                // Counts by loading every TURMA row into a list and returning its length; an empty
                // table gives 0.
                var listaTurmas = await this.Db.Table<TurmaDataModel>().ToListAsync().ConfigureAwait(false);

                return listaTurmas.Count;
            }
            catch
            {
                throw;
            }
        }

        public override async Task InsertAsync(Turma model)
        {
            try
            {
                // Only the class row is written here. Unlike InsertAllAsync, no TURMA_PROF link is
                // created, so the class won't show up in RecuperaTodasTurmasPorProfessor until
                // such a link exists.
                var dataModel = TurmaDataModelFactory.Create(model);
                await this.Db.InsertAsync(dataModel).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override async Task InsertAllAsync(IEnumerable<Turma> collection)
        {
            try
            {
                // Both projections are lazy. The factory runs only when InsertAll enumerates them
                // inside the transaction, so a factory exception there also rolls the deletes
                // back. The source collection is enumerated once per projection.
                var listaTurmas = collection.Select(c => { return TurmaDataModelFactory.Create(c); });
                var turmaProfessor = collection.Select(c => { return TurmaDataModelFactory.CreateTurmaProfessor(c); });
                // One transaction, so an insert failure keeps the stored classes.
                await this.Db.RunInTransactionAsync(db =>
                {
                    // Deleting before inserting makes this a full replace: an empty collection
                    // leaves both TURMA and TURMA_PROF empty.
                    db.Execute("DELETE FROM TURMA");
                    db.Execute("DELETE FROM TURMA_PROF");
                    // The false argument stops InsertAll from opening its own transaction, because
                    // it already runs inside the outer one.
                    db.InsertAll(turmaProfessor, false);
                    db.InsertAll(listaTurmas, false);
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<IEnumerable<TModel>> RecuperaTodasTurmasPorProfessor<TModel>(string codigoProfessor) where TModel : class, new()
        {
            try
            {
                // The professor filter sits in ON and the key match sits in WHERE. Together they
                // keep only classes linked to that professor in TURMA_PROF. RTRIM strips trailing
                // spaces from course and unit names. With no DISTINCT, a class linked to the same
                // professor twice comes back twice.
                string query = @"SELECT turma.id as Id,
                                   turma.seq_turma as SeqTurma,
                                   turma.ano_turma as AnoTurma,
                                   turma.sem_turma  as SemestreTurma,
                                   turma.codigo_turma as  Codigo,
                                   nom_disciplina as NomeDisciplina,
                                   dsc_turno as DescricaoTurno,
                                   cod_curso_unid as CodigoCursoUnidade,
                                   RTRIM(nom_curso,' ') as NomeCurso, 
                                   RTRIM(nom_unidade,' ') as NomeUnidade,
                                   cod_turma_formatado as CodigoTurmaFormatado,
                                   turma.turno as Turno
                            FROM turma
                            INNER JOIN turma_prof
                                ON turma_prof.cod_prof = ?
                            WHERE turma.seq_turma = turma_prof.seq_turma
                            AND turma.ano_turma = turma_prof.ano_turma
                            AND turma.sem_turma = turma_prof.sem_turma  ORDER BY NomeDisciplina";

                // The single ? is bound to codigoProfessor. Result rows fill the TModel properties
                // whose names match the aliases, such as SeqTurma or NomeCurso.
                return await this.Db.QueryAsync<TModel>(query, codigoProfessor).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<IEnumerable<TModel>> RecuperaAvaliacaoPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                // DISTINCT drops rows that are identical in every selected column. Results are
                // ordered by dt_avaliacao.
                string query = @"SELECT DISTINCT id as Id,
                                                
                               dt_avaliacao AS DataAvaliacao,
                               sigla as Sigla, 
                               valor as Valor,
                               descricao as Descricao,
                               seq_avaliacao as SeqAvaliacao,
                               seq_turma as SeqTurma,                               
                               ano_turma as AnoTurma,
                               sem_turma  as SemTurma                              
                               FROM avaliacao WHERE seq_turma  = ? AND ano_turma = ? AND sem_turma = ?
                               ORDER BY dt_avaliacao ";

                // Arguments bind to the ? marks by position, so they must stay in the order
                // sequence, year, semester.
                return await this.Db.QueryAsync<TModel>(query, seqTurma, anoTurma, semestreTurma).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<IEnumerable<TModel>> RecuperaTodosAlunosPorTurmaAvaliacao<TModel>(long seqAvaliacao, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                // Starts from the class's enrolments, so every enrolled student gets a row for the
                // given assessment. The WHERE on AV.seq_avaliacao leaves only rows carrying that
                // assessment. The LEFT JOIN to apuracao keeps students with no grade recorded,
                // giving them a null Id and Nota. GROUP BY over all selected columns collapses
                // repeated rows, for example a student with two matching enrolment rows.
                string query = @"SELECT 
                               AP.id AS Id,
                               A.cod_aluno AS CodigoAluno,
                               A.cod_pessoa AS CodigoPessoa,
                               A.nom_aluno AS NomeAluno,
                               AP.nota AS Nota,                                                              
                               AV.valor as ValorAvaliacao
                        FROM TURMA T
                        INNER JOIN MATRICULA M ON T.ano_turma= M.ano_turma
                        AND T.sem_turma = M.sem_turma
                        AND T.seq_turma = M.seq_turma
                        INNER JOIN ALUNO A ON a.cod_aluno = M.cod_aluno
                        LEFT JOIN avaliacao AV ON av.seq_turma= T.seq_turma
                        AND AV.ano_turma = T.ano_turma
                        AND AV.sem_turma = T.sem_turma
                        LEFT JOIN apuracao AP ON AP.cod_aluno = A.cod_aluno
                        AND AP.seq_avaliacao =  AV.seq_avaliacao
                        WHERE 
                           AV.seq_avaliacao = ?
                           AND M.seq_turma= ?
                           AND M.ano_turma = ?
                           AND M.sem_turma = ?                       
                        GROUP BY 
                               AP.id ,
                               A.cod_aluno ,
                               A.cod_pessoa,
                               A.nom_aluno,
                               AP.nota ,                                                              
                               AV.valor
                        ORDER BY dt_avaliacao";

                // Bound in order: assessment first, then the class triple, matching the ? marks.
                return await this.Db.QueryAsync<TModel>(query, seqAvaliacao, seqTurma, anoTurma, semestreTurma).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        public async Task<IEnumerable<TModel>> RecuperaAlunosPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                // In SQLite, == is the same equality as =. DISTINCT returns a student once even
                // when matricula holds repeated rows for that class. Results are sorted by name.
                string query = @"SELECT distinct a.cod_aluno AS CodigoAluno,
                               a.cod_pessoa AS CodigoPessoa,
                               a.nom_aluno AS NomeAluno,
                               a.email AS Email                               
                        FROM aluno a
                        INNER JOIN matricula m ON m.cod_aluno == a.cod_aluno                        
                        WHERE m.seq_turma = ?
                          AND m.ano_turma = ?
                          AND m.sem_turma = ? ORDER BY NomeAluno";

                // Bound in order: sequence, year, semester.
                return await this.Db.QueryAsync<TModel>(query, seqTurma, anoTurma, semestreTurma).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        public async Task<IEnumerable<TModel>> RecuperaAvaliacoesDoAlunoPorTurma<TModel>(string codigoAluno, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()
        {
            try
            {
                // Returns one row per assessment of the class for a single student, because
                // MAT.COD_ALUNO restricts the enrolment to that student. The LEFT JOIN to APURACAO
                // keeps assessments the student hasn't been graded on, with a null Id and Nota.
                // The description is returned twice, as Descricao and DescricaoAvaliacao, so a
                // TModel with either property name gets it filled.
                string query = @"SELECT DISTINCT AV.DESCRICAO Descricao,
                               AV.VALOR AS ValorAvaliacao,
                               AV.SIGLA AS Sigla,
                               AV.SEQ_AVALIACAO AS SeqAvaliacao,
                               AP.ID AS Id,
                               AV.SEQ_TURMA AS SeqTurma,
                               AV.Descricao as DescricaoAvaliacao,    
                               A.cod_aluno AS CodigoAluno,
                               A.cod_pessoa AS CodigoPessoa,
                               A.nom_aluno AS NomeAluno,                           
                               AP.NOTA as Nota                    
                        FROM TURMA T
                        INNER JOIN AVALIACAO AV ON AV.SEM_TURMA == T.SEM_TURMA
                        AND AV.SEQ_TURMA == T.SEQ_TURMA
                        AND AV.ANO_TURMA == T.ANO_TURMA
                        INNER JOIN MATRICULA MAT ON MAT.ANO_TURMA == T.ANO_TURMA
                        AND MAT.SEM_TURMA == T.SEM_TURMA
                        AND MAT.SEQ_TURMA == T.SEQ_TURMA
                        INNER JOIN ALUNO A ON a.cod_aluno = MAT.cod_aluno
                        LEFT JOIN APURACAO AP ON AP.COD_ALUNO =  A.cod_aluno
                        AND AP.SEQ_AVALIACAO == AV.SEQ_AVALIACAO
                        WHERE MAT.COD_ALUNO = ?                      
                          AND T.SEQ_TURMA = ?
                          AND T.ANO_TURMA = ?
                          AND T.SEM_TURMA = ? ORDER BY NomeAluno";

                // codigoAluno is bound first, then the class triple, matching the order of the ?
                // marks.
                return await this.Db.QueryAsync<TModel>(query, codigoAluno, seqTurma, anoTurma, semestreTurma).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

    }
}
