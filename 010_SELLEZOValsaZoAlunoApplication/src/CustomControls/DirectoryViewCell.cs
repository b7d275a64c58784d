/*
 * Draws a folder or directory entry as a horizontal row, with a fixed folder icon on the left and
 * the item's Titulo beside it. The whole row is rebuilt each time the binding context changes,
 * replacing View. Nothing is built when the context is not an ISMCNavigateFileItem.
 */
using SELLEZO.Framework.Mobile.UI.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class DirectoryViewCell : ViewCell
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs after the base call has applied the new context, so InitializeComponents reads
            // the new item.
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            // On a null or non-matching context, View keeps whatever the previous build produced.
            if (!(BindingContext is ISMCNavigateFileItem item)) return;

            var mainStack = new StackLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 100,
                Padding = new Thickness(20, 0, 20, 0),
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White
            };

            var iconStack = new StackLayout
            {
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 2
            };
            var fileIcon = new Image()
            {
                Source = "IconFolder.png",
                HeightRequest = 25,
                WidthRequest = 25
            };

            iconStack.Children.Add(fileIcon);

            var textStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Spacing = 2
            };
            var textLabel = new Label()
            {
                TextColor = Color.FromHex("#2C6363"),
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label)),
                Text = item.Titulo
            };
            
            textStack.Children.Add(textLabel);
            
            // The order of adding sets the order from left to right: the icon first, then the
            // title.
            mainStack.Children.Add(iconStack);
            mainStack.Children.Add(textStack);

            View = mainStack;
        }
    }
}
