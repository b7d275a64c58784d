using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Services.Model.Frequencia
{
    /// <summary>
    /// Attendance master data of a teacher as the server sends it (BuscarDadosFrequencia): the
    /// classes, their lessons and the students of each lesson.
    /// </summary>
    public class DadosFrequenciaDTO
    {
        public IEnumerable<TurmaFrequenciaModel> Turmas { get; set; }

        public IEnumerable<AulaFrequenciaModel> Aulas { get; set; }

        public IEnumerable<AlunoAulaFrequenciaModel> AlunosAula { get; set; }
    }
}
