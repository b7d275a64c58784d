// Stand-in for the institution's web APIs: one news item of the teacher app (comunicacao/RecuperarNoticias).
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Notícia para professores de uma área; sem destinatários vale para todos.
    /// </summary>
    public class ProfessorNoticia
    {
        #region [ Propriedades ]

        public int Seq { get; set; }

        /// <summary>
        /// Código da área (o aplicativo do professor pede a área 2).
        /// </summary>
        public int Area { get; set; }

        public string Titulo { get; set; }

        /// <summary>
        /// Há quantos dias a notícia foi publicada.
        /// </summary>
        public int DiasAtras { get; set; }

        public string Conteudo { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Códigos de pessoa dos professores que a recebem; vazio para todos.
        /// </summary>
        public List<long> Destinatarios { get; set; } = new List<long>();

        [JsonIgnore]
        public DateTime Data { get; set; }

        #endregion
    }
}
