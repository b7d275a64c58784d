using System;
using Xamarin.Forms;
using SELLEZO.Framework.Mobile.Droid1.IoC.Module;
using SELLEZO.ValsaZo.Application;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// O "aparelho": a plataforma do Xamarin.Forms, os passos de MainActivity, o aplicativo e o usuário
    /// (comandos lidos da entrada; veja ComandosHost.Ajuda).
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            PlataformaHost.Init();
            AtividadePrincipalHost.Preparar();

            App.ScreenSize = PlataformaHost.TamanhoTela;
            var aplicacao = new App(SELLEZOFrameworkMobileDroidModule.Create());
            MensageriaHost.AoReceberNotificacao = NotificacaoPushApp.Receber;

            PlataformaHost.CarregarAplicacao(aplicacao);

            return new ComandosHost(Console.In, Console.Out).Executar();
        }
    }
}
