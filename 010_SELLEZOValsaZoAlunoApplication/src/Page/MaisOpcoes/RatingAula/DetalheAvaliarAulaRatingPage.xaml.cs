/*
 * Code-behind for a Xamarin.Forms page that loads its XAML layout, sets the title "Avaliar Aula"
 * and holds a modal initializer that callers can set.
 */
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.RatingAula
{
    public partial class DetalheAvaliarAulaRatingPage : SELLEZOBaseContentPage, IDetalheAvaliarAulaRatingPage
    {
        public DetalheAvaliarAulaRatingPage()
        {
            // Builds the XAML-defined elements, so it has to run before any code uses them.
            InitializeComponent();
            Title = "Avaliar Aula";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        /// <summary>
        /// Nothing here assigns this, so it stays null until a caller sets it.
        /// </summary>
        public SELLEZOModalInitializer ModalInitializer { get; set; }
    }
}
