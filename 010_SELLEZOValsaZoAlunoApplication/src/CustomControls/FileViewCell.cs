/*
 * Shows a file entry of a navigation list as a grid row. The title sits on the left; on the right
 * there is either a download icon or view and delete icons, depending on whether the file already
 * exists in the item's platform directory. The cell rebuilds its whole view whenever its binding
 * context changes. InitializeComponents names and creates the directory, DefineRendering builds
 * both icon groups in one grid cell and picks the visible one, and DefineBehaviors wires the taps.
 * Each tap handler flips the groups through SetVisibility. The fields hold the icons and stacks so
 * those handlers can reach them after rendering.
 */
using System.IO;
using System.Net.Http;
using ModernHttpClient;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class FileViewCell : ViewCell
    {
        /// <summary>
        /// Assigned in DefineRendering, which must run before DefineBehaviors adds tap recognizers
        /// to these images; on a first binding the reverse order would find them null.
        /// </summary>
        private Image _download;
        private Image _view;
        private Image _delete;
        private StackLayout _stackOperation;
        private StackLayout _stackManager;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            if (!(BindingContext is ISMCNavigateFileItem item)) return;

            // Set on the item's PlatformDirectory before CreateDirectory and before the later
            // FileExists and GetFilePath calls on that same object.
            item.PlatformDirectory.DirectoryName = "viewdirectory";
            item.PlatformDirectory.CreateDirectory();

            Grid iconGeralLayout = new Grid()
            {
                BackgroundColor = Color.White,
                Padding = new Thickness(20, 0, 20, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // The title column takes 8 of 10 star parts and the icon column takes 2; for example,
            // 440 units of row width minus 40 of padding leaves 400, split into 320 and 80.
            iconGeralLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
            iconGeralLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var stackTextAndIcon = new StackLayout
            {
                Padding = new Thickness(15),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            var textLabelFile = new Label()
            {
                TextColor = Color.FromHex("#2C6363"),
                FontSize = Device.GetNamedSize(NamedSize.Default, typeof(Label))
            };
            textLabelFile.Text = item.Titulo;

            stackTextAndIcon.Children.Add(textLabelFile);
            iconGeralLayout.Children.Add(stackTextAndIcon, 0, 0);

            if (item != null)
            {
                DefineRendering(item, iconGeralLayout);
                DefineBehaviors(item);
            }
            View = iconGeralLayout;
        }
        private void DefineRendering(ISMCNavigateFileItem context, Grid layout)
        {
            _download = new Image() { Source = "IconDownload.png", HeightRequest = 25, WidthRequest = 25 };
            _view = new Image() { Source = "IconView.png", HeightRequest = 25, WidthRequest = 25 };
            _delete = new Image() { Source = "IconTrash.png", HeightRequest = 25, WidthRequest = 25 };

            _stackOperation = new StackLayout()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White
            };
            _stackOperation.Children.Add(_download);

            _stackManager = new StackLayout()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Spacing = 15,
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White
            };

            _stackManager.Children.Add(_view);
            _stackManager.Children.Add(_delete);

            // Both stacks share column 1, row 0, so they overlap; the visibility toggle decides
            // which one shows.
            layout.Children.Add(_stackOperation, 1, 0);
            layout.Children.Add(_stackManager, 1, 0);

            // If the file exists, view and delete are shown and download is hidden; otherwise only
            // download is shown.
            SetVisibility(_stackManager, _stackOperation, context.PlatformDirectory.FileExists(context.FileName));
        }

        /// <summary>
        /// The first stack gets the condition and the second gets its negation, so exactly one of
        /// the pair is visible.
        /// </summary>
        private void SetVisibility(StackLayout @in, StackLayout @out, bool condition)
        {
            @in.IsVisible = condition;
            @out.IsVisible = !condition;
        }
        /// <summary>
        /// Download keeps the file the item's Url names in the folder, view opens the kept copy and
        /// delete removes it; each then shows the icons of what the folder holds.
        /// </summary>
        private void DefineBehaviors(ISMCNavigateFileItem context)
        {
            // The path is resolved once when the behaviors are wired, and all three tap handlers
            // share it.
            var caminho = context.PlatformDirectory.GetFilePath(context.FileName);

            _download.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () =>
                {
                    // GetByteArrayAsync reads the whole response into memory, and WriteAllBytes
                    // then replaces any file at the path. If the request throws, the visibility
                    // swap below is never reached.
                    using (var client = new HttpClient(new NativeMessageHandler()))
                    {
                        File.WriteAllBytes(caminho, await client.GetByteArrayAsync(context.Url));
                    }

                    SetVisibility(_stackManager, _stackOperation, true);
                })
            });
            // The local path is wrapped in a Uri and handed to the platform launcher.
            _view.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () => await Launcher.OpenAsync(new System.Uri(caminho))) });
            _delete.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // File.Delete raises no error when the file is already gone; the row then
                    // returns to showing only download.
                    File.Delete(caminho);
                    SetVisibility(_stackManager, _stackOperation, false);
                })
            });
        }
    }
}
