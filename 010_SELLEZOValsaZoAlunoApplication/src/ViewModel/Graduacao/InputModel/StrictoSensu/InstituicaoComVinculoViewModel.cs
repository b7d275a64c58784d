/*
 * Holds an institution's SeqInstituicao and description together with a SeqVinculo and its
 * description. It has no behavior.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu
{
    public class InstituicaoComVinculoViewModel
    {
        public long SeqInstituicao { get; set; }
        public string InstituicaoDescricao { get; set; }
        public long SeqVinculo { get; set; }
        public string VinculoDescricao { get; set; }
    }
}
