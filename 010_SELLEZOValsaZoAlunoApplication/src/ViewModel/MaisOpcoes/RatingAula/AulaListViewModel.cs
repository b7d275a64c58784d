/*
 * Lists lessons the student can rate, grouped by lesson date. On appearing, it loads data through
 * IFrequenciaService only if nothing has been loaded yet. The lessons are converted by
 * AulaParaAvaliacaoDoAlunoFactory, sorted newest first and grouped into observable collections for
 * the list. Selecting a lesson opens a modal rating page that receives the chosen lesson.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Frequencia;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes.RatingAula
{
    public class AulaListViewModel : StrictoSensuViewModel<AulaFrequenciaModel>, IAulaListViewModel
    {
        private IFrequenciaService _frequenciaService;

        /// <summary>
        /// Each group is keyed by a lesson's DataAulaCorrente string and holds that date's lessons.
        /// </summary>
        private ObservableCollection<SELLEZOObservableGroupCollection<string, AulaParaAvaliacaoViewModel>> _aulaFrequenciaList;
        private AulaParaAvaliacaoViewModel _aulaSelected;
        public AulaParaAvaliacaoViewModel AulaSelected
        {
            get => _aulaSelected;
            set
            {
                _aulaSelected = value;

                // Assigning null, such as when a selection is cleared, only raises the change
                // notification and does not navigate.
                if (_aulaSelected != null)
                {
                    // A local copy captures the lesson selected now, so the deferred main-thread
                    // navigation is unaffected if the property changes before it runs.
                    var aulaSelecionada = _aulaSelected;
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await NavitageTo(aulaSelecionada);
                    });
                }

                RaisedPropertyChanged(() => AulaSelected);
            }
        }

        public ObservableCollection<SELLEZOObservableGroupCollection<string, AulaParaAvaliacaoViewModel>> AulaFrequenciaList
        {
            get => _aulaFrequenciaList;
            set
            {
                _aulaFrequenciaList = value;
                RaisedPropertyChanged(() => AulaFrequenciaList);
            }
        }

        public AulaListViewModel(
            ISMCNavigationService navigation, 
            IDisciplinaService disciplinaService, 
            ISMCConnectivity connection,
            IFrequenciaService frequenciaService) : base(navigation)
        {
            _frequenciaService = frequenciaService;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Loading only when the list is empty avoids refetching when the page reappears
                // after the modal rating page closes.
                if (AulaFrequenciaList == null || !AulaFrequenciaList.Any())
                    await BuscarAulas();
            });
        }

        private async Task NavitageTo(AulaParaAvaliacaoViewModel aulaParaAvaliacao)
        {
            await Navigation.PushModalAsync<IDetalheAvaliarAulaRatingPage, IDetalheAvaliarAulaRatingViewModel>(
                avaliarAulaDetalhesRating =>
                {
                    // The setup callback passes the chosen lesson to the rating view model.
                    avaliarAulaDetalhesRating.AulaParaAvaliacao = aulaParaAvaliacao;
                });
        }

        private async Task BuscarAulas()
        {

            // The call runs inside the loading-indicator wrapper, with a token from
            // GerarTokenHelper, a fixed numeric argument and null.
            var dadosPagina = await TryExecuteWithLoadingIndicatorsAsync(async () => await _frequenciaService.BuscarDadosFrequencia(GerarTokenHelper.Token,
                    7823, null));

            // When VerificarNaoHaItems reports no lessons, the method stops and any existing list
            // is left as it was.
            if (VerificarNaoHaItems(dadosPagina.Aulas)) return;

            // Sorting before GroupBy matters because GroupBy keeps first-occurrence order. For
            // example, lessons dated 10, 12 and 12 become 12, 12, 10, which gives the group for 12
            // first and then the group for 10.
            var grupoAula = AulaParaAvaliacaoDoAlunoFactory.ToList(dadosPagina).OrderByDescending(c => c.DataAula)
                     .GroupBy(c => c.DataAulaCorrente)
                     .Select(p => new SELLEZOObservableGroupCollection<string, AulaParaAvaliacaoViewModel>(p));

            // The whole collection is replaced, so the view gets a single property-change
            // notification rather than per-item updates.
            AulaFrequenciaList = new ObservableCollection<SELLEZOObservableGroupCollection<string, AulaParaAvaliacaoViewModel>>(grupoAula);

        }

    }
}
