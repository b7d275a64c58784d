/*
 * One timeline message with its type, text, start of validity, a CSS class name, a manual-entry
 * flag and the user who included it.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class LinhaDoTempo
    {
        public long Seq { get; set; }

        public string DescricaoTipoMensagem { get; set; }

        public string Mensagem { get; set; }

        public DateTime DataInicioVigencia { get; set; }

        public string ClasseCss { get; set; }

        public bool CadastroManual { get; set; }

        public string UsuarioInclusao { get; set; }
    }
}
