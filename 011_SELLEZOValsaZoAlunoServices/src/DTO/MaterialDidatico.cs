/*
 * One course material item with a numeric type, title, link and date. BuscarListaMateriaisResult
 * lists these.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class MaterialDidatico
    {
        public long CodMaterial { get; set; }

        public int Tipo { get; set; }
        public string Titulo { get; set; }
        public string Url { get; set; }

        public DateTime DataMaterial { get; set; }
    }
}
