// Stands in for one dialog the Android platform shows (AlertDialog) for Page.DisplayAlert / DisplayActionSheet / DisplayPromptAsync.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// A dialog waiting for the user's answer: its texts, its buttons, and the task of the page that waits.
    /// </summary>
    public class AlertaHost
    {
        #region Campos

        private readonly Action<string> _responder;

        #endregion

        #region Construtores

        public AlertaHost(Page pagina, AlertArguments argumentos)
        {
            Tipo = TipoAlertaHost.Alerta;
            Pagina = pagina;
            Titulo = argumentos.Title;
            Mensagem = argumentos.Message;
            Aceitar = argumentos.Accept;
            Cancelar = argumentos.Cancel;
            Botoes = new[] { argumentos.Accept, argumentos.Cancel }.Where(b => !string.IsNullOrEmpty(b)).ToArray();
            _responder = botao => argumentos.SetResult(botao != null && botao == argumentos.Accept);
        }

        public AlertaHost(Page pagina, ActionSheetArguments argumentos)
        {
            Tipo = TipoAlertaHost.Opcoes;
            Pagina = pagina;
            Titulo = argumentos.Title;
            Cancelar = argumentos.Cancel;
            Destruir = argumentos.Destruction;

            var botoes = new List<string>();

            if (!string.IsNullOrEmpty(argumentos.Destruction))
            {
                botoes.Add(argumentos.Destruction);
            }

            botoes.AddRange((argumentos.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null));

            if (!string.IsNullOrEmpty(argumentos.Cancel))
            {
                botoes.Add(argumentos.Cancel);
            }

            Botoes = botoes;
            _responder = argumentos.SetResult;
        }

        public AlertaHost(Page pagina, PromptArguments argumentos)
        {
            Tipo = TipoAlertaHost.Texto;
            Pagina = pagina;
            Titulo = argumentos.Title;
            Mensagem = argumentos.Message;
            Aceitar = argumentos.Accept;
            Cancelar = argumentos.Cancel;
            Placeholder = argumentos.Placeholder;
            Texto = argumentos.InitialValue ?? string.Empty;
            Botoes = new[] { argumentos.Accept, argumentos.Cancel }.Where(b => !string.IsNullOrEmpty(b)).ToArray();
            _responder = botao => argumentos.SetResult(botao != null && botao == argumentos.Accept ? Texto : null);
        }

        #endregion

        #region Propriedades

        public TipoAlertaHost Tipo { get; }

        /// <summary>
        /// Page that asked for the dialog.
        /// </summary>
        public Page Pagina { get; }

        public string Titulo { get; }

        public string Mensagem { get; }

        /// <summary>
        /// Accept button (Alerta, Texto); null when the alert has only a cancel button.
        /// </summary>
        public string Aceitar { get; }

        public string Cancelar { get; }

        /// <summary>
        /// Destructive button of an action sheet, if any.
        /// </summary>
        public string Destruir { get; }

        /// <summary>
        /// Buttons in the order shown: accept then cancel; for an action sheet destruction, options, cancel.
        /// </summary>
        public IReadOnlyList<string> Botoes { get; }

        /// <summary>
        /// Placeholder of the text entry (Texto).
        /// </summary>
        public string Placeholder { get; }

        /// <summary>
        /// Text typed in the entry (Texto); starts with the page's initial value.
        /// </summary>
        public string Texto { get; set; }

        public bool Respondido { get; private set; }

        #endregion

        #region Métodos

        /// <summary>
        /// Taps a button by its text (exact, then ignoring case). A text that is no button of the dialog
        /// is refused with an ArgumentException.
        /// </summary>
        public void Responder(string botao)
        {
            var escolhido = Botoes.FirstOrDefault(b => b == botao)
                ?? Botoes.FirstOrDefault(b => string.Equals(b, botao, StringComparison.OrdinalIgnoreCase));

            if (escolhido == null)
            {
                throw new ArgumentException("O alerta não tem o botão \"" + botao + "\".", nameof(botao));
            }

            Concluir(escolhido);
        }

        /// <summary>
        /// Taps a button by its position in Botoes (from 0).
        /// </summary>
        public void Responder(int indice)
        {
            if (indice < 0 || indice >= Botoes.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(indice));
            }

            Concluir(Botoes[indice]);
        }

        /// <summary>
        /// Types the text and taps the accept button (Texto).
        /// </summary>
        public void ResponderTexto(string texto)
        {
            if (Tipo != TipoAlertaHost.Texto)
            {
                throw new InvalidOperationException("O alerta não tem campo de texto.");
            }

            Texto = texto;
            Concluir(Aceitar);
        }

        /// <summary>
        /// Closes the dialog without a button, as the back key does: alert false, action sheet and text null.
        /// </summary>
        public void Fechar()
        {
            Concluir(null);
        }

        private void Concluir(string botao)
        {
            if (Respondido)
            {
                throw new InvalidOperationException("O alerta já foi respondido.");
            }

            Respondido = true;
            AlertasHost.Remover(this);
            _responder(botao);
        }

        #endregion
    }
}
