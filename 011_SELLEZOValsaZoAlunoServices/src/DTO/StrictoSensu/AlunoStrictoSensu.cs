using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    /// <summary>
    /// Classe básica do Aluno
    /// </summary>
    public class AlunoStrictoSensu
    {
        #region [ Campos ]

        /// <summary>
        /// Número do RA do aluno
        /// </summary>
        public long NumeroRegistroAcademico { get; set; }

        /// <summary>
        /// seq TipoVinculoeAlunoVO
        /// </summary>
        public long SeqTipoVinculoAluno { get; set; }

        /// <summary>
        /// Data de Exclusão
        /// </summary>
        public DateTime? DataExclusao { get; set; }

        /// <summary>
        /// Código do Aluno no sistema de migração
        /// </summary>
        public int? CodigoAlunoMigracao { get; set; }

        /// <summary>
        /// Descrição
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Sequencial do aluno
        /// </summary>
        public long Seq { get; set; }

        /// <summary>
        /// Seq da Instituição
        /// </summary>
        public long SeqInstituicaoEnsino { get; set; }

        /// <summary>
        /// Seq da Pessoa
        /// </summary>
        public long SeqPessoa { get; set; }

        /// <summary>
        /// Seq do DadosPessoais
        /// </summary>
        public long SeqPessoaDadosPessoais { get; set; }

        /// <summary>
        /// Seq do usuarioSAS
        /// </summary>
        public long? SeqUsuarioSAS { get; set; }

        /// <summary>
        /// Seq do arquivoFoto
        /// </summary>
        public long? SeqArquivoFoto { get; set; }

        /// <summary>
        /// Nome do Aluno
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Nome Social do Aluno
        /// </summary>
        public string NomeSocial { get; set; }

        /// <summary>
        /// Código do aluno no sistema
        /// </summary>
        public string CodigoPessoa { get; set; }
        #endregion
    }
}
