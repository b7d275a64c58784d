/*
 * Code-behind that builds the XAML layout and sets a fixed title, implementing
 * IHistoricoDeNotaFequenciaPage in the same interface-per-page pattern the sibling pages use for
 * navigation.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu
{
    public partial class HistoricoDeNotaFrequenciaPage : SELLEZOBaseContentPage, IHistoricoDeNotaFequenciaPage
    {
        public HistoricoDeNotaFrequenciaPage()
        {
            InitializeComponent();

            Title = "Histórico de Nota e Frequência";
        }
    }
}
