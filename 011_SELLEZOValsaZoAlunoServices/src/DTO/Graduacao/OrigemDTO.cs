/*
 * Pairs an origin code with its name.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class OrigemDTO
    {
        public long CodOrigem { get; set; }
        public string Nome { get; set; }
    }
}
