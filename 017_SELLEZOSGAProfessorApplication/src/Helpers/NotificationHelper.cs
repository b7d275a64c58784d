/*
 * Turns the professor's push-notification preference on or off and sends it to the notification
 * service. It stores the choice, renews the service token from the stored credentials and
 * refreshes the Firebase token. Only when that token is valid does it post the device's tokens and
 * preferences and mark the device as registered. The two instance methods wrap this with dialogs,
 * and services come from ApplicationModule.Container, which must be configured first.
 */
using System.Threading.Tasks;

using System;
using SELLEZO.SGAProfessor.Application.IoC;

using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.SGAProfessor.Application.Resource;
using SELLEZO.Framework.Security.Portable;

namespace SELLEZO.SGAProfessor.Application.Helpers
{
  public  class NotificationHelper
    {
        /// <summary>
        /// Lazily created instance returned by Current. The methods keep no instance state, reading
        /// and writing static properties only.
        /// </summary>
        static NotificationHelper _current;

        public static NotificationHelper Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new NotificationHelper();
                }
                return _current;
            }
        }

        /// <summary>
        /// Atualiza as notificações .. recebe true ou false
        /// </summary>
        /// <param name="selectedOption">if set to <c>true</c> [selected option].</param>
        /// <returns></returns>
        public static async Task AtualizaNotificacoes(bool selectedOption)
        {
            try
            {
                var notificacaoService = ApplicationModule.Container.Resolve<INotificacoesService>();
              
                var deviceInfo = ApplicationModule.Container.Resolve<ISMCDeviceInfo>();

                // The preference is saved before any network work, so it stays changed even when
                // the update below fails and the error dialog appears.
                ApplicationPropertiesProfessor.ReceberNotificacoesProfessor = selectedOption;

                // The token is renewed from the decrypted stored user name and password before
                // each update.
                ServiceToken.Value = TokenHelper.Renew(SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.UserName), SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.Password), "1");

                FirebaseTokenHelper.Refresh(null);

                // With an invalid Firebase token nothing is sent and IsFirebaseRegistered keeps
                // its previous value, with no message shown.
                if (FirebaseTokenHelper.IsValid)
                {
                   await notificacaoService.AtualizarNotificacoes(ServiceToken.Value,
                        Notificacao.New(
                            CommonProperties.OSToken,
                            CommonProperties.FirebaseToken,
                            true,
                            CommonProperties.ReceberNotificacoesInstitucional,
                            ApplicationPropertiesProfessor.ReceberNotificacoesProfessor,
                            deviceInfo.DeviceName
                            )
                        );

                    CommonProperties.IsFirebaseRegistered = true;
                }
            }
            catch (Exception)
            {
                // Failures in resolving, renewing or sending all end here with an error dialog
                // rather than an exception to the caller.
                await ApplicationModule.Container.Resolve<IOutboundMessage>().Show(Resources.SELLEZOErro,
                    Resources.SELLEZOErroNotificacao, Resources.SMCOK);
            }
        }

        public async Task VerifyIsEnableToNotificate(ISMCDialogService message)
        {
            // When notifications are off, the user is asked to enable them, and a "Não" answer
            // still calls AtualizaNotificacoes(false), so the token renewal and server update run
            // either way. When they are already on, true is sent again.
            if (!ApplicationPropertiesProfessor.ReceberNotificacoesProfessor)
            {
                var response = await message.Show("Aviso", Resources.SELLEZOAtivarNotificacao, "Sim", "Não");
                if (response)
                {
                    await AtualizaNotificacoes(true);
                }
                else
                {
                    await AtualizaNotificacoes(false);
                }
            }
            else
            {
                await AtualizaNotificacoes(true);
            }
        }

        public async Task VerifyIsUnableToNotificate(ISMCDialogService message)
        {
            // Does nothing when notifications are already off. Otherwise "Sim" disables and "Não"
            // re-sends true, both first clearing NoticiasListViewModel.IsFirstLoading.
            if (ApplicationPropertiesProfessor.ReceberNotificacoesProfessor)
            {
                await message.ShowConfirmation(Resources.SELLEZODesativarNotificacao, Resources.SELLEZOCancelar, null,
                             SELLEZODialogLabeledAction.New("Sim", async () =>
                             {
                                 NoticiasListViewModel.IsFirstLoading = false;
                                 await AtualizaNotificacoes(false);
                             }),
                             SELLEZODialogLabeledAction.New("Não", async () =>
                             {
                                 NoticiasListViewModel.IsFirstLoading = false;
                                 await AtualizaNotificacoes(true);
                             }));
            }
        }

    }

}
