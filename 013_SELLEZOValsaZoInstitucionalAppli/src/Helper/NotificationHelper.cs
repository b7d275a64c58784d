/*
 * Applies the user's institutional-notification choice. It stores the choice in CommonProperties
 * and refreshes the Firebase token when notifications are turned on. If the token helper then
 * reports a valid token, it sends INotificacoesService a Notificacao built from the stored tokens,
 * the choice and the device name. Failures are not rethrown; an error message is shown through
 * IOutboundMessage instead.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.IoC;
using SELLEZO.ValsaZo.Institucional.Application.Resources;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using System;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Application.Helper
{
    public class NotificationHelper
    {
        public static async Task AtualizaNotificacoes(bool selectedOption)
        {
            try
            {
                var _notificationService = InstitucionalApplicationModule.Container.Resolve<INotificacoesService>();
                var deviceInfo = InstitucionalApplicationModule.Container.Resolve<ISMCDeviceInfo>();

                // Stored before the service call, so the choice stays set even when the update
                // fails.
                CommonProperties.ReceberNotificacoesInstitucional = selectedOption;

                if (selectedOption)
                {
                    FirebaseTokenHelper.Refresh(null);
                }

                // Turning notifications off skips the refresh but still reports the choice when a
                // valid token exists.
                if (FirebaseTokenHelper.IsValid)
                {
                    await _notificationService.AtualizarNotificacoes(null, SELLEZO.ValsaZo.Institucional.Services.Model.Notificacao.New(
                    CommonProperties.OSToken,
                    CommonProperties.FirebaseToken,
                    true,
                    CommonProperties.ReceberNotificacoesInstitucional,
                    false,
                    deviceInfo.DeviceName));
                }
            }
            catch (Exception ex)
            {
                await InstitucionalApplicationModule.Container.Resolve<IOutboundMessage>().Show(
                    InstitucionalResources.SELLEZOErro,
                    InstitucionalResources.SELLEZOErroNotificacao,
                    InstitucionalResources.SELLEZOOk);

            }
        }
    }
}
