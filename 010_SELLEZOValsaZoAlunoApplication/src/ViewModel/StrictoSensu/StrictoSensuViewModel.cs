using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    /// <summary>
    /// Shared base for the stricto sensu screens. It holds the busy flag, the empty-list flag and
    /// the institution and cycle descriptions. OnAppearing refreshes the descriptions from the
    /// stored application properties. Two helpers wrap service calls in ApiTaskHelper error
    /// handling: one also drives IsBusy and the other leaves it to the caller. VerificarNaoHaItems
    /// is the shared empty-result check that sets NaoHaItems for the view.
    /// </summary>
    public class StrictoSensuViewModel<T> : SELLEZOBaseListViewModel<T> where T : class, new()
    {
        #region [ var´s ]

        private string _descricaoCicloLetivo;
        private string _instituicaoDescricao;
        private bool _naoHaItems;
        private bool _isBusy;
        #endregion var´s

        #region [ Properties ]

        /// <summary>
        /// IsBusy is overridden with its own backing field, so change notification for it always
        /// comes from this setter.
        /// </summary>
        public override bool IsBusy
        {
            get => _isBusy;
            set { _isBusy = value; RaisedPropertyChanged(() => IsBusy); }
        }

        public bool NaoHaItems
        {
            get { return _naoHaItems; }
            set
            {
                _naoHaItems = value;
                RaisedPropertyChanged(() => NaoHaItems);
            }
        }

        public string CicloLetivoDescricao
        {
            get { return _descricaoCicloLetivo; }
            set
            {
                _descricaoCicloLetivo = value;
                // Only non-empty values are written back to the stored cycle description.
                // Assigning null or "" clears the bound value but keeps the last stored one for
                // later screens.
                if (!String.IsNullOrEmpty(value))
                {
                    ApplicationAlunoProperties.CicloLetivoDescricao = value;
                }
                RaisedPropertyChanged(() => CicloLetivoDescricao);
            }
        }

        public string InstituicaoDescricao
        {
            get => _instituicaoDescricao;
            set { _instituicaoDescricao = value; RaisedPropertyChanged(() => InstituicaoDescricao); }
        }

        #endregion Properties

        #region [ Construtor ]

        public StrictoSensuViewModel(ISMCNavigationService navigation)
           : base(navigation)
        { }

        #endregion Construtor

        #region [ methods ]

        protected async Task<TResultado> TryExecuteWithLoadingIndicatorsAsync<TResultado>(Func<Task<TResultado>> operation, Func<Exception, Task<bool>> onError = null)
        {
            // IsBusy is switched on at the start only if it is off, which avoids a redundant
            // notification. It is switched off when the call finishes. Callers that set IsBusy
            // themselves will see it false once this returns.
            return await ApiTaskHelper.Create().
                WhenStarting(() => { if (!IsBusy) { IsBusy = true; } }).
                WhenFinished(() => { IsBusy = false; }).
                TryWithErrorHandlingAsync(operation, onError);
        }


        /// <summary>
        /// Same error handling as above but without touching IsBusy, so the caller must clear the
        /// busy state itself.
        /// </summary>
        protected async Task<TResultado> TryExecuteWithAsync<TResultado>(Func<Task<TResultado>> operation, Func<Exception, Task<bool>> onError = null)
        {
            return await ApiTaskHelper.Create().TryWithErrorHandlingAsync(operation, onError);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // The descriptions are reloaded on every appearance, so changes made on other screens
            // show up here.
            InstituicaoDescricao = ApplicationAlunoProperties.InstituicaoDescricao;
            CicloLetivoDescricao = ApplicationAlunoProperties.CicloLetivoDescricao;
        }

        public virtual bool VerificarNaoHaItems<L>(IEnumerable<L> list)
        {
            // Null and empty count the same. For example, an empty list sets NaoHaItems to true
            // and the method returns true, and a list with one item sets and returns false.
            NaoHaItems = (list == null || !list.Any());
            return (this.NaoHaItems);
        }

        #endregion methods
    }
}
