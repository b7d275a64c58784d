/*
 * Code-behind for a XAML page that loads its markup and takes its title from the
 * ApplicationMessages resources, exposing itself as IDetalheDaNotaStrictoSensuPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu
{
    public partial class DetalheDaNotaStrictoSensuPage : SELLEZOBaseContentPage, IDetalheDaNotaStrictoSensuPage
    {
        #region Construtores
        public DetalheDaNotaStrictoSensuPage()
        {
            InitializeComponent();
            // Set after InitializeComponent, so this value replaces any Title given in the XAML
            // markup.
            this.Title = ApplicationMessages.NotaEFrequencia;
        }
        #endregion Construtores
    }
}
