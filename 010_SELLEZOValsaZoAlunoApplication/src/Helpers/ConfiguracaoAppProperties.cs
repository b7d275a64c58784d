/*
 * Keeps the app's configuration as a JSON string in persistent settings under a single key, and
 * returns it as a deserialized ConfiguracaoApp. Init fetches the JSON from IUrlAplicativoService
 * and stores it. The Configuracao property reads and deserializes the stored string each time it
 * is accessed. RecuperarItemConfiguracao searches the items by type, calls Init when that type is
 * absent, and then searches again.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using System.Linq;
using System.Threading.Tasks;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public static class ConfiguracaoAppProperties
    {
        #region AppSettings keys específicas para as Configurações

        /// <summary>
        /// Single settings key shared by the write in SalvarConfiguracao and the read in
        /// RecuperarConfiguracao.
        /// </summary>
        private const string configuracaoJsonKey = "configuracao_json_key";
        private static readonly string configuracaoJsonDefault = string.Empty;

        #endregion AppSettings keys específicas para as Configurações

        #region Classes globais de acesso a propriedades

        /// <summary>
        /// Nothing is cached: each read goes through RecuperarConfiguracao, so it deserializes the
        /// stored JSON again and yields null when nothing has been saved.
        /// </summary>
        public static ConfiguracaoApp Configuracao
        {
            get
            {
                return RecuperarConfiguracao();
            }
        }

        /// <summary>
        /// The settings store is resolved from the IoC container on every access rather than held
        /// in a field.
        /// </summary>
        private static ISMCSettings AppSettings
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<ISMCSettings>();
            }
        }

        #endregion Classes globais de acesso a propriedades

        #region Manipulação das configurações

        /// <summary>
        /// Salvar configuracoes
        /// </summary>
        /// <param name="configuracaoJson">Configuração em formato JSON</param>
        private static void SalvarConfiguracao(string configuracaoJson)
        {
            AppSettings.AddOrUpdateValue<string>(configuracaoJsonKey, configuracaoJson);
        }

        /// <summary>
        /// Recupera as configurações do serviço e as salva
        /// </summary>
        /// <returns></returns>
        public async static Task Init()
        {
            var urlAplicativoService = SELLEZOIocContainer.Current.Create<IUrlAplicativoService>();

            // Passes an empty string to the service, and the JSON string it returns replaces the
            // stored value.
            SalvarConfiguracao(await urlAplicativoService.RecuperaConfiguracaoApp(string.Empty));
        }

        private static ConfiguracaoApp RecuperarConfiguracao()
        {
            var configuracao = AppSettings.GetValueOrDefault<string>(configuracaoJsonKey, configuracaoJsonDefault);

            // An empty or missing stored value yields null instead of being deserialized.
            if (string.IsNullOrEmpty(configuracao))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<ConfiguracaoApp>(configuracao);
        }

        public static ItemConfiguracao RecuperarItemConfiguracao(TypeConfiguracao Type)
        {
            ItemConfiguracao Configuracaoes;

            try
            {
                // When no configuration is stored, Configuracao is null and this line throws,
                // which the catch turns into an empty ItemConfiguracao.
                Configuracaoes = Configuracao.Item.FirstOrDefault(p => p.Type == Type);
                if (Configuracaoes == null)
                {
                    Init();
                    // Looks the type up again after Init, and if it is still absent a new empty
                    // ItemConfiguracao is used instead of null.
                    Configuracaoes = Configuracao.Item.FirstOrDefault(p => p.Type == Type) == null ? 
                        new ItemConfiguracao() 
                        : 
                        Configuracao.Item.FirstOrDefault(p => p.Type == Type);
                }

                return Configuracaoes;
            }
            catch
            {
                // Any exception during the lookup ends here, so this method never returns null.
                return Configuracaoes = new ItemConfiguracao();
            }
           

        }

        #endregion Manipulação das configurações
    }
}
