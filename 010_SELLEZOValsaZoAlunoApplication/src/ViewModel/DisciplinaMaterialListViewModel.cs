/*
 * Shows the disciplines for teaching materials: tapping a discipline with a nonzero CodTurma
 * pushes the materials page for that class, using the discipline name as the breadcrumb. A tap
 * counter, reset in OnAppearing, lets only the first tap navigate until the page appears again.
 * Each appearance also checks the storage permission; if it is not granted, the user is warned and
 * asked for it, and a denial pops this page.
 */
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class DisciplinaMaterialListViewModel : DisciplinaListViewModelBase, IDisciplinaMaterialListViewModel
    {
        /// <summary>
        /// Stops a second warning-and-request flow from starting while the first one is still
        /// running, for example when the page appears again in the meantime.
        /// </summary>
        private bool isShowMessage;
        /// <summary>
        /// Counts the taps since the last OnAppearing; only the first one navigates.
        /// </summary>
        private int _tapCounter;

        public bool IsMaterialDidatico { get; set; }
        public DisciplinaMaterialListViewModel(ISMCNavigationService navigation, IDisciplinaService disciplinaService, ISMCConnectivity connection)
            : base(navigation, disciplinaService, connection)
        {
            Titulo = "Disciplinas";
        }

        public override DisciplinaViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                base.SelectedItem = value;

                // A null selection or a CodTurma of 0 is ignored and does not count as a tap.
                if (base.SelectedItem != null && base.SelectedItem.CodTurma != 0)
                {
                    ++_tapCounter;
                    if (_tapCounter == 1)
                        RedirectTo<IMateriaisDidaticosListPage, IMateriaisDidaticosListViewModel>(base.SelectedItem.CodTurma);
                }
            }
        }

        public async void RedirectTo<TPage, TViewModel>(long codTurma = 0)
                where TPage : class, SELLEZO.Framework.Mobile.UI.Pages.Interfaces.ISMCPage
                where TViewModel : class, SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces.ISMCViewModel
        {
            // Only a positive class code navigates; the materials view model receives that code
            // and the selected discipline's name.
            if (codTurma > 0)
                await Navigation.PushAsync<IMateriaisDidaticosListPage, IMateriaisDidaticosListViewModel>(c =>
               {
                   c.CodigoTurma = codTurma;
                   c.BreadcrumbLabel = SelectedItem.NomeDisciplina;
               });

        }
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Resetting the counter here lets the next tap navigate again after returning from the
            // materials page.
            _tapCounter = 0;
            // Not awaited, so OnAppearing returns before the permission check finishes.
            PermissionStorage();

        }

        private async Task PermissionStorage()
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
            if (status != PermissionStatus.Granted)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    if (!isShowMessage)
                    {
                        isShowMessage = true;
                        await Message.Show("Atenção", "Para continuar você deve permitir que o ZENDEREN Mobile acesse sua pasta de arquivos.", "OK");

                        var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);
                        // Only the first returned entry is examined: Denied goes back one page
                        // without animation, and any other status stays on this page.
                        if (results.Any())
                        {
                            var result = results.FirstOrDefault();
                            if (result.Value == PermissionStatus.Denied)
                            {
                                await Navigation.PopAsync(false);
                            }
                        }
                        // Cleared only after the whole flow completes, so a later appearance can
                        // warn again.
                        isShowMessage = false;
                    }
                });
            }
        }

    }
}
