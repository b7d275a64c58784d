/*
 * Builds the shared style dictionary for the app: font sizes picked from the professor app's
 * screen height, a few fixed colors, and styles for navigation bars, labels, buttons, a grouped
 * list layout and an image. The dictionary passed in is replaced by a new one, so callers must use
 * the returned dictionary. Most styles are keyed and take effect only where XAML or code refers to
 * that key. The NavigationPage style has no key and so applies implicitly.
 */
using System;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Professor.Application;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.ValsaZo.Aluno.Application.CustomControls;

namespace SELLEZO.ValsaZo.Application
{
    public static class StyleApp
    {
        public static ResourceDictionary AplicarEstilo(ResourceDictionary resource)
        {
            // Overwrites the parameter, so the caller's dictionary is left untouched and nothing
            // in it is carried over.
            resource = new ResourceDictionary();

            #region Fontes

            // Screens 483 units tall or shorter get smaller text. For example, a height of 480
            // gives title 14 and subtitle 13, while 800 gives 16 and 14. List item sizes follow
            // the same pattern.
            int tituloFontSize = (AppProfessor.ScreenSize.Height <= 483) ? Convert.ToInt32(14) : Convert.ToInt32(16);
            int subTituloFontSize = (AppProfessor.ScreenSize.Height <= 483) ? Convert.ToInt32(13) : Convert.ToInt32(14);
            int itemListaTituloFontSize = (AppProfessor.ScreenSize.Height <= 483) ? Convert.ToInt32(14) : Convert.ToInt32(16);
            int itemListaSubtituloFontSize = (AppProfessor.ScreenSize.Height <= 483) ? Convert.ToInt32(13) : Convert.ToInt32(14);


            #endregion

            #region Cores

            // Of these colors, only this one is stored on its own, under "UlycesColor". The others
            // appear only as values inside the styles below.
            Color ulycesGreen = Color.FromRgb(121, 248, 81);

            Color greenZENDEREN = Color.FromRgb(0, 94, 102);

            Color itemFeaturedTitleColor = Color.FromHex("#383333");

            Color itemFeaturedSubTitleColor = Color.FromHex("#999999");

            resource.Add("UlycesColor", ulycesGreen);

            #endregion

            #region Estilo Navigation

            // This style has no key, so it applies to every NavigationPage that uses this
            // dictionary. The bar color #005e66 is the same as greenZENDEREN (0, 94, 102).
            Style navigationStyle = new Style(typeof(NavigationPage));
            Setter navigationBackGorundColorSetter = new Setter
            {
                Property = NavigationPage.BarBackgroundColorProperty,
                Value = Color.FromHex("#005e66")
            };

            navigationStyle.Setters.Add(navigationBackGorundColorSetter);

            // Paired with the bar background, the bar title and icons are drawn white over the
            // dark green.
            Setter navigationBarTextColorSetter = new Setter
            {
                Property = NavigationPage.BarTextColorProperty,
                Value = Color.White
            };

            navigationStyle.Setters.Add(navigationBarTextColorSetter);

            resource.Add(navigationStyle);

            #endregion
            #region Estilos para Labels

            //Style para título.
            var tituloStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontSizeProperty, Value = tituloFontSize
                    }
                }
            };

            // Keys added with Add must be unique in the dictionary, so adding a second entry with
            // any of these names throws.
            resource.Add("tituloStyle", tituloStyle);

            //Style para sub-título
            var subTituloStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontSizeProperty, Value = subTituloFontSize
                    }
                }
            };

            resource.Add("subTituloStyle", subTituloStyle);

            //Style para o item do Título.
            var itemListaStyleTitulo = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        // List item titles combine the screen-dependent size with word wrapping,
                        // so long titles wrap instead of being cut off.
                        Property = Label.FontSizeProperty, Value = itemListaTituloFontSize
                    },
                    new Setter
                    {
                        Property = Label.LineBreakModeProperty, Value = "WordWrap"
                    }
                }
            };

            resource.Add("itemListaStyleTitulo", itemListaStyleTitulo);

            //Style para o item do sub-Título.
            var itemListaStyleSubTitulo = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.FontSizeProperty, Value = itemListaSubtituloFontSize
                    }
                }
            };

            resource.Add("itemListaStyleSubTitulo", itemListaStyleSubTitulo);

            //Cor verde padrão
            var greenColor = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        // Uses the same dark green as the buttons' background, keeping label
                        // accents and buttons the same color.
                        Property = Label.TextColorProperty, Value = greenZENDEREN
                    }
                }
            };

            resource.Add("greenColor", greenColor);

            #endregion

            #region Estilos para botões

            //Passar o tipo do botão
            var buttonGreen = new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter
                    {
                        // Button text size comes from the platform's named Small size rather than
                        // from the screen-height threshold used for labels.
                        Property = Button.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Small,typeof(Button))
                    },
                    new Setter
                    {
                        Property = Button.BackgroundColorProperty, Value = greenZENDEREN
                    },
                    new Setter
                    {
                        Property = Button.BorderRadiusProperty, Value = 3
                    },
                    new Setter
                    {
                        Property = Button.TextColorProperty, Value = Color.White
                    },
                    new Setter
                    {
                        Property = Button.WidthRequestProperty, Value = 200
                    }
                }
            };

            // On Android only, a CornerRadius of 1 is added alongside the BorderRadius of 3 set
            // above. Other platforms keep just the BorderRadius.
            if (Device.RuntimePlatform == "Android")
            {
                buttonGreen.Setters.Add(new Setter
                {
                    Property = Button.CornerRadiusProperty,
                    Value = 1
                });
            }

            // The key is "buttonGreenColor", not the variable name, so XAML must look it up by
            // that key.
            resource.Add("buttonGreenColor", buttonGreen);
            #endregion

            #region Estilos para SELLEZOGroupedListStackLayout <SELLEZOExpansible Cell Style>

            // Gives the grouped list layout a light gray background, #DBDBDB, wherever this key is
            // applied.
            var expansibleCellColorStyle = new Style(typeof(SELLEZOGroupedListStackLayout))
            {
                Setters =
                    {
                        new Setter() { Property = SELLEZOGroupedListStackLayout.BackgroundColorProperty, Value = Color.FromHex("#DBDBDB") }
                    }
            };
            resource.Add("expansibleCellColorStyle", expansibleCellColorStyle);

            #endregion

            #region Estilos do itemFeatured <CustomItemFeatured>

            // The featured item uses a dark gray title (#383333) over a lighter gray subtitle
            // (#999999).
            var itemFeaturedTitleColorStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty, Value = itemFeaturedTitleColor
                    }
                }
            };
            resource.Add("itemFeaturedTitleColorStyle", itemFeaturedTitleColorStyle);

            var itemFeaturedSubTitleColorStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty, Value = itemFeaturedSubTitleColor
                    }
                }
            };
            resource.Add("itemFeaturedSubTitleColorStyle", itemFeaturedSubTitleColorStyle);

            #endregion

            #region Styles da tela de Institucional <Página de Institucional>
            
            // Sets both a height of 250 and the IconSync.png source, so any Image using this style
            // shows that icon unless its own Source overrides it.
            var tamanhoImagemInstitucional = new Style(typeof(Image))
            {
                Setters =
                {
                    new Setter()
                    {
                        Property = Image.HeightProperty, Value = 250,
                    },
                    new Setter()
                    {
                        Property = Image.SourceProperty, Value = "IconSync.png",
                    }
                }
            };
            // Consumers must use the key exactly as written here, "tamanhoImagemInsticucional",
            // which differs from the variable name.
            resource.Add("tamanhoImagemInsticucional", tamanhoImagemInstitucional);

            #endregion

            // Only the entries added above are returned. Nothing from the original parameter is
            // merged back in.
            return resource;
        }
    }
}
