using System;
using System.Globalization;
using System.Linq;

using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    /// <summary>
    /// View de entrada de valor para nota
    /// </summary>
    public class EntryNota : Entry
    {
        /// <summary>
        /// Valor antigo do campo, para resetar o valor atribuido ao campo caso valor digitado seja inválido.
        /// </summary>
        public string oldValue;

        /// <summary>
        /// Construtor da entrada de nota
        /// </summary>
        public EntryNota()
        {
            // The handler rewrites Text, which raises TextChanged again. The second pass sees text
            // that is already normalized and leaves it unchanged.
            TextChanged += EntryNota_TextChanged;
        }

        /// <summary>
        /// Evento quando o texto e alterado em um componente EntryNota
        /// </summary>
        /// <param name="sender">EntryNota</param>
        /// <param name="e">Argumentos do evento</param>
        private void EntryNota_TextChanged(object sender, TextChangedEventArgs e)
        {
            string valueSender = null;
            try
            {
                // Input with '.' is limited to two decimals. For example, "7.255" has three digits
                // after the point, so the field reverts to oldValue.
                if (!string.IsNullOrEmpty((sender as Entry).Text) && (sender as Entry).Text.Contains("."))
                {
                    string[] valores = (sender as Entry).Text.Split(new char[] { '.' });
                    // The typed value is parsed with the current culture after '.' becomes ','.
                    // ValorAvaliacao is parsed invariant, so it must use '.'.
                    valueSender = (sender as Entry).Text?.Replace('.', ',');
                    if (valores[1].ToCharArray().Count() > 2)
                        valueSender = oldValue.ToString();
                }
                else
                    valueSender = (sender as Entry).Text?.Replace('.', ',');

                if (!string.IsNullOrEmpty(valueSender))
                {
                    // This call throws on non-numeric text, and the catch then restores oldValue.
                    Convert.ToDecimal(valueSender);
                    if (!string.IsNullOrEmpty(valueSender) && !string.IsNullOrEmpty(ValorAvaliacao))
                    {
                        // The grade may not exceed ValorAvaliacao. With ValorAvaliacao "10",
                        // typing "10.5" gives 10,5 > 10, so the field reverts.
                        if (Convert.ToDecimal(valueSender) <= Convert.ToDecimal(ValorAvaliacao, CultureInfo.InvariantCulture))
                        {
                            (sender as Entry).Text = valueSender?.Replace(',', '.');
                        }
                        else
                        {
                            (sender as Entry).Text = oldValue?.Replace(',', '.');
                        }
                    }
                    else
                    {
                        (sender as Entry).Text = valueSender?.Replace(',', '.');
                    }
                    // oldValue is stored in comma form and is converted back to '.' when restored.
                    oldValue = valueSender;
                }
                else
                {
                    (sender as Entry).Text = string.Empty;
                    this.oldValue = valueSender;
                }
            }
            catch
            {
                (sender as Entry).Text = oldValue;
            }
        }

        /// <summary>
        /// Bind para o valor da avaliação na view
        /// </summary>
        public static readonly BindableProperty ValorAvaliacaoProperty =
            BindableProperty.Create("ValorAvaliacao", typeof(string), typeof(EntryNota), defaultValue: default(string), propertyChanged: OnValorAvaliacaoChanged);
        /// <summary>
        /// Tratamento da alteração do valor da avaliação
        /// </summary>
        /// <param name="bindable">Bindable view </param>
        /// <param name="oldValue">Valor antigo</param>
        /// <param name="newValue">Valor atual trazido</param>
        private static void OnValorAvaliacaoChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var mb = (EntryNota)bindable;
        }

        /// <summary>
        /// Valor de avaliação
        /// </summary>
        public string ValorAvaliacao
        {
            get
            {
                return (string)GetValue(ValorAvaliacaoProperty);
            }
            set
            {
                SetValue(ValorAvaliacaoProperty, value);
            }
        }
    }
}
