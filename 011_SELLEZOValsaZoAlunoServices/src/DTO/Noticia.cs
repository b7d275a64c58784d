/*
 * News list entry that carries both a short description and the full content, plus a link.
 * BuscarNoticiasResult returns a list of these.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Noticia
    {
        public int Seq { get; set; }

        public string Titulo { get; set; }

        public DateTime Data { get; set; }

        public string DescricaoResumida { get; set; }

        public string Conteudo { get; set; }

        public string Url { get; set; }

    }
}
