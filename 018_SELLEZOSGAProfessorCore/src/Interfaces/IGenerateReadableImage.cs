namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    /// <summary>
    /// Both methods return the path of the image they save, not the image itself.
    /// </summary>
    public interface IGenerateReadableImage
    {
        /// <summary>
        /// Gera o código de barras armazenando a imagem no HD e retornando o caminho
        /// </summary>
        /// <param name="number">Número que será convertido em código de barras</param>
        /// <param name="width">Largura</param>
        /// <param name="height">Altura</param>
        string GenerateBarCode(string number, int width, int height);

        /// <summary>
        /// Gera o QrCode armazenando a imagem no HD e retornando o caminho
        /// </summary>
        /// <param name="phrase">Frase que será convertido em QRCode</param>
        /// <param name="width">Largura</param>
        /// <param name="height">Altura</param>
        string GeneranteQRCode(string phrase, int width, int height);
    }
}
