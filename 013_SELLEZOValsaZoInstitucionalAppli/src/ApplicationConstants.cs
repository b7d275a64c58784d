namespace SELLEZO.ValsaZo.Institucional.Application
{
    /// <summary>
    /// Being const, the value is copied into consuming assemblies when they compile.
    /// </summary>
    public class ApplicationConstants
    {
        #region [ Parametros Geral ]        

        /// <summary>
        /// Define se a comunicação das noticias devem ou não ser permitidas.
        /// </summary>
        public const bool PERMITE_NOTIFICACOES = true;

        #endregion
    }
}
