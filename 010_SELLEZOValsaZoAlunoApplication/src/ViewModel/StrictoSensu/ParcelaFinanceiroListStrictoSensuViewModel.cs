/*
 * Specializes the inherited installment list screen for the stricto sensu variant, keeping the
 * base behaviour and wiring. It changes two things: it always reports the cancellation item as
 * hidden, and it fetches installments through the payment-installments service call using a
 * freshly renewed token.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using SELLEZO.SGAProfessor.Core.Helpers;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    public class ParcelaFinanceiroListStrictoSensuViewModel : ParcelasFinanceiroListViewModel, IParcelaFinanceiroListStrictoSensuViewModel
    {
        /// <summary>
        /// Each read builds a new configuration with IsVisible false, so callers always see the
        /// cancellation item hidden.
        /// </summary>
        public override ItemConfiguracao ItemCancelamento
        {
            get
            {
                return new ItemConfiguracao { IsVisible = false };
            }
        }
        /// <summary>
        /// All dependencies go straight to the base class; this type adds no state of its own.
        /// </summary>
        public ParcelaFinanceiroListStrictoSensuViewModel(ISMCNavigationService navigation, IDadosFinanceirosService dadosFinanceirosService, IUrlAplicativoService urlapplicationService, ISMCConnectivity connection) :
            base(navigation, dadosFinanceirosService, urlapplicationService, connection)
        { }

        public override void OnAppearing()
        {
            // Base setup runs first, then the visibility override below.
            base.OnAppearing();

            ItemCancelamento.IsVisible = false;
        }
        public override async Task<IEnumerable<EmitirBoletoAbertoDTO>> BuscarParcelas()
        {
            // Renews the token from the stored link sequence, password and origin on every fetch,
            // then returns the service result unchanged.
            return await _dadosFinanceirosService.BuscarParcelasPagamento(TokenHelper.Renew(ApplicationAlunoProperties.SeqVinculo, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem));
        }
    }
}
