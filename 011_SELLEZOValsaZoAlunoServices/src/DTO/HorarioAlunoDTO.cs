/*
 * Student code and reference day; both are strings.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class HorarioAlunoDTO
    {
        public string CodigoDoAluno { get; set; }
        public string DiaReferencia { get; set; }
    }
}
