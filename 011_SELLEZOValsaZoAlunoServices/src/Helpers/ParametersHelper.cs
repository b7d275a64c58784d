/*
 * Builds request parameters. It formats dates as "/Date(milliseconds)/" strings and encrypts
 * values with SELLEZOSecTokenHelper.EncryptForURL. Non-string objects are serialized to JSON with
 * Newtonsoft before encryption.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Security.Portable;
using System;
using System.Globalization;

namespace SELLEZO.ValsaZo.Aluno.Services.Helpers
{
    public class ParametersHelper
    {
        public static string ConverterDateTimeParaStringEpochJson(DateTime parametro)
        {
            // For example, an instant one second after the Unix epoch in UTC gives "/Date(1000)/".
            // InvariantCulture keeps the number free of culture-specific formatting.
            return "/Date(" + ConverterParaMillisecEpoch(parametro).ToString(CultureInfo.InvariantCulture) + ")/";
        }

        private static double ConverterParaMillisecEpoch(DateTime dateTime)
        {
            // The epoch date has Kind Unspecified, and only the input is converted.
            // ToUniversalTime treats Local and Unspecified inputs as local time, so an Unspecified
            // value that already holds UTC gets shifted by the device offset.
            var date = new DateTime(1970, 1, 1);
            var timespan = dateTime.ToUniversalTime() - date;

            // Convert.ToInt64 rounds to the nearest whole millisecond, with ties going to even,
            // and the result is widened back to double.
            return Convert.ToInt64(timespan.TotalMilliseconds);
        }

        /// <summary>
        /// Encrypts the parameter and substitutes it into the {0} placeholder of url through
        /// string.Format. A null parameter returns url unformatted. Any other brace in url must be
        /// escaped, or Format throws.
        /// </summary>
        public static string EncryptForUrl(string url, object parameter)
        {
            var returnedResult = string.Empty;
            if (parameter != null)
            {
                if (parameter is string)
                {
                    parameter = SELLEZOSecTokenHelper.EncryptForURL(parameter as string);
                    returnedResult = string.Format(url, parameter);
                }
                else
                {
                    // Non-string objects are serialized to JSON first, so the server receives the
                    // encrypted JSON text.
                    String jsonString = JsonConvert.SerializeObject(parameter);
                    parameter = SELLEZOSecTokenHelper.EncryptForURL(jsonString);
                    returnedResult = string.Format(url, parameter);
                }
            }
            else
            {
                returnedResult = url;
            }

            return returnedResult;
        }

        /// <summary>
        /// Same encryption as EncryptForUrl, but it returns only the token. A null parameter yields
        /// an empty string.
        /// </summary>
        public static string Encrypt(object parameter)
        {
            var returnedResult = string.Empty;
            if (parameter != null)
            {
                if (parameter is string)
                {
                    returnedResult = SELLEZOSecTokenHelper.EncryptForURL(parameter as string);
                }
                else
                {
                    String jsonString = JsonConvert.SerializeObject(parameter);
                    returnedResult = SELLEZOSecTokenHelper.EncryptForURL(jsonString);
                }
            }

            return returnedResult;
        }
    }
}
