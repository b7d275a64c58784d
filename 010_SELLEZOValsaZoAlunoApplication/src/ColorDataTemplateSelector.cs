/*
 * Selects the template for a list row: OnSelectTemplate returns the EvenTemplate property for
 * every item and container.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application
{
	public class ColorDataTemplateSelector: DataTemplateSelector
	{
		public DataTemplate EvenTemplate { get; set; }

		public DataTemplate OddTemplate { get; set; }

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
		    return this.EvenTemplate;
		}
	}
}
