using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.Validation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Linq.Expressions;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.Framework.Mobile.UI.Pages.Base
{
    /// <summary>
    /// Classe base para paginas
    /// </summary>
    public class SELLEZOBaseContentPage : ContentPage, ISMCContentPage, ISMCDialogService
    {
        /// <summary>
        /// Registrar página atual
        /// </summary>
        private static Page _currentPage;
        #region Constructors

        private ISMCGoogleAnalytics _analytics;

        /// <summary>
        /// Contrutor padão da classe.
        /// </summary>
        public SELLEZOBaseContentPage(ISMCGoogleAnalytics analytics)
        {
            // Each page built overwrites the static reference, so CurrentPage is the last page
            // constructed, not necessarily the one on screen.
            _currentPage = this;
            _analytics = analytics;
        }

        /// <summary>
        /// Construtor padrão da classe.
        /// </summary>
        public SELLEZOBaseContentPage()
        {
            // Same rule as the other constructor. This one leaves _analytics null, so tracking
            // calls do nothing.
            _currentPage = this;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Propriedade da página atual.
        /// </summary>
        public static Page CurrentPage => _currentPage;

        /// <summary>
        /// Propriedade responsável por preparar a página atual para envio de dados para o Google Analytics
        /// </summary>
        /// <param name="enable">Habilitar ou não envio do log de Acesso a Página</param>
        public void EnableAnalyticsTrackingCurrentPage(bool enable = true)
        {
            if(enable && _analytics != null)
            {
                // Sends the class name of this page instance.
                var classPage = this.GetType().Name;
                _analytics.TrackApplicationPage(classPage);
            }
        }

        /// <summary>
        /// Propriedade responsável por preparar a página atual para envio de dados para o Google Analytics
        /// </summary>
        /// <param name="log">Informar a nomenclatura de como esta passagem deve ser tratada no Google Analytics</param>
        public void EnableAnalyticsTrackingCurrentPage(string log)
        {
            // A null, empty or whitespace log sends nothing.
            if (!string.IsNullOrWhiteSpace(log) && _analytics != null)
            {
                _analytics.TrackApplicationPage(log);
            }
        }

        #endregion

        /// <summary>
        /// Ao tocar em um item da lista, executa o comando informado do BindingContext passando o item selecionado.
        /// </summary>
        /// <param name="listView">Lista observada.</param>
        /// <param name="property">Comando do BindingContext.</param>
        public void SubscribeEventTo<TViewModel>(ListView listView, Expression<Func<TViewModel, ICommand>> property)
            where TViewModel : class
        {
            // Every call adds another handler. Here TViewModel is the list item type, and the item
            // passed to the command is null when the selection is of another type.
            listView.ItemTapped += (s, e) =>
            {
                try
                {
                    var viewModelSelected = listView.SelectedItem as TViewModel;
                    if (BindingContext == null)
                    {
                        return;
                    }

                    TypeInfo bindingType2 = IntrospectionExtensions.GetTypeInfo(BindingContext.GetType());
                    // The expression must be a direct property access, such as vm =>
                    // vm.OpenCommand.
                    var propertyMember2 = (((property.Body as MemberExpression).Member) as PropertyInfo);
                    // GetDeclaredProperty sees only properties declared on the exact runtime type,
                    // not inherited ones. If none is found, the tap does nothing.
                    PropertyInfo propertyValue2 = bindingType2.GetDeclaredProperty(propertyMember2.Name);


                    if (propertyValue2 != null)
                    {
                        var command = propertyValue2.GetValue(BindingContext) as ICommand;
                        if (command != null)
                        {
                            command.Execute(viewModelSelected);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            };
        }

        /// <summary>
        /// Ao tocar em um item da lista, atribui o item selecionado ao SelectedItem do BindingContext.
        /// </summary>
        /// <param name="listView">Lista observada.</param>
        public void SubscribeEventTo<TViewModel>(ListView listView)
            where TViewModel : class, new()
        {
            // Acts only when BindingContext is a SELLEZOBaseListViewModel of the same item type.
            // Otherwise the tap is ignored.
            listView.ItemTapped += listView_ItemTapped<TViewModel>;
        }

        void listView_ItemTapped<TViewModel>(object sender, ItemTappedEventArgs e)
            where TViewModel : class, new()
        {
            try
            {
                var viewModelSelected = (((ListView)sender).SelectedItem as TViewModel);
                var viewModel = (BindingContext as SELLEZOBaseListViewModel<TViewModel>);
                if (viewModel != null)
                {
                    viewModel.SelectedItem = viewModelSelected;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Ao tocar em um item da lista, atribui o item selecionado à propriedade informada do BindingContext.
        /// </summary>
        /// <param name="listView">Lista observada.</param>
        /// <param name="property">Propriedade do BindingContext.</param>
        public void SubscribeEventTo<TViewModel>(ListView listView, Expression<Func<TViewModel>> property)
           where TViewModel : class, new()
        {
            listView.ItemTapped += (s, e) =>
            {
                try
                {
                    // Acts only when BindingContext implements ISMCMultiListDataSource.
                    var viewModel = BindingContext as ISMCMultiListDataSource;
                    if (viewModel != null)
                    {

                        TypeInfo bindingType = IntrospectionExtensions.GetTypeInfo(BindingContext.GetType());
                        var propertyMember = (((property.Body as MemberExpression).Member) as PropertyInfo);
                        PropertyInfo propertyValue = bindingType.GetDeclaredProperty(propertyMember.Name);

                        if (propertyValue != null)
                        {
                            TViewModel viewModelSelected = listView.SelectedItem as TViewModel;
                            // Assigns null when the selected item is not a TViewModel.
                            propertyValue.SetValue(viewModel, viewModelSelected);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            };
        }


        public async Task<string> ShowConfirmation(string title, string cancel, string destruction, params SELLEZODialogLabeledAction[] buttons)
        {
            // Labels appear in array order. The chosen text is matched back to the buttons and the
            // first match wins, so with duplicate labels only the first action runs.
            IEnumerable<string> labels = buttons.Select(c => c.Label);

            var action = await base.DisplayActionSheet(title, cancel, destruction, labels.ToArray());

            foreach (SELLEZODialogLabeledAction dialogAction in buttons)
            {
                if (dialogAction.Label == action)
                {
                    if (dialogAction.Action != null)
                        dialogAction.Action();

                    break;
                }
            }

            // Returns the raw chosen text. Picking cancel or destruction runs no action.
            return action;
        }

        public async Task Show(string title, string message, string cancel)
        {
            await base.DisplayAlert(title, message, cancel);
        }
        public async Task<bool> Show(string title, string message, string accept, string cancel)
        {
            return await base.DisplayAlert(title, message, accept, cancel);
        }

        #region ISMCPage

        /// <summary>
        /// Explicit members forward to the Xamarin.Forms ones, so code using ISMCPage shares the
        /// same binding context and events.
        /// </summary>
        object ISMCPage.BindingContext
        {
            get { return base.BindingContext; }
            set { base.BindingContext = value; }
        }

        event EventHandler ISMCPage.Appearing
        {
            add { base.Appearing += value; }
            remove { base.Appearing -= value; }
        }

        event EventHandler ISMCPage.Disappearing
        {
            add { base.Disappearing += value; }
            remove { base.Disappearing -= value; }
        }

        #endregion


        public SELLEZOModalInitializer ModalInitializer { get; set; }
    }
}
