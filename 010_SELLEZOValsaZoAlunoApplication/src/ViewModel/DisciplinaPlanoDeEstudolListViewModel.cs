/*
 * Opens the selected class's teaching plan. Setting SelectedItem to a class with a nonzero
 * CodTurma schedules AbrirPlanoDeEnsino on the main thread. That method renews a token from the
 * stored student credentials, asks the class service for the plan URL by SeqPlano and hands the
 * URL to the system launcher. _tapCounter lets only the first selection through; it is reset when
 * the page appears and when an open attempt ends, whatever the outcome. An invalid-user error
 * clears the saved login and makes the login page the main page.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// Class list that opens the teaching plan (plano de ensino) of the chosen class in the browser.
    /// </summary>
    public class DisciplinaPlanoDeEstudolListViewModel : DisciplinaListViewModelBase, IDisciplinaPlanoDeEstudolListViewModel
    {
        /// <summary>
        /// Counts qualifying selections since the last reset; only the value 1 starts an open, so
        /// taps 2, 3 and later are ignored while an open is in progress.
        /// </summary>
        private int _tapCounter;

        public DisciplinaPlanoDeEstudolListViewModel(ISMCNavigationService navigation, IDisciplinaService disciplinaService, ISMCConnectivity connection)
            : base(navigation, disciplinaService, connection)
        {
            Titulo = "Plano de Ensino";
        }

        public override DisciplinaViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                // The base setter runs first, so base.SelectedItem, read below, holds the new
                // value.
                base.SelectedItem = value;

                // Only the first tap after the screen appears opens the plan, as in the other class
                // lists.
                if (base.SelectedItem != null && base.SelectedItem.CodTurma != 0)
                {
                    ++_tapCounter;
                    if (_tapCounter == 1)
                        Device.BeginInvokeOnMainThread(async () => await AbrirPlanoDeEnsino(base.SelectedItem));
                }
            }
        }

        /// <summary>
        /// Asks the service for the plan's address and opens it outside the app; a subject with no plan gets a notice.
        /// </summary>
        private async Task AbrirPlanoDeEnsino(DisciplinaViewModel disciplina)
        {
            try
            {
                IsBusy = true;

                var url = await _disciplinaService.RecuperarUrlPlanoEnsino(
                    TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem),
                    disciplina.SeqPlano);

                // Cleared before the notice or the launch, so the busy indicator doesn't stay up
                // behind the dialog or the external app; finally clears it again on error paths.
                IsBusy = false;

                if (string.IsNullOrWhiteSpace(url))
                {
                    await Message.Show("Aviso", "O plano de ensino desta disciplina não está disponível.", "OK");
                    return;
                }

                // new Uri throws UriFormatException on a malformed address; the general catch
                // takes it and shows it as a notice.
                await Launcher.OpenAsync(new Uri(url));
            }
            catch (UsuarioInvalidoException ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
                // As in ListaDeFaltasRetificacaoViewModel, the stored credentials are cleared and
                // the login page becomes the root, so the user must sign in again.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Color.White
                };
            }
            catch (Exception ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
                // Reset here, so the next tap can open a plan again without leaving the page.
                _tapCounter = 0;
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tapCounter = 0;
        }
    }
}
