/*
 * Converts notification DTOs into view models by copying date, description and the person
 * responsible.
 */
using System.Collections.Generic;
using System.Linq;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Comunicacao;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory.Comunicacao
{
    public static class NotificacaoViewModelFactory
    {
        public static NotificacaoViewModel Create(this NotificacaoDTO notificacaoDTO)
        {
            // A null DTO yields an empty view model instead of null, so callers always get an
            // object.
            return notificacaoDTO == null ? new NotificacaoViewModel() : new NotificacaoViewModel
            {
                DataNotificacao = notificacaoDTO.DataNotificacao,
                Descricao = notificacaoDTO.Descricao,
                ResponsavelPelaNotificacao = notificacaoDTO.ResponsavelPelaNotificacao
            };
        }
        public static IEnumerable<NotificacaoViewModel> ToCollection(this IEnumerable<NotificacaoDTO> notificacaoListDTO)
        {
            // A null list returns null, not an empty sequence. The Select is deferred, so each
            // enumeration builds new view models. Unlike Create, a null element here throws when
            // it is read.
            return notificacaoListDTO?.Select(p => new NotificacaoViewModel
            {
                DataNotificacao = p.DataNotificacao,
                Descricao = p.Descricao,
                ResponsavelPelaNotificacao = p.ResponsavelPelaNotificacao
            });
        }
    }
}
