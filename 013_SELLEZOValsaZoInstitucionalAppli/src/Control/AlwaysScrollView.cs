/*
 * ScrollView subclass with no members; ParallaxScrollView builds on it.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Control
{
    public class AlwaysScrollView : ScrollView
    {
    }
}
