/*
 * Compiled-XAML page listing attendance records, titled "Espelho de ponto".
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Pages.Opcoes.EspelhoDePonto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EspelhoDePontoListPage : SELLEZOBaseContentPage, IEspelhoDePontoListPage
    {
        public EspelhoDePontoListPage()
        {
            InitializeComponent();
            base.Title = "Espelho de ponto";
            // Connects the ListaAlunosView element to EspelhoDePontoFiltroViewModel events through
            // the base page's SubscribeEventTo helper, after InitializeComponent has created that
            // element.
            base.SubscribeEventTo<EspelhoDePontoFiltroViewModel>(ListaAlunosView);
        }
    }
}
