namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    /// <summary>
    /// Ciclo letivo
    /// </summary>
    public class CicloLetivoStrictoSensu
    {
        /// <summary>
        /// Sequencial
        /// </summary>
        public long Seq { get; set; }

        /// <summary>
        /// Descrição
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Sequencial da pessoa de atuação (SGA)
        /// </summary>
        public long SeqPessoaAtuacao { get; set; }

        /// <summary>
        /// Sequencial do cliclo letivo de migração (SGA)
        /// </summary>
        public long SeqCodigoMigracao { get; set; }
    }
}
