/*
 * Full content of one news item; the payload of BuscarNoticiaResult.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class DetalheNoticia
    {
        public long CodNoticia { get; set; }

        public string Conteudo { get; set; }

        public string Titulo { get; set; }

        public DateTime DataNoticia { get; set; }
    }
}
