using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    /// <summary>
    /// Classe que armazena um arquivo para material didático
    /// </summary>
    public class ArquivoMaterialDidatico
    {
        #region [ Campos ]

        /// <summary>
        /// Sequencial Original
        /// </summary>
        public long Seq { get; set; }

        /// <summary>
        /// Nome do arquivo
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Descrição curta
        /// </summary>
        public string Descricao { get; set; }

        /// <summary>
        /// Tipo do arquivo
        /// </summary>
        public string Tipo { get; set; }

        /// <summary>
        /// Conteúdo do arquivo
        /// </summary>
        public byte[] Conteudo { get; set; }

        /// <summary>
        /// Tamanho
        /// </summary>
        public int Tamanho { get; set; }

        /// <summary>
        /// Data da inclusao
        /// </summary>
        public DateTime DataInclusao { get; set; }

        /// <summary>
        /// Usuário de Inclusão
        /// </summary>
        public string UsuarioInclusao { get; set; }

        /// <summary>
        /// Usuário de Alteração
        /// </summary>
        public string UsuarioAlteracao { get; set; }

        #endregion
    }
}
