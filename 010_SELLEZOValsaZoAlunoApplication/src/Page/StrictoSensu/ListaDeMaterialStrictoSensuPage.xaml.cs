/*
 * Page that sets a fixed title and, each time it appears, makes sure materialList has a
 * NavigateFileDataTemplateSelector as its item template.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.CustomControls;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu
{
    public partial class ListaDeMaterialStrictoSensuPage : SELLEZOBaseContentPage, IListaDeMaterialStrictoSensuPage
    {
        public ListaDeMaterialStrictoSensuPage()
        {
            InitializeComponent();
            Title = "Material didático";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The null check keeps any template already set, from XAML or an earlier appearance,
            // instead of creating a new selector every time.
            if (materialList.ItemTemplate == null)
            {
                materialList.ItemTemplate = new NavigateFileDataTemplateSelector();
            }
        }
    }
}
