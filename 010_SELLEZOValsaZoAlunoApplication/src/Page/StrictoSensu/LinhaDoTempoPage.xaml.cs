/*
 * Page whose constructor loads the layout, takes its title from ApplicationMessages and adds one
 * 'Vínculo' toolbar button. Clicking that button marks the bound view model busy, empties its
 * LinhaDoTempoList and pushes the ISelecionarInstituicaoDeEnsinoPage modally, so no old entries
 * stay on screen while another choice is made.
 */
using System;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu
{
    public partial class LinhaDoTempoPage : SELLEZOBaseContentPage, ILinhaDoTempoPage
    {
        public LinhaDoTempoPage()
        {
            InitializeComponent();
            Title = ApplicationMessages.LinhaDoTempoLabel;
            AdicionarToolbarItem();
        }

        private void AdicionarToolbarItem()
        {
            var toolFiltro = new ToolbarItem
            {
                Text = "Vínculo"
            };

            toolFiltro.Clicked += FiltroBarItem_Clicked;
            ToolbarItems.Add(toolFiltro);
        }

        /// <summary>
        /// Assumes the BindingContext is both an ILinhaDoTempoViewModel and a
        /// SELLEZOBaseServiceViewModel; a null list is skipped by the ?. operator.
        /// </summary>
        private async void FiltroBarItem_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as ILinhaDoTempoViewModel).IsBusy = true;

            (this.BindingContext as ILinhaDoTempoViewModel).LinhaDoTempoList?.Clear();
            await ((this.BindingContext as Framework.Mobile.UI.ViewModels.Base.SELLEZOBaseServiceViewModel).Navigation.PushModalAsync<ISelecionarInstituicaoDeEnsinoPage, ISelecionarInstituicaoDeEnsinoViewModel>());
        }
    }
}
