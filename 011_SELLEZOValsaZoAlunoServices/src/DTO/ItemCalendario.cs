/*
 * One dated calendar entry with title, subject and a decimal value. BuscarDadosCalendarioResult
 * lists these.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{

    public class ItemCalendario : IDto
    {
        public DateTime Data { get; set; }
        public string Titulo { get; set; }

        public string NomeDisciplina { get; set; }

        public decimal Valor { get; set; }
    }
}
