/*
 * A ListView whose only constructor fixes the caching strategy to RecycleElement.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class NonScrollListView : ListView
    {
        public NonScrollListView() : base(ListViewCachingStrategy.RecycleElement)
        {
        }
    }
}
