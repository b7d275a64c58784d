namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Tipo de avaliação oferecido no cadastro: a posição na lista (Index), o código do tipo
    /// (TipoAvaliacao) e a descrição exibida.
    /// </summary>
    public class TipoDeAvaliacao
    {
        #region Propriedades

        public int Index { get; set; }

        public int TipoAvaliacao { get; set; }

        public string DescricaoDaAvaliacao { get; set; }

        #endregion
    }
}
