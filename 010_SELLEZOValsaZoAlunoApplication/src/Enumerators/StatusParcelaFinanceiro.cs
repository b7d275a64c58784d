/*
 * Explicit codes 0 through 5 for installment status, with Nenhum as 0.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    public enum StatusParcelaFinanceiro
    {
        Nenhum = 0,
        EmAberto = 1,
        Baixado = 2,
        Pendente = 3,
        Cancelado = 4,
        Bloqueado = 5
    }
}
