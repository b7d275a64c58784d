/*
 * Holds two unrelated factories. One copies a domain Avaliacao into an avaliacao row. The other
 * sets up the local database by passing every data-model type to the database context taken from
 * the container.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.IoC;
using System;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class AvaliacaoModelFactory
    {
        /// <summary>
        /// Id and DataAlteracao stay at their defaults, and a null avaliacao throws
        /// NullReferenceException at the first property read.
        /// </summary>
        public static AvaliacaoDataModel Create(Avaliacao avaliacao)
        {

            return new AvaliacaoDataModel()
            {
                DataAvaliacao = avaliacao.DataAvaliacao,
                Descricao = avaliacao.Descricao,
                AnoTurma = avaliacao.AnoTurma,
                SeqAvaliacao = avaliacao.SeqAvaliacao,
                SemestreTurma = avaliacao.SemestreTurma,
                Valor = avaliacao.Valor,
                SeqTurma = avaliacao.SeqTurma,
                Sigla = avaliacao.Sigla
            };
        }
    }

    public static class ProfessorDatabaseFactory
    {
        /// <summary>
        /// Resolves the database context from RepositoryModule.Container on each call and hands
        /// CreateTableAsync the fifteen table types in a single list. Any exception reaches the
        /// caller.
        /// </summary>
        public static async System.Threading.Tasks.Task Create()
        {
            try
            {
                await RepositoryModule.Container.Create<SELLEZO.Framework.Mobile.Repository.Interfaces.ISMCDbContext>().CreateTableAsync(
                new List<Type>
                {
                    typeof(TurmaDataModel),
                    typeof(AlunoDataModel),
                    typeof(AvaliacaoDataModel),
                    typeof(ApuracaoDataModel),
                    typeof(GradeDataModel),
                    typeof(GradeHorarioDataModel),
                    typeof(HorarioDataModel),
                    typeof(MatriculaDataModel),
                    typeof(ProfessorDataModel),
                    typeof(TurmaProfessorDataModel),
                    typeof(UsuarioDataModel),
                    typeof(ImagemAlunoDataModel),
                    typeof(TurmaFrequenciaDataModel),
                    typeof(AlunoAulaFrequenciaDataModel),
                    typeof(AulaFrequenciaDataModel)
                });
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
