// Stand-in for the institution's web APIs: a card negotiation a student saved (SalvarParcelasNegociacao) and then paid (EfetivarPagamento).
using System;
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Negociação com cartão: os títulos escolhidos e se o pagamento foi efetivado. Só em memória.
    /// </summary>
    public class NegociacaoCartao
    {
        #region [ Propriedades ]

        public int Codigo { get; set; }

        public string Login { get; set; }

        public long? SeqVinculo { get; set; }

        public List<int> SeqTitulos { get; set; } = new List<int>();

        public DateTime DataCriacao { get; set; }

        public bool Efetivada { get; set; }

        #endregion
    }
}
