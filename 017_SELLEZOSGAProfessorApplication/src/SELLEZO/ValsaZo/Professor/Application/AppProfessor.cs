using SELLEZO.Framework.Mobile.Model.IoC;
using SELLEZO.SGAProfessor.Application.IoC;
using SELLEZO.SGAProfessor.Core.IoC;
using SELLEZO.SGAProfessor.Domain.IoC;
using SELLEZO.SGAProfessor.Repository.IoC;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Professor.Application
{
    /// <summary>
    /// Entry point that adds the teacher app's modules (core, domain, repository, services and
    /// application) to the container collection.
    /// </summary>
    public class AppProfessor
    {
        /// <summary>
        /// Screen size of the device, as the platform head gives it to App (StyleApp picks the
        /// font sizes from its height).
        /// </summary>
        public static Size ScreenSize
        {
            get { return SELLEZO.ValsaZo.Application.App.ScreenSize; }
        }

        private AppProfessor(SELLEZOContainerModuleCollection containerCollection)
        {
            InternalRegisterModules(containerCollection);
        }

        private void InternalRegisterModules(SELLEZOContainerModuleCollection containerCollection)
        {
            // Lower layers first, then the application module that registers pages and view
            // models.
            containerCollection.Add(new CommonModule());
            containerCollection.Add(new DomainModule());
            containerCollection.Add(new RepositoryModule());
            containerCollection.Add(new ServicesModule());
            containerCollection.Add(new ApplicationModule());
        }

        public static AppProfessor RegisterModules(SELLEZOContainerModuleCollection containerCollection)
        {
            return new AppProfessor(containerCollection);
        }
    }
}
