/*
 * Lists the teacher's classes for the app's semester and year, and opens a class's follow-up diary
 * PDF when one is selected. OnAppearing loads the list once through CarregarTurmas, which needs a
 * connection and a valid token and sorts the classes by discipline name. Setting SelectedItem
 * starts AbrirDiarioDeAcompanhamento without waiting for it. The _abrindoDiario flag, set when
 * that method starts and cleared in its finally, blocks a second open while one is running.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    /// <summary>
    /// Turmas do professor no semestre do aplicativo; escolher uma turma busca o endereço do
    /// diário de acompanhamento dela e abre o PDF.
    /// </summary>
    public class TurmaDiarioDeAcompanhamentoViewModel : SELLEZOBaseListViewModel<TurmaViewModel>, ITurmaDiarioDeAcompanhamentoViewModel
    {
        #region [ Field ]

        private readonly ITurmaAppService _turmaAppService;

        private readonly IProfessorService _professorService;

        private readonly ISMCConnectivity _connectivity;

        /// <summary>
        /// True from the start of AbrirDiarioDeAcompanhamento until its finally, including the
        /// early offline return. The SelectedItem setter reads it to ignore selections made in
        /// between.
        /// </summary>
        private bool _abrindoDiario;

        #endregion

        #region [ Construtores ]

        public TurmaDiarioDeAcompanhamentoViewModel(ISMCNavigationService navigation, ITurmaAppService turmaAppService, IProfessorService professorService, ISMCConnectivity connectivity)
            : base(navigation)
        {
            _turmaAppService = turmaAppService;
            _professorService = professorService;
            _connectivity = connectivity;
            // Set through base so the override's open logic never runs for this reset.
            base.SelectedItem = null;
        }

        #endregion

        #region [ Getter & Setter ]

        /// <summary>
        /// Escolher uma turma abre o seu diário; a seleção é limpa para a mesma turma poder ser
        /// escolhida de novo. Um segundo toque enquanto o diário abre é ignorado.
        /// Uma turma sem SeqTurma (a linha vazia que a base cria) não abre nada.
        /// </summary>
        public override TurmaViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                // The value is stored before the checks, so the class stays selected until
                // AbrirDiarioDeAcompanhamento clears it in its finally.
                base.SelectedItem = value;

                if (value != null && value.SeqTurma != 0 && !_abrindoDiario)
                {
                    // The task is not awaited, so the setter returns at once. Errors surface as
                    // messages from the method's own catch block.
                    AbrirDiarioDeAcompanhamento(value).ConfigureAwait(false);
                }
            }
        }

        #endregion

        #region [ Métodos ]

        public override async void OnAppearing()
        {
            base.OnAppearing();

            // The list loads only when Items is null or empty. Returning to the page keeps a
            // loaded list, but an empty server result triggers a reload each time the page
            // appears.
            if (Items == null || !Items.Any())
            {
                await CarregarTurmas();
            }
        }

        /// <summary>
        /// As turmas vêm do servidor, como na aba Notas; só funciona online.
        /// </summary>
        private async Task CarregarTurmas()
        {
            try
            {
                IsBusy = true;

                if (!_connectivity.IsConnected)
                {
                    // The early return still passes through the finally block, which clears
                    // IsBusy.
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    return;
                }

                if (!await ApplicationPropertiesProfessor.ValidarToken())
                {
                    // The exception is caught below, and its message is shown to the user.
                    throw new UserInvalidException();
                }

                var turmas = await _turmaAppService.RecuperaTodasTurmasPorProfessor<TurmaViewModel>(
                                    ApplicationPropertiesProfessor.NumeroMatricula,
                                    ApplicationPropertiesProfessor.SemestreApp,
                                    ApplicationPropertiesProfessor.AnoApp);

                // A null result leaves Items as it was, so the next OnAppearing tries again.
                if (turmas != null)
                {
                    Items = ObservableCollectionFactory.Create(turmas.OrderBy(p => p.NomeDisciplina));
                }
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

        /// <summary>
        /// O serviço devolve o endereço do PDF do diário; o token segue no parâmetro
        /// sellezo_token2 para o download feito fora do cliente HTTP do aplicativo.
        /// </summary>
        private async Task AbrirDiarioDeAcompanhamento(TurmaViewModel turma)
        {
            try
            {
                _abrindoDiario = true;

                if (!_connectivity.IsConnected)
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    return;
                }

                if (!await ApplicationPropertiesProfessor.ValidarToken())
                {
                    throw new UserInvalidException();
                }

                // IsBusy is set only after the connection and token checks pass.
                IsBusy = true;

                var url = await _professorService.RecuperarDiarioDeAcompanhamento(ApplicationPropertiesProfessor.Token, turma.Codigo,
                                    ApplicationPropertiesProfessor.CodigoProfessor, turma.SeqTurma, turma.AnoTurma, turma.SemestreTurma, null);

                // Cleared before the message or PDF viewer opens; the finally clears it again on
                // every path.
                IsBusy = false;

                if (string.IsNullOrEmpty(url))
                {
                    await Message.Show(this["SELLEZOAviso"], "Diário de acompanhamento não disponível para esta turma.", this["SMCOK"]);
                    return;
                }

                // Example: a URL ending in "diario.pdf?id=5" gets "&sellezo_token2=" plus the
                // escaped token, while one with no "?" gets "?sellezo_token2=". Escaping keeps
                // characters such as "+" or "/" in the token from breaking the query.
                url += (url.Contains("?") ? "&" : "?") + "sellezo_token2=" + Uri.EscapeDataString(ApplicationPropertiesProfessor.Token);

                // The name is built from SeqTurma: for SeqTurma 123 it becomes
                // "DiarioDeAcompanhamento_123".
                await DependencyService.Get<IPDFViewAndroid>().OpenPdf(url, Message, string.Format("DiarioDeAcompanhamento_{0}", turma.SeqTurma));
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
            finally
            {
                IsBusy = false;
                // Cleared through base so the override does not run again, which lets the same
                // class be selected again.
                base.SelectedItem = null;
                _abrindoDiario = false;
            }
        }

        #endregion
    }
}
