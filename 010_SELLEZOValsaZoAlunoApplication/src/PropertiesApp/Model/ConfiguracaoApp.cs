using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model
{
    /// <summary>
    /// Configuração remota do aplicativo (toggleFeature/RecuperarConfiguracaoApp), guardada como JSON
    /// nas configurações do dispositivo.
    /// </summary>
    public class ConfiguracaoApp
    {
        /// <summary>
        /// Itens de configuração (links, textos e visibilidade das opções do menu).
        /// </summary>
        public List<ItemConfiguracao> Item { get; set; }
    }
}
