using SELLEZO.Framework.Mobile.Core.Extensions;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.UI.Collections;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    /// <summary>
    /// Controle de lista expansivel.
    /// </summary>
    public class SELLEZOExpansibleListView : StackLayout
    {
        /// <summary>
        /// Builds one group: a header row with a title and a toggle button, then one cell per item.
        /// Colours, images and collapse state are captured when it is created, and Key is set later
        /// from the group.
        /// </summary>
        public class InternalContent
        {
            /// <summary>
            /// Endereço da imagem do botão para cima.
            /// </summary>
            public string ImageUpSource { get; private set; }
            /// <summary>
            /// Endereço da imagem do botão para baixo.
            /// </summary>
            public string ImageDownSource { get; private set; }
            /// <summary>
            /// Determina se o grupo esta colapsado.
            /// </summary>
            public bool IsCollapsed { get; private set; }
            /// <summary>
            /// Nome do campo chave que será agrupado.
            /// </summary>
            public string Key { get; set; }
            /// <summary>
            /// Cor de background do cabeçalho.
            /// </summary>
            public Color HeaderBackgroundColor { get; set; }
            /// <summary>
            /// Cor do titulo do cabeçalho.
            /// </summary>
            public Color HeaderTitleColor { get; set; }

            private InternalContent(Color headerBackgroundColor, Color headerTitleColor, string imageUpSource, string imageDownSource, bool isCollapsed)
            {
                ImageUpSource = imageUpSource;
                ImageDownSource = imageDownSource;
                IsCollapsed = isCollapsed;
                HeaderBackgroundColor = headerBackgroundColor;
                HeaderTitleColor = headerTitleColor;
            }

            public static InternalContent New(Color headerBackgroundColor, Color HeaderTitleColor, string imageUpSource, string imageDownSource, bool isCollapsed)
            {
                return new InternalContent(headerBackgroundColor, HeaderTitleColor, imageUpSource, imageDownSource, isCollapsed);
            }

            /// <summary>
            /// Cria o layout do grupo.
            /// </summary>
            /// <param name="layout">Stacklayout onde as celulas serão desenhadas.</param>
            /// <param name="source">Lista agrupada que será usada como fonte para as celulas.</param>
            /// <param name="parentLayout">Layout pai da onde será pego o padding e alinhamento.</param>
            public void CreateLayout(SELLEZOExpansibleListView layout, object source, SELLEZOGroupedListStackLayout parentLayout)
            {
                // Only items implementing ISMCGroupKey<string> get a header and cells. Any other
                // item is skipped and adds nothing.
                var groupable = source as ISMCGroupKey<string>;

                if (groupable != null)
                {
                    Key = groupable.Key;

                    var labelsContainerLayout = new StackLayout { Padding = new Thickness(15), HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal, BackgroundColor = HeaderBackgroundColor };

                    var label = new Label { FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)), Text = Key, TextColor = HeaderTitleColor };

                    // The button carries the group key and starting state, and every cell of this
                    // group is registered to it in CreateCells.
                    var button = new SELLEZOGroupedImageButton
                    {
                        // Create Default Style  
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        ButtonDownImageSource = ImageDownSource,
                        ButtonUpImageSource = ImageUpSource,
                        IsCollapsed = IsCollapsed,
                        WidthRequest = 30,
                        HeightRequest = 30,
                        Key = Key
                    };

                    labelsContainerLayout.Children.Add(label);
                    labelsContainerLayout.Children.Add(button);
                    // The header is added before the cells, so it sits above them in the stack.
                    layout.Children.Add(labelsContainerLayout);

                    this.CreateCells(layout, source, parentLayout, button);
                }

            }

            /// <summary>
            /// Cria as celulas.
            /// </summary>
            public void CreateCells(SELLEZOExpansibleListView layout, object source, SELLEZOGroupedListStackLayout parentLayout, SELLEZOGroupedImageButton groupButton)
            {
                // The group itself must be enumerable, because its elements become the cells. It
                // is walked once.
                var enumerator = (source as IEnumerable).GetEnumerator();
                SELLEZOGroupedListStackLayout item = null;

                while (enumerator.MoveNext())
                {
                    item = new SELLEZOGroupedListStackLayout
                    {
                        GroupedKey = Key,
                        BindingContext = enumerator.Current,
                        Orientation = parentLayout.Orientation,
                        VerticalOptions = parentLayout.VerticalOptions,
                        HorizontalOptions = parentLayout.HorizontalOptions,
                        Padding = parentLayout.Padding,
                        BackgroundColor = parentLayout.BackgroundColor
                    };
                    // The tap passes the cell's own data item, not the list's CommandParameter.
                    // layout.Command is read at tap time, so a Command set later also applies to
                    // existing cells, and a null Command ignores the tap.
                    item.GestureRecognizers.Add(new TapGestureRecognizer
                    {
                        CommandParameter = enumerator.Current,
                        Command = new Command<object>((c) =>
                                  {
                                      if (layout.Command != null)
                                      {
                                          layout.Command.Execute(c);
                                      }
                                  })
                    });

                    // Cell content is copied from the template's children, and each copy is bound
                    // to this item.
                    CreateCellContent(item, parentLayout.Children, enumerator.Current);
                    groupButton.AddReferenceItem(item);
                    groupButton.ChangeVisibilityContainers();
                    layout.Children.Add(item);
                }
            }

            /// <summary>
            /// Cria o conteúdo do layout da celula.
            /// </summary>
            /// <param name="layout">Stacklayout corrente onde será inserido os controles.</param>
            /// <param name="children">Coleção de controles que serão inseridos no stack layout atual.</param>
            /// <param name="bindingContext">Objeto para fazer o databinding dos controles internos.</param>
            private void CreateCellContent(SELLEZOGroupedListStackLayout layout, IList<View> children, object bindingContext)
            {
                // Copies the template tree. ListView children are skipped. Labels, box views and
                // nested grouped stack layouts are copied, and any other view type is dropped.
                // Nested layouts recurse with the same binding context.
                foreach (var item in children)
                {
                    if (!(item is ListView))
                    {
                        if (item is SELLEZOGroupedLabel)
                        {
                            layout.Children.Add(this.CreateInternalLabel(item as SELLEZOGroupedLabel));
                        }

                        if (item is BoxView)
                        {
                            layout.Children.Add(this.CreateInternalBoxView(item as BoxView));
                        }

                        if (item is SELLEZOGroupedListStackLayout)
                        {
                            var parentItem = item as SELLEZOGroupedListStackLayout;
                            var internalStackLayout = this.CreateInternalStackLayout(parentItem, bindingContext);
                            layout.Children.Add(internalStackLayout);
                            this.CreateCellContent(internalStackLayout, parentItem.Children, bindingContext);
                        }
                    }
                }
            }

            /// <summary>
            /// Only text colour, font size and the BindingPath binding are copied. The binding
            /// resolves against the BindingContext inherited from the cell.
            /// </summary>
            private SELLEZOGroupedLabel CreateInternalLabel(SELLEZOGroupedLabel sourceLabel)
            {
                var label = new SELLEZOGroupedLabel
                {
                    TextColor = sourceLabel.TextColor,
                    FontSize = sourceLabel.FontSize
                };

                label.SetBinding(Label.TextProperty, sourceLabel.BindingPath);

                return label;
            }

            /// <summary>
            /// BindingContext is set explicitly here. Background colour is not copied, unlike the
            /// top-level cell.
            /// </summary>
            private SELLEZOGroupedListStackLayout CreateInternalStackLayout(SELLEZOGroupedListStackLayout sourceStackLayout, object bindingContext)
            {
                var layout = new SELLEZOGroupedListStackLayout
                {
                    Orientation = sourceStackLayout.Orientation,
                    VerticalOptions = sourceStackLayout.VerticalOptions,
                    HorizontalOptions = sourceStackLayout.HorizontalOptions,
                    Padding = sourceStackLayout.Padding,
                    BindingContext = bindingContext
                };

                return layout;
            }

            /// <summary>
            /// Copies size, layout options and colour only. A BoxView has no binding.
            /// </summary>
            private BoxView CreateInternalBoxView(BoxView parentBoxView)
            {
                var boxView = new BoxView
                {
                    HorizontalOptions = parentBoxView.HorizontalOptions,
                    VerticalOptions = parentBoxView.VerticalOptions,
                    WidthRequest = parentBoxView.WidthRequest,
                    HeightRequest = parentBoxView.HeightRequest,
                    Color = parentBoxView.Color
                };

                return boxView;
            }
        }

        #region Attributes

        /// <summary>
        /// Any change to ItemsSource rebuilds every group header and cell.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable), typeof(SELLEZOExpansibleListView), null, BindingMode.TwoWay, null, (bo, oldValue, newValue) => (bo as SELLEZOExpansibleListView).GenerateGroupHeaders((IEnumerable)newValue));

        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(SELLEZOExpansibleListView), null, BindingMode.OneWay, null, (bo, o, n) => ((SELLEZOExpansibleListView)bo).OnCommandChanged());
        /// <summary>
        /// A new parameter asks the command again whether it can execute.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(SELLEZOExpansibleListView), null, BindingMode.OneWay, null, (bindable, oldvalue, newvalue) => ((SELLEZOExpansibleListView)bindable).CommandCanExecuteChanged(bindable, System.EventArgs.Empty), null, null, null);
        /// <summary>
        /// Define a imagem do botão para cima quando o grupo esta colapsado.
        /// </summary>
        public static readonly BindableProperty ButtonDownImageSourceProperty = BindableProperty.Create("ButtonDownImageSource", typeof(string), typeof(SELLEZOExpansibleListView), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Define a imagem do botão para baixo quando o grupo esta expandido.
        /// </summary>
        public static readonly BindableProperty ButtonUpImageSourceProperty = BindableProperty.Create("ButtonUpImageSource", typeof(string), typeof(SELLEZOExpansibleListView), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Define se o agrupamento esta colapsado
        /// </summary>
        public static readonly BindableProperty IsCollapsedProperty = BindableProperty.Create("IsCollapsed", typeof(bool?), typeof(SELLEZOExpansibleListView), null, BindingMode.OneWay);

        /// <summary>
        /// Cor do fundo do cabeçalho.
        /// </summary>
        public static readonly BindableProperty HeaderBackgroundColorProperty = BindableProperty.Create("HeaderBackgroundColor", typeof(Color), typeof(SELLEZOExpansibleListView), default(Color), BindingMode.OneWay);
        /// <summary>
        /// Cor do titulo do cabeçalho.
        /// </summary>
        public static readonly BindableProperty HeaderTitleColorProperty = BindableProperty.Create("HeaderTitleColor", typeof(Color), typeof(SELLEZOExpansibleListView), default(Color), BindingMode.OneWay);

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Determina se o grupo esta colapsado.
        /// </summary>
        public bool? IsCollapsed
        {
            get { return (bool?)GetValue(IsCollapsedProperty); }
            set { SetValue(IsCollapsedProperty, value); }
        }

        /// <summary>
        /// Itens que serão usados como base para a construção da tela.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Comando que será executado quando um item da lista for clicado.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Parametro que será passado para o comando quando um item da lista for clicado.
        /// </summary>
        public object CommandParameter
        {
            get { return (object)GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Imagem do botão para baixo.
        /// </summary>
        public string ButtonDownImageSource
        {
            get { return (string)GetValue(ButtonDownImageSourceProperty); }
            set { SetValue(ButtonDownImageSourceProperty, value); }
        }

        /// <summary>
        /// Imagem do botão para cima
        /// </summary>
        public string ButtonUpImageSource
        {
            get { return (string)GetValue(ButtonUpImageSourceProperty); }
            set { SetValue(ButtonUpImageSourceProperty, value); }
        }

        /// <summary>
        /// Cor do background do cabeçalho.
        /// </summary>
        public Color HeaderBackgroundColor
        {
            get { return (Color)GetValue(HeaderBackgroundColorProperty); }
            set { SetValue(HeaderBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Cor do titulo do cabeçalho.
        /// </summary>
        public Color HeaderTitleColor
        {
            get { return (Color)GetValue(HeaderTitleColorProperty); }
            set { SetValue(HeaderTitleColorProperty, value); }
        }

        /// <summary>
        /// Static, so one collection is shared by every instance. Cell templates in it are keyed by
        /// control hash.
        /// </summary>
        private static SELLEZOViewCollection _internalParent;

        private static SELLEZOViewCollection InternalParent
        {
            get { return _internalParent; }
            set
            {
                // Only the first assignment takes effect, so later constructors cannot replace the
                // shared collection or the templates it holds.
                if (_internalParent == null)
                {
                    _internalParent = value;
                }
            }
        }

        #endregion Properties

        public SELLEZOExpansibleListView()
        {
            InternalParent = new SELLEZOViewCollection();

            this.VerticalOptions = LayoutOptions.FillAndExpand;
            this.Padding = new Thickness(5);
        }

        /// <summary>
        /// Gera o layout dos grupos.
        /// </summary>
        /// <param name="group">Lista que será usada pra geração dos grupos.</param>
        public void GenerateGroupHeaders(IEnumerable group)
        {
            try
            {
                // The template is looked up by this control's own hash, so each list on a page
                // keeps its own template.
                var hash = this.GetHashCode();
                if (this.Children.Count > 0)
                {
                    if (hash == 0)
                        throw new ArgumentNullException("Register name is not defined.");

                    // On the first build, the first child is the cell template declared inside the
                    // control. It is stored before Children are cleared, because clearing would
                    // lose it. On later builds the first child is a plain header StackLayout, so
                    // the stored template is kept.
                    if (this.Children[0] is SELLEZOGroupedListStackLayout)
                    {
                        InternalParent.Add(hash, this.Children[0]);
                    }

                    this.Children.Clear();
                }

                foreach (var item in group ?? new object[0])
                {
                    // One InternalContent per group, so each keeps its own Key. An unset
                    // IsCollapsed counts as expanded.
                    InternalContent.New(this.HeaderBackgroundColor, this.HeaderTitleColor, ButtonUpImageSource, ButtonDownImageSource, IsCollapsed ?? false).CreateLayout(this, item, InternalParent[hash] as SELLEZOGroupedListStackLayout);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Walks Parent upward to the nearest Page. Controls on the same page share the same hash.
        /// </summary>
        private int GetHashPage(Element element)
        {
            if (element is Page)
                return element.GetHashCode();
            return GetHashPage(element.Parent);
        }

        #region ICommand

        private void OnCommandChanged()
        {
            if (this.Command != null)
            {
                this.Command.CanExecuteChanged += this.CommandCanExecuteChanged;
                // Asks once right away, so the current state is known without waiting for the
                // first change event.
                this.CommandCanExecuteChanged(this, System.EventArgs.Empty);
            }
        }

        private void CommandCanExecuteChanged(object sender, System.EventArgs eventArgs)
        {
            var cmd = this.Command;
            if (cmd != null)
            {
                this.IsEnabled = cmd.CanExecute(this.CommandParameter);
            }
        }

        #endregion ICommand
    }
}
