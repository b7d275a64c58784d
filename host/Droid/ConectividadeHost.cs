// Stands in for the Android connectivity service of the platform module (ISMCConnectivity): this machine is online unless told otherwise.
using System;
using SELLEZO.Framework.Mobile.Core;

namespace SELLEZO.Framework.Mobile.Droid1
{
    /// <summary>
    /// Estado da conexão do "aparelho": conectado, a não ser que VALSAZO_OFFLINE ("1" ou "true") ou
    /// a chave <see cref="Conectado"/> digam o contrário.
    /// </summary>
    public class ConectividadeHost : ISMCConnectivity
    {
        #region Constantes

        /// <summary>
        /// Variável de ambiente que inicia o programa sem conexão.
        /// </summary>
        public const string VariavelDesconectado = "VALSAZO_OFFLINE";

        #endregion

        #region Propriedades

        /// <summary>
        /// Chave do modo avião: vale para todas as instâncias; os testes e os comandos do host a trocam.
        /// </summary>
        public static bool Conectado { get; set; } = !Desligado(Environment.GetEnvironmentVariable(VariavelDesconectado));

        public bool IsConnected
        {
            get
            {
                return Conectado;
            }
        }

        #endregion

        #region Métodos

        private static bool Desligado(string valor)
        {
            return valor == "1" || string.Equals(valor, "true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
