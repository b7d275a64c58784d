using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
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

        /// <summary>
        /// Opens the chosen notification through the view model's command, which reads the
        /// SelectedItemChangedEventArgs; the selection is then cleared so the row can be chosen again.
        /// </summary>
        private void noticiasList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;

            (BindingContext as INotificacaoListViewModel)?.ListItemTappedCommand.Execute(e);
            noticiasList.SelectedItem = null;
        }
    }
}
