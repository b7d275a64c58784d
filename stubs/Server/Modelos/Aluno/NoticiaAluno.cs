// Stand-in for the institution's web APIs: one news item of the student's mural (RecuperarNoticias, BuscarNoticia).
using System;
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Notícia do mural do aluno; Cursos e Origens vazios valem para todos.
    /// </summary>
    public class NoticiaAluno
    {
        #region [ Propriedades ]

        public int Seq { get; set; }

        public string Titulo { get; set; }

        public DateTime Data { get; set; }

        public string DescricaoResumida { get; set; }

        public string Conteudo { get; set; }

        /// <summary>
        /// Link externo da notícia; vazio quando o conteúdo é mostrado no aplicativo.
        /// </summary>
        public string Url { get; set; }

        public List<string> Cursos { get; set; } = new List<string>();

        public List<int> Origens { get; set; } = new List<int>();

        #endregion
    }
}
