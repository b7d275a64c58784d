/*
 * Holds one notification's date, the person responsible for it and its description.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Comunicacao
{
    public class NotificacaoDTO
    {
        public DateTime DataNotificacao { get; set; }
        public string ResponsavelPelaNotificacao { get; set; }
        public string Descricao { get; set; }
    }
}
