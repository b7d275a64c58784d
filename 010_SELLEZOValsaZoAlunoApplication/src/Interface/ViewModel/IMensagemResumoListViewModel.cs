/*
 * Extends ISMCViewModel with 64-bit CodGrupo and CodIntegracaoAluno, a NomeDisciplina string and a
 * TipoAplicacao. Unlike IEnviarMensagemViewModel and ILerMensagemViewModel, its group code is
 * Int64 rather than Int32.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IMensagemResumoListViewModel : ISMCViewModel
    {
        Int64 CodGrupo { get; set; }
        Int64 CodIntegracaoAluno { get; set; }
        String NomeDisciplina { get; set; }
        TipoAplicacao TipoAplicacao { get; set; }
    }
}
