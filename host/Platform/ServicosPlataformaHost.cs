// Stands in for Xamarin.Forms.Platform.Android's AndroidPlatformServices (Device.PlatformServices) on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Xamarin.Forms' platform services of the host: main-thread queue, timers, named sizes, addresses
    /// opened (printed), isolated storage in a folder.
    /// </summary>
    public class ServicosPlataformaHost : IPlatformServices
    {
        #region Campos

        private readonly FilaPrincipalHost _fila;
        private readonly string _pastaDados;
        private readonly HashSet<Timer> _timers = new HashSet<Timer>();
        private readonly List<Uri> _enderecosAbertos = new List<Uri>();

        #endregion

        #region Construtor

        public ServicosPlataformaHost(FilaPrincipalHost fila, string pastaDados)
        {
            _fila = fila;
            _pastaDados = pastaDados;
        }

        #endregion

        #region Propriedades

        public bool IsInvokeRequired
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The code branches on Device.Android; the host plays an Android phone.
        /// </summary>
        public string RuntimePlatform
        {
            get
            {
                return Device.Android;
            }
        }

        public OSAppTheme RequestedTheme
        {
            get
            {
                return OSAppTheme.Light;
            }
        }

        /// <summary>
        /// Addresses handed to Device.OpenUri, in order.
        /// </summary>
        public IReadOnlyList<Uri> EnderecosAbertos
        {
            get
            {
                lock (_enderecosAbertos)
                {
                    return _enderecosAbertos.ToArray();
                }
            }
        }

        /// <summary>
        /// True once the application asked to quit (QuitApplication).
        /// </summary>
        public bool SaidaSolicitada { get; private set; }

        #endregion

        #region Métodos

        public void BeginInvokeOnMainThread(Action action)
        {
            _fila.Adicionar(action);
        }

        public Ticker CreateTicker()
        {
            return new TickerHost(_fila);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                var texto = new StringBuilder(hash.Length * 2);

                foreach (var b in hash)
                {
                    texto.Append(b.ToString("x2"));
                }

                return texto.ToString();
            }
        }

        /// <summary>
        /// Text sizes of an Android phone, in units.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        /// <summary>
        /// Reads a file address, or an http address of this machine (the server stand-in); this machine
        /// has no other network, so other addresses give no stream, as on a phone without connection.
        /// </summary>
        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            if (uri.IsFile)
            {
                return File.OpenRead(uri.LocalPath);
            }

            if (!uri.IsLoopback)
            {
                return null;
            }

            using (var cliente = new HttpClient())
            {
                var resposta = await cliente.GetAsync(uri, cancellationToken).ConfigureAwait(false);

                if (!resposta.IsSuccessStatusCode)
                {
                    return null;
                }

                var memoria = new MemoryStream();
                await resposta.Content.CopyToAsync(memoria).ConfigureAwait(false);
                memoria.Position = 0;
                return memoria;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new ArmazenamentoIsoladoHost(_pastaDados);
        }

        /// <summary>
        /// No browser or dialer here: the address is printed ("[abrir] address") and kept in EnderecosAbertos.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            lock (_enderecosAbertos)
            {
                _enderecosAbertos.Add(uri);
            }

            Console.WriteLine("[abrir] " + uri);
        }

        /// <summary>
        /// Runs the callback through the main-thread queue after each interval while it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;

            timer = new Timer(_ => _fila.Adicionar(() =>
            {
                bool continuar;

                try
                {
                    continuar = callback();
                }
                catch
                {
                    PararTimer(timer);
                    throw;
                }

                if (continuar)
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    PararTimer(timer);
                }
            }));

            lock (_timers)
            {
                _timers.Add(timer);
            }

            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication()
        {
            SaidaSolicitada = true;
        }

        /// <summary>
        /// No native views here: every element measures as empty.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(0, 0));
        }

        private void PararTimer(Timer timer)
        {
            lock (_timers)
            {
                _timers.Remove(timer);
            }

            timer.Dispose();
        }

        #endregion
    }
}
