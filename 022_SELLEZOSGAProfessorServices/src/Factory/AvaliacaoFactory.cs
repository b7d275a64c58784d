/*
 * Builds an Avaliacao from an evaluation model, with the class keys passed in separately.
 */
using System;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class AvaliacaoFactory
    {
        public static Avaliacao New(IAvaliacaoDoProfessorModel model, long seqTurma, int semestreTurma, int anoTurma)
        {
            // DataAvaliacao is read by position: characters 0–3 give the year, 5–6 the month and
            // 8–9 the day, and the separators are ignored. A value shorter than 10 characters
            // throws. An empty or null value becomes the date one year before now. A null
            // description throws on ToUpper.
            return new Avaliacao
            {
                AnoTurma = anoTurma,
                Valor = Convert.ToDouble(model.ValorAvaliacao),
                Descricao = model.DescricaoAvaliacao.ToUpper(),
                DataAvaliacao = string.IsNullOrEmpty(model.DataAvaliacao) ? DateTime.Now.AddYears(-1) :
                new DateTime(Convert.ToInt32(model.DataAvaliacao.Substring(0, 4)), Convert.ToInt32(model.DataAvaliacao.Substring(5, 2)), Convert.ToInt32(model.DataAvaliacao.Substring(8, 2))).Date,
                SemestreTurma = semestreTurma,
                SeqAvaliacao = Convert.ToInt64(model.SeqAvaliacao),
                SeqTurma = seqTurma
            };
        }
    }
}
