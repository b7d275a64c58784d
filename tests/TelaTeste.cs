using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;
using Xunit;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The page tests' finger and eyes: each step is a host command on the element the screen
    /// shows, as a user types it at ./start.sh.
    /// </summary>
    public static class TelaTeste
    {
        private static readonly StringWriter _saida = new StringWriter();

        /// <summary>
        /// An alert shown while a page is busy keeps the screen busy: 3 s is enough for the stand-in.
        /// </summary>
        private static readonly ComandosHost _comandos = new ComandosHost(TextReader.Null, _saida) { Limite = TimeSpan.FromSeconds(3) };

        public static Page Principal => Xamarin.Forms.Application.Current.MainPage;

        public static Page Pagina => PaginasVisiveisHost.Topo;

        public static string NomePagina => Pagina?.GetType().Name;

        public static ElementoTelaHost Elemento(string texto)
        {
            var tela = TelaHost.Capturar();
            return tela.Elementos.FirstOrDefault(e => e.Descricao.Contains(texto)) ?? throw new Xunit.Sdk.XunitException("Sem \"" + texto + "\" na tela:\n" + tela.Texto);
        }

        /// <summary>
        /// The first element described with <paramref name="tipo"/> after the one with <paramref name="texto"/>
        /// (an entry, box or action of that row).
        /// </summary>
        public static int Apos(string texto, string tipo)
        {
            var elementos = TelaHost.Capturar().Elementos;
            return elementos.SkipWhile(e => !e.Descricao.Contains(texto)).First(e => e.Descricao.StartsWith(tipo)).Numero;
        }

        /// <summary>
        /// The texts of the list rows on screen.
        /// </summary>
        public static List<string> Linhas(TelaHost tela) => tela.Elementos.Where(e => e.Tipo == TipoElementoTelaHost.Linha).Select(e => e.Descricao.Substring(7, e.Descricao.LastIndexOf('"') - 7)).ToList();

        public static TelaHost Fazer(string comando, int numero, string resto = null) => Executar(comando + " " + numero + (resto == null ? string.Empty : " " + resto));

        /// <summary>
        /// Types a host command (as at ./start.sh) on the element whose screen text has <paramref name="alvo"/>,
        /// lets the queue run until the screen is idle, fails on an error or a refused action, and
        /// returns the screen after it.
        /// </summary>
        public static TelaHost Fazer(string comando, string alvo = null, string resto = null) => Executar(string.Join(" ", new[] { comando, alvo == null ? null : Elemento(alvo).Numero.ToString(), resto }.Where(p => p != null)));

        private static TelaHost Executar(string linha)
        {
            NaFila(() =>
            {
                _saida.GetStringBuilder().Clear();
                _comandos.Mostrar();
                _comandos.ExecutarLinha(linha);
                return Task.CompletedTask;
            });

            var saida = _saida.ToString();
            Assert.False(saida.Contains("[erro]") || saida.Contains("[recusado]"), saida);
            return _comandos.Tela;
        }
    }
}
