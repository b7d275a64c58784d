/*
 * Holds one institutional content block, with its title, presentation text and image string, and a
 * Newtonsoft JSON object id set by attribute.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Institucional.Services.Model.Interface;

namespace SELLEZO.ValsaZo.Institucional.Services.Model
{
    [JsonObject("InstitucionalConteudoBase")]
    public class InstitucionalConteudoModel : IInstitucionalConteudoModel
    {
        #region [ Propriedades ]

        public string Titulo { get; set; }
        public string TextoApresentacao { get; set; }
        public string Img { get; set; }
        #endregion
    }
}
