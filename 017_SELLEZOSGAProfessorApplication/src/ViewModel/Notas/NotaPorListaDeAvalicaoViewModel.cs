/*
 * Loads one student's assessment grades for the selected class, adds them up, and sends the edited
 * list back in one batch. OnAppearing calls CarregarAvaliacoesDoAluno, which needs AlunoCorrente
 * and TurmaSelecionada set beforehand and a live connection. That method copies the class flags
 * onto each grade and passes each one to SomaNotasAvaliacao, which updates the sum, the maximum
 * and the percentage text bound to the view. SalvarCommand runs SalvaListaDeAvaliacao, which, when
 * online, exports ListaAvaliacao through ExportarApuracao and then closes the page.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Services.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Notas
{
    public class NotaPorListaDeAvalicaoViewModel : SELLEZOBaseServiceViewModel, INotaPorListaDeAvalicaoViewModel
    {

        #region Atributos

        private ObservableCollection<NotaViewModel> listaAvaliacao;
        private ITurmaAppService _turmaAppService;
        private IApuracaoAppService _apuracaoService;
        /// <summary>
        /// Holds the percentage as a bare number string; the public getter adds the label text.
        /// </summary>
        private string _pencentualDeAprovamento;
        private ISMCConnectivity _connectivity;
        #endregion

        #region Propriedades

        private AlunoViewModel _alunoCorrente;
        private TurmaViewModel _turmaSelecionada;
        private string _somaAvaliacoesString;
        private double _totalAvaliacoes;
        /// <summary>
        /// Running sum of the parsed grade values. It raises no change notice itself; the view sees
        /// it through SomaAvaliacoesString.
        /// </summary>
        private double SomaAvaliacoes;

        public string PencentualDeAprovamento
        {
            // Bindings get the suffixed text, so a stored "77.50" reads "77.50% de
            // aproveitamento".
            get => _pencentualDeAprovamento + "% de aproveitamento"; set
            {
                _pencentualDeAprovamento = value;
                RaisedPropertyChanged(() => PencentualDeAprovamento);
                
            }
        }

        public string SomaAvaliacoesString
        {
            get => _somaAvaliacoesString; set
            {
                _somaAvaliacoesString = value;
                RaisedPropertyChanged(() => SomaAvaliacoesString);
            }
        }

        /// <summary>
        /// Sum of every loaded assessment's ValorAvaliacao, the points available; it is the divisor
        /// of the percentage.
        /// </summary>
        public double TotalAvaliacoes
        {
            get => _totalAvaliacoes; set
            {
                _totalAvaliacoes = value;
                RaisedPropertyChanged(() => TotalAvaliacoes);

            }
        }

        public ISMCConnectivity Connectivity => SELLEZOIocContainer.Current.Create<ISMCConnectivity>() ;

        public TurmaViewModel TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                _turmaSelecionada = value;
                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }

        public ObservableCollection<NotaViewModel> ListaAvaliacao
        {
            get { return listaAvaliacao; }
            set { listaAvaliacao = value; RaisedPropertyChanged(() => ListaAvaliacao); }
        }

        #endregion

        public NotaPorListaDeAvalicaoViewModel(ISMCNavigationService navigation, ITurmaAppService turmaService, ISMCConnectivity connectivity)
           : base(navigation)
        {
            // Busy from construction, so SalvarCommand's CanExecute returns false until loading
            // clears IsBusy.
            IsBusy = true;
            _turmaAppService = turmaService;
            _apuracaoService = SELLEZOIocContainer.Current.Create<IApuracaoAppService>();
            _connectivity = connectivity;
        }
       
        /// <summary>
        /// async void, so the caller does not wait; exceptions from loading are caught inside
        /// CarregarAvaliacoesDoAluno.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            await CarregarAvaliacoesDoAluno();

            IsBusy = false;
        }



        Command _salvarCommand;

        public Xamarin.Forms.Command SalvarCommand
        {
            get
            {
                // Built on first access and then reused; CanExecute reads IsBusy each time it is
                // evaluated.
                return _salvarCommand ?? (_salvarCommand = new Command(async () =>
                {
                    await SalvaListaDeAvaliacao();
                }, () =>
                {
                    return !this.IsBusy;
                }));
            }
        }

        public AlunoViewModel AlunoCorrente
        {
            get
            {
                return _alunoCorrente;
            }
            set
            {
                _alunoCorrente = value;
                RaisedPropertyChanged(() => AlunoCorrente);
            }
        }

        private async Task CarregarAvaliacoesDoAluno()
        {

            try
            {
                if (_connectivity.IsConnected)
                {
                    // int.Parse throws when CodigoAluno is not numeric, and the catch below shows
                    // that message; the class's SeqTurma, year and semester are passed along with
                    // it.
                    var result = await _turmaAppService.RecuperaAvaliacoesDoAlunoPorTurma<NotaViewModel>(int.Parse(AlunoCorrente.CodigoAluno), TurmaSelecionada.SeqTurma, TurmaSelecionada.AnoTurma, TurmaSelecionada.SemestreTurma);

                    List<NotaViewModel> notaAvaliacaoTemp = result.ToList();

                    // The view model is a singleton: the totals start again for each student.
                    SomaAvaliacoes = 0;
                    TotalAvaliacoes = 0;

                    foreach (var item in notaAvaliacaoTemp)
                    {
                        // Class-level flags are copied onto every grade row before it is totalled.
                        item.PermiteLancamentoNota = TurmaSelecionada.PermiteLancamentoNota;
                        item.DisciplinaSemNota = TurmaSelecionada.DisciplinaSemNota;
                        SomaNotasAvaliacao(item);
                    }

                    // Sorted by NomeAluno and wrapped in a new collection, so the view gets one
                    // ListaAvaliacao change instead of one per item.
                    ListaAvaliacao = ObservableCollectionFactory.Create(notaAvaliacaoTemp.OrderBy((p) => { return p.NomeAluno; }));

                    IsBusy = false;

                    return;
                }

                // Offline path: no request is made, and ListaAvaliacao keeps whatever it held
                // before.
                await this.Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);

                IsBusy = false;
            }
            catch (Exception ex)
            {
                await this.Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
                IsBusy = false;
            }
        }

        private void SomaNotasAvaliacao(NotaViewModel nota)
        {
            try
            {
                double notaConvertido;
                // Adds to the running totals of the student being loaded. A null grade, or a
                // ValorNota that does not parse as a number, counts as 0.
                SomaAvaliacoes += nota != null && double.TryParse(nota.ValorNota, out notaConvertido) ? notaConvertido : 0;
                // Example: grades "7.5" and "8" on two assessments worth 10 each give a sum of
                // 15.5 and a total of 20.
                TotalAvaliacoes += (nota == null) ? 0 : nota.ValorAvaliacao;

                // Replace turns a comma decimal separator into a dot, so 15.5 shows as "15.50"
                // whatever the culture. The percentage is then 15.5 / 20 * 100, shown as "77.50".
                // With a total of 0 the double division yields NaN or infinity rather than
                // throwing.
                SomaAvaliacoesString = string.Format("{0:0.00}", SomaAvaliacoes).Replace(",", ".");
                PencentualDeAprovamento = string.Format("{0:0.00}", SomaAvaliacoes / TotalAvaliacoes * 100).Replace(",", ".");

            }
            catch (Exception ex)
            {
                // The message is not awaited, so the reset below runs at once; SomaAvaliacoes
                // itself is left as it was.
                this.Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
                SomaAvaliacoesString = 0.ToString();
                TotalAvaliacoes = 0;
            }
        }

        private async Task SalvaListaDeAvaliacao()
        {
            try
            {
                if (_connectivity.IsConnected)
                {
                    // If the export throws, the confirmation and navigation are skipped and
                    // control goes to the catch.
                    await ExportarApuracao();

                    await this.Message.Show(this["SELLEZOAviso"], this["SELLEZONotasSalvasSincronizadas"], this["SMCOK"]);

                    // The page closes only after the export and its confirmation succeed. Errors
                    // are logged and shown, and the page stays open.
                    await Navigation.PopAsync(false);

                    return;
                }



                // No export call happens on this path; only the message is shown and the page
                // stays open.
                await this.Message.Show(this["SELLEZOAviso"], this["SELLEZONotasSalvasOffLine"], this["SMCOK"]);
            }
            catch (Exception ex)
            {
                Logger?.Error(ex.Message);
                await this.Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
        }

        private async Task ExportarApuracao()
        {
            var delay = 0;

            // The loading message stays visible until Hide. If SalvaApuracaoEmLote throws,
            // Hide still runs in the finally block.
            var loadinMessage = DependencyService.Get<ILoadingMessage>();
            loadinMessage.Show("Exportando nota(s)");

            try
            {
                // Sends the whole ListaAvaliacao in one call, including any edits made on the
                // page.
                await  _apuracaoService.SalvaApuracaoEmLote(ListaAvaliacao);

                // delay starts at 0 and becomes 2 after one pass, so the loop runs once and keeps
                // the loading message up for one more second after the save.
                while (delay < 2)
                {

                    await Task.Delay(1000);
                    delay = delay + 2;
                }
            }
            finally
            {
                loadinMessage.Hide();
            }
        }
    }
}
