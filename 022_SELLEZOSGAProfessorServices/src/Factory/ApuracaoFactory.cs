/*
 * Maps an evaluation model into an Apuracao: it copies SeqAvaliacao, ValorNota into Nota and
 * Comparecimento, and turns the student code into a string.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class ApuracaoFactory
    {
        public static Apuracao New(IAvaliacaoDoProfessorModel model)
        {
            return new Apuracao
            {
                SeqAvaliacao = model.SeqAvaliacao,
                Nota = model.ValorNota,
                CodigoAluno = model.CodigoAluno.ToString(),
                Comparecimento = model.Comparecimento
            };
        }
    }
}
