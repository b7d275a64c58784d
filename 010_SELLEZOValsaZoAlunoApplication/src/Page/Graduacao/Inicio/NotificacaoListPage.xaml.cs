using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.Inicio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificacaoListPage : SELLEZOBaseContentPage, INotificacaoListPage
    {
        public NotificacaoListPage()
        {
            // Named elements such as noticiasList stay null until InitializeComponent builds the
            // compiled XAML.
            InitializeComponent();
        }
    }
}
