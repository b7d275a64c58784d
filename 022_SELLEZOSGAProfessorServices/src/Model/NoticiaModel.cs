/*
 * One news item: a sequence key, title, date, short summary, full content and a link string.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.Model
{
    public class NoticiaModel
    {
        public int Seq { get; set; }
        public string Titulo { get; set; }
        public DateTime Data { get; set; }
        public string DescricaoResumida { get; set; }
        public string Conteudo { get; set; }
        public string Url { get; set; }

    }
}
