/*
 * A Picker that lists five fixed assessment types and keeps its SelectedIndex in step with the
 * nullable TipoAvaliacao code. Picking a row looks up that row's code in the list and writes
 * TipoAvaliacao. Setting TipoAvaliacao, for example from a binding, looks up the matching row and
 * selects it. Both directions run through the OnPropertyChanged override. The list is static, so
 * every instance shares it, and each constructor clears and refills it together with its own
 * Items.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class CustomAvaliacaoPicker: Picker
    {
        public static readonly BindableProperty TipoAvaliacaoProperty =
        BindableProperty.Create("TipoAvaliacao", typeof(int?), typeof(ExtendedDatePicker), null);

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(object), typeof(CustomAvaliacaoPicker), null, propertyChanged: OnSelectedItemChanged);

        /// <summary>
        /// Maps each row index to an assessment code; Index must equal the row's position in Items
        /// for both lookups to agree.
        /// </summary>
        static List<TipoDeAvaliacao> _tipoDaAvaliacaoList = new List<TipoDeAvaliacao>(); 

        public CustomAvaliacaoPicker()
        {
            TiposDeAvaliacao();
        }

        public void TiposDeAvaliacao()
        {
            _tipoDaAvaliacaoList.Clear();
            // Codes start at 3, so index 0 maps to code 3 and index 4 maps to code 7.
            _tipoDaAvaliacaoList.Add(new TipoDeAvaliacao { Index = 0, TipoAvaliacao = 3, DescricaoDaAvaliacao = "Nota Parcial" });
            _tipoDaAvaliacaoList.Add(new TipoDeAvaliacao { Index = 1, TipoAvaliacao = 4, DescricaoDaAvaliacao = "Prova" });
            _tipoDaAvaliacaoList.Add(new TipoDeAvaliacao { Index = 2, TipoAvaliacao = 5, DescricaoDaAvaliacao = "Trabalho" });
            _tipoDaAvaliacaoList.Add(new TipoDeAvaliacao { Index = 3, TipoAvaliacao = 6, DescricaoDaAvaliacao = "Outros" });
            _tipoDaAvaliacaoList.Add(new TipoDeAvaliacao { Index = 4, TipoAvaliacao = 7, DescricaoDaAvaliacao = "Reavaliação" });

            Items.Clear();

            foreach (var tipoAvaliacao in _tipoDaAvaliacaoList)
            {
                Items.Add($"{tipoAvaliacao.DescricaoDaAvaliacao}");
            }
        }

        public object SelectedItem
        {
            set { SetValue(SelectedItemProperty, value); }
            get { return GetValue(SelectedItemProperty); }
        }

        public int? TipoAvaliacao
        {
            get 
            { 
                return (int?)GetValue(TipoAvaliacaoProperty); 
            }
            set
            {
                // Writes only when the value differs, which stops the index-to-code-to-index round
                // trip in OnPropertyChanged from repeating.
                if (value != TipoAvaliacao)
                    SetValue(TipoAvaliacaoProperty, value);
            }
        }

        static void OnSelectedItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateDate();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // On iOS, losing focus raises the TipoAvaliacao change again, so the selected row is
            // set anew from the current code.
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (propertyName == VisualElement.IsFocusedProperty.PropertyName)
                {
                    if (!IsFocused)
                        OnPropertyChanged(TipoAvaliacaoProperty.PropertyName);
                }
            }

            if (propertyName == Picker.SelectedIndexProperty.PropertyName)
            {
                // Example: selecting row 1, Prova, sets TipoAvaliacao to 4, which in turn
                // reselects row 1 below.
                TipoAvaliacao = _tipoDaAvaliacaoList.Where(p => p.Index == this.SelectedIndex).FirstOrDefault().TipoAvaliacao;                   
            }

            if (propertyName == TipoAvaliacaoProperty.PropertyName)
            {
                // A null code leaves the selection as it is. Example: TipoAvaliacao 6 selects row
                // 3, Outros.
                if (TipoAvaliacao != null)
                {
                    SelectedIndex = _tipoDaAvaliacaoList.Where(p => p.TipoAvaliacao == TipoAvaliacao).FirstOrDefault().Index;   
                }
            }
        }

        private void UpdateDate()
        {
        }
    } 
}
