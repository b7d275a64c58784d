/*
 * One absence record for a student in a class. It holds the lesson date and times, the dates that
 * bound a rectification request, the current opinion, display hints, and the rectifications
 * already filed for it.
 */
using SELLEZO.ValsaZo.Aluno.Services.Enumerators;
using System;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class FaltaDTO
    {
        public int CodigoAluno { get; set; }

        public int SeqTurma { get; set; }

        public short AnoTurma { get; set; }

        public short SemestreTurma { get; set; }

        public int NumeroAulas { get; set; }

        /// <summary>
        /// The lesson date, HoraInicio and HoraFim arrive as strings, not DateTime, so any parsing
        /// or formatting is left to the caller.
        /// </summary>
        public string DataAula { get; set; }

        public int CodigoDisciplina { get; set; }

        public short? QuantidadeFaltas { get; set; }

        public string DescricaoSituacaoFrequencia { get; set; }

        public bool RetificacaoFalta { get; set; }

        public long SeqAula { get; set; }

        public DateTime? DataInclusao { get; set; }

        public DateTime? DataFim { get; set; }

        public DateTime? LimiteSolicitacao { get; set; }

        public DateTime? LimiteSemestreSolicitacao { get; set; }

        public string HoraInicio { get; set; }

        public string HoraFim { get; set; }

        public DateTime? DataLancamentoFalta { get; set; }

        public string DescricaoSituacaoParecerRetificacao { get; set; }

        public string ObservacaoParecer { get; set; }

        public bool FaltaRetroativa { get; set; }

        public bool PermiteRegistrarRetificacao { get; set; }

        public string CorDoTexto { get; set; }

        public string MensagemMobileValidacao { get; set; }

        public bool ExibirObservacaoParecer { get; set; }

        /// <summary>
        /// Nested rectification records tied to this absence; null unless set.
        /// </summary>
        public List<RetificacaoDaFaltaDTO> FaltaComRetificacao { get; set; }
    }
}
