/*
 * Platform clipboard contract: set text, read it asynchronously, or check for text.
 */
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.Interface
{
    public interface IClipboard
    {
        void PlatformSetText(string text);

        Task<string> PlatformGetTextAsync();

        bool PlatformHasText { get; }
    }
}
