namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    /// <summary>
    /// Interface que comunica com a implementação nativa que mostra um Loading
    /// </summary>
    public interface ILoadingMessage
    {
        /// <summary>
        /// Método que mostra o Loading com o texto customizado
        /// </summary>
        /// <param name="message">Texto customizado que será mostrado no diálogo de Loading</param>
        void Show(string message);

        /// <summary>
        /// Método que esconde o Loading
        /// </summary>
        void Hide();

        /// <summary>
        /// Atualiza a mensagem que esta sendo exibida.
        /// </summary>
        void AtualizarMensagem(string mensagem);
    }
}
