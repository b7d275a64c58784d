/*
 * Code-behind for a compiled XAML page that only loads its markup, taking page behavior from
 * SELLEZOBaseContentPage and exposing itself as IDetalheDaNotificacaoPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.Inicio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetalheDaNotificacaoPage : SELLEZOBaseContentPage, IDetalheDaNotificacaoPage
    {
        #region Construtores

        public DetalheDaNotificacaoPage()
        {
            // Builds the controls declared in the XAML, so they exist before the page is used.
            InitializeComponent();
        }

        #endregion Construtores
    }
}
