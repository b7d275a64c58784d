/*
 * Outgoing message with subject, body, the sender's participant code and a list of recipient
 * participant codes. It also carries enum values for the send type and the application type.
 */
using SELLEZO.ValsaZo.Aluno.Services.Enumerators;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class EnvioMensagem
    {
        #region Properties

        public string Assunto { get; set; }
        public List<int> CodigoParticipanteDestinatarios { get; set; }
        public int CodigoParticipanteRemetente { get; set; }
        public string Mensagem { get; set; }
        public TipoEnvioMensagem TipoEnvio { get; set; }
        public TipoAplicacao TipoAplicacao { get; set; }

        #endregion
    }
}
