// Stand-in for the institution's web APIs: one message group (a class's group) of the communication area.
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Grupo de mensagens, com os participantes.
    /// </summary>
    public class GrupoMensagem
    {
        #region [ Propriedades ]

        public int CodigoGrupo { get; set; }

        public string NomeGrupo { get; set; }

        public int CodigoTipoGrupo { get; set; }

        public string DetalhesGrupoMensagem { get; set; }

        public List<ParticipanteGrupo> Participantes { get; set; } = new List<ParticipanteGrupo>();

        #endregion
    }
}
