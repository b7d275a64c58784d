namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    /// <summary>
    /// Filter for the virtual ID card request. Both identifiers are passed as strings.
    /// </summary>
    public class FiltroCarteirinhaVirtualDTO
    {
        #region [ Construtor ]
        /// <summary>
        /// There is no parameterless constructor, so Json.NET matches these parameter names to the
        /// properties when deserializing.
        /// </summary>
        public FiltroCarteirinhaVirtualDTO(string seqUsuarioSAS, string seqVinculo)
        {
            this.SeqUsuarioSAS = seqUsuarioSAS;
            this.SeqVinculo = seqVinculo;
        }
        #endregion

        #region [ Propredades ]
        /// <summary>
        /// Sequencial do usuario do Sas
        /// </summary>
        public string SeqUsuarioSAS { get; set; }

        /// <summary>
        /// Sequencial do vínculo do aluno
        /// </summary>
        public string SeqVinculo { get; set; }
        #endregion
    }
}
