// Stands in for Xamarin.Forms.Platform.Android's Forms.Init and LoadApplication: sets Xamarin.Forms' platform on this machine.
using System;
using System.IO;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Entry of the host's Xamarin.Forms platform: Init() in place of Forms.Init, CarregarAplicacao in
    /// place of LoadApplication, and the main-thread queue the host's loop runs.
    /// </summary>
    public static class PlataformaHost
    {
        #region Constantes

        /// <summary>
        /// Environment variable with the folder for settings, SQLite and isolated storage.
        /// </summary>
        public const string VariavelPastaDados = "VALSAZO_DATA";

        #endregion

        #region Campos

        private static readonly object _trava = new object();

        #endregion

        #region Propriedades

        public static bool Iniciada { get; private set; }

        public static FilaPrincipalHost Fila { get; private set; }

        public static ServicosPlataformaHost Servicos { get; private set; }

        /// <summary>
        /// Folder of the data kept on this "phone": VALSAZO_DATA, else "data" under the current folder
        /// (created when first used).
        /// </summary>
        public static string PastaDados { get; private set; }

        /// <summary>
        /// Screen size in units (what MainActivity gives App.ScreenSize).
        /// </summary>
        public static Size TamanhoTela
        {
            get
            {
                return new Size(InformacaoDispositivoHost.Largura, InformacaoDispositivoHost.Altura);
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Sets Xamarin.Forms' platform services, device info and idiom, the DependencyService entries
        /// Xamarin.Forms asks for, the dialog holder and the page follower (PaginasVisiveisHost, run when
        /// the queue empties), and makes the calling thread the main thread (its SynchronizationContext
        /// posts into the queue). Later calls only do the last part.
        /// </summary>
        public static void Init()
        {
            lock (_trava)
            {
                if (!Iniciada)
                {
                    var pasta = Environment.GetEnvironmentVariable(VariavelPastaDados);
                    PastaDados = Path.GetFullPath(string.IsNullOrWhiteSpace(pasta) ? Path.Combine(Directory.GetCurrentDirectory(), "data") : pasta);

                    Fila = new FilaPrincipalHost();
                    Fila.AoEsvaziar = PaginasVisiveisHost.Atualizar;
                    Servicos = new ServicosPlataformaHost(Fila, PastaDados);

                    Device.PlatformServices = Servicos;
                    Device.Info = new InformacaoDispositivoHost();
                    Device.SetIdiom(TargetIdiom.Phone);
                    Device.SetFlowDirection(FlowDirection.LeftToRight);

                    DependencyService.Register<ISystemResourcesProvider, RecursosSistemaHost>();
                    DependencyService.Register<IDeserializer, DeserializadorHost>();

                    AlertasHost.Iniciar();

                    Iniciada = true;
                }

                SynchronizationContext.SetSynchronizationContext(new ContextoSincronizacaoHost(Fila));
            }
        }

        /// <summary>
        /// What LoadApplication and the activity's start do on Android: starts the application's
        /// lifecycle (OnStart) and runs the queue, which shows its MainPage (Appearing).
        /// </summary>
        public static void CarregarAplicacao(Xamarin.Forms.Application aplicacao)
        {
            aplicacao.PropertyChanged += AoMudarAplicacao;
            aplicacao.SendStart();
            Fila.ExecutarPendentes();
        }

        /// <summary>
        /// A new MainPage gets a new platform, as on Android (SetMainPage: a fresh navigation model),
        /// so the modals over the page it replaces go with it.
        /// </summary>
        private static void AoMudarAplicacao(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var pagina = (sender as Xamarin.Forms.Application)?.MainPage;

            while (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage) && pagina != null && pagina.Navigation.ModalStack.Count > 0)
            {
                pagina.Navigation.PopModalAsync(false);
            }
        }

        /// <summary>
        /// Runs the main-thread queue until it is empty.
        /// </summary>
        public static int ExecutarPendentes()
        {
            return Fila.ExecutarPendentes();
        }

        /// <summary>
        /// Runs the main-thread queue until nothing new arrives for <paramref name="silencio"/>, at most
        /// <paramref name="limite"/>.
        /// </summary>
        public static int ExecutarAteOcioso(TimeSpan silencio, TimeSpan limite)
        {
            return Fila.ExecutarAteOcioso(silencio, limite);
        }

        #endregion
    }
}
