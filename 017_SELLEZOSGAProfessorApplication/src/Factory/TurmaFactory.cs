/*
 * Copies a class entity into its view model field by field. The only change is a labelled text
 * built from the EAD update date.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.Entities;
using System;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public static class TurmaFactory
    {
        public static TurmaViewModel TurmaViewModelConvert(Turma p)
        {
            // If DataAtualizacaoEAD is null or empty, the label is an empty string. Otherwise the
            // value gets a prefix and a trailing space, so "X" gives "Dt. Atualização EAD:X ",
            // with no space after the colon.
            return new TurmaViewModel
            {
                AnoTurma = p.AnoTurma,
                Codigo = p.Codigo,
                CodigoCursoUnidade = p.CodigoCursoUnidade,
                CodigoTurmaFormatado = p.CodigoTurmaFormatado,
                DescricaoTurno = p.DescricaoTurno,
                DiarioFechado = p.DiarioFechado,
                DisciplinaSemNota = p.DisciplinaSemNota,
                FechaDiarioWeb = p.FechaDiarioWeb,
                NomeCurso = p.NomeCurso,
                NomeDisciplina = p.NomeDisciplina,
                NomeUnidade = p.NomeUnidade,
                PermiteFechamentoDiario = p.PermiteFechamentoDiario,
                PermiteLancamentoNota = p.PermiteLancamentoNota,
                SemestreTurma = p.SemestreTurma,
                SeqTurma = p.SeqTurma,
                Turno = p.Turno,
                DataAtualizacaoEAD = !String.IsNullOrEmpty(p.DataAtualizacaoEAD)  ? "Dt. Atualização EAD:" + p.DataAtualizacaoEAD + " " : String.Empty,
                SincronizaEAD = p.SincronizaEAD,
                ExibeMensagemDisciplinaSemNota = p.ExibeMensagemDisciplinaSemNota
            };
        }
    }
}
