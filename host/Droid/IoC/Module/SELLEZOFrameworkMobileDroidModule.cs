// Stands in for the Android platform module SELLEZOFrameworkMobileDroidModule (framework's Droid1 assembly, named by part 020's MainActivity): this machine's services.
using System;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using SELLEZO.SGAProfessor.Droid.SqlLite;
using SELLEZO.SGAProfessor.Droid1.GoogleAnalytics;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.Droid1.IoC.Module
{
    /// <summary>
    /// Módulo da plataforma: conectividade, configurações, dados do aparelho, SQLite e analytics,
    /// no container (singleton) e, para o que o código pede ao DependencyService, também nele.
    /// Precisa de PlataformaHost.Init() antes (pasta de dados).
    /// </summary>
    public class SELLEZOFrameworkMobileDroidModule : ISMCContainerModule
    {
        #region Campos

        // Um aparelho por processo: configurar de novo (um novo App) reaproveita as mesmas instâncias,
        // e o container e o DependencyService continuam a entregar o mesmo objeto.
        private static readonly object _trava = new object();
        private static ConfiguracoesHost _configuracoes;
        private static SQLiteDroid _sqlite;
        private static SELLEZOGoogleAnalytics _analytics;

        #endregion

        #region Métodos

        /// <summary>
        /// O módulo que MainActivity entrega ao App.
        /// </summary>
        public static ISMCContainerModule Create()
        {
            return new SELLEZOFrameworkMobileDroidModule();
        }

        public void Configure(ISMCIocContainer container)
        {
            if (!PlataformaHost.Iniciada)
            {
                throw new InvalidOperationException("PlataformaHost.Init() deve ser chamado antes de configurar o módulo da plataforma.");
            }

            lock (_trava)
            {
                _configuracoes = _configuracoes ?? new ConfiguracoesHost(PlataformaHost.PastaDados);
                _sqlite = _sqlite ?? new SQLiteDroid(PlataformaHost.PastaDados);
                _analytics = _analytics ?? new SELLEZOGoogleAnalytics();
            }

            container.Register<ISMCConnectivity, ConectividadeHost>(Lifestyle.Singleton);
            container.Register<ISMCDeviceInfo, DispositivoHost>(Lifestyle.Singleton);
            container.Register<ISMCSettings>(() => _configuracoes, Lifestyle.Singleton);
            container.Register<ISMCSQLite>(() => _sqlite, Lifestyle.Singleton);
            container.Register<ISMCGoogleAnalytics>(() => _analytics, Lifestyle.Singleton);

            DependencyService.RegisterSingleton<ISMCSQLite>(_sqlite);
            DependencyService.RegisterSingleton<ISMCGoogleAnalytics>(_analytics);
        }

        #endregion
    }
}
