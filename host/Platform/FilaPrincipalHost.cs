// Stands in for the Android main looper: the "main thread" of Xamarin.Forms on this machine is whoever drains this queue.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Main-thread queue. Device.BeginInvokeOnMainThread, the timers and await continuations (through
    /// <see cref="ContextoSincronizacaoHost"/>) land here; the host's loop runs them.
    /// </summary>
    public class FilaPrincipalHost
    {
        #region Campos

        private readonly Queue<Action> _acoes = new Queue<Action>();
        private readonly object _trava = new object();

        #endregion

        #region Propriedades

        /// <summary>
        /// Called on the main thread each time a run finds the queue empty (after the last action run);
        /// what it queues is run in the same run. The platform uses it as the renderers' pass after a
        /// message: pages shown, hidden, enabled.
        /// </summary>
        public Action AoEsvaziar { get; set; }

        /// <summary>
        /// Number of actions waiting to run.
        /// </summary>
        public int Pendentes
        {
            get
            {
                lock (_trava)
                {
                    return _acoes.Count;
                }
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Queues an action (from any thread).
        /// </summary>
        public void Adicionar(Action acao)
        {
            if (acao == null)
            {
                return;
            }

            lock (_trava)
            {
                _acoes.Enqueue(acao);
                Monitor.PulseAll(_trava);
            }
        }

        /// <summary>
        /// Runs the queued actions, including those they queue themselves, until the queue is empty.
        /// An exception of an action goes up to the caller; the remaining actions stay queued.
        /// </summary>
        /// <returns>Number of actions run.</returns>
        public int ExecutarPendentes()
        {
            var executadas = 0;
            var avisada = false;

            while (true)
            {
                Action acao = null;

                lock (_trava)
                {
                    if (_acoes.Count > 0)
                    {
                        acao = _acoes.Dequeue();
                    }
                }

                if (acao == null)
                {
                    var aoEsvaziar = AoEsvaziar;

                    if (avisada || aoEsvaziar == null)
                    {
                        return executadas;
                    }

                    avisada = true;
                    aoEsvaziar();
                    continue;
                }

                avisada = false;
                executadas++;
                acao();
            }
        }

        /// <summary>
        /// Runs the queue until nothing new arrives for <paramref name="silencio"/> (for example the
        /// answer of an HTTP call still on its way), or until <paramref name="limite"/> has passed.
        /// </summary>
        /// <returns>Number of actions run.</returns>
        public int ExecutarAteOcioso(TimeSpan silencio, TimeSpan limite)
        {
            var relogio = Stopwatch.StartNew();
            var executadas = 0;

            while (true)
            {
                executadas += ExecutarPendentes();

                var restante = limite - relogio.Elapsed;

                if (restante <= TimeSpan.Zero || !AguardarAcao(restante < silencio ? restante : silencio))
                {
                    return executadas;
                }
            }
        }

        /// <summary>
        /// Waits until the queue holds an action.
        /// </summary>
        /// <returns>true when an action is queued at the end of the wait.</returns>
        public bool AguardarAcao(TimeSpan espera)
        {
            var relogio = Stopwatch.StartNew();

            lock (_trava)
            {
                while (_acoes.Count == 0)
                {
                    var restante = espera - relogio.Elapsed;

                    if (restante <= TimeSpan.Zero)
                    {
                        return false;
                    }

                    Monitor.Wait(_trava, restante);
                }

                return true;
            }
        }

        #endregion
    }
}
