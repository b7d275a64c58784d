// Stand-in for the institution's web APIs: one extra link button of an access credential.
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Botão de link de uma credencial de acesso.
    /// </summary>
    public class BotaoCredencial
    {
        #region [ Propriedades ]

        public string Label { get; set; }

        public string Link { get; set; }

        #endregion
    }
}
