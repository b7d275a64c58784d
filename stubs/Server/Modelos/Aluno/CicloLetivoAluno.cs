// Stand-in for the institution's web APIs: one academic cycle of a stricto sensu vínculo (BuscarCiclosLetivos).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Ciclo letivo (semestre/ano) de um vínculo stricto sensu.
    /// </summary>
    public class CicloLetivoAluno
    {
        #region [ Propriedades ]

        public long Seq { get; set; }

        /// <summary>
        /// Semestre/ano, por exemplo "1/2026".
        /// </summary>
        public string Descricao { get; set; }

        #endregion
    }
}
