/*
 * Manages the single professor record in the professor table and empties groups of local tables.
 * SalvaDadosDoProfessor keeps that table at one row by deleting before inserting. The three Limpa
 * methods differ only in which tables they empty. Each delete runs as a separate statement with no
 * enclosing transaction.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class ProfessorRepository : SMCSQLiteRepositoryProvider<Professor>, IProfessorRepository
    {
        public ProfessorRepository(ISMCDbContext dbContext) : base(dbContext)
        {
        }

        /// <summary>
        /// Returns the first row mapped into TModel through the column aliases, or null when no
        /// professor has that code.
        /// </summary>
        public async Task<TModel> RecuperaProfessor<TModel>(string codigoProfessor) where TModel : class, new()
        {
            try
            {
                string queryString = @"SELECT 
                                 cod_prof as CodigoProfessor,
                                 cod_pessoa as CodigoPessoa,
                                 nome as Nome,
                                 email as Email,
                                 imagem_professor as Imagem
                                 FROM professor WHERE cod_prof = ?";
                
                return (await Db.QueryAsync<TModel>(queryString, codigoProfessor).ConfigureAwait(false)).FirstOrDefault();
            }
            catch
            {
                throw;
            }
        }

        public async Task SalvaDadosDoProfessor(Professor professor)
        {
            ProfessorDataModel map = ProfessorDataModelFacotry.Create(professor);

            // Deleting every row first leaves the table holding only the professor just saved.
            await Db.ExecuteAsync("DELETE FROM professor");

            await Db.InsertAsync(map);
        }

        /// <summary>
        /// Empties ten tables, including professor, imagem and all three attendance tables. The
        /// deletes run one after another, so a failure partway through leaves the earlier tables
        /// already empty.
        /// </summary>
        public async Task LimpaInformacoesDoProfessor()
        {
            await Db.ExecuteAsync("DELETE FROM turma");
            await Db.ExecuteAsync("DELETE FROM turma_prof");
            await Db.ExecuteAsync("DELETE FROM matricula");
            await Db.ExecuteAsync("DELETE FROM avaliacao");
            await Db.ExecuteAsync("DELETE FROM apuracao");
            await Db.ExecuteAsync("DELETE FROM professor");
            await Db.ExecuteAsync("DELETE FROM imagem");
            await Db.ExecuteAsync("DELETE FROM aluno_aula_frequencia");
            await Db.ExecuteAsync("DELETE FROM aula_frequencia");
            await Db.ExecuteAsync("DELETE FROM turma_frequencia");
        }

        /// <summary>
        /// Empties six class-related tables but keeps professor, imagem, aula_frequencia and
        /// aluno_aula_frequencia, so lesson attendance survives.
        /// </summary>
        public async Task LimpaInformacoesDaTurma()
        {
            await Db.ExecuteAsync("DELETE FROM turma");
            await Db.ExecuteAsync("DELETE FROM turma_prof");
            await Db.ExecuteAsync("DELETE FROM matricula");
            await Db.ExecuteAsync("DELETE FROM avaliacao");
            await Db.ExecuteAsync("DELETE FROM apuracao");            
            await Db.ExecuteAsync("DELETE FROM turma_frequencia");
        }
        /// <summary>
        /// Empties the same tables as LimpaInformacoesDaTurma plus aula_frequencia and
        /// aluno_aula_frequencia, leaving only professor and imagem in place.
        /// </summary>
        public async Task LimpaInformacoesDaTurmaAcessoProfessor()
        {
            await Db.ExecuteAsync("DELETE FROM turma");
            await Db.ExecuteAsync("DELETE FROM turma_prof");
            await Db.ExecuteAsync("DELETE FROM matricula");
            await Db.ExecuteAsync("DELETE FROM avaliacao");
            await Db.ExecuteAsync("DELETE FROM apuracao");                      
            await Db.ExecuteAsync("DELETE FROM aula_frequencia");
            await Db.ExecuteAsync("DELETE FROM turma_frequencia");
            await Db.ExecuteAsync("DELETE FROM aluno_aula_frequencia");
        }
    }
}
