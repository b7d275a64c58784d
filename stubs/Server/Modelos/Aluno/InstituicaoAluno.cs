// Stand-in for the institution's web APIs: one teaching institution of a stricto sensu student (BuscarInstituicoesEnsino).
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Instituição de ensino do aluno stricto sensu e os vínculos dele nela.
    /// </summary>
    public class InstituicaoAluno
    {
        #region [ Propriedades ]

        public long Seq { get; set; }

        public string Descricao { get; set; }

        public List<VinculoAluno> Vinculos { get; set; } = new List<VinculoAluno>();

        #endregion
    }
}
