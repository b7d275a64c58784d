/*
 * Code-behind that loads its XAML and sets a fixed title. It passes the ISMCGoogleAnalytics it
 * receives to the SELLEZOBaseContentPage constructor, whereas AlterarSenhaPage implicitly uses the
 * parameterless base constructor.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.CredenciaisDeAcesso
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CredencialDeAcessoPage : SELLEZOBaseContentPage, ICredencialDeAcessoPage
    {
        public CredencialDeAcessoPage(ISMCGoogleAnalytics analytics) :
            base(analytics)
        {
            InitializeComponent();
            Title = "Credenciais de Acesso";
        }
    }
}
