/*
 * Container grouping the Apresentacao, Missao and Reitoria content sections into one object.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class ADorraNorModel
    {
        public ApresentacaoModel Apresentacao { get; set; }
        public MissaoModel Missao { get; set; }
        public ReitoriaModel Reitoria { get; set; }
    }
}
