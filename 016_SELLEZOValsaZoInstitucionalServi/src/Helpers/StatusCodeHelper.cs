/*
 * Turns an HTTP status code and a message into an Exception for the caller to throw. The code is
 * matched against groups of informational, success, redirect and error statuses, but every group
 * only breaks out of the switch. The status therefore never changes the result, and the returned
 * exception always carries the given message unchanged.
 */
using System;
using System.Net;
using System.Net.Http;
using SELLEZO.ValsaZo.Institucional.Services.Resources;

namespace SELLEZO.ValsaZo.Institucional.Services.Helpers
{
    /// <summary>
    /// Define a classe StatusCodeHelper
    /// </summary>
    public class StatusCodeHelper
    {
        /// <summary>
        /// Préce o objeto que retornará com as exceptions tratadas pelos
        /// retornos de HTTPCODE.
        /// </summary>
        /// <param name="httpCode">Elemento que conterá o HTTPCODE do Return.</param>
        /// <param name="message">Elemento que conterá a mensagem inicial do código de Status.</param>
        /// <returns>Retorna a Propriedade "Message" conforme o STATUSCODE de retorno.</returns>
        public static Exception CreateStatusException(HttpStatusCode httpCode, string message)
        {
            // Cases run by status family, 1xx, 2xx, 3xx, then 4xx and 5xx, with default sharing
            // the last group; none assigns or returns, so control always reaches the single return
            // below.
            switch (httpCode)
            {
                case HttpStatusCode.Continue:
                    break;
                case HttpStatusCode.SwitchingProtocols:
                    break;
                // Codes 200 to 206 share one branch and, like every other branch, still lead to an
                // exception being built.
                case HttpStatusCode.OK:
                case HttpStatusCode.Created:
                case HttpStatusCode.Accepted:
                case HttpStatusCode.NonAuthoritativeInformation:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.ResetContent:
                case HttpStatusCode.PartialContent:
                    break;
                case HttpStatusCode.Ambiguous:
                case HttpStatusCode.Moved:
                case HttpStatusCode.Redirect:
                case HttpStatusCode.RedirectMethod:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.UseProxy:
                case HttpStatusCode.Unused:
                case HttpStatusCode.TemporaryRedirect:
                    break;
                // Client and server error codes from 400 to 505 fall through together into
                // default, so a code not named anywhere ends in the same place as these.
                case HttpStatusCode.BadRequest:
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.PaymentRequired:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.NotFound:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.Conflict:
                case HttpStatusCode.Gone:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.PreconditionFailed:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.RequestUriTooLong:
                case HttpStatusCode.UnsupportedMediaType:
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                case HttpStatusCode.ExpectationFailed:
                case HttpStatusCode.UpgradeRequired:
                case HttpStatusCode.InternalServerError:
                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.GatewayTimeout:
                case HttpStatusCode.HttpVersionNotSupported:
                default:
                    break;
            }

            // Example: NotFound with message "x" and OK with message "x" both return an Exception
            // whose Message is "x".
            return new Exception(message);
        }
    }
}
