/*
 * Builds a Matricula from an enrollment model plus class keys supplied by the caller.
 * DataAlteracao is stamped with local DateTime.Now, so each call records when the entity was
 * built.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class MatriculaFactory
    {
        public static Matricula New(IMatriculaDoAlunoModel model, long seqTurma, int ano, int semestre)
        {
            Matricula matricula = new Matricula()
            {
                CodigoAluno = model.CodigoAluno,
                AnoTurma = ano,
                SemestreTurma = semestre,
                SeqMatricula = model.SeqMatricula,
                SeqTurma = seqTurma,
                DataAlteracao = DateTime.Now
            };

            return matricula;
        }
    }
}
