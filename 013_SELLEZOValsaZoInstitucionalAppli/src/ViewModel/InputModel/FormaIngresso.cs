/*
 * List item whose NomeMenu becomes its TipoImagem on the detail screen.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class FormaIngresso : InstitucionalConteudoBase
    {
        public string NomeMenu { get; set; }
    }
}
