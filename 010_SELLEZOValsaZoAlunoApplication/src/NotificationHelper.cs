/*
 * Manages the student's push-notification preference. The two Verify methods ask the user through
 * dialogs, and both lead to AtualizaNotificacoes. That method stores the choice, renews the
 * service token and, when the Firebase token is valid, sends the device registration to the
 * notifications service. Shared state lives in static properties of ApplicationAlunoProperties and
 * CommonProperties, and the stored preference changes before any server call.
 */
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application
{
    public class NotificationHelper
    {
        /// <summary>
        /// Created on the first read of Current and reused after that.
        /// </summary>
        private static NotificationHelper _current;

        public static NotificationHelper Current {
            get
            {
                if (_current == null)
                    _current = new NotificationHelper();
                return _current;
            }
        }

        /// <summary>
        /// When notifications are already on, no dialog appears and the registration is sent again
        /// with true; otherwise the user's Sim/Não answer becomes the new preference.
        /// </summary>
        public async Task VerifyIsEnableToNotificate(ISMCDialogService message)
        {
            if (!ApplicationAlunoProperties.ReceberNotificacoesAluno)
            {
                var resp = await message.Show("Atenção", ApplicationMessages.SELLEZOAtivarNotificacao, "Sim", "Não");
                if (resp)
                    await AtualizaNotificacoes(true);
                else
                    await AtualizaNotificacoes(false);
            }
            else
                await AtualizaNotificacoes(true);

        }

        public async Task VerifyIsUnableToNotificate(ISMCDialogService message)
        {
           
            // Does nothing when notifications are already off.
            if (ApplicationAlunoProperties.ReceberNotificacoesAluno)
            {
                // "Sim" confirms disabling, so it passes false; "Não" keeps notifications on with
                // true. Both clear the first-loading flag before updating.
                SELLEZODialogLabeledAction[] acoes = new SELLEZODialogLabeledAction[]
                {
                                SELLEZODialogLabeledAction.New("Sim", async () => { InicioViewModel.IsFirstLoading = false; await AtualizaNotificacoes(false);  }),
                                SELLEZODialogLabeledAction.New("Não", async () => { InicioViewModel.IsFirstLoading = false; await AtualizaNotificacoes( true);  }),
                };

                await message.ShowConfirmation(ApplicationMessages.SELLEZODesativarNotificacao, ApplicationMessages.SELLEZOCancelar, null, acoes);

            }
        }

        public static async Task AtualizaNotificacoes(bool selectedOption)
        {
            try
            {
                var service = AlunoApplicationModule.Container.Resolve<INotificacoesService>();
                var deviceInfo = AlunoApplicationModule.Container.Resolve<ISMCDeviceInfo>();

                // Saved before any network call, so a later failure still leaves the new value
                // stored.
                ApplicationAlunoProperties.ReceberNotificacoesAluno = selectedOption;

                Helpers.ServiceToken.Value = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1");

                // Only enabling refreshes the Firebase token, but the validity check below runs
                // for either option, so disabling still sends a request when a token is valid.
                if (selectedOption)
                    FirebaseTokenHelper.Refresh(null);

                    if (FirebaseTokenHelper.IsValid)
                    {
                        var request = Notificacao.New(
                            CommonProperties.OSToken, CommonProperties.FirebaseToken, true, CommonProperties.ReceberNotificacoesInstitucional, ApplicationAlunoProperties.ReceberNotificacoesAluno, deviceInfo.DeviceName);

                        await service.AtualizarNotificacoes(Helpers.ServiceToken.Value, request);

                        CommonProperties.IsFirebaseRegistered = true;
                    }
            }
            catch (Exception ex)
            {
                // Any exception from resolving services, renewing the token or calling the service
                // ends here with a generic error dialog, and nothing is rethrown.
                await AlunoApplicationModule.Container.Resolve<IOutboundMessage>().Show(ApplicationMessages.SELLEZOErro, ApplicationMessages.SELLEZOErroNotificacao, ApplicationMessages.SELLEZOOk);
            }
            

        }
    }
}
