/*
 * Minimal view model for tests that hands its navigation service to the base class and exposes a
 * settable Inicializado flag.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.ValsaZo.Tests
{
    public class ViewModelTeste : SELLEZOBaseServiceViewModel
    {
        public ViewModelTeste(ISMCNavigationService navigation) : base(navigation)
        {
        }

        public bool Inicializado { get; set; }
    }
}
