// Stand-in for the institution's web APIs: one class of a stricto sensu vínculo (BuscarTurmas).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Turma stricto sensu do aluno num ciclo letivo.
    /// </summary>
    public class TurmaStricto
    {
        #region [ Propriedades ]

        public long Seq { get; set; }

        public int Codigo { get; set; }

        public short Numero { get; set; }

        /// <summary>
        /// Componente curricular (disciplina) da turma.
        /// </summary>
        public string Descricao { get; set; }

        public long SeqCicloLetivo { get; set; }

        public long SeqOrigemMaterial { get; set; }

        public string Professores { get; set; }

        public short Credito { get; set; }

        public short CargaHoraria { get; set; }

        public bool DiarioFechado { get; set; }

        public bool IsAtividadeAcademica { get; set; }

        public ResultadoTurma Resultado { get; set; }

        #endregion
    }
}
