/*
 * Shows a read-only, sorted list of recipient names as participant view models and offers a
 * command that closes the modal page. Items is rebuilt from ListaDestinatarios on every read, so
 * the ListaDestinatarios setter raises the Items notification to make bindings fetch the new list.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class VerListaDestinatariosViewModel : SELLEZOBaseListViewModel<ParticipanteViewModel>, IVerListaDestinatariosViewModel
    {
        #region [ Propriedades ]

        private IEnumerable<string> _listaDestinatarios { get; set; }

        public IEnumerable<string> ListaDestinatarios
        {
            get
            {
                return _listaDestinatarios;
            }
            set
            {
                _listaDestinatarios = value;
                RaisedPropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// A null list gives an empty collection. Null names sort first under the default string
        /// comparer and become empty strings; for example, B, null, A yields "", A, B. Each read
        /// returns a new collection, so changes made to a returned collection are not kept.
        /// </summary>
        public override ObservableCollection<ParticipanteViewModel> Items
        {
            get
            {
                if (_listaDestinatarios == null)
                    return new ObservableCollection<ParticipanteViewModel>();

                var lista = new List<ParticipanteViewModel>();
                foreach (var destinatario in _listaDestinatarios.OrderBy(c => c))
                {
                    lista.Add(new ParticipanteViewModel()
                    {
                        NomeParticipante = destinatario ?? string.Empty
                    });
                }

                return new ObservableCollection<ParticipanteViewModel>(lista);
            }
        }
        #endregion

        #region [ ViewModel ]
        public VerListaDestinatariosViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {

        }
        #endregion

        #region [ Comandos ]
        private Command _fecharPaginaCommand { get; set; }

        public ICommand FecharPaginaCommand
        {
            get
            {
                // Pops the modal page without animation; the returned task is not awaited, so the
                // command returns before the pop completes.
                return _fecharPaginaCommand ?? (_fecharPaginaCommand = new Command(() => Navigation.PopModalAsync(false)));
            }
        }

        #endregion
    }
}
