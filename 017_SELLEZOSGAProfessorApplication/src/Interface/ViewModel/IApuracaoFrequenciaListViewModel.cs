using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Attendance for one class session, listing each student's presence record.
    /// </summary>
    public interface IApuracaoFrequenciaListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        ObservableCollection<AlunoAulaFrequenciaViewModel> Items { get; set; }
        AulaFrequenciaApuracaoViewModel AulaFrequenciaApuracao { get; set; }
        string TurmaNomeDisciplina { get; set; }

        /// <summary>
        /// Seta qual página será exibida após o retorno de um sub-page. Geralmente está sendo utilizado após o retorno da tela de Rating.
        /// </summary>
        void DefinePaginacaoAlunoAtual(int paginaAtual);

        /// <summary>
        /// Salva as alterações na aula quando o usuário retorna para a tela de turma (ao final dos avisos do app).
        /// </summary>
        void SalvaAlteracaoAoSairDaTela();
    }

}
