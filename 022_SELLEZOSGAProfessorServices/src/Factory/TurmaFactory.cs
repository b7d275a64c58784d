/*
 * Builds a Turma from a class model. Numeric codes for unit and teacher become strings, SeqTurma
 * and Codigo go through Convert.ToInt64, and DataAlteracao is stamped with DateTime.Now.
 */
using System;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using SELLEZO.SGAProfessor.Domain.Enumerators;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class TurmaFactory
    {
        public static Turma New(ITurmaProfessorModel model)
        {
            Turma turma = new Turma
            {
                AnoTurma = model.AnoTurma,
                CodigoCursoUnidade = model.CodigoUnidade.ToString(),
                SemestreTurma = model.SemestreTurma,
                NomeDisciplina = model.NomeDisciplina,
                CodigoTurmaFormatado = model.NumeroFormatado,
                SeqTurma = Convert.ToInt64(model.SeqTurma),
                NomeCurso = model.NomeCurso,
                DataAlteracao = DateTime.Now
            };

            turma.CodigoProfessor = model.CodigoProfessor.ToString();
            // Convert.ToInt64 throws on text that is not a number or does not fit a long.
            turma.Codigo = Convert.ToInt64(model.Codigo);
            // The model's Turno fills both Turno and DescricaoTurno, so the two always hold the
            // same value.
            turma.Turno = model.Turno;
            turma.DescricaoTurno = model.Turno;
            turma.DiarioFechado = model.DiarioFechado;
            turma.FechaDiarioWeb = model.FechaDiarioWeb;
            turma.DisciplinaSemNota = model.DisciplinaSemNota;
            turma.PermiteFechamentoDiario = model.PermiteFechamentoDiario;
            turma.PermiteLancamentoNota = model.PermiteLancamentoNota;
            // The model's DescricaoUnidade goes into NomeUnidade.
            turma.NomeUnidade = model.DescricaoUnidade;
            turma.DataAtualizacaoEAD = model.DataAtualizacaoEAD;
            turma.SincronizaEAD = model.SincronizaEAD;
            turma.ExibeMensagemDisciplinaSemNota = model.ExibeMensagemDisciplinaSemNota;
            return turma;
        }
    }
}
