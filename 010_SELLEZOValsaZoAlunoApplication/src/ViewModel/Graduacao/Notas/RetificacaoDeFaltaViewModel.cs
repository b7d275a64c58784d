/*
 * Backs a modal in which the student writes a justification asking for an absence record (Falta)
 * to be corrected. The caller must set Falta before the page appears, because OnAppearing reads
 * Falta.FaltaComRetificacao with no null check on Falta itself. OnAppearing loads the text and the
 * edit flag from the first existing correction request, or clears them.
 * RegistrarRetificacaoDeFaltaCommand then runs RegistrarSolicitacaoDeRetificacao, which sends
 * Falta.SeqAula and the text to IAlunoTurmaService. An empty service response counts as success
 * and closes the modal; any other response text is shown and the modal stays open.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.Notas
{
    public class RetificacaoDeFaltaViewModel : SELLEZOBaseServiceViewModel, IRetificacaoDeFaltaViewModel, ISMCViewModel, INotifyPropertyChanged
    {
        private AlunoTurmaViewModel _alunoTurma;
        private IAlunoTurmaService _alunoTurmaService;
        private ICommand _registrarRetificacaoDeFaltaCommand;
        private string _justificativaDeFalta;
        private bool _isEnabled;
        private bool _exibirObservacaoParecer;
        private FaltaDTO _falta;
        public FaltaDTO Falta
        {
            get
            {
                return _falta;
            }
            set
            {
                _falta = value;
                RaisedPropertyChanged(() => Falta);
            }
        }

        public bool ExibirObservacaoParecer { get
            {
               return _exibirObservacaoParecer;
            }
            set {
                _exibirObservacaoParecer = value;
                RaisedPropertyChanged(() => ExibirObservacaoParecer);
            }
        }

        public bool IsPermiteEditarTexto
        {
            get
            {
                return _isEnabled;
            }

            set
            {
                _isEnabled = value;
                RaisedPropertyChanged(() => IsPermiteEditarTexto);
            }
        }

        public string JustificativaDeFalta
        {
            get
            {
                return _justificativaDeFalta;
            }

            set
            {
                _justificativaDeFalta = value;
                RaisedPropertyChanged(() => JustificativaDeFalta);
            }
        }

        public AlunoTurmaViewModel AlunoTurma
        {
            get
            {
                return _alunoTurma;
            }

            set
            {
                _alunoTurma = value;
                RaisedPropertyChanged(() => AlunoTurma);
            }
        }

        public ICommand RegistrarRetificacaoDeFaltaCommand
        {
            get
            {
                // The command is built on first read and cached in the field, so every binding
                // gets the same instance.
                return _registrarRetificacaoDeFaltaCommand ?? (_registrarRetificacaoDeFaltaCommand = new Command(async () =>
                {
                    await RegistrarSolicitacaoDeRetificacao();
                }));
            }
        }

        public RetificacaoDeFaltaViewModel(ISMCNavigationService navigation,
            IAlunoTurmaService alunoTurmaService,
            IDisciplinaService disciplinaService,
            ISMCConnectivity connection) : base(navigation)
        {
            // Only the turma service is kept; editing starts enabled until OnAppearing decides
            // otherwise.
            _alunoTurmaService = alunoTurmaService;
            this.IsPermiteEditarTexto = true;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // A null FaltaComRetificacao list and an empty one both give null here; when several
            // requests exist, only the first is used.
            RetificacaoDaFaltaDTO retificacaoDaFaltaDTO = Falta.FaltaComRetificacao?.FirstOrDefault();
            if (retificacaoDaFaltaDTO == null)
            {
                // The instance is shared between absences, so a new request starts empty.
                JustificativaDeFalta = string.Empty;
                this.IsPermiteEditarTexto = true;
                return;
            }
            JustificativaDeFalta = retificacaoDaFaltaDTO.DescricaoJustificativaRetificacaoFalta;
            // The request's own flag decides whether its saved text can still be edited, so an
            // existing request may be shown read-only.
            this.IsPermiteEditarTexto = retificacaoDaFaltaDTO.IsPermiteEditarTexto;     
        }
        public async Task RegistrarSolicitacaoDeRetificacao()
        {
            try
            {
                // IsBusy is raised before the empty check, so the early return relies on the
                // finally block to clear it.
                this.IsBusy = true;

                // A null or empty justification sends nothing and shows no message;
                // whitespace-only text is still sent.
                if (string.IsNullOrEmpty(JustificativaDeFalta))
                {
                    return;
                }

                // A fresh token is built from the stored student credentials on each send, and
                // SeqAula is passed in its string form.
                var response = await _alunoTurmaService.RegistrarSolictacaoDeRetificacaoDaFalta(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), Falta.SeqAula.ToString(), JustificativaDeFalta);               

                // The service signals success with a null or empty string; any text it returns is
                // treated as an error message to show.
                if (string.IsNullOrEmpty(response))
                {
                    this.IsBusy = false;
                    await base.Message.Show("Aviso", "Retificação enviada com sucesso.", "OK");
                    await base.Navigation.PopModalAsync(false);
                }
                else
                {
                    // When a message comes back, the modal stays open so the student can change
                    // the text and send again.
                    await base.Message.Show("Aviso", response, "OK");
                }
            }
            catch (AlunoServiceErrorException service)
            {
                // Errors of this exception type show their own message text.
                await base.Message.Show("Aviso", service.Message, "OK");
                // This error closes the modal, as success does.
                await base.Navigation.PopModalAsync(false);
            }
            catch (Exception ex)
            {
                // Any other exception shows its message and leaves the modal open.
                await base.Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                // Runs on every path, including the early return for an empty justification.
                this.IsBusy = false;
            }
        }
    }
}
