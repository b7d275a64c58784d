/*
 * A vinculo entry with its sequence and description.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class Vinculo
    {
        public long Seq { get; set; }

        public string Descricao { get; set; }
    }
}
