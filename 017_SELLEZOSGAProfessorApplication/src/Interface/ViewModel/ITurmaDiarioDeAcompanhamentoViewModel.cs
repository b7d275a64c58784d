using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Teacher's classes for the follow-up diary; selecting a class opens its diary.
    /// </summary>
    public interface ITurmaDiarioDeAcompanhamentoViewModel : ISMCViewModel, INotifyPropertyChanged
    {
    }
}
