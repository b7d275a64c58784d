namespace SELLEZO.SGAProfessor.Domain.Enumerators
{
    /// <summary>
    /// No explicit values are given, so NaoLancada is 0 and is also the default for a new
    /// AulaFrequencia. Changing the order changes the stored values.
    /// </summary>
    public enum SituacaoExecucaoAula
    {
        NaoLancada,
        NaoExecutada,
        Executada,

        /// <summary>
        /// Same as NaoLancada: the roll call was not taken yet.
        /// </summary>
        NaoApurada = NaoLancada
    }
}
