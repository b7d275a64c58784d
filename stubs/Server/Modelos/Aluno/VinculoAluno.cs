// Stand-in for the institution's web APIs: one stricto sensu vínculo (course enrolment) of a student, with its cycles, classes, timeline and material.
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Vínculo stricto sensu do aluno. Seq é também o SeqPessoaAtuacao e o Seq do aluno nesse vínculo.
    /// </summary>
    public class VinculoAluno
    {
        #region [ Propriedades ]

        public long Seq { get; set; }

        public string Descricao { get; set; }

        public long NumeroRegistroAcademico { get; set; }

        public long SeqTipoVinculoAluno { get; set; }

        public string DescricaoCurso { get; set; }

        public string DescricaoLocalidade { get; set; }

        public string DescricaoTurno { get; set; }

        public string Situacao { get; set; }

        public List<CicloLetivoAluno> Ciclos { get; set; } = new List<CicloLetivoAluno>();

        public List<TurmaStricto> Turmas { get; set; } = new List<TurmaStricto>();

        public List<EventoLinhaDoTempo> LinhaDoTempo { get; set; } = new List<EventoLinhaDoTempo>();

        public List<MaterialStricto> Materiais { get; set; } = new List<MaterialStricto>();

        #endregion
    }
}
