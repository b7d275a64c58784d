/*
 * Copies an Apuracao entity into its data model: the id, student code, assessment sequence, grade,
 * attendance value and change date. This runs one way only and has no null guard, so a null model
 * throws NullReferenceException.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class ApuracaoDataModelFactory
    {
        public static ApuracaoDataModel Create(Apuracao model)
        {
            return new ApuracaoDataModel
            {
                Id = model.Id,
                CodigoAluno = model.CodigoAluno,
                SeqAvaliacao = model.SeqAvaliacao,
                Nota = model.Nota,
                Comparecimento = model.Comparecimento,
                DataAlteracao = model.DataAlteracao
            };
        }
    }
}
