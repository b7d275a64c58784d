using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    /// <summary>
    /// Página para apresentar os dados da tela de tela de material didático.
    /// </summary>
    public partial class MateriaisDidaticosListPage : SELLEZOBaseContentPage, IMateriaisDidaticosListPage
    {
        /// <summary>
        /// Construtor da página para apresentar os dados da tela de material didático.
        /// </summary>
        public MateriaisDidaticosListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            Title = "Material";
        }

        #region Eventos
        protected override void OnAppearing()
        {
            this.EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();

            // The template selector is set only once, on the first appearance, and a template set
            // in XAML is kept.
            if (materialList.ItemTemplate == null)
            {
                materialList.ItemTemplate = new CustomControls.NavigateFileDataTemplateSelector();
            }
         
        }
        #endregion
    }
}
