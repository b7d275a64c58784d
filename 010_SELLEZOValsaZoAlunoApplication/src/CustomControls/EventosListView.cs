/*
 * A ListView fixed to the RecycleElement caching strategy, so row cells are reused while
 * scrolling.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class EventosListView : ListView
    {
        public EventosListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            
        }
    }
}
