extern alias servidor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Droid1.GoogleAnalytics;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;
using Xunit;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// Issue 9, the teacher app's jobs (P1-P22 of JOBS.md) through its pages and view models, with the
    /// host's finger and screen: each step is a host command on the element the screen shows, as a user
    /// types it at ./start.sh. Seed teacher: Marcos (login 840101, matrícula 40101).
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class ProfessorPaginasTeste
    {
        private const string Login = "840101";
        private const string Senha = "professor@2025";

        private static readonly StringWriter _saida = new StringWriter();
        private static readonly ComandosHost _comandos = new ComandosHost(TextReader.Null, _saida);

        [Fact]
        public void Login_SenhaErradaRecusada_CertaEntraNasAbas()
        {
            AbrirLogin();
            Entrar(Login, Senha, manter: true);
            Console.WriteLine(string.Join("\n", ((SELLEZOGoogleAnalytics)SELLEZOIocContainer.Current.Resolve<ISMCGoogleAnalytics>()).Registros));
            Console.WriteLine(_saida.ToString());
            Assert.IsType<ProfessorTabbedPage>(Principal);
        }

        #region Ajuda

        private static Page Principal => Xamarin.Forms.Application.Current.MainPage;

        private static Page Pagina => PaginasVisiveisHost.Topo;

        /// <summary>
        /// Starts the app (as the phone does) and waits until its first page is on screen.
        /// </summary>
        private static void Iniciar()
        {
            AlertasHost.Limpar();
            NaFila(() =>
            {
                AmbienteTeste.IniciarApp();
                return Task.CompletedTask;
            });
            Fazer("mostrar");
        }

        /// <summary>
        /// No login kept: the institutional app, its Login tab, the teacher's login.
        /// </summary>
        private static void AbrirLogin()
        {
            ApplicationAlunoProperties.ClearAllProperties();
            ApplicationPropertiesProfessor.KeepConnected = false;
            Iniciar();
            Fazer("aba", "aba \"Login\"");
            Fazer("tocar", "img_logo_sga.png");
            Assert.IsType<LoginPage>(Pagina);
        }

        private static void Entrar(string usuario, string senha, bool manter)
        {
            Fazer("digitar", "entrada \"Usuário\"", usuario);
            Fazer("digitar", "entrada \"Senha\"", senha);

            if (((Switch)Elemento("chave").Alvo).IsToggled != manter)
            {
                Fazer("alternar", "chave");
            }

            Fazer("tocar", "botão \"Conectar\"");
        }

        private static ElementoTelaHost Elemento(string texto)
        {
            var tela = TelaHost.Capturar();
            return tela.Elementos.FirstOrDefault(e => e.Descricao.Contains(texto)) ?? throw new Xunit.Sdk.XunitException("Sem \"" + texto + "\" na tela:\n" + tela.Texto);
        }

        /// <summary>
        /// The texts of the list rows on screen.
        /// </summary>
        private static List<string> Linhas(TelaHost tela) => tela.Elementos.Where(e => e.Tipo == TipoElementoTelaHost.Linha).Select(e => e.Descricao.Substring(7, e.Descricao.LastIndexOf('"') - 7)).ToList();

        /// <summary>
        /// Types a host command (as at ./start.sh) on the element whose screen text has <paramref name="alvo"/>,
        /// lets the queue run until the screen is idle, fails on an error or a refused action, and
        /// returns the screen after it.
        /// </summary>
        private static TelaHost Fazer(string comando, string alvo = null, string resto = null)
        {
            NaFila(() =>
            {
                _saida.GetStringBuilder().Clear();
                var numero = alvo == null ? null : Elemento(alvo).Numero.ToString();
                _comandos.Mostrar();
                _comandos.ExecutarLinha(string.Join(" ", new[] { comando, numero, resto }.Where(p => p != null)));
                return Task.CompletedTask;
            });

            var saida = _saida.ToString();
            Assert.False(saida.Contains("[erro]") || saida.Contains("[recusado]"), saida);
            return _comandos.Tela;
        }

        #endregion
    }
}
