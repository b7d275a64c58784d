/*
 * Shows the disciplines for grades and attendance: tapping a discipline with a nonzero CodTurma
 * opens the grades page for that discipline, once per appearance because of a tap counter. Two
 * commands either broadcast a MessagingCenter message for the institutional screen or open the
 * notification list. For push notifications, LoadSource runs the inherited fetch, and
 * NavigateFromPushTo looks in Items for a matching CodTurma and selects it. Selecting goes through
 * the same setter as a tap, so Items has to be loaded before NavigateFromPushTo runs.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.PushNotification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class DisciplinaNotaListViewModel : DisciplinaListViewModelBase, IDisciplinaNotaListViewModel
    {
        /// <summary>
        /// Counts the taps since the last OnAppearing; it is reset there.
        /// </summary>
        private int _tapCounter;
        public DisciplinaNotaListViewModel(ISMCNavigationService navigation, IDisciplinaService disciplinaService, ISMCConnectivity connection)
            : base(navigation, disciplinaService, connection)
        {
            Titulo = "Nota e Frequência";
        }

        public override DisciplinaViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                base.SelectedItem = value;
                // A null selection or a CodTurma of 0 does not count as a tap.
                if (base.SelectedItem != null && base.SelectedItem.CodTurma != 0)
                {
                    ++_tapCounter;
                    if (_tapCounter == 1) //To avoid navigate again to page before goes back to this.
                        NavigateTo();
                }
            }
        }

        /// <summary>
        /// Virtual, and passes the whole selected view model to the grades page instead of just its
        /// code; the push is not awaited.
        /// </summary>
        public virtual void NavigateTo()
        {
            Navigation.PushAsync<INotasFrequenciaPage, INotasFrequenciaViewModel>(c =>
            {
                c.DisciplinaSelecionada = SelectedItem;
            });
        }

        private ICommand _institucionalCommand;
        public ICommand InstitucionalCommand
        {
            get
            {
                return _institucionalCommand ?? (_institucionalCommand =
               new Command(() =>
               {
                   // Sends with this view model as the sender; whatever happens next is decided by
                   // the subscribers to that message key.
                   MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
               }));
            }
        }


        private ICommand _notificacaoCommand;
        public ICommand NotificacaoCommand
        {
            get
            {
                return _notificacaoCommand ?? (_notificacaoCommand =
                    new Command(() =>
                    {
                        // A null configuration means the notification view model receives no
                        // parameters.
                        Navigation.PushAsync<INotificacaoListPage, INotificacaoListViewModel>(null);
                    }));
            }
        }

        public async Task LoadSource()
        {
            await PreencherListaDisciplinas();
        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            var kvp = nDictionary["codTurma"];
            // A default pair is taken to mean there is no usable codTurma entry, and nothing
            // happens.
            if (!kvp.Equals(default(KeyValuePair<string, object>)))
            {
                await NavigateFromPushTo(kvp);
            }
        }

        public async Task NavigateFromPushTo(object parameter)
        {
            try
            {
                // The comparison is done on strings, so a CodTurma of 42 matches a parameter whose
                // ToString() returns "42"; if nothing matches, the selection stays as it is.
                var item = Items.FirstOrDefault(c => c.CodTurma.ToString() == parameter.ToString());
                if (item != null)
                {
                    // Goes through the setter, so the push navigates only if no tap has navigated
                    // since the last appearance.
                    SelectedItem = item;
                }
                // Only keeps the method awaitable; the navigation started by the setter is not
                // awaited here.
                await Task.FromResult(0);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Resetting the counter lets a tap navigate again after returning from the grades
            // page.
            _tapCounter = 0;
        }
    }
}
