/*
 * Validates and submits one assessment (AvaliacaoSelecionada) for the professor, and reports each
 * outcome in a message box. SalvarCommand is created on first read and runs SalvarAvaliacao. That
 * method checks that the value is filled in and at most 100, stamps the professor code from
 * ApplicationPropertiesProfessor, and sends the assessment through IApuracaoAppService. On success
 * it broadcasts a refresh message over MessagingCenter and pops the page. IsBusy is raised around
 * the service call and lowered on every exit path.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Apuracao
{
    public class AvaliacaoCadastroViewModel : SELLEZOBaseServiceViewModel, IAvaliacaoCadastroViewModel
    {
        #region Atributos
        private TurmaViewModel _turmaSelecionada;
        private AvaliacaoViewModel _avaliacaoSelecionada;
        private IApuracaoAppService _apuracaoService;
        private bool _isBusy;
        private Command _salvarCommand;
        #endregion

        #region [ Propriedades ]

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value does not
        /// change.
        /// </summary>
        public override bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisedPropertyChanged(() => IsBusy);
            }
        }

        public TurmaViewModel TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                _turmaSelecionada = value;
                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }
        public AvaliacaoViewModel AvaliacaoSelecionada
        {
            get { return _avaliacaoSelecionada; }
            set
            {
                _avaliacaoSelecionada = value;
                RaisedPropertyChanged(() => AvaliacaoSelecionada);
            }
        }

        public Command SalvarCommand
        {
            get
            {
                // Built lazily and cached, so bindings always get the same Command instance; it
                // has no can-execute predicate.
                return _salvarCommand ?? (_salvarCommand = new Command(async () =>
                {
                    await SalvarAvaliacao();

                }));
            }
        }

        #endregion

        #region [ Construtores ]
        public AvaliacaoCadastroViewModel(ISMCNavigationService navigation, IApuracaoAppService apuracaoService) :
            base(navigation)
        {
            _apuracaoService = apuracaoService;
        }
        #endregion

        #region [ Ciclo de Vida ]
        public override void OnAppearing()
        {
            base.OnAppearing();

        }
        #endregion

        #region [ Métodos Públicos ]
        /// <summary>
        /// Any exception lands in the catch, which clears IsBusy and shows a generic failure
        /// message; this includes a null AvaliacaoSelecionada and a value that is not a number.
        /// </summary>
        public async Task SalvarAvaliacao()
        {
            try
            {
                if (!string.IsNullOrEmpty(AvaliacaoSelecionada.Valor))
                {
                    // Convert.ToDecimal parses with the current culture, so turning '.' into ','
                    // lets "85.5" read as 85.5 where the comma is the decimal separator; 100
                    // passes and 100,01 does not.
                    if (Convert.ToDecimal(AvaliacaoSelecionada.Valor.Replace('.', ',')) <= 100)
                    {
                        IsBusy = true;
                        AvaliacaoSelecionada.CodPessoaProfessor = Convert.ToInt32(ApplicationPropertiesProfessor.CodigoProfessor);
                        // An empty or null result from the service means success; any other text
                        // is shown to the user as the error.
                        string resultado = await _apuracaoService.SalvarAvaliacao(AvaliacaoSelecionada);

                        if (string.IsNullOrEmpty(resultado))
                        {
                            await Message.Show("Atenção", "Avaliação enviada com sucesso ", "OK");
                            // Notifies subscribers registered for AtualizarListaDeApuracao; it is
                            // sent before the page is popped without animation.
                            MessagingCenter.Send<string>("AtualizarListaDeApuracao", "AtualizarListaDeApuracao");
                            await Navigation.PopAsync(false);
                        }
                        else
                        {
                            await Message.Show("Atenção", resultado, "OK");
                        }
                    }
                    else
                    {
                        await Message.Show("Atenção", "  Valor máximo para a avaliação é 100", "OK");
                    }
                }
                else
                {
                    await Message.Show("Atenção", "Informe um valor para a avaliação", "OK");
                }
                IsBusy = false;
            }
            catch (Exception)
            {
                IsBusy = false;
                await Message.Show("Atenção", "Não foi possível salvar a avaliação", "OK");
            }
        }
        #endregion
    }
}
