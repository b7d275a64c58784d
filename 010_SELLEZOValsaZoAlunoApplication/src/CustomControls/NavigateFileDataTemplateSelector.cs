/*
 * Chooses the row template for a file navigation list. Directory and Folder items get
 * DirectoryViewCell, File items get FileViewCell, and any other type value, or any object that is
 * not an ISMCNavigateFileItem, gets null.
 */
using SELLEZO.Framework.Mobile.UI.Enumerators;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class NavigateFileDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each template is built once per selector and reused for every item of its kind, and each
        /// use creates a new cell of that type.
        /// </summary>
        readonly DataTemplate _directoryTemplate = new DataTemplate(typeof(DirectoryViewCell));
        readonly DataTemplate _fileTemplate = new DataTemplate(typeof(FileViewCell));

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (!(item is ISMCNavigateFileItem typed)) return null;
            switch (typed.NavigateItemType)
            {
                case SELLEZONavigateFileItemType.Directory:
                case SELLEZONavigateFileItemType.Folder:
                    return _directoryTemplate;
                case SELLEZONavigateFileItemType.File:
                    return _fileTemplate;
                default:
                    return null;
            }
        }
    }
}
