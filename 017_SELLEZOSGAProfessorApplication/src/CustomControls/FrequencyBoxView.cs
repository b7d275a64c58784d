using Xamarin.Forms;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.CustomControls.Enumerators;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
	/// <summary>
	/// One attendance box. Only boxes with EhSelecionado true are recoloured by
	/// FrequencyBoxViewGroup.
	/// </summary>
	public class FrequencyBoxView : BoxView
	{
		/// <summary>
		/// Gets or sets the codigo da Aula
		/// </summary>
		/// <value>Código da aula</value>
		public string Codigo { get; set; }

		/// <summary>
		/// Gets or sets a value indicating se esta selecionado
		/// </summary>
		/// <value>Se esta selecionado</value>
		public bool EhSelecionado { get; set; }
	}
}
