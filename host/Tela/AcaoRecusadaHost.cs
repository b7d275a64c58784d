// Part of the host's finger (see AcoesHost): an action the screen does not allow (no such element, disabled,
// wrong kind), told apart from the exceptions of the app's own code.
using System;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Ação recusada antes de chegar ao aplicativo; a mensagem diz por quê.
    /// </summary>
    public class AcaoRecusadaHost : Exception
    {
        #region Construtor

        public AcaoRecusadaHost(string mensagem) : base(mensagem)
        {
        }

        #endregion
    }
}
