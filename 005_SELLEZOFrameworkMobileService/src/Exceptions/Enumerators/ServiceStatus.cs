/*
 * Outcome codes for a service call, with Ok as the zero value.
 */
namespace SELLEZO.Framework.Mobile.Service.Exceptions.Enumerators
{
    public enum ServiceStatus
    {
        Ok,
        BadRequest,
        InternalServerError,
        NotFound,
        Forbbiden,
        NotAllowed,
        InvalidToken
    }
}
