/*
 * Page listing the ratings of a class; it only builds its XAML and sets the title "Avaliações da
 * aula".
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Pages.Frequencia.Rating
{
    public partial class RatingListPage : SELLEZOBaseContentPage, IRatingListPage
    {
        public RatingListPage()
        {
            InitializeComponent();
            base.Title = "Avaliações da aula";
        }
    }
}
