// Stand-in for the institution's web APIs: one weekly time slot of a subject (BuscarDadosHorarios).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Horário semanal de uma disciplina.
    /// </summary>
    public class HorarioAula
    {
        #region [ Propriedades ]

        public DayOfWeek DiaSemana { get; set; }

        /// <summary>
        /// Hora no formato HH:mm.
        /// </summary>
        public string HoraInicio { get; set; }

        public string HoraFim { get; set; }

        public string LocalAula { get; set; }

        #endregion
    }
}
