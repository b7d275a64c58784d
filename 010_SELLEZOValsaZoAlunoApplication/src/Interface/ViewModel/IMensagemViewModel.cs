/*
 * Extends ISMCViewModel with settable Assunto, Conteudo and NomeRemetente strings, a DataEnvio
 * DateTime and a TipoAplicacao.
 */
using Newtonsoft.Json.Converters;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IMensagemViewModel : ISMCViewModel
    {
        string Assunto { get; set; }
        string Conteudo { get; set; }
        string NomeRemetente { get; set; }
        DateTime DataEnvio { get; set; }
        TipoAplicacao TipoAplicacao { get; set; }
    }
}
