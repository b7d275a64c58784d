/*
 * List cell whose whole content is a new CalendarioGroupViewCell, created in the constructor.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Cell
{
    public class CalendarioHeader : ViewCell
    {
        #region Constructor
        public CalendarioHeader()
        {
            View = new CalendarioGroupViewCell();
        }
        #endregion
    }
}
