/*
 * Runs an asynchronous API call with optional start and finish hooks and shared error handling. A
 * caller creates the helper, sets hooks fluently, then awaits TryWithErrorHandlingAsync. That
 * method checks connectivity first, runs the task, and routes each exception type to a custom
 * handler or to an alert on the current main page. An invalid-user error with no custom handler
 * clears the saved student login and shows the login page.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.IoC;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public class ApiTaskHelper
    {
        #region Attributes

        private System.Action whenStarting;
        private System.Action whenFinished;

        /// <summary>
        /// Resolved once per instance from the service container and read at the start of every
        /// call.
        /// </summary>
        private readonly ISMCConnectivity connectivityService;

        #endregion Attributes

        #region Constructors

        public ApiTaskHelper()
        {
            // Resolution happens in the constructor, so the container must already be set up
            // before Create or new is called.
            connectivityService = ServicesModule.Container.Resolve<ISMCConnectivity>();
        }

        public static ApiTaskHelper Create()
        {
            return new ApiTaskHelper();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Stores the hook and returns this for chaining. A later call replaces the earlier hook
        /// rather than adding to it.
        /// </summary>
        public ApiTaskHelper WhenStarting(System.Action action)
        {
            this.whenStarting = action;
            return this;
        }

        public ApiTaskHelper WhenFinished(System.Action action)
        {
            this.whenFinished = action;
            return this;
        }

        /// <summary>
        /// The non-generic form wraps the task so that success returns a fresh object, while a
        /// handled exception leaves the default, null. A caller can therefore test the result for
        /// null to see whether the task finished.
        /// </summary>
        public async Task<object> TryWithErrorHandlingAsync(Func<Task> task, Func<Exception, Task<bool>> customErrorHandler = null)
        {
            Func<Task<object>> action = async () =>
            {
                await task();
                return new object();
            };

            return await TryWithErrorHandlingAsync<object>(action, customErrorHandler);
        }

        public async Task<T> TryWithErrorHandlingAsync<T>(Func<Task<T>> task, Func<Exception, Task<bool>> customErrorHandler = null)
        {
            // If an exception is caught and handled, result stays default(T) and is returned
            // as-is: null for reference types, 0 for int.
            T result = default(T);

            // The start hook runs before the connectivity check, so when offline the finish hook
            // runs before throwing to clear any loading state set here.
            this.whenStarting?.Invoke();

            if (!this.connectivityService.IsConnected)
            {
                this.whenFinished?.Invoke();
                throw ConnectivityException.New();
            }

            bool keepTrying;
            // keepTrying is set to false at the start of each pass and none of the catch blocks
            // set it, so the body runs once.
            do
            {
                keepTrying = false;
                try
                {
                    result = await task();
                }
                catch (TaskCanceledException ex)
                {
                    // With no custom handler, a cancelled task is dropped silently and the method
                    // returns the default result.
                    if (customErrorHandler != null)
                    {
                        // The handler's bool result is not read anywhere in this method.
                        await customErrorHandler(ex);
                    }
                }
                catch (AlunoServiceErrorException ex)
                {
                    // Service errors always show their message in an alert, even when a custom
                    // handler is given.
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Aviso", ex.Message, "OK");
                }
                catch (UsuarioInvalidoException ex)
                {
                    // Must stay above the general Exception catch, since C# picks the first
                    // matching catch clause.
                    if (customErrorHandler != null)
                    {
                        await customErrorHandler(ex);
                    }
                    else
                    {
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Aviso", ex.Message, "OK");
                        // Saved login properties are cleared before the login page replaces the
                        // main page, so the new page starts without the invalid credentials.
                        ApplicationAlunoProperties.ClearPropertiesInvalidLoginAluno();
                        // Replacing MainPage throws away the current navigation stack. The finish
                        // hook still runs afterward.
                        Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                        {
                            BarTextColor = Color.White
                        };
                    }
                }
                catch (ConnectivityException ex)
                {
                    // Covers connectivity failures thrown by the task itself, which the check
                    // above does not catch because connectivity can drop after it passes.
                    if (customErrorHandler != null)
                    {
                        await customErrorHandler(ex);
                    }
                    else
                    {
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Aviso", ex.Message, "OK");
                    }
                }
                catch (Exception ex)
                {
                    if (customErrorHandler != null)
                    {
                        await customErrorHandler(ex);
                    }
                    else
                    {
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Aviso", ex.Message, "OK");
                    }
                }
            } while (keepTrying);

            // Runs after success and after every handled exception, but not when the connectivity
            // check throws or a custom handler itself throws.
            this.whenFinished?.Invoke();

            return result;
        }

        #endregion Public Methods
    }
}
