/*
 * Builds the student's main tabbed screen: Android tabs sit at the bottom with swiping turned off,
 * and Create wraps the page in a navigation page. After construction, work queued on the main
 * thread resets feature toggles, marks the student application as logged in, shows any pending
 * questionnaires and only then adds the two tabs. Each tab is a navigation page made by
 * CreatePage. A messaging subscription lets other code switch back to the first tab.
 */
#region DiretivasCompilacao
using SELLEZO.Framework.Mobile.UI;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.FluentUI;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
#endregion

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public class AlunoLatoSensuTabbedPage : SELLEZOBaseTabbedPage
    {
        #region Propriedades

        public SELLEZO.Framework.Mobile.UI.CustomControls.Modal.SELLEZOModalInitializer ModalInitializer { get; set; }

        #endregion

        public AlunoLatoSensuTabbedPage()
        {
            Effects.Add(new CustomControls.NoShiftEffect());
            var config = On<Xamarin.Forms.PlatformConfiguration.Android>();

            config.SetToolbarPlacement(ToolbarPlacement.Bottom);
            config.SetIsSwipePagingEnabled(false);

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            // Any base address without "sistemas" turns both the bar text and background red;
            // otherwise only the selected tab gets the RGB (202, 81, 23) color.
            if (!ApplicationAlunoProperties.BaseAddress.Contains("sistemas"))
            {
                BarTextColor = Color.Red;
                BarBackgroundColor = Color.Red;
            }
            else
                SelectedTabColor = Color.FromRgb(202, 81, 23);

            // Queued instead of run inline because these steps are async and a constructor cannot
            // await. AplicacaoLogada must be set before VerificarQuestionario copies it into the
            // DTO, and awaiting the questionnaire check first means the tabs are added only after
            // it finishes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                ToggleFeatureHelper.LimparCampos();
                TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.ALUNO;
                await VerificarQuestionario();
                await StartTabbedPage();
            });


            // Selecting Children[0] relies on StartTabbedPage having already added the tabs.
            MessagingCenter.Subscribe<string>("carregarTelaInicioAluno", "carregarTelaInicioAluno", (sender) =>
            {
                CurrentPage = Children[0];
                CurrentPage.Focus();
            });

        }

        private async Task VerificarQuestionario()
        {
            // Origem, CodigoPessoa and UserNameAluno all go through Convert.ToInt32, so each must
            // hold a number or the conversion throws inside the queued task.
            OrigemEnum origem = (OrigemEnum)Convert.ToInt32(ApplicationAlunoProperties.Origem);

            // The token is renewed from the stored credentials and passed with the DTO to the
            // pending-questionnaire lookup.
            string token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1");

            await QuestionarioHelper.BuscarPendentesEExibir(new UsuarioQuestionarioDTO(
                Convert.ToInt32(ApplicationAlunoProperties.CodigoPessoa),
                Convert.ToInt32(ApplicationAlunoProperties.UserNameAluno),
                origem,
                TipoAplicacaoHelper.AplicacaoLogada), token);
        }

        private async Task StartTabbedPage()
        {
            // Tabs appear in the order added, so the grades tab is Children[0], the tab the
            // message handler returns to.
            this.AddTabbedPage()
                .AddChildren(CreatePage<IDisciplinaListPage, IDisciplinaNotaListViewModel>
                ("Nota e Frequência", "IconMenuNotas.png"))                            
                .AddChildren(CreatePage<IMaisOpcoesPage, IMaisOpcoesViewModel>("Mais", "IconMenuMais.png"));

            // Returns an already completed task; nothing here actually waits.
            await Task.FromResult(0);
        }

        public static Framework.Mobile.UI.CustomControls.SELLEZONavigationPage Create()
        {
            return new Framework.Mobile.UI.CustomControls.SELLEZONavigationPage(new AlunoLatoSensuTabbedPage());
        }

        private Framework.Mobile.UI.CustomControls.SELLEZONavigationPage CreatePage<TPage, TViewModel>(string title, string icon)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            // Each tab gets its own navigation page, with the title and icon set on that page and white
            // bar text.
            return SELLEZOFluentUI.With(SELLEZOFluentUI
                            .AddNavigationPage(
                                SELLEZOFluentUI.AddContentPage<TPage, TViewModel>()),
                            c => c.Icon = icon)
                        .With(c => c.BarTextColor = Color.White)
                        .With(c => c.Title = title);
        }
    }
}
