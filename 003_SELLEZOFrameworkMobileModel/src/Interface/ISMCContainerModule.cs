/*
 * Contract for a unit that adds its own registrations to a given ISMCIocContainer.
 */
namespace SELLEZO.Framework.Mobile.Model.Interface
{
    public interface ISMCContainerModule
    {
        void Configure(ISMCIocContainer container);
    }
}
