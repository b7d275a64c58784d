/*
 * Routes the app to the page a push notification points at. InitializeStack uses the
 * notification's application type to pick a mount method, each of which builds a fresh tabbed
 * page, stores a route closure in the shared static Redirection and runs it on the main thread.
 * The route loads the push parameters into the static Dictionary; for the student and professor
 * apps, IdentifyCurrentPage then picks a tab by interface name, checks the stored credentials and
 * pushes the target page, or falls back to the student login. Static state is shared across
 * notifications, and two MessagingCenter messages either run or drop a deferred navigation held in
 * AwakeNavigation.
 */
using System;
using System.Linq;
using System.Reflection;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login;
using SELLEZO.ValsaZo.Application.Interface;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Application.NotificationCenter
{
    public class NotificationStackManager
    {
        /// <summary>
        /// Created once in the static constructor; each route loads the current notification's push
        /// parameters into this same instance before it navigates.
        /// </summary>
        public static NotificationDictionary Dictionary { get; private set; }
        /// <summary>
        /// Each mount overwrites ActionType and RecoredAction, so this holds the route of the most
        /// recent notification.
        /// </summary>
        public static RedirectionInfo Redirection { get; set; }
        public static NotificationInfo NotificationInfo { get; set; }
        /// <summary>
        /// Set to true when IdentifyCurrentPage starts routing. In this class it goes back to false
        /// only when routing throws.
        /// </summary>
        public static bool IsPushTask { get; set; }
        /// <summary>
        /// A deferred navigation that runs at most once, when the InitializePushStackManager
        /// message arrives.
        /// </summary>
        public static Action AwakeNavigation { get; set; }

        #region Construtor da classe 

        /// <summary>
        /// The static constructor runs before the first use of any member, so the MessagingCenter
        /// subscriptions exist before any notification is routed.
        /// </summary>
        static NotificationStackManager()
        {
            Dictionary = NotificationDictionary.Create();
            Redirection = new RedirectionInfo();
            RegisterEvents();
        }

        #endregion

        #region Receptores de eventos


        /// <summary>
        /// The subscriber object is the string "ValsaZo". Handlers fire only for messages sent with
        /// a String sender and these names. This method is called only from the static constructor,
        /// so each handler is subscribed once.
        /// </summary>
        private static void RegisterEvents()
        {
            // A page sends "InitializePushStackManager" once it is ready; only then does any
            // deferred navigation stored in AwakeNavigation run. If nothing was stored, the null
            // check makes it a no-op. It is taken before it runs, because the stack it builds may
            // send the message again (the institutional InicioPage does when it is built).
            MessagingCenter.Subscribe<String>
                ("ValsaZo", "InitializePushStackManager", c => { var acao = AwakeNavigation; AwakeNavigation = null; acao?.Invoke(); });


            // Drops the pending deferred navigation and the stored notification, so a later
            // InitializePushStackManager message does nothing until new ones are set.
            MessagingCenter.Subscribe<String>
                ("ValsaZo", "FinalizePushStackManager", c => { AwakeNavigation = null; NotificationInfo = null; });
        }

        #endregion
        

        #region Monta o fluxo utilizando uma das aplicações 

        /// <summary>
        /// Shows the institutional tabs and selects the tab whose root page implements the interface
        /// the notification names; with no such tab the first one stays. The Login tab has no
        /// navigation page, so it is never matched.
        /// </summary>
        private static void MountInstitucionalApplication(Xamarin.Forms.Application app, TabbedPage page, NotificationInfo info)
        {
            // Replacing MainPage has to happen on the UI thread, so the whole mount is posted
            // there.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                app.MainPage = page;

                Redirection.ActionType = RedirectionActionType.Active;
                // The route posts itself to the main thread again, so the tab switch runs on a
                // later turn of the main thread, after the new MainPage assignment.
                Redirection.RecoredAction = () =>
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        Dictionary.ConvertToDictionary(info.PushParameters);

                        // Matches on the simple interface name of the NavigationPage's current
                        // (top) page. For example, a PageDescription of "IFooPage" selects the tab
                        // whose top page implements an interface named IFooPage.
                        var aba = page.Children.FirstOrDefault(c => c is NavigationPage && ((NavigationPage)c).CurrentPage.GetType().GetTypeInfo().ImplementedInterfaces.Any(d => d.Name == info.PageDescription));
                        if (aba != null)
                        {
                            page.CurrentPage = aba;
                        }
                    });
                };

                // Runs the route immediately; because of its inner post, it completes
                // asynchronously.
                Redirection?.RecoredAction();
            });
        }

        /// <summary>
        /// Unlike the other two mounts, this one never sets MainPage itself. IdentifyCurrentPage
        /// does that in its cases, and LoginAluno replaces it when the credentials fail.
        /// </summary>
        private static void MountAlunoApplication(Xamarin.Forms.Application app, TabbedPage page, NotificationInfo info)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                Redirection.ActionType = RedirectionActionType.Active;
                // The route is kept in RecoredAction and also run (once the tabs are there), so the
                // same navigation can be invoked again through Redirection later.
                Redirection.RecoredAction = () =>
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        Dictionary.ConvertToDictionary(info.PushParameters);
                        IdentifyCurrentPage(page, info, Dictionary, app);
                    });
                };

                // The student tabs are added only after the questionnaire check (AlunoTabbedPage),
                // so the route runs once they are there.
                Xamarin.Forms.Device.StartTimer(TimeSpan.FromMilliseconds(200), () =>
                {
                    // Returning true keeps the timer alive, so it polls every 200 ms while the
                    // tabbed page has no children. If the tabs appear after about 600 ms, the
                    // check runs about three times before the route fires.
                    if (page.Children.Count == 0)
                    {
                        return true;
                    }

                    // Returning false after running the route stops the timer, so the route runs
                    // once per mount.
                    Redirection?.RecoredAction();
                    return false;
                });
            });
        }

        /// <summary>
        /// Same flow as the institutional mount, except that the route goes through
        /// IdentifyCurrentPage instead of only switching tabs.
        /// </summary>
        private static void MountProfessorApplication(Xamarin.Forms.Application app, TabbedPage page,NotificationInfo info)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                app.MainPage = page;

                Redirection.ActionType = RedirectionActionType.Active;
                Redirection.RecoredAction = () =>
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        Dictionary.ConvertToDictionary(info.PushParameters);
                        IdentifyCurrentPage(page, info, Dictionary, app);
                    });
                };

                Redirection?.RecoredAction();
            });
        }
        #endregion


        #region Identificar a pagina que a sistema deve se encaminhar
        /// <summary>
        /// Every child of the tabbed page must be a NavigationPage, because each child is cast
        /// without a check. SingleOrDefault throws if more than one tab matches. If no tab matches,
        /// the method does nothing.
        /// </summary>
        private static async void IdentifyCurrentPage(TabbedPage tabbedPage, NotificationInfo info, NotificationDictionary dictionary, Xamarin.Forms.Application app)
        {
            var page = tabbedPage.Children.SingleOrDefault(c => Enumerable.Any(((NavigationPage)c).CurrentPage.GetType().GetTypeInfo().ImplementedInterfaces, d => d.Name == info.PageDescription));
            if (page != null)
            {
                try
                {
                    IsPushTask = true;
                    // The concrete type of the tabbed page decides which app type is current, and
                    // the cases below read that value.
                    if (tabbedPage is ProfessorTabbedPage)
                    {
                        ApplicationTypeHelper.Current = ApplicationType.ProfessorSGA;
                    }
                    if (tabbedPage is Aluno.Application.Page.AlunoTabbedPage)
                    {
                        ApplicationTypeHelper.Current = ApplicationType.Aluno;
                    }

                    // Navigation is always pushed through this view model, the one for the matched
                    // tab's top page, even when a case then selects a different tab index.
                    var bindingContext = ((NavigationPage)page).CurrentPage.BindingContext;
                    // The tab indices used below (0, 1, 3, 4) assume a fixed tab order; index 4
                    // needs at least five children.
                    switch (info.TabCurrentPage)
                    {
                        //FREQUENCIA
                        case PushPageType.MOBILE_FREQUENCIA:
                            // Both the attendance case and the grades case need the stored
                            // credentials, show tab 1 and push the same grades-and-attendance
                            // page. Without stored credentials the student login page replaces
                            // MainPage.
                            if (ValidarUsuario())
                            {
                                app.MainPage = tabbedPage;
                                tabbedPage.CurrentPage = tabbedPage.Children[1];
                                await ((bindingContext as ISMCBaseServiceViewModel).Navigation).PushAsync<INotasFrequenciaPage, INotasFrequenciaViewModel>(e => ((INavigationFromPush)e).NavigateFromPushTo(dictionary));
                            }
                            else
                                LoginAluno();

                            break;
                        //NOTAS QUE ESTÃO NAS PÁGINAS DO ALUNO
                        case PushPageType.MOBILE_NOTA:

                            if (ValidarUsuario())
                            {
                                app.MainPage = tabbedPage;
                                tabbedPage.CurrentPage = tabbedPage.Children[1];
                                await ((bindingContext as ISMCBaseServiceViewModel).Navigation).PushAsync<INotasFrequenciaPage, INotasFrequenciaViewModel>(e => ((INavigationFromPush)e).NavigateFromPushTo(dictionary));
                            }
                            else
                                LoginAluno();

                            break;
                        case PushPageType.MOBILE_MATERIAL_DIDATICO:

                            if (ValidarUsuario())
                            {
                                // The notification's person code must equal the stored student
                                // user name. On a mismatch nothing happens and no login fallback
                                // is shown.
                                if (info.CodPessoa == ApplicationAlunoProperties.UserNameAluno)
                                {
                                    app.MainPage = tabbedPage;
                                    tabbedPage.CurrentPage = tabbedPage.Children[4];
                                    // ReSharper disable once PossibleNullReferenceException
                                    await ((bindingContext as ISMCBaseServiceViewModel).Navigation).PushAsync<IMateriaisDidaticosListPage, IMateriaisDidaticosListViewModel>(e => ((INavigationFromPush)e).NavigateFromPushTo(dictionary));
                                }
                            }
                            else
                            {
                                LoginAluno();
                            }
                            break;
                        case PushPageType.MOBILE_COMUNICACAO:
                            // Handled only when the student app is current; otherwise this case
                            // does nothing.
                            if (ApplicationTypeHelper.Current == ApplicationType.Aluno)
                            {

                                var x = ValidarUsuario();

                                if (x)
                                {
                                    // The credential check and then authentication from the push
                                    // must both succeed. A failure at either step leads to the
                                    // login page.
                                    x = await LoginAlunoViewModel.AuthenticationFromPush();
                                }

                                if (x)
                                {
                                    if (info.CodPessoa == ApplicationAlunoProperties.UserNameAluno)
                                    {
                                        app.MainPage = tabbedPage;
                                        tabbedPage.CurrentPage = tabbedPage.Children[4];
                                        // ReSharper disable once PossibleNullReferenceException
                                        await ((bindingContext as ISMCBaseServiceViewModel).Navigation).PushAsync<ILerMensagemPage, ILerMensagemViewModel>(e =>
                                        {
                                            // The message view model gets the student identity and
                                            // the stored credentials before it is handed the push
                                            // parameters.
                                            e.CodigoPessoa = ApplicationAlunoProperties.CodigoPessoa;
                                            e.TipoAplicacao = TipoAplicacao.Aluno;
                                            e.User = ApplicationAlunoProperties.UserNameAluno;
                                            e.Password = ApplicationAlunoProperties.PasswordAluno;
                                            ((INavigationFromPush)e).NavigateFromPushTo(dictionary);
                                        });
                                    }
                                }
                                else
                                {
                                    LoginAluno();
                                }
                            }

                            break;

                        case PushPageType.MOBILE_COMUNICACAO_PROFESSOR:

                            if (ApplicationTypeHelper.Current == ApplicationType.ProfessorSGA)
                            {
                                // For professors there is no login fallback: a mismatched or
                                // logged-out user just stays on the tabbed page. The stored user
                                // name is encrypted.
                                if (!string.IsNullOrEmpty(ApplicationPropertiesProfessor.UserName) && info.CodPessoa == SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.UserName))
                                {
                                    app.MainPage = tabbedPage;
                                    tabbedPage.CurrentPage = tabbedPage.Children[3];
                                    // ReSharper disable once PossibleNullReferenceException
                                    await ((bindingContext as ISMCBaseServiceViewModel).Navigation).PushAsync<ILerMensagemPage, ILerMensagemViewModel>(e =>
                                    {
                                        // For the professor, User is the registration number and
                                        // the stored password is decrypted before it is passed on.
                                        e.CodigoPessoa = ApplicationPropertiesProfessor.CodigoPessoa;
                                        e.TipoAplicacao = TipoAplicacao.GestorInstit;
                                        e.User = ApplicationPropertiesProfessor.NumeroMatricula;
                                        e.Password = SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.Password);
                                        ((INavigationFromPush)e).NavigateFromPushTo(dictionary);
                                    });
                                }
                            }

                            break;

                        case PushPageType.MOBILE_ALUNO_NOTICIA:
                            //PARA ALUNO

                            if (ApplicationTypeHelper.Current == ApplicationType.Aluno)
                            {
                                // Tab 0's view model performs the final navigation, while the
                                // completion flags come from the matched tab's view model.
                                app.MainPage = tabbedPage;
                                tabbedPage.CurrentPage = tabbedPage.Children[0];
                                var inicio = (((NavigationPage)tabbedPage.CurrentPage).CurrentPage.BindingContext as IInicioViewModel);
                                var taskStatus = bindingContext as IPushCompletedTask;

                                // Polls once a second. When the matched tab reports its task
                                // completed, it navigates (only if the push carried parameters)
                                // and resets the flag so the next push waits again. Cancellation
                                // stops polling without navigating.
                                Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                                {
                                    if (taskStatus.IsCompletedTask)
                                    {
                                        if (bindingContext != null && dictionary.Count > 0)
                                        {
                                            inicio.NavigateFromPushTo(dictionary);
                                        }
                                        taskStatus.IsCompletedTask = false;
                                        return false;
                                    }

                                    if (taskStatus.IsCanceled)
                                    {
                                        return false;
                                    }

                                    return true;
                                });
                                
                            }

                            break;
                        case PushPageType.MOBILE_FINANCEIRO_GRADUACAO:
                            // Same checks as the teaching-material case: stored credentials and a
                            // matching person code, then tab 4 and the installment list page.
                            if (ValidarUsuario())
                            {
                                if (info.CodPessoa == ApplicationAlunoProperties.UserNameAluno)
                                {
                                    app.MainPage = tabbedPage;
                                    tabbedPage.CurrentPage = tabbedPage.Children[4];
                                    // ReSharper disable once PossibleNullReferenceException
                                    await ((bindingContext as ISMCBaseServiceViewModel).Navigation).PushAsync<IParcelasFinanceiroListPage, IParcelasFinanceiroListViewModel>(e => ((INavigationFromPush)e).NavigateFromPushTo(dictionary));
                                }
                            }
                            else
                            {
                                LoginAluno();
                            }

                            break;
                        case PushPageType.MOBILE_PROFESSOR_NOTICIA:
                            // Professor counterpart of the student news case: tab 0's news view
                            // model navigates once the matched tab's task completes.
                            if (ApplicationTypeHelper.Current == ApplicationType.ProfessorSGA)
                            {
                                app.MainPage = tabbedPage;
                                tabbedPage.CurrentPage = tabbedPage.Children[0];

                                var inicio = ((NavigationPage)tabbedPage.CurrentPage).CurrentPage.BindingContext as INoticiasViewModel;
                                var taskStatus = bindingContext as IPushCompletedTask;

                                Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                                {
                                    if (taskStatus.IsCompletedTask)
                                    {
                                        if (bindingContext != null && dictionary.Count > 0)
                                        {
                                            inicio.NavigateFromPushTo(dictionary);
                                        }
                                        taskStatus.IsCompletedTask = false;
                                        return false;
                                    }

                                    if (taskStatus.IsCanceled)
                                    {
                                        return false;
                                    }

                                    return true;
                                });

                            }

                            break;

                        // Any other page type stays on whichever tab is current and requires the
                        // matched view model to implement both push interfaces. It throws if
                        // either is missing.
                        default:
                            app.MainPage = tabbedPage;

                            var navigationFromPush = bindingContext as INavigationFromPush;
                            if (navigationFromPush == null)
                            {
                                throw new Exception("Viewmodel must to implement INavigationFromPush. This interface is responsible for feeding the engine");
                            }

                            var taskStatus2 = bindingContext as IPushCompletedTask;
                            if (taskStatus2 == null)
                            {
                                throw new Exception("Viewmodel must to implement IPushCompletedTask. This interface is responsible for collecting result after finishing task.");
                            }

                            // The source is loaded before polling starts, so the completion flag
                            // reflects this load.
                            await navigationFromPush.LoadSource();

                            Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                            {
                                if (taskStatus2.IsCompletedTask)
                                {
                                    if (bindingContext != null && dictionary.Count > 0)
                                    {
                                        navigationFromPush.NavigateFromPushTo(dictionary);
                                    }
                                    taskStatus2.IsCompletedTask = false;
                                    return false;
                                }

                                if (taskStatus2.IsCanceled)
                                {
                                    return false;
                                }

                                return true;
                            });

                            break;
                    }
                }
                catch(Exception)
                {
                    IsPushTask = false;
                    throw;
                }

            }
        }


        #endregion


        /// <summary>
        /// True only when the keep-connected flag is set and both the stored password and user name
        /// are non-empty. For example, keep-connected set with an empty password gives false, which
        /// sends callers to the login page.
        /// </summary>
        public static  bool ValidarUsuario()
        {
            return ApplicationAlunoProperties.KeepConnectedAluno &&
              !string.IsNullOrEmpty(ApplicationAlunoProperties.PasswordAluno) &&
              !string.IsNullOrEmpty(ApplicationAlunoProperties.UserNameAluno);
        }

        /// <summary>
        /// Replaces the whole MainPage, discarding any tabbed page a mount had shown.
        /// </summary>
        public static void LoginAluno()
        {
            Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White };
        }
    
        /// <summary>
        /// Each call builds a new TMasterPage, so TMasterPage must have a parameterless
        /// constructor. Application types other than the three handled here leave the current page
        /// untouched.
        /// </summary>
        public static void InitializeStack<TMasterPage>(Assembly assembly, NotificationInfo info) where TMasterPage : TabbedPage, new()
        {
            Xamarin.Forms.Application currentApplication = Xamarin.Forms.Application.Current;


            switch (info.ApplicationType)
            {
                case ApplicationType.ValsaZo:
                    MountInstitucionalApplication(currentApplication, new TMasterPage(), info);
                    break;
                case ApplicationType.Aluno:
                    MountAlunoApplication(currentApplication, new TMasterPage(), info);
                    break;
                case ApplicationType.ProfessorSGA:
                    MountProfessorApplication(currentApplication, new TMasterPage(), info);
                    break;
                default:
                    break;
            }
        }
    }
}
