/*
 * Contract for authentication data: read-write credentials, host, token values, TipoLogin,
 * TipoPessoa and DataAtual, which the model module maps to SMCSASAuthenticationModel.
 */
using System;

namespace SELLEZO.Framework.Mobile.Model.Interfaces
{
    public interface ISMCSASAuthenticationModel
    {
        string UserName { get; set; }
        string Password { get; set; }
        string Application { get; set; }
        string UrlHost { get; set; }
        string Token { get; set; }
        string TokenParameter { get; set; }
        int TipoLogin { get; set; }
        string TipoPessoa { get; set; }
        DateTime DataAtual { get; set; }
    }
}
