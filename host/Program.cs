using System;
using Xamarin.Forms;
#if APP
using SELLEZO.Framework.Mobile.Droid1.IoC.Module;
using SELLEZO.ValsaZo.Application;
#endif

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

            // Com a parte 012 no build, o Host.csproj liga ComApp (constante APP): o aplicativo é o App.
#if APP
            App.ScreenSize = PlataformaHost.TamanhoTela;
            var aplicacao = new App(SELLEZOFrameworkMobileDroidModule.Create());
            MensageriaHost.AoReceberNotificacao = NotificacaoPushApp.Receber;
#else
            var aplicacao = new Xamarin.Forms.Application
            {
                MainPage = new NavigationPage(new ContentPage { Title = "ValsaZo", Content = new Label { Text = "O App (parte 012) ainda não está no build." } })
            };
#endif

            PlataformaHost.CarregarAplicacao(aplicacao);

            return new ComandosHost(Console.In, Console.Out).Executar();
        }
    }
}
