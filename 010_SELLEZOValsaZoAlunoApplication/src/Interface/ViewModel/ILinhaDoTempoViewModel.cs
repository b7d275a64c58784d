using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using System.Collections.ObjectModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface ILinhaDoTempoViewModel : ISMCViewModel
    {
        /// <summary>
        /// Contém os itens da linha do tempo
        /// </summary>
        ObservableCollection<LinhaDoTempo> LinhaDoTempoList { get; set; }
    }
}
