/*
 * Page that only loads its XAML layout and adds no behavior of its own in this class.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class LocalAulaPage : SELLEZOBaseContentPage, ILocalAulaPage, ISMCPage
    {
        /// <summary>
        /// Uses the parameterless base constructor, so no analytics service is supplied.
        /// </summary>
        public LocalAulaPage()
        {
            InitializeComponent();
        }

      
    }
}
