/*
 * Parameter object holding SeqAula and CodPessoaProfessor as settable ints, both zero until
 * assigned.
 */
namespace SELLEZO.SGAProfessor.Core.DTO.Frequencia
{
    public class EncerrarChamadaParametroDTO
    {
        public EncerrarChamadaParametroDTO()
        {
            
        }

        public int SeqAula { get; set; }

        public int CodPessoaProfessor { get; set; }
    }
}
