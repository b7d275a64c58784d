/*
 * One scheduled lesson with start and end times, subject and place. BuscarDadosHorariosResult
 * returns a list of these.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Horario : IDto
    {
        public string CodTurmaExibicao { get; set; }

        public DateTime DataFim { get; set; }

        public DateTime DataInicio { get; set; }

        public string NomeDisciplina { get; set; }

        public string LocalAula { get; set; }
    }
}
