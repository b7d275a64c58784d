/*
 * Absence rectification request. Every field is a string, including the student code and the
 * lesson sequence.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class EnviarSolicitacaoDeRetificacaoDTO
    {
        public string CodAluno { get; set; }
        public string SeqAula { get; set; }
        public string DesJustRetificaFalta { get; set; }
        public string Mensagem { get; set; }
    }
}
