using SELLEZO.SGAProfessor.Application.CustomControls.Enumerators;
using System;

namespace SELLEZO.SGAProfessor.Application.CustomControls.Arguments
{
    /// <summary>
    /// Argumentos do toque no controle de frequência: o total de toques, a view model do aluno e o
    /// status depois do toque.
    /// </summary>
    public class FrequencyEventArgs : EventArgs
    {
        #region Propriedades

        /// <summary>
        /// Número de toques que o controle percorre (NumberOfTaps).
        /// </summary>
        public int TotalNumberOfTaps { get; set; }

        /// <summary>
        /// View model ligada ao controle.
        /// </summary>
        public object ViewModel { get; set; }

        /// <summary>
        /// Presente ou ausente, já com o toque aplicado.
        /// </summary>
        public FrequencyStatusType Status { get; set; }

        #endregion
    }
}
