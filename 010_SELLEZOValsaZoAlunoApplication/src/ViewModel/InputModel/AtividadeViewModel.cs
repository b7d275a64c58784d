/*
 * Holds one graded activity with its score (Nota), its maximum (Valor) and a pass threshold in
 * percent, and derives a color from the score's share of the maximum.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class AtividadeViewModel : SELLEZOSimpleViewModel
    {
        private string _nome;
        /// <summary>
        /// Starts as an empty string, and the setter turns null into one, so Nota.ToString() in
        /// StatusNotaCor always has a value to read.
        /// </summary>
        private object _nota = "";
        private object _valor;

        /// <summary>
        /// Read as a percentage; zero means unset and is replaced by 60 on the first read of
        /// StatusNotaCor.
        /// </summary>
        public int ValorAprovacao { get; set; }

        public string Nome
        {
            get
            {
                return _nome;
            }
            set
            {
                _nome = value;
                RaisedPropertyChanged(() => Nome);
            }
        }

        public object Nota
        {
            get
            {
                return _nota;
            }
            set
            {
                _nota = value;
                
                if(_nota == null)
                {
                    _nota = "";
                }
                RaisedPropertyChanged(() => Nota);
            }
        }

        public object Valor
        {
            get
            {
                return _valor;
            }
            set
            {
                _valor = value;
                RaisedPropertyChanged(() => Valor);
            }
        }

        public Color StatusNotaCor
        {
            get
            {
                // This writes the property, so the default of 60 stays in place for later reads.
                if (ValorAprovacao == 0)
                    ValorAprovacao = 60;

                if (!string.IsNullOrEmpty(Nota.ToString()))
                {
                    double notaDouble = Convert.ToDouble(_nota);
                    // Gives the percentage of the value that was scored. For example, Nota 5 of
                    // Valor 10 gives 50. Since 50 is below 60, the first color is used. An
                    // empty Nota gives white.
                    double resultNota = notaDouble * 100 / Convert.ToDouble(_valor);

                    if (resultNota < ValorAprovacao)
                        return Color.FromHex("#ed4902");

                    return Color.FromHex("#38baa2");
                }

                return Color.White;
            }
        }
    }
}
