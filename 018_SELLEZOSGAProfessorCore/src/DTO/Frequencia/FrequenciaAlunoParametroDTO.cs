/*
 * Parameter object of four settable ints, SeqAula, CodAluno, NumFaltas and CodPessoaProfessor,
 * zero until assigned.
 */
namespace SELLEZO.SGAProfessor.Core.DTO.Frequencia
{
    public class FrequenciaAlunoParametroDTO
    {
        public FrequenciaAlunoParametroDTO()
        {

        }

        public int SeqAula { get; set; }

        public int CodAluno { get; set; }

        public int NumFaltas { get; set; }

        public int CodPessoaProfessor { get; set; }
    }
}
