/*
 * A RepeaterView fixed to BoxView items that adds no members of its own.
 */
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class BoxViewRepeaterView : RepeaterView<BoxView>
    {
        public BoxViewRepeaterView()
        {
            
        }
    }
}
