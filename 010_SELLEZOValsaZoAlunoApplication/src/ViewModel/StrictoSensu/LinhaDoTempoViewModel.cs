/*
 * Shows the student's stricto sensu timeline, loaded only when a "carregarLinhaDoTempo" message is
 * received rather than when the page appears. The constructor registers the subscription and sets
 * IsBusy. Each message clears the current list and reloads it from the service using the generated
 * token and the acting-person sequence. An empty or null result leaves the list null and sets
 * NaoHaItems through the base class.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    public class LinhaDoTempoViewModel : StrictoSensuViewModel<LinhaDoTempo>, ILinhaDoTempoViewModel
    {
        #region [ Vars ]

        private IAlunoStrictoSensuService _alunoService;
        private ObservableCollection<LinhaDoTempo> _linhaDoTempoList;

        #endregion

        #region [ Construtor ]

        public LinhaDoTempoViewModel(ISMCNavigationService navigation, IAlunoStrictoSensuService alunoService)
             : base(navigation)
        {
            _alunoService = alunoService;

            // IsBusy stays true from construction until the first message-triggered load ends,
            // because OnAppearing starts no load.
            IsBusy = true;
            RegisterMenssageCenter();
        }

        #endregion Construtor

        #region [ Properties ]

        public ObservableCollection<LinhaDoTempo> LinhaDoTempoList
        {
            get { return _linhaDoTempoList; }
            set { _linhaDoTempoList = value; RaisedPropertyChanged(() => LinhaDoTempoList); }
        }

        #endregion

        #region [ Methods ]

        private void RegisterMenssageCenter()
        {
            // Unsubscribing first keeps this instance from being registered twice for the same
            // message, which would run the load twice per message.
            MessagingCenter.Unsubscribe<string>(this, "carregarLinhaDoTempo");

            // The load runs whenever a "carregarLinhaDoTempo" message is sent by a string sender.
            MessagingCenter.Subscribe<string>(this, "carregarLinhaDoTempo", async (sender) =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // Clearing the list first means an empty result leaves nothing from the
                        // previous load on screen, since the empty path returns before assigning a
                        // new list.
                        LinhaDoTempoList = null;

                        await CarregarLinhaDoTempo();
                    }
                    catch
                    {
                        // This catch covers exceptions that escape CarregarLinhaDoTempo, such as
                        // one thrown while showing its error message, so the busy indicator is
                        // still cleared.
                        IsBusy = false;
                    }
                });
            });
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        private async Task CarregarLinhaDoTempo()
        {
            try
            {
                var result = await TryExecuteWithLoadingIndicatorsAsync(() => _alunoService.BuscarLinhaDoTempo(Helpers.GerarTokenHelper.Token, ApplicationAlunoProperties.SeqPessoaAtuacaoStrictoSensu));

                // On null or empty results, NaoHaItems becomes true and the method returns early.
                // The finally block would also clear IsBusy on this path.
                if (VerificarNaoHaItems(result))
                {
                    IsBusy = false;
                    return;
                }

                LinhaDoTempoList = new ObservableCollection<LinhaDoTempo>(result);
                
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion Methods

    }
}
