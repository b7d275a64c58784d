/*
 * Mutable data holder behind ISMCSASAuthenticationModel, carrying credentials, host, token values,
 * TipoPessoa, TipoLogin and DataAtual as plain auto-properties with no validation, so each starts
 * at its type default.
 */
using SELLEZO.Framework.Mobile.Model.Interfaces;
using System;

namespace SELLEZO.Framework.Mobile.Model.Authentication
{
    public class SMCSASAuthenticationModel : ISMCSASAuthenticationModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Application { get; set; }
        public string UrlHost { get; set; }
        public string Token { get; set; }
        public string TokenParameter { get; set; }
        public string TipoPessoa { get; set; }
        public int TipoLogin { get; set; }
        public DateTime DataAtual { get; set; }
    }
}
