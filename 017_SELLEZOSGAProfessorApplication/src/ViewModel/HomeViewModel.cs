/*
 * Backs the home screen with four navigation commands: attendance by class, grades by class,
 * login, and message groups. Each command is created lazily on its first get and cached in its
 * field, so later bindings receive the same instance. Every command pushes a page paired with its
 * view-model interface through the Navigation service that the base class receives in the
 * constructor.
 */
using SELLEZO.Framework.Mobile.UI.Commands;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;

namespace SELLEZO.SGAProfessor.Application.ViewModel
{
    public class HomeViewModel : SELLEZOBaseServiceViewModel, IHomeViewModel
    {
        /// <summary>
        /// Each field stays null until its property is first read, and then holds the command for
        /// the life of the view model.
        /// </summary>
        private ICommand _visualizacaoFrequenciasCommand;
        private ICommand _visualizacaoLoginCommand;
        private ICommand _visualizacaoNotasCommand;
        private ICommand _visualizacaoComunicacaoCommand;

        /// <summary>
        /// The navigation service passed here becomes the Navigation that every command uses.
        /// </summary>
        public HomeViewModel(ISMCNavigationService nav) : base(nav)
        {
            
        }

        public ICommand VisualizacaoFrequenciasCommand
        {
            get
            {
                return _visualizacaoFrequenciasCommand ??
						    (_visualizacaoFrequenciasCommand = new SELLEZORelayCommand(async () =>
						    {
                                await Navigation.PushAsync<IFrequenciaTurmaListPage, IFrequenciaTurmaListViewModel>();

                            }));
            }
        }
        public ICommand VisualizacaoNotasCommand
        {
            get
            {
                return _visualizacaoNotasCommand ??
                            (_visualizacaoNotasCommand = new SELLEZORelayCommand(async () =>
                            {
                                await Navigation.PushAsync<ITurmaListPage, ITurmaListViewModel>();

                            }));
            }
        }
        public ICommand VisualizacaoLoginCommand
        {
            get
            {
                return _visualizacaoLoginCommand ??
                           (_visualizacaoLoginCommand = new SELLEZORelayCommand(async () =>
                           {
                               // The login page is pushed without initializing its view model.
                               await Navigation.PushAsync<ILoginPage, ISMCLoginViewModel>();
                           }));
            }
        }
        public ICommand VisualizacaoComunicacaoCommand
        {
            get
            {
                return this._visualizacaoComunicacaoCommand ?? (this._visualizacaoComunicacaoCommand =
                        new SELLEZORelayCommand(
                            async () =>
                            {
                                // The initializer runs on the message-group view model before the
                                // page is shown. It passes the logged-in professor's person code
                                // and marks the application type as Professor.
                                await this.Navigation.PushAsync<IGrupoMensagemListPage, IGrupoMensagemListViewModel>(
                                    viewModel =>
                                    {
                                        viewModel.CodigoPessoa = ApplicationPropertiesProfessor.CodigoPessoa;
                                        viewModel.TipoAplicacao = TipoAplicacao.Professor;
                                    });
                            }));
            }
        }
    }
}
