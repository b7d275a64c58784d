using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base
{
    /// <summary>
    /// ViewModel base do framework, possui controle de loading e operações de eventos das Views
    /// </summary>
    public abstract class SELLEZOBaseViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Indicador se a tela esta em processamento
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Controle se a tela esta em processamento
        /// </summary>
        public virtual bool IsBusy
        {
            get { return this._isBusy; }
            set
            {
                this._isBusy = value;
                // The event is raised on every set, even when the new value equals the old one.
                this.RaisedPropertyChanged(() => this.IsBusy);
            }
        }

        /// <summary>
        /// Evento disparado quando os dados da view são alterados.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifica que o valor de uma propriedade foi alterado.
        /// </summary>
        /// <typeparam name="T">Tipo da propriedade</typeparam>
        /// <param name="expression">Lambda com o nome da propriedade</param>
        protected void RaisedPropertyChanged<T>(Expression<System.Func<T>> expression)
        {
            // A lambda whose body is not a member access returns without raising, for example ()
            // => Compute().
            var membrExpression = expression.Body as MemberExpression;
            if (membrExpression == null)
            {
                return;
            }

            var propertyInfo = membrExpression.Member as PropertyInfo;
            // Fields are skipped; only property names raise the event.
            if (propertyInfo == null)
            {
                return;
            }

            this.RaisedPropertyChanged(propertyInfo.Name);
        }
        /// <summary>
        /// Cache do event
        /// </summary>
        private static readonly Dictionary<string, PropertyChangedEventArgs> eventArgCache;
        /// <summary>
        /// Notifica que o valor de uma propriedade foi alterado.
        /// </summary>
        /// <param name="propertyName">Nome da propriedade alterada</param>
        protected void RaisedPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The same args instance is reused for every raise of a given name, across all
            // instances and subclasses.
            var args = GetPropertyChangedEventArgs(propertyName);
            this.PropertyChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Resgate dos eventos de change
        /// </summary>
        public static PropertyChangedEventArgs GetPropertyChangedEventArgs(string propertyName)
        {
            PropertyChangedEventArgs args = null;
            // One lock guards the static cache, which every view model subclass shares, so
            // concurrent first-time adds cannot overlap.
            lock (typeof(SELLEZOBaseViewModel))
            {
                // Each name is added once and kept for the life of the app. A null name throws
                // ArgumentNullException here, which only happens when null is passed explicitly.
                if (!eventArgCache.ContainsKey(propertyName))
                {
                    eventArgCache.Add(propertyName, new PropertyChangedEventArgs(propertyName));
                }

                args = eventArgCache[propertyName];
            }
            return args;
        }

        /// <summary>
        /// The static constructor creates the cache before any instance or static call can reach
        /// it.
        /// </summary>
        static SELLEZOBaseViewModel()
        {
            eventArgCache = new Dictionary<string, PropertyChangedEventArgs>();
        }

        /// <summary>
        /// Ação executada antes do data binding da view
        /// </summary>
        public virtual void BeforeBinding()
        {
        }

        /// <summary>
        /// Ação a ser executada quando viewmodel carrega.
        /// </summary>
        public virtual void OnAppearing()
        {
        }

        /// <summary>
        /// Ação a ser executada quando viewmodel é fechado.
        /// </summary>
        public virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// Ação executada após a deserialização do viewmodel
        /// </summary>
        /// <param name="context">Contexto do streaming</param>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
        }

        /// <summary>
        /// Resgata uma string que está no arquivo de recurso de acordo com a chave informada
        /// </summary>
        /// <param name="resourceKey">Chave de busca da string de recurso</param>
        public string this[string resourceKey] => SELLEZOResourceManager.GetString(resourceKey);
    }
}
