namespace SELLEZO.ValsaZo.Application
{
    /// <summary>
    /// Textos do aplicativo. UrlSite marca o ambiente: sem "sistemas" no endereço as barras ficam
    /// vermelhas (ambiente de teste).
    /// </summary>
    public static class AppResources
    {
        public const string UrlSite = "https://www.sistemas.example/";
    }
}
