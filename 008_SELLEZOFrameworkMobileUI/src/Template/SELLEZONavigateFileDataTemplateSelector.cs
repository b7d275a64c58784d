/*
 * Chooses the list cell template for a navigation item: file items get the file cell and directory
 * items get the directory cell, while anything else yields null. The two templates are built once
 * per selector and reused on every call.
 */
using SELLEZO.Framework.Mobile.UI.Cells;
using SELLEZO.Framework.Mobile.UI.Enumerators;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Template
{
    public class SELLEZONavigateFileDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate _directoryTemplate = new DataTemplate(typeof(SELLEZODirectoryViewCell));
        readonly DataTemplate _fileTemplate = new DataTemplate(typeof(SELLEZOFileViewCell));

        #region Events

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items that don't implement the interface become null here and are rejected just
            // below.
            var navigateItem = item as ISMCNavigateFileItem;

            if (navigateItem == null)
            {
                return null;
            }

            switch (navigateItem.NavigateItemType)
            {
                case SELLEZONavigateFileItemType.File:
                    return _fileTemplate;
                case SELLEZONavigateFileItemType.Directory:
                    return _directoryTemplate;
                // Any other item type gets no template rather than a guessed one.
                default:
                    return null;
            }
        }
        #endregion Events
    }
}
