/*
 * Janeiro is fixed at 1 and the rest follow implicitly, so Dezembro is 12.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    public enum Month
    {
        Janeiro = 1,

        Fevereiro,

        Março,

        Abril,

        Maio,

        Junho,

        Julho,

        Agosto,

        Setembro,

        Outubro,

        Novembro,

        Dezembro
    }
}
