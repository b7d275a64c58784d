// Stand-in for the institution's web APIs: one item of the student's academic calendar (BuscarDadosCalendario).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Evento do calendário acadêmico do aluno (prova, trabalho, feriado).
    /// </summary>
    public class EventoCalendario
    {
        #region [ Propriedades ]

        public DateTime Data { get; set; }

        public string Titulo { get; set; }

        public string NomeDisciplina { get; set; }

        public decimal Valor { get; set; }

        #endregion
    }
}
