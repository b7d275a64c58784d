using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    /// <summary>
    /// The student's virtual ID card data as returned by the server.
    /// </summary>
    public class CarteirinhaVirtual : IDto
    {
        /// <summary>
        /// Código sequencial do registro
        /// </summary>
        public int SeqCartao { get; set; }

        /// <summary>
        /// Código da filial
        /// </summary>
        public string CodFilial { get; set; }

        /// <summary>
        /// Tipo do vínculo
        /// </summary>
        public string TipoVinculo { get; set; }

        /// <summary>
        /// Código da pessoa
        /// </summary>
        public int CodPessoa { get; set; }

        /// <summary>
        /// Código sequencial de origem - RA
        /// </summary>
        public int? SeqOrigem { get; set; }

        /// <summary>
        /// Código do aluno
        /// </summary>
        public int? CodAluno { get; set; }

        /// <summary>
        /// Matrícula do aluno
        /// </summary>
        public string Matricula { get; set; }

        /// <summary>
        /// Via da carteirinha
        /// </summary>
        public byte Via { get; set; }

        /// <summary>
        /// Código de barras da carteirinha
        /// </summary>
        public string CodBarras { get; set; }

        /// <summary>
        /// Data de inclusão
        /// </summary>
        public DateTime DataInclusao { get; set; }

        /// <summary>
        /// Data de envio do cartão
        /// </summary>
        public DateTime? DataEnvio { get; set; }

        /// <summary>
        /// Data de recebimento do cartão
        /// </summary>
        public DateTime? DataRecebimento { get; set; }

        /// <summary>
        /// Flag que indica se é última via enviada/impressa para a instituição de ensino
        /// </summary>
        public bool IndAtivo { get; set; }

        /// <summary>
        /// Indica se a foto foi enviada para impressão
        /// </summary>
        public bool IndFotoEnviada { get; set; }

        /// <summary>
        /// String de dados instituição de ensino
        /// </summary>
        public string Linha4 { get; set; }

        /// <summary>
        /// Data de envio ou recebimento do cartão
        /// </summary>
        public DateTime? DataEnvioRecebimento { get; set; }

        /// <summary>
        /// Ano do ciclo letivo
        /// </summary>
        public short? Ano { get; set; }

        /// <summary>
        /// Semestre do ciclo letivo
        /// </summary>
        public short? Sem { get; set; }

        /// <summary>
        /// Código e Descrição do estado
        /// </summary>
        public string DescricaoStatus { get; set; }

        /// <summary>
        /// Status atualizado ou não do aluno
        /// </summary>
        public bool? IndAtualizaFoto { get; set; }

        /// <summary>
        /// Sequencial de Motivo 
        /// </summary>
        public int? SeqMotivo { get; set; }

        /// <summary>
        /// Código sequencial do serviço
        /// </summary>
        public int? SeqServico { get; set; }

        /// <summary>
        /// Código de barras MIFARE
        /// </summary>
        public string CodMifare { get; set; }

        /// <summary>
        /// Registro Academico do Aluno conectado
        /// </summary>
        public string RgAluno { get; set; }

        /// <summary>
        /// Cpf do aluno
        /// </summary>
        public string CpfAluno { get; set; }  
        
        /// <summary>
        /// Data de nascimento do aluno
        /// </summary>
        public DateTime? DataNascimento { get; set; }
    }
}
