using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel do arquivo de notícias.
    /// </summary>
    public interface IArquivoNoticiaViewModel : ISMCViewModel
    {
    }
}
