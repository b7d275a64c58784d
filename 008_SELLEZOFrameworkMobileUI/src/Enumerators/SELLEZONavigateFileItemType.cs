namespace SELLEZO.Framework.Mobile.UI.Enumerators
{
    /// <summary>
    /// Tipo de um item da navegação por pastas e arquivos.
    /// </summary>
    public enum SELLEZONavigateFileItemType
    {
        File,
        Directory,
        Folder,
        Img
    }
}
