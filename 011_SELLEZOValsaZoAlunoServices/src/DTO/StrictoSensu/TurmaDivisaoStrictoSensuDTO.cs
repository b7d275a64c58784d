/*
 * One division of a stricto sensu class, with its component, report description, group and
 * orientation flags, attendance criterion, and open-diary and cancelled states.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class TurmaDivisaoStrictoSensuDTO
    {
            public long Seq { get; set; }
            public long SeqTurma { get; set; }
            /// <summary>
            /// The material origin is nullable here but a required long in MaterialStrictoSensu.
            /// </summary>
            public long? SeqOrigemMaterial { get; set; }
            public long SeqDivisaoComponente { get; set; }
            public string DivisaoComponenteDescricao { get; set; }
            public bool PermitirGrupo { get; set; }
            public bool GerarOrientacao { get; set; }
            public string DivisaoTurmaRelatorioDescricao { get; set; }
            public bool CriterioAprovacaoFrequencia { get; set; }
            public bool TurmaDiarioAberto { get; set; }

            public bool TurmaCancelada { get; set; }

            public string DescricaoCursoLocalidadeTurno { get; set; }
    }
}
