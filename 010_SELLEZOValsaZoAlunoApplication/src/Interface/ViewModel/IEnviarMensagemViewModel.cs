/*
 * Extends ISMCViewModel with settable group name and code, participant and sender participant
 * codes, a TipoAplicacao, a TipoNovaMensagem (NovaMensagem, Encaminhar or Responder), a
 * MensagemDataViewModel, and User and Password strings.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IEnviarMensagemViewModel : ISMCViewModel
    {
        String NomeGrupo { get; set; }
        Int32 CodigoGrupo { get; set; }
        Int32 CodigoParticipante { get; set; }
        TipoAplicacao TipoAplicacao { get; set; }
        TipoNovaMensagem TipoNovaMensagem { get; set; }
        MensagemDataViewModel MensagemDataViewModel { get; set; }
        Int32 CodigoParticipanteRemetente { get; set; }
        String User { get; set; }
        String Password { get; set; }
    }
}
