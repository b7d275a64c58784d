/*
 * Lifetime options for ISMCIocContainer registrations; Transient is their default.
 */
namespace SELLEZO.Framework.Mobile.Model.Enumerators
{
    public enum Lifestyle
    {
        Transient,
        Singleton,
        Scoped,
        PerScope,
        PerWebRequest,
        Request,
        Unique
    }
}
