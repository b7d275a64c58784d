// Stand-in for the institution's web APIs and SAS sign-in: the program that starts the server stand-in
// on 127.0.0.1 (argument --port N, or VALSAZO_PORT, or 5080) and prints its address.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace Server
{
    /// <summary>
    /// Ponto de entrada do servidor stand-in quando executado como programa.
    /// </summary>
    public class Program
    {
        #region [ Constantes ]

        /// <summary>
        /// Porta usada quando nem o argumento nem a variável de ambiente a informam.
        /// </summary>
        private const int PORTA_PADRAO = 5080;

        #endregion

        #region [ Métodos ]

        public static async Task<int> Main(string[] args)
        {
            int porta;
            if (!LerPorta(args, out porta))
            {
                Console.Error.WriteLine("Uso: Server [--port N]   (ou VALSAZO_PORT=N)");
                return 2;
            }

            WebApplication app = await ServidorStandIn.IniciarAsync(porta);
            Console.WriteLine("Servidor stand-in ouvindo em " + ServidorStandIn.Endereco(app));

            await app.WaitForShutdownAsync();
            await app.DisposeAsync();
            return 0;
        }

        /// <summary>
        /// Lê a porta de --port N, depois de VALSAZO_PORT; sem nenhum dos dois usa a porta padrão.
        /// </summary>
        private static bool LerPorta(string[] args, out int porta)
        {
            porta = PORTA_PADRAO;

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port")
                {
                    return i + 1 < args.Length && int.TryParse(args[i + 1], out porta) && porta >= 0 && porta <= 65535;
                }
            }

            string variavel = Environment.GetEnvironmentVariable("VALSAZO_PORT");
            if (!string.IsNullOrEmpty(variavel))
            {
                return int.TryParse(variavel, out porta) && porta >= 0 && porta <= 65535;
            }

            return true;
        }

        #endregion
    }
}
