using SELLEZO.SGAProfessor.Application.CustomControls.Enumerators;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
	/// <summary>
	/// Row of attendance boxes, one per item in Source. Every box starts in the absent colour.
	/// </summary>
	public class FrequencyBoxViewGroup : StackLayout
	{
		/// <summary>
		/// Box de frequencias da tela da turma
		/// </summary>
		private List<FrequencyBoxView> _boxes;

		/// <summary>
		/// Bindable da lista de frequencias do aluno
		/// </summary>
		public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(ObservableCollection<IHorarioViewModel>), typeof(FrequencyBoxViewGroup), default(ObservableCollection<IHorarioViewModel>), BindingMode.OneWay, propertyChanged: (bo, oldValue, newValue) => (bo as FrequencyBoxViewGroup).Create((ObservableCollection<IHorarioViewModel>)newValue));

		/// <summary>
		/// Gets or sets a fonte da lista de frequencias do aluno
		/// </summary>
		public ObservableCollection<IHorarioViewModel> Source
		{
			get
			{
				return (ObservableCollection<IHorarioViewModel>)GetValue(FrequencyBoxViewGroup.SourceProperty);
			}
			set
			{
				SetValue(SourceProperty, value);
			}
		}

		/// <summary>
		/// Bindable da lista de frequencias do aluno
		/// </summary>
		public static readonly BindableProperty ApplyFrequencyProperty = BindableProperty.Create("ApplyFrequency", typeof(string), typeof(FrequencyBoxViewGroup), default(string), BindingMode.OneWay, propertyChanged: (bo, oldValue, newValue) => (bo as FrequencyBoxViewGroup).SearchAndApply(newValue));

		/// <summary>
		/// Gets or sets a fonte da lista de frequencias do aluno
		/// </summary>
		public object ApplyFrequency
		{
			get
			{
				return GetValue(FrequencyBoxViewGroup.ApplyFrequencyProperty);
			}
			set
			{
				SetValue(ApplyFrequencyProperty, value);
			}
		}

		/// <summary>
		/// Cor para ausente
		/// </summary>
		private Color _absent = Color.FromHex("#ca5117");

		/// <summary>
		/// Cor para presente
		/// </summary>
		private Color _present = Color.FromHex("#8ed6c3");

		/// <summary>
		/// Inicializa uma nova instancia da classe <see cref="FrequencyBoxViewGroup"/>
		/// </summary>
		public FrequencyBoxViewGroup()
		{
			this._boxes = new List<FrequencyBoxView>();
			this.Orientation = StackOrientation.Horizontal;
			this.Padding = new Thickness(5);
		}

		#region [ Private ]

		/// <summary>
		/// Cria a lista de FrequencyBoxView com base na lista de frequencia do aluno
		/// </summary>
		/// <param name="source">Lista dos aluno</param>
		private void Create(ObservableCollection<IHorarioViewModel> source)
		{
			this._boxes.Clear();
			this.Children.Clear();

			// Reads Source rather than the parameter. Both hold the same value, because this runs
			// from the property-changed callback.
			if (this.Source != null && this.Source.Any())
			{
				foreach (IHorarioViewModel item in this.Source)
				{
					StackLayout line = new StackLayout { Orientation = StackOrientation.Vertical };

					// The initial colour is always absent, whatever the item's state.
					var frequence = new FrequencyBoxView { Codigo = item.CodigoHorario, Color = this._absent, HeightRequest = 15, EhSelecionado = item.EhSelecionado };
					line.Children.Add(frequence);
					this._boxes.Add(frequence);

					if (item.EhSelecionado)
					{
						// A 3-unit dark bar marks the selected sessions under their boxes.
						var highLight = new BoxView { Color = Color.FromHex("#4d4d4d"), HeightRequest = 3 };
						line.Children.Add(highLight);
					}

					this.Children.Add(line);
				}
			}
		}

		/// <summary>
		/// Pesquisa e aplica a frequencia
		/// </summary>
		/// <param name="code">Codigo da Aula</param>
		private void SearchAndApply(object code)
		{
			if (code != null)
			{
				int value;
				// Numeric text goes to CodeApply. Any other text must be a FrequencyType name, or
				// Enum.Parse throws.
				if (int.TryParse(code.ToString(), out value))
				{
					this.CodeApply(int.Parse(code.ToString()));
				}
				else
				{
					this.FrequencyTypeApply((FrequencyType)Enum.Parse(typeof(FrequencyType), code.ToString()));
				}
			}
		}

		/// <summary>
		/// Aplica a frequencia
		/// </summary>
		/// <param name="code">Codigo da frequencia (0 - todos presentes, demais - alterna a aula de posição code - 2)</param>
		private void CodeApply(int code)
		{
			if (this.Source != null && this.Source.Any())
			{
				// Code 0 marks every selected box present. Unselected boxes keep their colour.
				if (code == 0)
				{
					foreach (FrequencyBoxView item in this._boxes)
					{
						if (item.EhSelecionado)
						{
							item.Color = this._present;
						}
					}
				}
				else
				{
					// Codes count only selected boxes and are offset by 2: code 2 toggles the
					// first selected box, and code 3 the second. Code 1, negative codes, and codes
					// past the last selected box are outside the array.
					var box = _boxes.Where(e => e.EhSelecionado).ToArray()[code - 2];
					if (box != null)
					{
						// A box in the absent colour becomes present. A box in any other colour
						// becomes absent.
						box.Color = box.Color == this._absent ? this._present : this._absent;
					}
				}
			}
		}

		/// <summary>
		/// Aplica a frequecia com base no type
		/// </summary>
		/// <param name="type">Valor do enum FrequencyType</param>
		private void FrequencyTypeApply(FrequencyType type)
		{
			switch (type)
			{
				// None leaves all colours unchanged.
				case FrequencyType.None:
					break;
				case FrequencyType.All:
					if (this.Source != null && this.Source.Any())
					{
						foreach (FrequencyBoxView item in this._boxes)
						{
							if (item.EhSelecionado)
							{
								item.Color = this._present;
							}
						}
					}

					break;
				default:
					break;
			}
		}

		#endregion [ Private ]
	}
}
