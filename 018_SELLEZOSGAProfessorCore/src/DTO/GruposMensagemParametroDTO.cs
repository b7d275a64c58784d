namespace SELLEZO.SGAProfessor.Core.DTO
{
    /// <summary>
    /// Objeto para buscar os grupos de mensagem
    /// </summary>
    public class GruposMensagemParametroDTO : MensagemParametroBase
    {
        /// <summary>
        /// Código do usuário
        /// </summary>
        public int CodigoPessoa { get; set; }

        /// <summary>
        /// Matrícula do professor
        /// </summary>
        public int Matricula { get; set; }

        /// <summary>
        /// Código do tipo de grupo
        /// </summary>
        public int CodigoTipoGrupo { get; set; }

        /// <summary>
        /// An empty constructor lets a serializer create the object before it sets the properties.
        /// </summary>
        public GruposMensagemParametroDTO() { }

        /// <summary>
        /// All three arguments are int, so a wrong order still compiles. Keep the order person,
        /// matricula, group type. TipoAplicacao stays at its default.
        /// </summary>
        public GruposMensagemParametroDTO(int codigoPessoa, int matricula, int codigoTipoGrupo)
        {
            this.CodigoPessoa = codigoPessoa;
            this.Matricula = matricula;
            this.CodigoTipoGrupo = codigoTipoGrupo;
        }

        public GruposMensagemParametroDTO(int codigoPessoa, int matricula, int codigoTipoGrupo, SELLEZO.SGAProfessor.Core.Enumerators.TipoAplicacao tipoAplicacao)
        {
            this.CodigoPessoa = codigoPessoa;
            this.Matricula = matricula;
            this.CodigoTipoGrupo = codigoTipoGrupo;
            this.TipoAplicacao = tipoAplicacao;
        }
    }
}
