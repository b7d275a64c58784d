/*
 * Extends both ISMCViewModel and INavigationFromPush, so an implementer must meet both contracts.
 * It adds settable person, group, participant, message and recipient codes, the group name, a
 * TipoAplicacao, and User and Password strings.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface ILerMensagemViewModel : ISMCViewModel, INavigationFromPush
    {
        String CodigoPessoa { get; set; }
        Int32 CodigoGrupo { get; set; }
        Int32 CodigoParticipante { get; set; }
        Int32 CodigoMensagem { get; set; }
        Int32 CodigoMensagemDestinatario { get; set; }
        String NomeGrupo { get; set; }
        TipoAplicacao TipoAplicacao { get; set; }
        String User { get; set; }
        String Password { get; set; }
    }
}
