/*
 * Extends ISMCViewModel with separate observable collections for sent and received messages, plus
 * two get-only commands named for showing each list. It also carries a
 * QuantidadeMensagemGrupoViewModel, the group name, a participant code, TipoAplicacao, and User,
 * Password and CodigoPessoa strings. Because ObservableCollection raises change notifications,
 * bindings see items added to or removed from either collection.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IHistoricoMensagensViewModel : ISMCViewModel
    {
        QuantidadeMensagemGrupoViewModel QuantidadeMensagemGrupoViewModel { get; set; }
        String NomeGrupo { get; set; }
        Int32 CodigoParticipante { get; set; }
        ObservableCollection<MensagemEnviadaViewModel> MensagensEnviadas { get; set; }
        ObservableCollection<MensagemRecebidaViewModel> MensagensRecebidas { get; set; }
        TipoAplicacao TipoAplicacao { get; set; }
        ICommand MostrarMensagensRecebidasCommand { get; }
        ICommand MostrarMensagensEnviadasCommand { get; }
        String User { get; set; }
        String Password { get; set; }
        String CodigoPessoa { get; set; }
    }
}
