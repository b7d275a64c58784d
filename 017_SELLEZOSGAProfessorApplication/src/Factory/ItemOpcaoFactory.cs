/*
 * Builds an option-list item from an id, a description and an icon image, copying each value
 * unchanged.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.Opcoes;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public class ItemOpcaoFactory
    {
        public static ItemOpcaoViewModel Create(int id, string descricao, ImageSource source)
        {
            return new ItemOpcaoViewModel
            {
                Id = id,
                Descricao = descricao,
                Icone = source,
            };
        }
    }
}
