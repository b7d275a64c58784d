/*
 * Assessment of a class in a given year and semester, with its date, short label, value and
 * description, plus the Apuracao results linked to it.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;
using System;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Avaliacao : EntityBase
    {
        #region :: Propriedades ::

        public long SeqAvaliacao { get; set; }

        public long SeqTurma { get; set; }

        public int AnoTurma { get; set; }

        public int SemestreTurma { get; set; }

        public DateTime DataAvaliacao { get; set; }

        public string Sigla { get; set; }

        public double Valor { get; set; }

        public string Descricao { get; set; }

        #endregion

        #region :: Relacionamentos ::

        public ICollection<Apuracao> Apuracoes { get; set; }

        #endregion

        #region :: Construtores ::

        public Avaliacao()
        {
            // A new instance starts with an empty set rather than null; Apuracao does not override
            // Equals, so the set tells items apart by reference.
            Apuracoes = new HashSet<Apuracao>();
        }

        #endregion
    }
}
