// Stand-in for the institution's web APIs: an open installment with the card plan that accepts it.
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Um título e o plano de pagamento com cartão que o aceita.
    /// </summary>
    public class TituloPlano
    {
        #region [ Propriedades ]

        public TituloAluno Titulo { get; }

        public PlanoPagamentoCartao Plano { get; }

        #endregion

        #region [ Construtores ]

        public TituloPlano(TituloAluno titulo, PlanoPagamentoCartao plano)
        {
            Titulo = titulo;
            Plano = plano;
        }

        #endregion
    }
}
