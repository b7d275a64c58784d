// Stands in for the Android platform's dialog manager: takes the alerts pages send through MessagingCenter and keeps them until answered.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Dialogs waiting for an answer (Page.DisplayAlert, DisplayActionSheet, DisplayPromptAsync), in the
    /// order they were opened; the last one is on top.
    /// </summary>
    public static class AlertasHost
    {
        #region Campos

        private static readonly List<AlertaHost> _pendentes = new List<AlertaHost>();

        /// <summary>
        /// MessagingCenter keeps its subscribers weakly: this object keeps the subscriptions alive.
        /// </summary>
        private static readonly object _assinante = new object();

        private static bool _iniciado;

        #endregion

        #region Propriedades

        public static IReadOnlyList<AlertaHost> Pendentes
        {
            get
            {
                lock (_pendentes)
                {
                    return _pendentes.ToArray();
                }
            }
        }

        /// <summary>
        /// The dialog on top (the last opened still waiting), or null.
        /// </summary>
        public static AlertaHost Atual
        {
            get
            {
                lock (_pendentes)
                {
                    return _pendentes.LastOrDefault();
                }
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Subscribes to the dialog messages of Xamarin.Forms' pages (once).
        /// </summary>
        public static void Iniciar()
        {
            if (_iniciado)
            {
                return;
            }

            _iniciado = true;

            MessagingCenter.Subscribe<Page, AlertArguments>(_assinante, Page.AlertSignalName, (pagina, argumentos) => Adicionar(new AlertaHost(pagina, argumentos)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(_assinante, Page.ActionSheetSignalName, (pagina, argumentos) => Adicionar(new AlertaHost(pagina, argumentos)));
            MessagingCenter.Subscribe<Page, PromptArguments>(_assinante, Page.PromptSignalName, (pagina, argumentos) => Adicionar(new AlertaHost(pagina, argumentos)));
        }

        /// <summary>
        /// Taps a button of the dialog on top (see AlertaHost.Responder).
        /// </summary>
        public static void Responder(string botao)
        {
            var atual = Atual;

            if (atual == null)
            {
                throw new System.InvalidOperationException("Não há alerta aberto.");
            }

            atual.Responder(botao);
        }

        /// <summary>
        /// Forgets every waiting dialog without answering it (a new start of the program).
        /// </summary>
        public static void Limpar()
        {
            lock (_pendentes)
            {
                _pendentes.Clear();
            }
        }

        internal static void Remover(AlertaHost alerta)
        {
            lock (_pendentes)
            {
                _pendentes.Remove(alerta);
            }
        }

        private static void Adicionar(AlertaHost alerta)
        {
            lock (_pendentes)
            {
                _pendentes.Add(alerta);
            }
        }

        #endregion
    }
}
