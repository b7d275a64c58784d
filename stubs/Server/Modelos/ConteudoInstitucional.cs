// Stand-in for the institution's web APIs: one institutional content item (VerificarAtualizacoes /
// BuscarAlteracoes), with its date and the JSON the app stores and its view models parse.
using System;
using Newtonsoft.Json.Linq;

namespace Server.Modelos
{
    /// <summary>
    /// Conteúdo institucional: o nome que o aplicativo usa como tipo_info, a data da última alteração e o JSON do conteúdo.
    /// </summary>
    public class ConteudoInstitucional
    {
        #region [ Propriedades ]

        public string NomeConteudo { get; set; }

        public DateTime DataAtualizacao { get; set; }

        /// <summary>
        /// O corpo devolvido por BuscarAlteracoes, tal como o aplicativo o guarda.
        /// </summary>
        public JToken Conteudo { get; set; }

        #endregion
    }
}
