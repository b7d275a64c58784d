/*
 * Loads the logged-in user's notifications each time the screen appears and on pull-to-refresh.
 * Before each appearance load, it clears the new-notification flag and broadcasts an icon update.
 * The token and person code come from the application type of the current login. Tapping an item
 * pushes the detail page with that item. NotificacoesNaoEncontradas is computed from the list and
 * IsBusy, so it is raised by hand after every load.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Factory.Comunicacao;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.Inicio
{
    public class NotificacaoListViewModel : SELLEZOBaseServiceViewModel, INotificacaoListViewModel
    {
        private readonly IComunicacaoService _comunicacaoService;
        private ICommand _listItemTappedCommand;

        ILoginHelper _loginHelper;
        /// <summary>
        /// Created on first access and cached after that. Its parameter is expected to be the
        /// SelectedItemChangedEventArgs of an ItemSelected binding.
        /// </summary>
        public ICommand ListItemTappedCommand
        {
            get
            {
                return _listItemTappedCommand ??
                    (_listItemTappedCommand = new Command(HandleItemSelected));
            }
        }

        private ICommand _refreshCommand;
        public ICommand RefreshCommand
        {
            get
            {
                // Also cached. Each execution reloads the whole list from the service.
                return _refreshCommand ??
                    (_refreshCommand = new Command(async () => await CarregarListaDeNotificacoes()));
            }
        }

        /// <summary>
        /// Any other parameter type makes the cast yield null and throw. The PushAsync Task is not
        /// awaited.
        /// </summary>
        private void HandleItemSelected(object parameter)
        {
            NotificacaoViewModel detalhe = (parameter as SelectedItemChangedEventArgs).SelectedItem as NotificacaoViewModel;
            Navigation.PushAsync<IDetalheDaNotificacaoPage, IDetalheDaNotificacaoViewModel>(vm =>
            {
                vm.NotificacaoDetalhe = detalhe;
            });
        }

        /// <summary>
        /// Before the first load the list is null, and null == 0 is false, so the empty message
        /// stays hidden. It is true only for a loaded, empty list while no load is running.
        /// </summary>
        public bool NotificacoesNaoEncontradas
        {
            get
            {
                return NotificacaoList?.Count == 0 && !IsBusy;
            }
        }

        ObservableCollection<NotificacaoViewModel> _notificacaoList;
        public ObservableCollection<NotificacaoViewModel> NotificacaoList
        {
            get
            {
                return _notificacaoList;
            }
            set
            {
                _notificacaoList = value;
                RaisedPropertyChanged(() => NotificacaoList);
            }
        }

        public NotificacaoListViewModel(ISMCNavigationService nav, IComunicacaoService comunicacaoService, ILoginHelper loginHelper) : base(nav)
        {
            _comunicacaoService = comunicacaoService;
            _loginHelper = loginHelper;
        }

        /// <summary>
        /// The flag and icon update run first. The list load is then awaited inside this async void
        /// override.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            AtualizarIconeDeNotificacoes();
            await CarregarListaDeNotificacoes();
        }

        void AtualizarIconeDeNotificacoes()
        {
            //Chama no pushnotification para setar como false E DEPOIS AQUI
            CommonProperties.HasNewNotifications = false;

            //Atualiza icone do app
            if (TipoAplicacaoHelper.AplicacaoLogada == SGAProfessor.Core.Enumerators.TipoAplicacao.Academico)
            {
                MessagingCenter.Send<string>(string.Empty, "AtualizarStatusNotificacaoAluno");
            }
            else
            {
                MessagingCenter.Send<string>(string.Empty, "AtualizarStatusNotificacaoProfessor");
            }
        }

        async Task CarregarListaDeNotificacoes()
        {
            try
            {
                this.IsBusy = true;

                // Application types not named in the switch leave the token empty and the person
                // code at 0, and both are still sent to the service.
                string token = String.Empty; ;
                int codigoPessoa = 0;
                switch (TipoAplicacaoHelper.AplicacaoLogada)
                {
                    case SGAProfessor.Core.Enumerators.TipoAplicacao.Academico:
                    case SGAProfessor.Core.Enumerators.TipoAplicacao.Banner:
                        token = TokenHelper.Renew(
                            ApplicationAlunoProperties.UserNameAluno,
                            ApplicationAlunoProperties.PasswordAluno,
                            ApplicationAlunoProperties.Origem
                        );

                        // Convert.ToInt32 returns 0 for a null string and throws FormatException
                        // for non-numeric text. The catch below then shows that error.
                        codigoPessoa = Convert.ToInt32(ApplicationAlunoProperties.UserNameAluno);
                        break;
                    // Stricto sensu renews with SeqVinculo in place of the user name and also uses
                    // it as the person code.
                    case SGAProfessor.Core.Enumerators.TipoAplicacao.AcademicoStrictoSensu:

                        token = TokenHelper.Renew(
                            ApplicationAlunoProperties.SeqVinculo,
                            ApplicationAlunoProperties.PasswordAluno,
                            ApplicationAlunoProperties.Origem
                        );

                        codigoPessoa = Convert.ToInt32(ApplicationAlunoProperties.SeqVinculo);

                        break;
                    // ChancelaNota reuses the stored professor token without renewing it.
                    case SGAProfessor.Core.Enumerators.TipoAplicacao.ChancelaNota:
                        token = ApplicationPropertiesProfessor.Token;

                        codigoPessoa = Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa);
                        break;
                }
                var listaDeNotificacoes = NotificacaoViewModelFactory.ToCollection(await _comunicacaoService.BuscarListaDeNotificacao(token, codigoPessoa, TipoAplicacaoHelper.AplicacaoLogada));

                // Assigning a new collection goes through the setter, which raises
                // NotificacaoList, whereas clearing and refilling the old one would not.
                NotificacaoList = new ObservableCollection<NotificacaoViewModel>(listaDeNotificacoes);
                // IsBusy is cleared before NotificacoesNaoEncontradas is raised because the
                // property reads it. On an error IsBusy is cleared in the catch.
                IsBusy = false;
                RaisedPropertyChanged(() => NotificacoesNaoEncontradas);
            }
            catch (Exception apiEx)
            {
                IsBusy = false;
                // On failure the previous list is kept, so NotificacoesNaoEncontradas still
                // reflects the old items.
                RaisedPropertyChanged(() => NotificacoesNaoEncontradas);
                await this.Message.Show("Aviso", apiEx.Message, "OK");
            }
        }
    }
}
