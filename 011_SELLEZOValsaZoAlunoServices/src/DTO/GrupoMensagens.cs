/*
 * Summary of one message group with its total and new message counts. BuscarGruposMensagensResult
 * returns a list of these.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class GrupoMensagens : IDto
    {
        public long CodGrupo { get; set; }

        public string Nome { get; set; }

        public int MensagensTotais { get; set; }

        public int MensagensNovas { get; set; }

        public int CodIntegracaoAluno { get; set; }
         
        public string DetalhesGrupoMensagem { get; set; }
    }
}
