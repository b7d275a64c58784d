/*
 * A request to rectify an absence: student, course, class and lesson identifiers, the
 * justification text, the request date, the secretariat e-mail, and whether the text may be
 * edited.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class RetificacaoDaFaltaDTO
    {
        /// <summary>
        /// CodigoAluno and SeqTurma are long here but int in FaltaDTO, even though FaltaDTO nests
        /// this type.
        /// </summary>
        public long CodigoAluno { get; set; }

        public string NomePessoa { get; set; }

        public string NomeDisciplina { get; set; }

        public long SeqTurma { get; set; }

        public string DataAula { get; set; }

        public short? QuantidadeFaltas { get; set; }

        public string DescricaoJustificativaRetificacaoFalta { get; set; }

        public string NomeCurso { get; set; }

        public string NomeUnidade { get; set; }

        public long SeqAula { get; set; }

        public bool RetificacaoFalta { get; set; }

        public DateTime? DataSolicitacaoRetificacaoFalta { get; set; }
        public string EmailSecretaria { get; set; }

        public string NomeCursoTurma { get; set; }

        public long CodigoCursoTurma { get; set; }

        public string CursoTurma { get; set; }

        public string HoraInicio { get; set; }

        public string HoraFim { get; set; }

        public string UnidadeTurma { get; set; }

        public bool IsPermiteEditarTexto { get; set; }
    }
}
