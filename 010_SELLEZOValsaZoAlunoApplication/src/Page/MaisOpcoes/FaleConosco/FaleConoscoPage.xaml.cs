/*
 * Page built from compiled XAML; after its controls are created, it passes the listFaleConosco
 * control to the base page's SubscribeEventTo, typed for ItemConfiguracao items.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.FaleConosco
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaleConoscoPage : SELLEZOBaseContentPage, IFaleConoscoPage
    {
        public FaleConoscoPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because listFaleConosco is only assigned while the
            // XAML is loaded.
            base.SubscribeEventTo<ItemConfiguracao>(listFaleConosco);
        }
    }
}
