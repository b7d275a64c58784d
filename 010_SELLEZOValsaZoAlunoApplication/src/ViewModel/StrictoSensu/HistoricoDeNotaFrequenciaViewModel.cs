/*
 * Builds a grouped list of the student's component grades and attendance for binding. When the
 * page appears, a fresh token is obtained from the stored link sequence, password and origin. That
 * token is used to query the service, and the results are converted to item view models by the
 * factory. They are then grouped by completion-type description. An invalid-user error clears the
 * stored identity and credentials and returns the app to the login page. Other errors are shown
 * using localized caption keys.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    public class HistoricoDeNotaFrequenciaViewModel : StrictoSensuViewModel<ComponentesCreditos>, IHistoricoDeNotaFrequenciaViewModel
    {
        #region [ var´s ]
        private ITurmaStrictoSensuService _turmaService;
        /// <summary>
        /// Each inner collection is one group keyed by a completion-type description. The outer
        /// collection is replaced as a whole on each load instead of being edited in place.
        /// </summary>
        private ObservableCollection<SELLEZOObservableGroupCollection<string, ComponentesNotaFrequenciaViewModel>> _componentesCreditoList;
        #endregion var´s

        #region [ properties ]
        public ObservableCollection<SELLEZOObservableGroupCollection<string, ComponentesNotaFrequenciaViewModel>> ComponentesCreditosList
        {
            get { return _componentesCreditoList; }
            set { _componentesCreditoList = value; RaisedPropertyChanged(() => ComponentesCreditosList); }
        }
        #endregion

        #region [ construtor ]
        public HistoricoDeNotaFrequenciaViewModel(ISMCNavigationService navigation, ITurmaStrictoSensuService alunoService)
           : base(navigation)
        {
            _turmaService = alunoService;
            IsBusy = true;
        }
        #endregion

        #region [ methods ]

        public override void OnAppearing()
        {
            base.OnAppearing();

            Device.BeginInvokeOnMainThread(async () =>
            {
                // IsBusy is set here and again after the await because the loading-indicator
                // helper also switches it. This keeps it true for the whole load and false once
                // the load is over, including the error paths inside CarregarNotasEFrequencias.
                IsBusy = true;
                await CarregarNotasEFrequencias();
                IsBusy = false;
            });
        }

        private async Task CarregarNotasEFrequencias()
        {
            string token;

            try
            {
                // The token is renewed on every load instead of reusing a stored one. If Renew
                // throws, the exception reaches the catch blocks below like a service error.
                token = TokenHelper.Renew(ApplicationAlunoProperties.SeqVinculo, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                // Sorting before GroupBy makes the groups come out in key order, because GroupBy
                // keeps the order in which each key first appears. For example, items typed B, A,
                // A produce group A with two items, then group B with one.
                var semestresLetivos = HistoricoNotaFrequenciaFactory.ToViewModelCollection(await
                    TryExecuteWithLoadingIndicatorsAsync(() => _turmaService.ConsultarNotasFrequencias(token)))
                        .OrderBy(c => c.DescricaoTipoConclusao).GroupBy(c => c.DescricaoTipoConclusao).Select(p => new SELLEZOObservableGroupCollection<string, ComponentesNotaFrequenciaViewModel>(p)).ToList();

                // Assigning a new collection raises a single change notification for the property,
                // instead of one per group.
                ComponentesCreditosList = new ObservableCollection<SELLEZOObservableGroupCollection<string, ComponentesNotaFrequenciaViewModel>>(semestresLetivos);

            }
            catch (UsuarioInvalidoException u)
            {
                await Message.Show("Aviso", u.Message, "OK");
                // This path clears more than the detail screen does, also blanking the student
                // sequence, name and person code, so no student identity is left after the
                // redirect to login.
                ApplicationAlunoProperties.SeqAluno = string.Empty;
                ApplicationAlunoProperties.NomeAluno = string.Empty;
                ApplicationAlunoProperties.CodigoPessoa = string.Empty;
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                ApplicationAlunoProperties.Origem = string.Empty;
                ApplicationAlunoProperties.OrigemLogin = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new Page.Login.LoginAlunoPage())
                { BarTextColor = Color.White };
            }
            catch (Exception ex)
            {
                // The caption and button text come from the view model's indexer keys instead of
                // the literal "Aviso"/"OK" used in the invalid-user branch.
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }

        }

        #endregion

    }
}
