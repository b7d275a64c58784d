using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel do histórico de nota e frequência do aluno stricto sensu.
    /// </summary>
    public interface IHistoricoDeNotaFrequenciaViewModel : ISMCViewModel
    {
    }
}
