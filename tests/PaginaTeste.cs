/*
 * An empty page type used as a navigation target.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;

namespace SELLEZO.ValsaZo.Tests
{
    public class PaginaTeste : SELLEZOBaseContentPage
    {
    }
}
