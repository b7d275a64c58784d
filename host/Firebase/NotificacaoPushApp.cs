// Stands in for the end of part 020's MyFirebaseMessagingService.OnMessageReceived and its RedirectToPage: a push the
// user may see goes to 012's NotificationStackManager.
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Application;
using SELLEZO.ValsaZo.Application.NotificationCenter;
using SELLEZO.ValsaZo.Institucional.Application.Page;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// O receptor de MensageriaHost.AoReceberNotificacao.
    /// </summary>
    public static class NotificacaoPushApp
    {
        #region Métodos

        /// <summary>
        /// Guarda a notificação e a navegação que roda quando a notificação é aberta
        /// (InitializePushStackManager), lendo a notificação guardada naquela hora.
        /// </summary>
        public static void Receber(NotificationInfo informacao)
        {
            NotificationStackManager.NotificationInfo = informacao;
            NotificationStackManager.AwakeNavigation = () => RedirecionarPagina(NotificationStackManager.NotificationInfo);
        }

        /// <summary>
        /// RedirectToPage de 020: monta a pilha do aplicativo do push (o institucional é o ValsaZo). Um
        /// push que não nomeia página não traz NotificationInfo: só mostra a notificação.
        /// </summary>
        private static void RedirecionarPagina(NotificationInfo informacao)
        {
            if (informacao == null)
            {
                return;
            }

            switch (informacao.ApplicationType)
            {
                case ApplicationType.ValsaZo:
                    NotificationStackManager.InitializeStack<InstitucionalTabbedPage>(typeof(App).Assembly, informacao);
                    break;
                case ApplicationType.Aluno:
                    NotificationStackManager.InitializeStack<AlunoTabbedPage>(typeof(App).Assembly, informacao);
                    break;
                case ApplicationType.Professor:
                    NotificationStackManager.InitializeStack<ProfessorTabbedPage>(typeof(App).Assembly, informacao);
                    break;
            }
        }

        #endregion
    }
}
