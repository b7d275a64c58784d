/*
 * Persists and queries students in SQLite. Inserts convert Aluno entities to data models through
 * the factory, while the read methods run raw SQL and map the columns by name onto either a type
 * the caller chooses or the entity. Student photos live in a separate imagem table, which
 * SalvaImagemDoAluno writes and RecuperaImagemDoAluno reads back by student code.
 */
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.Framework.Mobile.SQLite.Repository;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SQLite;
using System.Collections.Generic;
using System.Linq;


namespace SELLEZO.SGAProfessor.Repository.Repositories
{
    public class AlunoRepository : SMCSQLiteRepositoryProvider<Aluno>, IAlunoRepository
    {
        public AlunoRepository(ISMCDbContext dbContext): base(dbContext)
        {
        }
        
        public override async Task InsertAsync(Aluno model)
        {
            try
            {
                AlunoDataModel dados = AlunoDataModelFactory.Create(model);
                await Db.InsertAsync(dados).ConfigureAwait(false);
            }
            catch
            {
                throw;
            }
        }
                
        public override async Task InsertAllAsync(IEnumerable<Aluno> collection)
        {
            try
            {
                // The projection is lazy, so the factory runs while InsertAllAsync enumerates the
                // sequence, producing one data model per entity.
                var dados = from e in collection
                            select AlunoDataModelFactory.Create(e);

                await this.Db.InsertAllAsync(dados,true);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The placeholders bind in the order semester, sequence, year, which follows the WHERE
        /// clause rather than the parameter list. Only enrollments with status_matricula 0 are
        /// returned, and columns map to TModel properties by name.
        /// </summary>
        public async Task<IEnumerable<TModel>> RecuperaAlunosPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new()

        {
            string sql = @"select * from aluno a
                        INNER JOIN matricula m on m.cod_aluno == a.cod_aluno and m.status_matricula == 0
                        where m.sem_turma = ? and   m.seq_turma = ? and m.ano_turma = ? ";

            return await Db.QueryAsync<TModel>(sql, semestreTurma, seqTurma, anoTurma);
        }

        public async Task SalvaImagemDoAluno(Aluno Aluno)
        {
            ImagemAlunoDataModel dado = AlunoDataModelFactory.CreateImagemAluno(Aluno);
            await Db.InsertAsync(dado);
        }

        public async Task<string> RecuperaImagemDoAluno(string codigoAluno)
        {
            try
            {
                var sql = "select * from imagem where cod_aluno = ?"; 
                var config = await Db.QueryAsync<ImagemAlunoDataModel>(sql, codigoAluno);
                // Yields the first row's image, or null when the student has no stored image.
                return config.Count > 0 ? config[0].Imagem : null;
            }
            catch 
            {
                throw;
            }
        }

        public async Task<TModel> RecuperarAluno<TModel>(string codigoAluno) where TModel : class, new()
        {
            // The aliases rename the columns to the property names TModel must have for the query
            // to fill them.
            string sql = "select cod_aluno as CodigoAluno,cod_pessoa as CodigoPessoa,nom_aluno as NomeAluno from aluno where cod_aluno = ?";

            var retorno = await Db.QueryAsync<TModel>(sql, codigoAluno);
            // Returns the first match, or null for these class types when the code is not found.
            return retorno.Any() ? retorno.FirstOrDefault() : default(TModel);
        }

        public async Task<IEnumerable<Domain.Entities.Aluno>> RecuperarCodigoAlunos()
        {
            // Only CodigoAluno is selected, so the other properties of each returned Aluno keep
            // their defaults.
            var sql = "select cod_aluno as CodigoAluno from aluno "; 
            return await Db.QueryAsync<Domain.Entities.Aluno>(sql);
        }
    }
}
