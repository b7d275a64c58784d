// Stand-in for the institution's web APIs: one student's academic and financial record, tied to a user
// of Dados/usuarios.json by its login.
using System;
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Cadastro de um aluno: curso, disciplinas, calendário, notificações, financeiro e, no stricto sensu,
    /// as instituições e vínculos.
    /// </summary>
    public class AlunoCadastro
    {
        #region [ Propriedades ]

        /// <summary>
        /// Login do usuário (Dados/usuarios.json) a quem o cadastro pertence.
        /// </summary>
        public string Login { get; set; }

        public string NomeCurso { get; set; }

        public string NomeUnidade { get; set; }

        /// <summary>
        /// AcademicoTurno do aplicativo: 1 manhã, 2 tarde, 3 noite, 4 diurno, 5 virtual, 6 tarde/noite.
        /// </summary>
        public int Turno { get; set; }

        public string Situacao { get; set; }

        public string Rg { get; set; }

        public string Cpf { get; set; }

        public DateTime DataNascimento { get; set; }

        /// <summary>
        /// Se há avaliação institucional (CPA) pendente para o aluno.
        /// </summary>
        public bool AvaliacaoCPA { get; set; }

        public string UrlAvaliacaoCPA { get; set; }

        public CarteirinhaAluno Carteirinha { get; set; }

        public List<DisciplinaAluno> Disciplinas { get; set; } = new List<DisciplinaAluno>();

        public List<EventoCalendario> Calendario { get; set; } = new List<EventoCalendario>();

        public List<NotificacaoAluno> Notificacoes { get; set; } = new List<NotificacaoAluno>();

        public List<TituloAluno> Titulos { get; set; } = new List<TituloAluno>();

        public List<TermoBolsaAluno> TermosBolsa { get; set; } = new List<TermoBolsaAluno>();

        public List<InstituicaoAluno> Instituicoes { get; set; } = new List<InstituicaoAluno>();

        #endregion
    }
}
