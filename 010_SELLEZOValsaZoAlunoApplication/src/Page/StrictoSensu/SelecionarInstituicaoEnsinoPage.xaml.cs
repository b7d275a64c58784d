/*
 * Page, titled from ApplicationMessages, listing InstituicaoComVinculoViewModel items; each
 * selection goes to the bound view model's SelecionarVinculo. The other pages push it modally from
 * their 'Vínculo' toolbar buttons.
 */
using System;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu
{
    public partial class SelecionarInstituicaoEnsinoPage : SELLEZOBaseContentPage, ISelecionarInstituicaoDeEnsinoPage
    {
        public SelecionarInstituicaoEnsinoPage()
        {
            InitializeComponent();

            Title = ApplicationMessages.VinculoAcademicoLabel;

            listSelecionarInstituicao.ItemSelected += ListSelecionarInstituicao_ItemSelected;
        }


        private async void ListSelecionarInstituicao_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The item is read from the ListView rather than from e; a cleared selection or an
            // item of another type becomes null and is still passed on.
            var chosenInstituicao = (sender as ListView).SelectedItem as InstituicaoComVinculoViewModel;
            await (this.BindingContext as ISelecionarInstituicaoDeEnsinoViewModel).SelecionarVinculo(chosenInstituicao);
        }
    }
}
