/*
 * Code-behind for a page whose title is set from a resource string before its XAML loads; it also
 * exposes a settable modal initializer for callers to assign.
 */
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{

    public partial class AulaListPage : ContentPage, Interface.Page.IAulaListPage
    {
        public Framework.Mobile.UI.CustomControls.Modal.SELLEZOModalInitializer ModalInitializer { get; set; }

        public AulaListPage()
        {
            Title = ApplicationMessages.AvaliarUltimasAulas;
            InitializeComponent();
        }
    }
}
