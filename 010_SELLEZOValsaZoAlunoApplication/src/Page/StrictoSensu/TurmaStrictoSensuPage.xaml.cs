/*
 * Page with three primary toolbar buttons, self-clearing list selection and row sizing driven by
 * each row's header. The notification and institutional buttons reach their commands through
 * bindings, while 'Vínculo' marks the ITurmaStrictoSensuViewModel busy and pushes the
 * ISelecionarInstituicaoDeEnsinoPage modally through the base service view model's navigation.
 */
using System;
using Plugin.Calendars.Abstractions;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Core.Helpers;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu
{
    public partial class TurmaStrictoSensuPage : SELLEZOBaseContentPage, ITurmaStrictoSensuPage
    {
        #region [ Atributos ]

        public string Titulo { get; set; }

        #endregion

        #region [ Construtor ]

        public TurmaStrictoSensuPage()
        {
            InitializeComponent();

            AdicionarToolbarItem();
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Priorities 0, 1 and 2 fix the button order; the two bindings name view model properties
        /// and are resolved against whatever BindingContext is set later.
        /// </summary>
        private void AdicionarToolbarItem()
        {
            // HasNewNotifications is read once here, so the icon shows the flag as it stood when
            // the page was built.
            var toolNotification = new ToolbarItem
            {
                IconImageSource = (CommonProperties.HasNewNotifications) ? "IcoNotificacoesActive" : "IcoNotificacoes",
                Order = ToolbarItemOrder.Primary,
                Text = "Notificacões",
                Priority = 0
            };
            toolNotification.SetBinding(ToolbarItem.CommandProperty, "NotificacaoCommand");
            ToolbarItems.Add(toolNotification);

            var toolSobre = new ToolbarItem
            {
                IconImageSource = "IconInsti",
                Order = ToolbarItemOrder.Primary,
                Priority = 1
            };
            toolSobre.SetBinding(ToolbarItem.CommandProperty, "InstitucionalCommand");
            ToolbarItems.Add(toolSobre);

            var toolFiltro = new ToolbarItem
            {
                Order = ToolbarItemOrder.Primary,
                Text = "Vínculo",
                Priority = 2
            };

            toolFiltro.Clicked += FiltroBarItem_Clicked;
            ToolbarItems.Add(toolFiltro);
        }

        /// <summary>
        /// Clearing the selection lets the same row be tapped again; the follow-up ItemSelected
        /// with a null item just assigns null again.
        /// </summary>
        public void InfiniteListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            (sender as ListView).SelectedItem = null;
        }

        /// <summary>
        /// Unlike the timeline page, no list is cleared here; only IsBusy is set before the modal
        /// push.
        /// </summary>
        private async void FiltroBarItem_Clicked(object sender, EventArgs e)
        {
            (this.BindingContext as ITurmaStrictoSensuViewModel).IsBusy = true;

            await ((this.BindingContext as Framework.Mobile.UI.ViewModels.Base.SELLEZOBaseServiceViewModel).Navigation.PushModalAsync<ISelecionarInstituicaoDeEnsinoPage, ISelecionarInstituicaoDeEnsinoViewModel>());
        }

        private void ViewCell_BindingContextChanged(object sender, EventArgs e)
        {
            // Each cell view must contain a Label named HeaderLabel. An empty header collapses the
            // row to height 1; otherwise Height is given its own current value, so the row stays
            // unchanged.
            var viewCell = (ViewCell)sender;

            //Aqui é buscado o component de header para ajustar o tamanho da célula.
            var content = (Label)viewCell.View.FindByName("HeaderLabel");

            //Caso o texto esteja nulo verificamos pelo tempo de execuçõa.
            (viewCell).Height = string.IsNullOrEmpty(content.Text) ? 1 : viewCell.Height;
        }



        #endregion

        #region [Interface]

        public SELLEZO.Framework.Mobile.UI.CustomControls.Modal.SELLEZOModalInitializer ModalInitializer { get; set; }
        #endregion



    }
}
