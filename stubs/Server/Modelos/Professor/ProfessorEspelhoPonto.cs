// Stand-in for the institution's web APIs: one month of a teacher's timesheet mirror, as an offset
// from the current month.
namespace Server.Modelos.Professor
{
    /// <summary>
    /// Mês do espelho de ponto.
    /// </summary>
    public class ProfessorEspelhoPonto
    {
        #region [ Propriedades ]

        /// <summary>
        /// Quantos meses antes do mês corrente (0 é o mês corrente).
        /// </summary>
        public int MesesAtras { get; set; }

        /// <summary>
        /// Se o espelho do mês já foi liberado para consulta.
        /// </summary>
        public bool Disponivel { get; set; }

        #endregion
    }
}
