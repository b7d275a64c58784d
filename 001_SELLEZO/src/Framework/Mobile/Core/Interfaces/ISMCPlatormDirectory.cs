namespace SELLEZO.Framework.Mobile.Core.Interfaces
{
    /// <summary>
    /// Pasta local do aparelho onde os arquivos baixados são guardados.
    /// </summary>
    public interface ISMCPlatormDirectory
    {
        /// <summary>
        /// Nome da pasta.
        /// </summary>
        string DirectoryName { get; set; }

        /// <summary>
        /// Cria a pasta, se ainda não existir.
        /// </summary>
        void CreateDirectory();

        /// <summary>
        /// Indica se o arquivo existe na pasta.
        /// </summary>
        bool FileExists(string fileName);

        /// <summary>
        /// Caminho do arquivo na pasta.
        /// </summary>
        string GetFilePath(string fileName);
    }
}
