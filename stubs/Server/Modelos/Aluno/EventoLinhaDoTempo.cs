// Stand-in for the institution's web APIs: one entry of a stricto sensu student's academic timeline (BuscarLinhaDoTempo).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Evento da linha do tempo de um vínculo stricto sensu.
    /// </summary>
    public class EventoLinhaDoTempo
    {
        #region [ Propriedades ]

        public long Seq { get; set; }

        public string DescricaoTipoMensagem { get; set; }

        public string Mensagem { get; set; }

        public DateTime DataInicioVigencia { get; set; }

        public string ClasseCss { get; set; }

        public bool CadastroManual { get; set; }

        public string UsuarioInclusao { get; set; }

        #endregion
    }
}
