/*
 * Exception whose Message is derived from an HTTP response status. For 401 and 400 it reuses the
 * response's ReasonPhrase, for 404 it uses ServiceMessages.ErrorNotFound, and for any other
 * non-200 status it uses ServiceMessages.ErrorNotOk. The constructors carry no access modifier and
 * so are private, which means instances come only from the two static New factories; one of them
 * also attaches an inner exception.
 */
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using System;
using System.Net;
using System.Net.Http;

namespace SELLEZO.ValsaZoAluno.Services.Exceptions
{
    public class HttpStatusCodeException : Exception
    {
        private string _httpErrorMessage;

        /// <summary>
        /// Message ignores the base message and returns the generated text; for status 200 no
        /// branch assigns it, so Message is null.
        /// </summary>
        public override string Message
        {
            get { return _httpErrorMessage; }
        }

        HttpStatusCodeException(HttpResponseMessage response)
        {
            GenerateHttpError(response);
        }

        /// <summary>
        /// The empty base message is never shown because Message is overridden; only the inner
        /// exception is carried through.
        /// </summary>
        HttpStatusCodeException(HttpResponseMessage response, Exception innerException) : base("", innerException)
        {
            GenerateHttpError(response);
        }

        void GenerateHttpError(HttpResponseMessage response)
        {
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                _httpErrorMessage = response.ReasonPhrase;
                return;
            }
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                _httpErrorMessage = response.ReasonPhrase;
                return;
            }
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                _httpErrorMessage = ServiceMessages.ErrorNotFound;
                return;
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                _httpErrorMessage = ServiceMessages.ErrorNotOk;
            }
        }
        public static HttpStatusCodeException New(HttpResponseMessage response)
        {
            return new HttpStatusCodeException(response);
        }

        public static HttpStatusCodeException New(HttpResponseMessage response, Exception innerException)
        {
            return new HttpStatusCodeException(response, innerException);
        }
    }
}
