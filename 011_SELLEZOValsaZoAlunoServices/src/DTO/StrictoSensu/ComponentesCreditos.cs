using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    /// <summary>
    /// Dto com dados de componente curriculares cursados
    /// </summary>
    public class ComponentesCreditos
    {
        /// <summary>
        /// sequencial da turma de origem
        /// </summary>
        public long Seq { get; set; }

        /// <summary>
        /// Ciclo Letivo (ano e semestre) do Aluno no componente curricular
        /// </summary>
        public string SemAnoCicloLetivo { get; set; }

        /// <summary>
        /// Descricao do componente cursado pelo Aluno
        /// </summary>
        public string DescricaoComponente { get; set; }

        /// <summary>
        /// Descrição do componente e assunto
        /// </summary>
        public string DescricaoComponenteAssunto { get; set; }

        /// <summary>
        /// Lista de professores separados por vírgulas
        /// </summary>
        public string ListaProfessores { get; set; }

        /// <summary>
        /// Descrição da escala - Nota : Conceito : Ind Aprovado (S/N)
        /// </summary>
        public string Nota { get; set; }

        /// <summary>
        /// Descrição da Escala a ser exibida (A,B,C, ...)
        /// </summary>
        public string DescricaoEscalaApuracaoItem { get; set; }

        /// <summary>
        /// Carga Horário do Aluno no componente
        /// </summary>
        public short CargaHoraria { get; set; }

        /// <summary>
        /// Credito Cursado pelo Aluno
        /// </summary>
        public short Credito { get; set; }

        /// <summary>
        /// Quantidde de faltas do Aluno no componente
        /// </summary>
        public short? Faltas { get; set; }

        /// <summary>
        /// Percentage of absences, sent as preformatted text.
        /// </summary>
        public string PercentualFalta { get; set; }

        /// <summary>
        /// Situação do Componente no historico do Aluno
        /// </summary>
        public string DescricaoSituacaoHistoricoEscolar { get; set; }

        /// <summary>
        /// Description text of the conclusion type. TipoConclusao below holds the type itself.
        /// </summary>
        public string DescricaoTipoConclusao { get; set; }

        /// <summary>
        /// Data da divulgação da nota
        /// </summary>
        public DateTime? DataExame { get; set; }

        /// <summary>
        /// Observação do Componente
        /// </summary>
        public string Observacao { get; set; }

        /// <summary>
        /// Tipo de conclusão do componente
        /// </summary>
        public string TipoConclusao { get; set; }

        /// <summary>
        /// Indica se permite credito nas rotinas do portal
        /// </summary>
        public bool PermitirCredito { get; set; }
    }
}
