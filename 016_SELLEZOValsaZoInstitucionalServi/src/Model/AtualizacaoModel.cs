/*
 * One entry of the server's update list, holding a content name and the date it last changed,
 * deserialized with Newtonsoft.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Institucional.Services.Model.Interface;
using System;

namespace SELLEZO.ValsaZo.Institucional.Services.Model
{
    [JsonObject("AtualizacaoData")]
    public class AtualizacaoModel : IAtualizacaoModel
    {
        #region [ Propriedades ]

        public DateTime DataAtualizacao { get; set; }

        public string NomeConteudo { get; set; }

        #endregion        
    }
}
