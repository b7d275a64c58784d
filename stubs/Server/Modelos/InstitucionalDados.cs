// Stand-in for the institution's web APIs: the institutional area of the data (Dados/institucional.json):
// contents, news, the accepted app version, and the devices' notification choices kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server.Modelos
{
    /// <summary>
    /// Área "institucional".
    /// </summary>
    public class InstitucionalDados
    {
        #region [ Propriedades ]

        /// <summary>
        /// Menor versão do aplicativo (cabeçalho X-ZENDEREN-Mobile-Ver) que ainda é aceita.
        /// </summary>
        public string VersaoMinimaAceita { get; set; }

        /// <summary>
        /// Aviso devolvido por ValidarVersaoGlobalDoAplicativo a uma versão não aceita.
        /// </summary>
        public string AvisoVersaoNaoSuportada { get; set; }

        public List<ConteudoInstitucional> Conteudos { get; set; } = new List<ConteudoInstitucional>();

        public List<NoticiaInstitucional> Noticias { get; set; } = new List<NoticiaInstitucional>();

        /// <summary>
        /// Escolhas de notificação por dispositivo (não vem da semente; só em memória).
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, RegistroNotificacao> Dispositivos { get; } = new Dictionary<string, RegistroNotificacao>(StringComparer.Ordinal);

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// O conteúdo com este nome (sem diferenciar maiúsculas), ou null.
        /// </summary>
        public ConteudoInstitucional Conteudo(string nomeConteudo)
        {
            if (string.IsNullOrWhiteSpace(nomeConteudo))
            {
                return null;
            }

            return Conteudos.FirstOrDefault(c => string.Equals(c.NomeConteudo, nomeConteudo.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
