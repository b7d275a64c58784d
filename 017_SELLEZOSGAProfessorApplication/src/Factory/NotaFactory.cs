/*
 * Turns one professor assessment record into a grade row view model, converting the student code
 * and the grade value to text.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public class NotaFactory
    {
        public static NotaViewModel ApuracaoViewModelFactory(IAvaliacaoDoProfessorModel avaliacao)
        {
            // ApuracaoFactory.Create later parses ValorNota back, treating null or empty text as
            // no grade.
            return new NotaViewModel
            {
                CodigoAluno = avaliacao.CodigoAluno.ToString(),
                ValorAvaliacao = avaliacao.ValorAvaliacao,
                ValorNota = avaliacao.ValorNota.ToString(),
                SeqAvaliacao = avaliacao.SeqAvaliacao,
                Comparecimento = avaliacao.Comparecimento,
                NomeAluno = avaliacao.NomeAluno,
                DescricaoAvaliacao = avaliacao.DescricaoAvaliacao
            };
        }
    }
}
