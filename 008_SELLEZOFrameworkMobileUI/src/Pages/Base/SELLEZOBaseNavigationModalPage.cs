/*
 * Abstract base for modal pages that puts a back-button bar at the top of the page content. The
 * constructor builds a SELLEZOBackButtonCustom whose command calls both OnModalBackButtonPressed
 * overloads, passing the typed one the BindingContext cast to TViewModel, which is null when it is
 * not one. Content must be set before EnableBackPanel is called, because that method inserts the
 * bar as the first child of the content layout, or of the layout inside a ScrollView.
 * SetDependencyContainerToContext resolves the view model from a container, and OnAppearing
 * forwards to it.
 */
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Pages.Base
{
    /// <summary>
    /// Classe de pagina para modal, que utiliza a classe SELLEZOBaseContentPage.
    /// </summary>
    public abstract class SELLEZOBaseNavigationModalPage<TViewModel> : SELLEZOBaseContentPage
        where TViewModel : class, ISMCViewModel
    {
        #region Atributos

        string _backImageSource;
        string _backLabelTitle;
        string _titleStack;
        SELLEZOBackButtonCustom _backButton;
        System.Windows.Input.ICommand _backButtonCommand;

        #endregion

        #region Contrututor

        /// <summary>
        /// Metodo construtor.
        /// </summary>
        /// <param name="backImageSource">Imagem do botão de voltar.</param>
        /// <param name="backLabelTitle">Texto do botão de voltar.</param>
        /// <param name="titleLabelStack">Texto do Titulo.</param>
        public SELLEZOBaseNavigationModalPage(string backImageSource = null, string backLabelTitle = null, string titleLabelStack = null)
        {
            _backImageSource = backImageSource;
            _backLabelTitle = backLabelTitle;
            // The button is created once per page; CreateBackButtonPanel places this same instance
            // inside the panel it builds.
            _backButton = new SELLEZOBackButtonCustom(backImageSource, backLabelTitle);
            _titleStack = titleLabelStack;
            _backButton.Command = new Command(() => 
            {
                 // The typed overload runs first, then the untyped one, so a subclass that
                 // overrides both gets both calls on each tap, in that order.
                 this.OnModalBackButtonPressed(this.BindingContext as TViewModel);
                 this.OnModalBackButtonPressed();
            });
            // Runs after the button exists and sets a white background and a visible navigation
            // bar.
            this.Configure();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Metodo para inicializar o BindingContext de acordo com o que estiver registrado no container
        /// </summary>
        public void SetDependencyContainerToContext(ISMCIocContainer container)
        {
            // Replaces any current BindingContext with whatever the container resolves for
            // TViewModel.
            this.BindingContext = container.Resolve<TViewModel>();
        }

        /// <summary>
        /// Metodo para habilitar o painel do botão de voltar.
        /// </summary>
        public void EnableBackPanel()
        {
            Layout<View> layout = null;
            // Content must be a Layout<View>, or a ScrollView that holds one; a ScrollView with
            // any other content throws.
            if (this.Content is Layout<View>)
            {
                layout = this.Content as Layout<View>;
            }
            else if (this.Content is ScrollView)
            {
                var viewScroll = (this.Content as ScrollView).Content;
                if (viewScroll is Layout<View>)
                {
                    layout = viewScroll as Layout<View>;
                }
                else
                {
                    throw new Exception("Layout not recognized.");
                }
            }

            // The children are copied out, cleared and re-added so the bar ends up at index 0
            // ahead of the original views, which keep their order; for example, children [A, B]
            // become [bar, A, B].
            var stackViewList = new List<View>();
            StackLayout stackview = this.CreateBackButtonPanel();
            stackViewList.Add(stackview);
            stackViewList.AddRange(layout.Children);
            layout.Children.Clear();
            foreach (var item in stackViewList)
            {
                layout.Children.Add(item);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The view model's OnAppearing runs after the base page's, and only when
            // BindingContext is a TViewModel.
            var viewModel = BindingContext as TViewModel;
            if (viewModel != null)
            {
                viewModel.OnAppearing();
            }
        }

        private StackLayout CreateBackButtonPanel()
        {
            // A horizontal bar with a fixed height of 60 and 5 units of padding and spacing; the
            // back button sits at its start in a vertically centered inner stack.
            var panel = new StackLayout()
            {
                BackgroundColor = Color.FromHex("#005e66"),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(5),
                Spacing = 5,
                HeightRequest = 60,
                Children =
                        {
                            new StackLayout
                            {
                                VerticalOptions = LayoutOptions.Center,
                                HorizontalOptions = LayoutOptions.Start,
                                Children =
                                    {
                                        _backButton
                                    }
                            }
                        }
            };

            //Titulo da StackLayout
            if (!string.IsNullOrEmpty(_titleStack)) //Verifica se tem algo para colocar no titulo da stacklayout
            {
                // The title label follows the button only when title text was given; a null or
                // empty title leaves the bar with just the button.
                panel.Children.Add(new Label
                {
                    Text = _titleStack,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    TextColor = Color.White,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
                });
            }

            return panel;
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Evento acionado no botão de voltar em modal.
        /// </summary>
        public System.Windows.Input.ICommand BackButtonCommand
        {
            get
            {
                // Created on first read and cached in the field, so every read returns the same
                // command; unlike the button's own command, it calls only the untyped
                // OnModalBackButtonPressed.
                return _backButtonCommand ?? (_backButtonCommand = new Command(() =>
                {
                    OnModalBackButtonPressed();
                    return;
                }));
            }
        }


        /// <summary>
        /// Evento acionado no OnModalBackButtonPressed
        /// </summary>
        protected virtual void OnModalBackButtonPressed(TViewModel viewmodel) { } 

        /// <summary>
        /// Evento acionado no OnModalBackButtonPressed
        /// </summary>
        protected virtual void OnModalBackButtonPressed() { } 

        #endregion

        #region Private

        private void Configure()
        {
            this.BackgroundColor = Color.White;
            // Keeps the navigation bar shown for this page while a NavigationPage hosts it.
            NavigationPage.SetHasNavigationBar(this, true);
        }

        #endregion

    }
}
