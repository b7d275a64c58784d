/*
 * Converts between grade rows and the Apuracao entity. Create builds an entity from one grade row,
 * stamping the current local time and the code of the logged-in professor.
 * CreateAvaliacaoViewModel expands a list of assessments into one grade row per assessment for a
 * given student and class.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public class ApuracaoFactory
    {
        public static Apuracao Create(NotaViewModel viewModel)
        {
            // A dot in ValorNota is replaced with a comma before Convert.ToDecimal, which parses
            // with the current culture. In a culture with a comma decimal separator, "7.5" becomes
            // 7.5. Null or empty text gives a null Nota.
            return new Apuracao
            {
                Id = viewModel.Id,
                CodigoAluno = viewModel.CodigoAluno,
                Nota = !string.IsNullOrEmpty(viewModel.ValorNota) ? Convert.ToDecimal(viewModel.ValorNota?.Replace('.',',')) : (decimal?)null,
                DataAlteracao = DateTime.Now,
                SeqAvaliacao =  viewModel.SeqAvaliacao,
                Comparecimento = viewModel.Comparecimento,
                CodPessoaProfessor = Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa)
            };
        }

        public static IEnumerable<NotaViewModel> CreateAvaliacaoViewModel(List<AvaliacaoViewModel> viewModel, AlunoViewModel aluno, TurmaViewModel turma)
        {
            // Select is deferred, so each enumeration of the result builds new NotaViewModel
            // objects; the grade value itself is left unset.
            return viewModel.Select(p => new NotaViewModel
            {
                DescricaoAvaliacao = p.Descricao,
                SeqAvaliacao = Convert.ToInt32(p.SeqAvaliacao),
                ValorAvaliacao = Convert.ToDouble(p.Valor),
                CodigoAluno = aluno.CodigoAluno,
                CodigoPessoa = aluno.CodigoPessoa,
                NomeAluno = aluno.NomeAluno,
                PermiteLancamentoNota = turma.PermiteLancamentoNota,
                DisciplinaSemNota = turma.DisciplinaSemNota
            });
        }
    }
}
