/*
 * Query parameters for fetching notifications: a user code and the application type.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Comunicacao
{
    public class NotificacaoParametroDTO
    {
        public int CodigoUsuario { get; set; }
        public TipoAplicacao TipoAplicacao { get; set; }
    }
}
