/*
 * Contract pairing a ServiceStatus outcome with an underlying exception; implementers can set
 * both.
 */
using SELLEZO.Framework.Mobile.Service.Exceptions.Enumerators;
using System;

namespace SELLEZO.Framework.Mobile.Service.Exceptions
{
    public interface ISMCServiceException
    {
        ServiceStatus Status { get; set; }

        Exception InnerException { get; set; }
    }
}
