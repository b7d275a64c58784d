/*
 * Adds the student service module and then the student application module to a container module
 * collection that the caller supplies. Registration happens only through the static
 * RegisterModules factory: it calls the private constructor, which makes the additions, and
 * returns an instance that keeps no state of its own.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.IoC;
using SELLEZO.Framework.Mobile.Service;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Services.IoC;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application
{
    public class AppAluno
    {
        private AppAluno(SELLEZOContainerModuleCollection containerCollection)
        {
            InternalRegisterModules(containerCollection);
        }

        private void InternalRegisterModules(SELLEZOContainerModuleCollection containerCollection)
        {
            containerCollection.Add(new AlunoServiceModule());
            containerCollection.Add(new AlunoApplicationModule());
        }

        /// <summary>
        /// Each call adds both modules again, so calling it twice on the same collection adds them
        /// twice.
        /// </summary>
        public static AppAluno RegisterModules(SELLEZOContainerModuleCollection containerCollection)
        {
            return new AppAluno(containerCollection);
        }
    }
}
