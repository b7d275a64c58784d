namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces
{
    /// <summary>
    /// View model ligada a uma página.
    /// </summary>
    public interface ISMCViewModel
    {
        bool IsBusy { get; set; }

        void BeforeBinding();

        void OnAppearing();

        void OnDisappearing();

        string this[string resourceKey] { get; }
    }
}
