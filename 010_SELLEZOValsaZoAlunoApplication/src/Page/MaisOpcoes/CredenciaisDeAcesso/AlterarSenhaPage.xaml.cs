/*
 * Code-behind for a page with two password entries, each with a button that toggles whether its
 * text is masked. The constructor attaches both handlers after InitializeComponent, which creates
 * the XAML controls they use.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.CredenciaisDeAcesso
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlterarSenhaPage : SELLEZOBaseContentPage, IAlterarSenhaPage
    {
        public AlterarSenhaPage()
        {
            InitializeComponent();
            btnSenha.Clicked += BtnSenha_Clicked;
            btnSenhaConfirmacao.Clicked += BtnSenhaConfirmacao_Clicked;
        }

        private void BtnSenhaConfirmacao_Clicked(object sender, EventArgs e)
        {
            // The icon is picked from the state before the flip: a masked entry gets "eye_hide"
            // and turns visible, and a visible one gets "eye_view" and turns masked.
            // BtnSenha_Clicked does the same for EntrySenha.
            btnSenhaConfirmacao.Source = EntryConfirmacaoSenha.IsPassword ? "eye_hide" : "eye_view";
            EntryConfirmacaoSenha.IsPassword = !EntryConfirmacaoSenha.IsPassword;
        }

        private void BtnSenha_Clicked(object sender, EventArgs e)
        {
            btnSenha.Source = EntrySenha.IsPassword ? "eye_hide" : "eye_view";
            EntrySenha.IsPassword = !EntrySenha.IsPassword;
        }
    }
}
