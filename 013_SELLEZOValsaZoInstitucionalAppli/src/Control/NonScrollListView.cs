/*
 * ListView that always uses the RecycleElement caching strategy, adding nothing else.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Control
{
    public class NonScrollListView : ListView
    {
        public NonScrollListView() : base(ListViewCachingStrategy.RecycleElement)
        {

        }
    }
}
