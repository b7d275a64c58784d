/*
 * Contract that takes a URI and a callback receiving bytes.
 */
using System;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public interface IImageHelper
    {
        void ImageFromUri(string uri, Action<byte[]> action);
    }
}
