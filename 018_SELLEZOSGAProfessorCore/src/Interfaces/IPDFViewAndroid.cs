/*
 * Contract opening a PDF from a URL and file name, given a dialog service.
 */
using SELLEZO.Framework.Mobile.UI.Interfaces;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    public interface IPDFViewAndroid
    {
        Task OpenPdf(string url, ISMCDialogService navigation, string fileName);
    }
}
