// Stands in for the user at the phone: reads typed commands (one a line; a command file piped in runs a whole
// visit), acts on the screen (AcoesHost), lets the main-thread queue run and writes the screen again (TelaHost).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Mobile.Droid1;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// O laço de comandos do host. Cada comando é ecoado ("&gt; comando"), executado, a fila principal
    /// roda até ficar ociosa (<see cref="Esperar"/>, no máximo <see cref="Limite"/>) e a tela é escrita
    /// de novo. Linhas vazias e as que começam com # são ignoradas. Os números são os da última tela.
    /// </summary>
    public class ComandosHost
    {
        #region Constantes

        /// <summary>
        /// Os comandos, como "ajuda" os mostra.
        /// </summary>
        public const string Ajuda =
            "comandos: mostrar | tocar <n> | digitar <n> <texto> | linha <n> | aba <n> | escolher <n> <opção|dd/mm/aaaa|hh:mm> |\n" +
            "          alternar <n> | atualizar <n> | responder <botão> | voltar | esperar [segundos] | offline | online |\n" +
            "          push <json com as chaves de dados> | sair";

        #endregion

        #region Campos

        private readonly TextReader _entrada;
        private readonly TextWriter _saida;

        #endregion

        #region Construtor

        public ComandosHost(TextReader entrada, TextWriter saida)
        {
            _entrada = entrada;
            _saida = saida;
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Tempo sem trabalho novo na fila que encerra a espera depois de um comando.
        /// </summary>
        public TimeSpan Silencio { get; set; } = TimeSpan.FromMilliseconds(300);

        /// <summary>
        /// Espera máxima da fila depois de um comando.
        /// </summary>
        public TimeSpan Limite { get; set; } = TimeSpan.FromSeconds(15);

        /// <summary>
        /// A última tela escrita (os números dos comandos são os dela).
        /// </summary>
        public TelaHost Tela { get; private set; }

        #endregion

        #region Métodos

        /// <summary>
        /// Espera a fila, escreve a tela e executa os comandos da entrada até "sair", o fim da entrada
        /// ou o pedido de saída do aplicativo.
        /// </summary>
        /// <returns>Código de saída do programa (0).</returns>
        public int Executar()
        {
            Esperar(TimeSpan.Zero);
            Mostrar();

            string linha;

            while ((linha = _entrada.ReadLine()) != null)
            {
                if (!ExecutarLinha(linha) || PlataformaHost.Servicos.SaidaSolicitada)
                {
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Executa uma linha de comando (ecoada), espera a fila e escreve a tela.
        /// </summary>
        /// <returns>false para "sair".</returns>
        public bool ExecutarLinha(string linha)
        {
            linha = (linha ?? string.Empty).Trim();

            if (linha.Length == 0)
            {
                return true;
            }

            _saida.WriteLine("> " + linha);

            if (linha.StartsWith("#", StringComparison.Ordinal))
            {
                return true;
            }

            var espaco = linha.IndexOf(' ');
            var comando = (espaco < 0 ? linha : linha.Substring(0, espaco)).ToLowerInvariant();
            var argumentos = espaco < 0 ? string.Empty : linha.Substring(espaco + 1).Trim();

            if (comando == "sair")
            {
                return false;
            }

            var espera = TimeSpan.Zero;

            try
            {
                espera = Executar(comando, argumentos);
            }
            catch (AcaoRecusadaHost ex)
            {
                _saida.WriteLine("[recusado] " + ex.Message);
            }
            catch (Exception ex)
            {
                EscreverErro(ex);
            }

            Esperar(espera);
            Mostrar();
            return true;
        }

        /// <summary>
        /// Escreve a tela como está agora e a guarda em <see cref="Tela"/>.
        /// </summary>
        public TelaHost Mostrar()
        {
            Tela = TelaHost.Capturar();
            _saida.Write(Tela.Texto);
            return Tela;
        }

        /// <summary>
        /// Roda a fila principal durante <paramref name="minimo"/> e depois até ficar ociosa: sem ação nova
        /// por <see cref="Silencio"/> e sem trabalho em andamento na tela (TelaHost.Ocupada). Uma exceção
        /// de uma ação da fila (no aparelho, o aplicativo cairia) é escrita e a fila continua.
        /// </summary>
        public void Esperar(TimeSpan minimo)
        {
            var relogio = Stopwatch.StartNew();

            while (true)
            {
                try
                {
                    while (relogio.Elapsed < minimo)
                    {
                        PlataformaHost.Fila.AguardarAcao(minimo - relogio.Elapsed);
                        PlataformaHost.ExecutarPendentes();
                    }

                    while (true)
                    {
                        var restante = minimo + Limite - relogio.Elapsed;
                        PlataformaHost.ExecutarAteOcioso(Silencio, restante > TimeSpan.Zero ? restante : TimeSpan.Zero);

                        if (!TelaHost.Ocupada())
                        {
                            return;
                        }

                        if (relogio.Elapsed >= minimo + Limite)
                        {
                            _saida.WriteLine("(a tela continua ocupada depois de " + Limite.TotalSeconds.ToString(CultureInfo.InvariantCulture) + " s)");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    EscreverErro(ex);

                    if (relogio.Elapsed >= minimo + Limite)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Executa o comando; devolve quanto tempo a fila deve rodar no mínimo depois dele.
        /// </summary>
        private TimeSpan Executar(string comando, string argumentos)
        {
            if (AlertasHost.Atual != null && Array.IndexOf(new[] { "tocar", "digitar", "linha", "aba", "escolher", "alternar", "atualizar" }, comando) >= 0)
            {
                throw new AcaoRecusadaHost("Há um alerta aberto: responda-o (responder <botão>) ou feche-o (voltar).");
            }

            string resto;

            switch (comando)
            {
                case "mostrar":
                    break;
                case "tocar":
                    AcoesHost.Tocar(Elemento(argumentos, out resto));
                    break;
                case "digitar":
                    AcoesHost.Digitar(Elemento(argumentos, out resto), resto);
                    break;
                case "linha":
                    AcoesHost.EscolherLinha(Elemento(argumentos, out resto));
                    break;
                case "aba":
                    AcoesHost.EscolherAba(Elemento(argumentos, out resto));
                    break;
                case "escolher":
                    AcoesHost.Escolher(Elemento(argumentos, out resto), resto);
                    break;
                case "alternar":
                    AcoesHost.Alternar(Elemento(argumentos, out resto));
                    break;
                case "atualizar":
                    AcoesHost.Atualizar(Elemento(argumentos, out resto));
                    break;
                case "responder":
                    Responder(argumentos);
                    break;
                case "voltar":
                    if (!AcoesHost.Voltar())
                    {
                        _saida.WriteLine("(nada a voltar: no aparelho, o aplicativo sairia da tela)");
                    }

                    break;
                case "esperar":
                    return Segundos(argumentos);
                case "offline":
                    ConectividadeHost.Conectado = false;
                    break;
                case "online":
                    ConectividadeHost.Conectado = true;
                    break;
                case "push":
                    Push(argumentos);
                    break;
                default:
                    _saida.WriteLine("[?] comando desconhecido: " + comando);
                    _saida.WriteLine(Ajuda);
                    break;
            }

            return TimeSpan.Zero;
        }

        /// <summary>
        /// O elemento cujo número abre os argumentos; <paramref name="resto"/> recebe o que vem depois.
        /// </summary>
        private ElementoTelaHost Elemento(string argumentos, out string resto)
        {
            var espaco = argumentos.IndexOf(' ');
            var numero = espaco < 0 ? argumentos : argumentos.Substring(0, espaco);
            resto = espaco < 0 ? string.Empty : argumentos.Substring(espaco + 1);

            int n;

            if (!int.TryParse(numero, NumberStyles.None, CultureInfo.InvariantCulture, out n))
            {
                throw new AcaoRecusadaHost("Falta o número do elemento ([n] da tela).");
            }

            var elemento = Tela == null ? null : Tela.Elemento(n);

            if (elemento == null)
            {
                throw new AcaoRecusadaHost("Não há o elemento [" + n + "] na tela.");
            }

            return elemento;
        }

        /// <summary>
        /// Toca o botão do alerta aberto pelo texto; se nenhum tem esse texto, pela posição (a partir de 1).
        /// </summary>
        private static void Responder(string botao)
        {
            var alerta = AlertasHost.Atual;

            if (alerta == null)
            {
                throw new AcaoRecusadaHost("Não há alerta aberto.");
            }

            if (alerta.Botoes.Any(b => string.Equals(b, botao, StringComparison.OrdinalIgnoreCase)))
            {
                alerta.Responder(botao);
                return;
            }

            int posicao;

            if (!int.TryParse(botao, NumberStyles.None, CultureInfo.InvariantCulture, out posicao) || posicao < 1 || posicao > alerta.Botoes.Count)
            {
                throw new AcaoRecusadaHost("O alerta não tem o botão \"" + botao + "\" (botões: " + string.Join(", ", alerta.Botoes) + ").");
            }

            alerta.Responder(posicao - 1);
        }

        private static TimeSpan Segundos(string argumentos)
        {
            if (argumentos.Length == 0)
            {
                return TimeSpan.Zero;
            }

            double segundos;

            if (!double.TryParse(argumentos.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out segundos) || segundos < 0)
            {
                throw new AcaoRecusadaHost("Segundos inválidos: \"" + argumentos + "\".");
            }

            return TimeSpan.FromSeconds(segundos);
        }

        /// <summary>
        /// Entrega uma notificação com as chaves de dados do JSON (appType, tabCurrentPage, dictionary,
        /// message, login, badge) e a abre, como o toque na notificação.
        /// </summary>
        private void Push(string json)
        {
            JObject objeto;

            try
            {
                objeto = JObject.Parse(json);
            }
            catch (Exception ex)
            {
                throw new AcaoRecusadaHost("JSON inválido: " + ex.Message);
            }

            var dados = new Dictionary<string, string>();

            foreach (var propriedade in objeto.Properties())
            {
                dados[propriedade.Name] = propriedade.Value.Type == JTokenType.String ? (string)propriedade.Value : propriedade.Value.ToString(Newtonsoft.Json.Formatting.None);
            }

            _saida.WriteLine(MensageriaHost.Entregar(dados));
        }

        private void EscreverErro(Exception ex)
        {
            var erro = ex.GetBaseException();
            var pilha = (erro.StackTrace ?? string.Empty).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).Take(4);

            _saida.WriteLine("[erro] " + erro.GetType().Name + ": " + erro.Message);

            foreach (var linha in pilha)
            {
                _saida.WriteLine("       " + linha);
            }
        }

        #endregion
    }
}
