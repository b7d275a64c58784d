// Stand-in for the institution's web APIs: one class of a teacher: what the grade and attendance
// screens show, its students, assessments (with grades), lessons (with absences) and the EAD grades
// waiting to be brought in by AtualizarEAD.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Server.Modelos.Professor
{
    /// <summary>
    /// Turma de um professor.
    /// </summary>
    public class ProfessorTurma
    {
        #region [ Propriedades ]

        public long SeqTurma { get; set; }

        public long Codigo { get; set; }

        public string NomeDisciplina { get; set; }

        public string DescricaoMnemonico { get; set; }

        public string NomeCurso { get; set; }

        public int CodigoUnidade { get; set; }

        public string DescricaoUnidade { get; set; }

        public string NumeroFormatado { get; set; }

        public string Turno { get; set; }

        public bool DiarioFechado { get; set; }

        public int FechaDiarioWeb { get; set; }

        public bool DisciplinaSemNota { get; set; }

        public bool ExibeMensagemDisciplinaSemNota { get; set; }

        public bool PermiteLancamentoNota { get; set; }

        public bool PermiteFechamentoDiario { get; set; }

        public bool SincronizaEAD { get; set; }

        /// <summary>
        /// Há quantos dias foi a última sincronização com o EAD; null se nunca houve.
        /// </summary>
        public int? DiasAtualizacaoEAD { get; set; }

        /// <summary>
        /// Aulas (horas-aula) previstas no semestre, base do percentual de faltas.
        /// </summary>
        public int TotalAulasSemestre { get; set; }

        /// <summary>
        /// Horário padrão dos encontros ("19:00" e "20:40") e quantas aulas cada encontro vale.
        /// </summary>
        public string HoraInicio { get; set; }

        public string HoraFim { get; set; }

        public int AulasPorEncontro { get; set; } = 1;

        public string LocalAula { get; set; }

        public string LocalFolhaPonto { get; set; }

        /// <summary>
        /// Dias após a aula para lançar e encerrar a chamada.
        /// </summary>
        public int PrazoChamadaDias { get; set; } = 3;

        public List<ProfessorAlunoTurma> Alunos { get; set; } = new List<ProfessorAlunoTurma>();

        public List<ProfessorAvaliacao> Avaliacoes { get; set; } = new List<ProfessorAvaliacao>();

        public List<ProfessorAula> Aulas { get; set; } = new List<ProfessorAula>();

        /// <summary>
        /// Notas lançadas no EAD que AtualizarEAD traz para as avaliações.
        /// </summary>
        public List<ProfessorNotaEAD> NotasEAD { get; set; } = new List<ProfessorNotaEAD>();

        [JsonIgnore]
        public int Ano { get; set; }

        [JsonIgnore]
        public int Semestre { get; set; }

        [JsonIgnore]
        public DateTime? DataAtualizacaoEAD { get; set; }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Calcula o semestre, a data da última sincronização EAD e as datas das aulas e avaliações.
        /// </summary>
        public void Preparar(DateTime hoje, int ano, int semestre)
        {
            Ano = ano;
            Semestre = semestre;
            DataAtualizacaoEAD = DiasAtualizacaoEAD.HasValue ? hoje.AddDays(-DiasAtualizacaoEAD.Value).AddHours(10) : (DateTime?)null;

            foreach (ProfessorAula aula in Aulas)
            {
                aula.Preparar(hoje, this);
            }

            foreach (ProfessorAvaliacao avaliacao in Avaliacoes)
            {
                avaliacao.Preparar(hoje);
            }
        }

        public ProfessorAlunoTurma Aluno(long codigoAluno)
        {
            return Alunos.FirstOrDefault(a => a.CodigoAluno == codigoAluno);
        }

        public ProfessorAvaliacao Avaliacao(long seqAvaliacao)
        {
            return Avaliacoes.FirstOrDefault(a => a.SeqAvaliacao == seqAvaliacao);
        }

        public ProfessorAula Aula(long seqAula)
        {
            return Aulas.FirstOrDefault(a => a.SeqAula == seqAula);
        }

        /// <summary>
        /// Faltas do aluno no semestre: as anteriores às aulas guardadas mais as lançadas nelas.
        /// </summary>
        public int TotalFaltas(ProfessorAlunoTurma aluno)
        {
            return aluno.FaltasAnteriores + Aulas.Sum(a => (int)(a.Falta(aluno.CodigoAluno) ?? 0));
        }

        /// <summary>
        /// Percentual de faltas do aluno sobre as aulas do semestre.
        /// </summary>
        public double PercentualFaltas(ProfessorAlunoTurma aluno)
        {
            return TotalAulasSemestre <= 0 ? 0 : Math.Round(TotalFaltas(aluno) * 100.0 / TotalAulasSemestre, 2);
        }

        /// <summary>
        /// Soma dos valores das avaliações que contam pontos (a reavaliação, tipo 7, não soma).
        /// </summary>
        public decimal TotalDistribuido(long? excetoSeqAvaliacao = null)
        {
            return Avaliacoes
                .Where(a => a.TipoAvaliacao != ProfessorAvaliacao.TIPO_REAVALIACAO && a.SeqAvaliacao != excetoSeqAvaliacao)
                .Sum(a => a.Valor);
        }

        #endregion
    }
}
