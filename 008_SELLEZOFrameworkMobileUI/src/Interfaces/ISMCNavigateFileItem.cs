using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Enumerators;

namespace SELLEZO.Framework.Mobile.UI.Interfaces
{
    /// <summary>
    /// Item de uma lista de navegação por pastas e arquivos.
    /// </summary>
    public interface ISMCNavigateFileItem
    {
        SELLEZONavigateFileItemType NavigateItemType { get; }

        string Titulo { get; }

        string FileName { get; }

        string Url { get; }

        ISMCPlatormDirectory PlatformDirectory { get; }
    }
}
