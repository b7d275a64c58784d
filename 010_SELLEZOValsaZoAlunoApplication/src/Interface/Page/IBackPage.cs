/*
 * Contract exposing ShowPage. DetalhesParcelaFinanceiroPage implements it with an empty body.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    public interface IBackPage
    {
        void ShowPage();
    }
}
